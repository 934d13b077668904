using System;
using CommLib;

namespace BusDeskew.Model
{
	/// <summary>
	/// Summary description for ModuleParametres.
	/// </summary>
	public class ModuleParam
	{
		//Private variables
		private CommLib.Enums.ModuleType m_nModuleType = CommLib.Enums.ModuleType.BANJO;
		private int m_nSetupTimeStart = 0;
		private int m_nSetupTimeEnd = 0;		
		private int m_nHoldTimeStart = 0;
		private int m_nHoldTimeEnd = 0;
		private int m_nMinDVWRange = 0;
		private int m_nMinSHVRange = 0;
		private int m_nSkew = 0;
		private int m_nSHWindowSize = 0;
		private int m_nSHSkewRangeStart = 0;
		private int m_nSHSkewRangeEnd = 0;		
		private int m_nSHSkewRange = 0;
		private int m_nSHWindowIncrement = 0;
		private int m_nViolSetupMax	= 0;
		private int m_nViolSetupMin = 0;
		private int m_nViolHoldMax = 0;
		private int m_nViolHoldMin = 0;

		#region constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public ModuleParam()
		{
		}

		/// <summary>
		/// Constructor for ModModuleParametres.
		/// </summary>
		/// <param name="p_nModuleType"></param>
		public ModuleParam(CommLib.Enums.ModuleType p_nModuleType)
		{
			// The type must be set before InitializeProperties, because the switch inside it reads
			// this field.
			m_nModuleType = p_nModuleType;

			//Initialize Module Properties using ModuleType
			InitializeProperties();
		}

		/// <summary>
		/// Constructor for ModModuleParametres.
		/// </summary>
		/// <param name="p_sModelName"></param>
		public ModuleParam(string p_sModelName)
		{
		}
		#endregion

		#region private methods
		/// <summary>
		/// Method to set Module properties specific to ModuleType
		/// </summary>
		private void InitializeProperties()
		{
			//Call the sub methods which does the actual job
			switch(m_nModuleType)
			{
				case CommLib.Enums.ModuleType.BANJO:
					InitializeBanjoProp();
					break;
				case CommLib.Enums.ModuleType.GREYHOUND:
					InitializeGreyHoundProp();
					break;
				case CommLib.Enums.ModuleType.SITH:
					InitializeSithProp();
					break;
				case CommLib.Enums.ModuleType.STAGECOACH:
					InitializeStageCoachProp();
					break;
				case CommLib.Enums.ModuleType.JEDI:
					InitializeJediProp();
					break;
				// Any type without a case keeps every limit at zero.
				default:

					break;
			}
		}

		/// <summary>
		/// Method to set Banjo Module properties
		/// </summary>
		private void InitializeBanjoProp()
		{
			//Initialise all variable using methods which provides the range 
			SHRange = Utilities.BANJO_SKEW_RANGE;
			SHRangeStart = Utilities.BANJO_RANGE_START;
			SHRangeEnd = Utilities.BANJO_RANGE_END;
			SHIncrement = Utilities.BANJO_SHW_INCREMENT;
			SHWindowSize = Utilities.BANJO_SHW_SIZE;
			Skew = Utilities.BANJO_SKEW;
			ViolSetupMax = Utilities.BANJO_VIOL_SETUP_MAX;
			ViolSetupMin = Utilities.BANJO_VIOL_SETUP_MIN;
			ViolHoldMax = Utilities.BANJO_VIOL_HOLD_MAX;
			ViolHoldMin = Utilities.BANJO_VIOL_HOLD_MIN;
			SetupTimeStart = Utilities.BANJO_SETUPTIME_START;
			SetupTimeEnd = Utilities.BANJO_SETUPTIME_END;
			HoldTimeStart = Utilities.BANJO_HOLDTIME_START;
			HoldTimeEnd = Utilities.BANJO_HOLDTIME_END;
			MinDVWRange = Utilities.BANJO_MIN_DVW_RANGE;
			MinSHVRange = Utilities.BANJO_MIN_SHV_RANGE;
		}

