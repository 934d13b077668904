/*
 * Voltage range presets TTL, CMOS and ECL, plus a user-defined range.
 */
namespace BusScope.Enums
{
	public enum VoltageRangeSelection
	{
		TTL,
		CMOS,
		ECL,
		USER_DEFINED
	}
}
