/*
 * Four ordered indexes: CLK is 0, then QL0, QL1 and QL2.
 */
namespace BusDeskew.Enums
{
	public enum ClockQualIndex
	{
		CLK,
		QL0,
		QL1,
		QL2
	}
}
