/*
 * Histogram scale types; BsVertHistogram saves LINEAR as 0 and LOG as 1.
 */
namespace BusScope.Enums
{
	public enum ScaleType
	{
		LINEAR,
		LOG
	}
}
