/*
 * Two modes, STANDARD and USER; STANDARD is the zero default.
 */
namespace BusDeskew.Enums
{
	public enum DVWAQualityMode
	{
		STANDARD,
		USER
	}
}
