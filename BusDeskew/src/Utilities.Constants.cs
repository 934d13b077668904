/*
 * Holds shared colors, default sample and violation counts, scroll steps, and one block of timing
 * settings for each module type. Every block has the same set of fields: setup and hold windows,
 * minimum window ranges, skew, window size and increment, a range start and end, and four
 * violation bounds computed from the range and increment. All fields are public mutable statics
 * and are set once when the class is initialized. The computed bounds keep the values in force at
 * that moment and do not follow later edits.
 */
using System.Drawing;
using BusDeskew.Enums;

namespace BusDeskew
{
	public partial class Utilities
	{
        /// <summary>
        /// There is one color per analysis kind or region. These are writable statics, so a change
        /// here affects every later reader for as long as the class is loaded.
        /// </summary>
        public static Color DVWColor            = Color.FromArgb(0, 204, 255);
        public static Color SHVWColor           = Color.Purple;
        public static Color CSHWColor           = Color.Green;
        public static Color InvalidRegionColor  = Color.Black;
        public static Color SSHWColor           = Color.Yellow; 
        public static Color GraticuleColor      = Color.Brown;
        

		//*****************************************************************************
		//Variable related to initial setting of violation and sample values
        public static long   DEFAULT_CUSTOM_SAMPLES         = 60000000;
        public static long   DEFAULT_VIOL_COUNT             = 1;
        /// <summary>
        /// Samples analysed by the quick check quality of the data valid window analysis.
        /// </summary>
        public static long   QUICK_CHECK_SAMPLES            = 3000000;
		public static int VSCROLL_LARGECHG = 5;
		public static int HSCROLL_LARGECHG = 8;
		//*****************************************************************************



		#region BANJO
		public static string	DEFAULT_MANUAL_CLOCKDEFN = "0,CK0(),rising";
		//Acquisition Settings
		public static int	BANJO_SETUPTIME_START = 15875;
		/// <summary>
		/// The setup window runs from 15875 down to -7875, and the hold window runs from -15750 up
		/// to 8000. Passed to GetTimeString, 15875 would read "15.875ns" and 125 would read
		/// "125ps".
		/// </summary>
		public static int	BANJO_SETUPTIME_END = -7875;
		public static int	BANJO_HOLDTIME_START = -15750;
		public static int	BANJO_HOLDTIME_END = 8000;

		//DVW Settings
		public static int	BANJO_MIN_DVW_RANGE = 125;

		//SHV Settings
		public static int	BANJO_MIN_SHV_RANGE = 125;
		public static int	BANJO_SKEW = 375;
		public static int	BANJO_SHW_SIZE = 625;

		public static int	BANJO_RANGE_START = 16250;
		public static int	BANJO_RANGE_END = -7625;

		public static int	BANJO_SKEW_RANGE = 24000;

		public static int	BANJO_SHW_INCREMENT = 125;

		/// <summary>
		/// Static initializers run in text order, so these lines must stay below RANGE_START,
		/// RANGE_END and SHW_INCREMENT; placed above them, they would read 0. With an offset of
		/// 250, the setup bounds are 16250 - 250 = 16000 and -7625 - 250 = -7875.
		/// </summary>
		public static int	BANJO_VIOL_SETUP_MAX = BANJO_RANGE_START - 250;
		public static int	BANJO_VIOL_SETUP_MIN = BANJO_RANGE_END - 250;
		/// <summary>
		/// The hold bounds mirror the setup bounds through SHW_INCREMENT: 125 - (-7875) = 8000 and
		/// 125 - 16000 = -15875. As a result, SETUP_MAX plus HOLD_MIN always equals the increment.
		/// </summary>
		public static int	BANJO_VIOL_HOLD_MAX = BANJO_SHW_INCREMENT - BANJO_VIOL_SETUP_MIN;
		public static int	BANJO_VIOL_HOLD_MIN = BANJO_SHW_INCREMENT - BANJO_VIOL_SETUP_MAX;

		#endregion

		#region SITH
		//Acquisition Settings
		public static int	SITH_SETUPTIME_START = 15875;
		public static int	SITH_SETUPTIME_END = -7875;
		public static int	SITH_HOLDTIME_START = -15750;
		public static int	SITH_HOLDTIME_END = 8000;

