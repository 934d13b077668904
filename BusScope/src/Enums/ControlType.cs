/*
 * Identifies which control is meant: MIN, MAX, PERDIV or OFFSET.
 */
namespace BusScope.Enums
{
	public enum ControlType
	{
		MIN,
		MAX,
		PERDIV,
		OFFSET
	}
}
