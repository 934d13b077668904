/*
 * Lists the color schemes: temperature, spectral, two monochromes, user-defined.
 */
namespace BusScope.Enums
{
	public enum ColorSchemeType
	{
		TEMPERATURE_GRADING,
		SPECTRAL_GRADING,
		MONOCHROME_GRAY,
		MONOCHROME_GREEN,
		USER_DEFINED
	}
}
