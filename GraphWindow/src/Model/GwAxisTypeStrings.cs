/*
 * Holds the display text of the axis type choices as public constants, grouped as sample number,
 * timestamp, row number and groups options; being const, they are read through the class name and
 * need no instance.
 */
namespace GraphWindow.Model
{
	/// <summary>
	/// Summary description for GwAxisTypeStrings.
	/// </summary>
	public class GwAxisTypeStrings
	{
		public const string STR_SAMPLENUMBER_BEGIN = "Sample Number - Begin";
		public const string STR_SAMPLENUMBER_END = "Sample Number - End";
		public const string STR_SAMPLENUMBER_TRIGGER = "Sample Number - Trigger";
		public const string STR_TIMESTAMP_ABSOLUTE = "Timestamp - Absolute";
		public const string STR_TIMESTAMP_PREVIOUS = "Timestamp - Previous";
		public const string STR_ROWLINENUMBER = "Row Number";
		public const string STR_GROUPS = "Groups";
		#region Constructor
		public GwAxisTypeStrings()
		{
		}
		#endregion
	}
}
