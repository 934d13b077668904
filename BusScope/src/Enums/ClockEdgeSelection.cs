/*
 * Chooses which clock edge is used: rising or falling.
 */
namespace BusScope.Enums
{
	public enum ClockEdgeSelection
	{
		RISING,
		FALLING
	}
}
