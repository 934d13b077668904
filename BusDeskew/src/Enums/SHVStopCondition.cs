/*
 * Two stop conditions; USER_STP is the zero default.
 */
namespace BusDeskew.Enums
{
	public enum SHVStopCondition
	{
		USER_STP,
		SPEC_NUM
	}

}