		/// <summary>
		/// Method to set Sith Module properties
		/// </summary>
		private void InitializeSithProp()
		{
			//Initialise all variable using methods which provides the range 
			SHRange = Utilities.SITH_SKEW_RANGE;
			SHRangeStart = Utilities.SITH_RANGE_START;
			SHRangeEnd = Utilities.SITH_RANGE_END;
			SHIncrement = Utilities.SITH_SHW_INCREMENT;
			SHWindowSize = Utilities.SITH_SHW_SIZE;
			Skew = Utilities.SITH_SKEW;
			ViolSetupMax = Utilities.SITH_VIOL_SETUP_MAX;
			ViolSetupMin = Utilities.SITH_VIOL_SETUP_MIN;
			ViolHoldMax = Utilities.SITH_VIOL_HOLD_MAX;
			ViolHoldMin = Utilities.SITH_VIOL_HOLD_MIN;
			SetupTimeStart = Utilities.SITH_SETUPTIME_START;
			SetupTimeEnd = Utilities.SITH_SETUPTIME_END;
			HoldTimeStart = Utilities.SITH_HOLDTIME_START;
			HoldTimeEnd = Utilities.SITH_HOLDTIME_END;
			MinDVWRange = Utilities.SITH_MIN_DVW_RANGE;
			MinSHVRange = Utilities.SITH_MIN_SHV_RANGE;
		}

		/// <summary>
		/// Method to set GreyHound Module properties
		/// </summary>
		private void InitializeGreyHoundProp()
		{
			//Initialise all variable using methods which provides the range 
			SHRange = Utilities.GREYHOUND_SKEW_RANGE;
			SHRangeStart = Utilities.GREYHOUND_RANGE_START;
			SHRangeEnd = Utilities.GREYHOUND_RANGE_END;
			SHIncrement = Utilities.GREYHOUND_SHW_INCREMENT;
			SHWindowSize = Utilities.GREYHOUND_SHW_SIZE;
			Skew = Utilities.GREYHOUND_SKEW;
			ViolSetupMax = Utilities.GREYHOUND_VIOL_SETUP_MAX;
			ViolSetupMin = Utilities.GREYHOUND_VIOL_SETUP_MIN;
			ViolHoldMax = Utilities.GREYHOUND_VIOL_HOLD_MAX;
			ViolHoldMin = Utilities.GREYHOUND_VIOL_HOLD_MIN;
			SetupTimeStart = Utilities.GREYHOUND_SETUPTIME_START;
			SetupTimeEnd = Utilities.GREYHOUND_SETUPTIME_END;
			HoldTimeStart = Utilities.GREYHOUND_HOLDTIME_START;
			HoldTimeEnd = Utilities.GREYHOUND_HOLDTIME_END;
			MinDVWRange = Utilities.GREYHOUND_MIN_DVW_RANGE;
			MinSHVRange = Utilities.GREYHOUND_MIN_SHV_RANGE;
		}

		/// <summary>
		/// Method to set Jedi Module properties
		/// </summary>
		private void InitializeJediProp()
		{
			//Initialise all variable using methods which provides the range 
			SHRange = Utilities.JEDI_SKEW_RANGE;
			SHRangeStart = Utilities.JEDI_RANGE_START;
			SHRangeEnd = Utilities.JEDI_RANGE_END;
			SHIncrement = Utilities.JEDI_SHW_INCREMENT;
			SHWindowSize = Utilities.JEDI_SHW_SIZE;
			Skew = Utilities.JEDI_SKEW;
			ViolSetupMax = Utilities.JEDI_VIOL_SETUP_MAX;
			ViolSetupMin = Utilities.JEDI_VIOL_SETUP_MIN;
			ViolHoldMax = Utilities.JEDI_VIOL_HOLD_MAX;
			ViolHoldMin = Utilities.JEDI_VIOL_HOLD_MIN;
			SetupTimeStart = Utilities.JEDI_SETUPTIME_START;
			SetupTimeEnd = Utilities.JEDI_SETUPTIME_END;
			HoldTimeStart = Utilities.JEDI_HOLDTIME_START;
			HoldTimeEnd = Utilities.JEDI_HOLDTIME_END;
			MinDVWRange = Utilities.JEDI_MIN_DVW_RANGE;
			MinSHVRange = Utilities.JEDI_MIN_SHV_RANGE;
		}

