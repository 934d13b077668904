/*
 * Picks between the DVW and SHVW analysis kinds.
 */
namespace BusDeskew.Enums
{
	public enum AnalysisType
	{
		DVW,
		SHVW
	}

}
