/*
 * Chooses which qualifier edge is used: rising or falling.
 */
namespace BusScope.Enums
{
	public enum QualEdgeSelection
	{
		RISING,
		FALLING
	}
}
