/*
 * Selects how the clock is chosen: by group, probe or name.
 */
namespace BusScope.Enums
{
	public enum ClockTypeSelection
	{
		BY_GROUP,
		BY_PROBE,
		BY_NAME
	}
}