		/// <summary>
		/// Method to set StageCoach Module properties
		/// </summary>
		private void InitializeStageCoachProp()
		{
			//Initialise all variable using methods which provides the range 
			SHRange = Utilities.STAGECOACH_SKEW_RANGE;
			SHRangeStart = Utilities.STAGECOACH_RANGE_START;
			SHRangeEnd = Utilities.STAGECOACH_RANGE_END;
			SHIncrement = Utilities.STAGECOACH_SHW_INCREMENT;
			SHWindowSize = Utilities.STAGECOACH_SHW_SIZE;
			Skew = Utilities.STAGECOACH_SKEW;
			ViolSetupMax = Utilities.STAGECOACH_VIOL_SETUP_MAX;
			ViolSetupMin = Utilities.STAGECOACH_VIOL_SETUP_MIN;
			ViolHoldMax = Utilities.STAGECOACH_VIOL_HOLD_MAX;
			ViolHoldMin = Utilities.STAGECOACH_VIOL_HOLD_MIN;
			SetupTimeStart = Utilities.STAGECOACH_SETUPTIME_START;
			SetupTimeEnd = Utilities.STAGECOACH_SETUPTIME_END;
			HoldTimeStart = Utilities.STAGECOACH_HOLDTIME_START;
			HoldTimeEnd = Utilities.STAGECOACH_HOLDTIME_END;
			MinDVWRange = Utilities.STAGECOACH_MIN_DVW_RANGE;
			MinSHVRange = Utilities.STAGECOACH_MIN_SHV_RANGE;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Property to get/set SetupTime Start
		/// </summary>
		public int SHWindowSize
		{
			get
			{
				return m_nSHWindowSize;
			}
			set
			{
				m_nSHWindowSize = value;
			}
		}

		/// <summary>
		/// Property to get/set Skew
		/// </summary>
		public int Skew
		{
			get
			{
				return m_nSkew;
			}
			set
			{
				m_nSkew = value;
			}
		}

		/// <summary>
		/// Property to get/set Minimum SHV Range
		/// </summary>
		public int MinSHVRange
		{
			get
			{
				return m_nMinSHVRange;
			}
			set
			{
				m_nMinSHVRange = value;
			}
		}

		/// <summary>
		/// Property to get/set Minimum Skew Range
		/// </summary>
		public int MinDVWRange
		{
			get
			{
				return m_nMinDVWRange;
			}
			set
			{
				m_nMinDVWRange = value;
			}
		}

		/// <summary>
		/// Property to get/set SetupTime Start
		/// </summary>
		public int SetupTimeStart
		{
			get
			{
				return m_nSetupTimeStart;
			}
			set
			{
				m_nSetupTimeStart = value;
			}
		}

		/// <summary>
		/// Property to get/set SetupTime End
		/// </summary>
		public int SetupTimeEnd
		{
			get
			{
				return m_nSetupTimeEnd;
			}
			set
			{
				m_nSetupTimeEnd = value;
			}
		}

		/// <summary>
		/// Property to get/set HoldTime Start
		/// </summary>
		public int HoldTimeStart
		{
			get
			{
				return m_nHoldTimeStart;
			}
			set
			{
				m_nHoldTimeStart = value;
			}
		}

		/// <summary>
		/// Property to get/set HoldTime End
		/// </summary>
		public int HoldTimeEnd
		{
			get
			{
				return m_nHoldTimeEnd;
			}
			set
			{
				m_nHoldTimeEnd = value;
			}
		}

		/// <summary>
		/// Property to get/set SHV Skew Range.
		/// </summary>
		public int SHRange
		{
			get
			{
				return m_nSHSkewRange;
			}
			set
			{
				m_nSHSkewRange = value;
			}
		}

		/// <summary>
		/// Property to get/set SHV Skew Range Start.
		/// </summary>
		public int SHRangeStart
		{
			get
			{
				return m_nSHSkewRangeStart;
			}
			set
			{
				m_nSHSkewRangeStart = value;
			}
		}
		
		/// <summary>
		/// Property to get/set SHV Skew Range End.
		/// </summary>
		public int SHRangeEnd
		{
			get
			{
				return m_nSHSkewRangeEnd;
			}
			set
			{
				m_nSHSkewRangeEnd = value;
			}
		}

		/// <summary>
		/// Property to get/set SHV Window Increment.
		/// </summary>
		public int SHIncrement
		{
			get
			{
				return m_nSHWindowIncrement;
			}
			set
			{
				m_nSHWindowIncrement = value;
			}
		}

		/// <summary>
		/// Property to get/set Viol Setup Max.
		/// </summary>
		public int ViolSetupMax
		{
			get
			{
				return m_nViolSetupMax;
			}
			set
			{
				m_nViolSetupMax = value;
			}
		}

		/// <summary>
		/// Property to get/set Viol Setup Min.
		/// </summary>
		public int ViolSetupMin
		{
			get
			{
				return m_nViolSetupMin;
			}
			set
			{
				m_nViolSetupMin = value;
			}
		}

		/// <summary>
		/// Property to get/set Viol Hold Max.
		/// </summary>
		public int ViolHoldMax
		{
			get
			{
				return m_nViolHoldMax;
			}
			set
			{
				m_nViolHoldMax = value;
			}
		}

		/// <summary>
		/// Property to get/set Viol Hold Min.
		/// </summary>
		public int ViolHoldMin
		{
			get
			{
				return m_nViolHoldMin;
			}
			set
			{
				m_nViolHoldMin = value;
			}
		}
		#endregion
	}
}