		//DVW Settings
		public static int	SITH_MIN_DVW_RANGE = 125;

		//SHV Settings
		public static int	SITH_MIN_SHV_RANGE = 125;
		/// <summary>
		/// These skew and window sizes, 1000 and 1750, differ from BANJO's 375 and 625, even though
		/// both have the same setup and hold windows.
		/// </summary>
		public static int	SITH_SKEW = 1000;
		public static int	SITH_SHW_SIZE = 1750;

		public static int	SITH_RANGE_START = 16875;
		public static int	SITH_RANGE_END = -7000;

		public static int	SITH_SKEW_RANGE = 24000;

		public static int	SITH_SHW_INCREMENT = 125;

		/// <summary>
		/// An offset of 875 applied to 16875 and -7000 gives 16000 and -7875, the same setup bounds
		/// as BANJO. The hold bounds therefore also match: 8000 and -15875.
		/// </summary>
		public static int	SITH_VIOL_SETUP_MAX = SITH_RANGE_START - 875;
		public static int	SITH_VIOL_SETUP_MIN = SITH_RANGE_END - 875;
		public static int	SITH_VIOL_HOLD_MAX = SITH_SHW_INCREMENT - SITH_VIOL_SETUP_MIN;
		public static int	SITH_VIOL_HOLD_MIN = SITH_SHW_INCREMENT - SITH_VIOL_SETUP_MAX;
		#endregion

		#region GREYHOUND
		//Acquisition Settings
		public static int	GREYHOUND_SETUPTIME_START = 15875;
		/// <summary>
		/// Every value in this block is the same as in the BANJO block.
		/// </summary>
		public static int	GREYHOUND_SETUPTIME_END = -7875;
		public static int	GREYHOUND_HOLDTIME_START = -15750;
		public static int	GREYHOUND_HOLDTIME_END = 8000;

		//DVW Settings
		public static int	GREYHOUND_MIN_DVW_RANGE = 125;

		//SHV Settings
		public static int	GREYHOUND_MIN_SHV_RANGE = 125;
		public static int	GREYHOUND_SKEW = 375;
		public static int	GREYHOUND_SHW_SIZE = 625;

		public static int	GREYHOUND_RANGE_START = 16250;
		public static int	GREYHOUND_RANGE_END = -7625;

		public static int	GREYHOUND_SKEW_RANGE = 24000;

		public static int	GREYHOUND_SHW_INCREMENT = 125;

		public static int	GREYHOUND_VIOL_SETUP_MAX = GREYHOUND_RANGE_START - 250;
		public static int	GREYHOUND_VIOL_SETUP_MIN = GREYHOUND_RANGE_END - 250;
		public static int	GREYHOUND_VIOL_HOLD_MAX = GREYHOUND_SHW_INCREMENT - GREYHOUND_VIOL_SETUP_MIN;
		public static int	GREYHOUND_VIOL_HOLD_MIN = GREYHOUND_SHW_INCREMENT - GREYHOUND_VIOL_SETUP_MAX;
		#endregion

		#region STAGECOACH
		//Acquisition Settings
		public static int	STAGECOACH_SETUPTIME_START = 7500;
		/// <summary>
		/// This block is narrower: setup runs from 7500 to -7500, hold runs from -7000 to 8000, and
		/// the minimum ranges and increment are 500.
		/// </summary>
		public static int	STAGECOACH_SETUPTIME_END = -7500;
		public static int	STAGECOACH_HOLDTIME_START = -7000;
		public static int	STAGECOACH_HOLDTIME_END = 8000;

		//DVW Settings
		public static int	STAGECOACH_MIN_DVW_RANGE = 500;

		//SHV Settings
		public static int	STAGECOACH_MIN_SHV_RANGE = 500;
		public static int	STAGECOACH_SKEW = 1000;
		public static int	STAGECOACH_SHW_SIZE = 2000;

		public static int	STAGECOACH_RANGE_START = 8500;
		public static int	STAGECOACH_RANGE_END = -7000;

