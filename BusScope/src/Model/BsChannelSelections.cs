/*
 * Three per-item flags: Analysis, Show, ShowToolTip; all default to false.
 */
namespace BusScope.Model
{
	public struct BsChannelSelections
	{
		public bool Analysis;
		public bool Show;
		public bool ShowToolTip;
	}

}
