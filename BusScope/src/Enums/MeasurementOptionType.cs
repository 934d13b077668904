/*
 * Lists the measurement kinds, including masks, cursors, slope and histograms.
 */
namespace BusScope.Enums
{
	public enum MeasurementOptionType
	{
		FOUR_POINT,
		SIX_POINT,
		EYE_LIMIT_CURSOR,
		UPPER_LOWER_MASK,
		SLOPE,
		HORIZONTAL_HISTOGRAM,
		VERTICAL_HISTOGRAM,
		GENERAL
	}
}