		public static int	STAGECOACH_SKEW_RANGE = 16000;

		public static int	STAGECOACH_SHW_INCREMENT = 500;

		/// <summary>
		/// These give 8500 - 500 = 8000 and -7000 - 500 = -7500. The hold bounds follow as 500 +
		/// 7500 = 8000 and 500 - 8000 = -7500.
		/// </summary>
		public static int	STAGECOACH_VIOL_SETUP_MAX = STAGECOACH_RANGE_START - 500;
		public static int	STAGECOACH_VIOL_SETUP_MIN = STAGECOACH_RANGE_END - 500;
		public static int	STAGECOACH_VIOL_HOLD_MAX = STAGECOACH_SHW_INCREMENT - STAGECOACH_VIOL_SETUP_MIN;
		public static int	STAGECOACH_VIOL_HOLD_MIN = STAGECOACH_SHW_INCREMENT - STAGECOACH_VIOL_SETUP_MAX;
		#endregion

		#region JEDI
		//Acquisition Settings
		public static int	JEDI_SETUPTIME_START = 7500;
		/// <summary>
		/// Every value in this block is the same as in the STAGECOACH block.
		/// </summary>
		public static int	JEDI_SETUPTIME_END = -7500;
		public static int	JEDI_HOLDTIME_START = -7000;
		public static int	JEDI_HOLDTIME_END = 8000;

		//DVW Settings
		public static int	JEDI_MIN_DVW_RANGE = 500;

		//SHV Settings
		public static int	JEDI_MIN_SHV_RANGE = 500;
		public static int	JEDI_SKEW = 1000;
		public static int	JEDI_SHW_SIZE = 2000;

		public static int	JEDI_RANGE_START = 8500;
		public static int	JEDI_RANGE_END = -7000;

		public static int	JEDI_SKEW_RANGE = 16000;

		public static int	JEDI_SHW_INCREMENT = 500;

		public static int	JEDI_VIOL_SETUP_MAX = JEDI_RANGE_START - 500;
		public static int	JEDI_VIOL_SETUP_MIN = JEDI_RANGE_END - 500;
		public static int	JEDI_VIOL_HOLD_MAX = JEDI_SHW_INCREMENT - JEDI_VIOL_SETUP_MIN;
		public static int	JEDI_VIOL_HOLD_MIN = JEDI_SHW_INCREMENT - JEDI_VIOL_SETUP_MAX;
		#endregion

		#region JUPITER
		//Acquisition Settings
		public static int	JUPITER_SETUPTIME_START = 7500;
		/// <summary>
		/// These values also repeat the STAGECOACH and JEDI blocks.
		/// </summary>
		public static int	JUPITER_SETUPTIME_END = -7500;
		public static int	JUPITER_HOLDTIME_START = -7000;
		public static int	JUPITER_HOLDTIME_END = 8000;

		//DVW Settings
		public static int	JUPITER_MIN_DVW_RANGE = 500;

		//SHV Settings
		public static int	JUPITER_MIN_SHV_RANGE = 500;
		public static int	JUPITER_SKEW = 1000;
		public static int	JUPITER_SHW_SIZE = 2000;

		public static int	JUPITER_RANGE_START = 8500;
		public static int	JUPITER_RANGE_END = -7000;

		public static int	JUPITER_SKEW_RANGE = 16000;

		public static int	JUPITER_SHW_INCREMENT = 500;

		/// <summary>
		/// Each block's computed lines name only that block's own fields, so editing one module's
		/// range or increment leaves the other modules unchanged.
		/// </summary>
		public static int	JUPITER_VIOL_SETUP_MAX = JUPITER_RANGE_START - 500;
		public static int	JUPITER_VIOL_SETUP_MIN = JUPITER_RANGE_END - 500;
		public static int	JUPITER_VIOL_HOLD_MAX = JUPITER_SHW_INCREMENT - JUPITER_VIOL_SETUP_MIN;
		public static int	JUPITER_VIOL_HOLD_MIN = JUPITER_SHW_INCREMENT - JUPITER_VIOL_SETUP_MAX;
		#endregion
	}
}
