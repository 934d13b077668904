using System;
using CommLib.Model;
using CommLib.Utils;

namespace BusDeskew.Model
{
	/// <summary>
	/// 
	/// This class holds all the variables related to Data Valid Window Analysis.
	/// 
	/// </summary>
	public partial class BdDataValidWindowSetup
	{
        public BusDeskew.Enums.DVWAQualityMode QualMode
        {
            get
            {
                // This value is stored with each setup so it can be restored after the plug-in is
                // unloaded and reloaded.
                return m_nQualityMode;
            }
            set
            {
                m_nQualityMode = value;
            }
        }

        public long CustomSamples
        {
            get
            {
                return m_nCustomSamples;
            }
            set
            {
                m_nCustomSamples = value;
            }
        }

		public Zalrotor.LogicAnalyzer.TpiNet.DVWAQualityLevel AnalysisQuality
		{
			get
			{
				return m_nAnalysisQuality;
			}
			set
			{
				m_nAnalysisQuality = value;
			}
		}

		public Zalrotor.LogicAnalyzer.TpiNet.TimeRange AnalysisRange
		{
			get
			{
				return m_objAnalysisRange;
			}
			set
			{
				m_objAnalysisRange = value;
			}
		}

		private long m_nCustomSamples = Utilities.DEFAULT_CUSTOM_SAMPLES;
        private BusDeskew.Enums.DVWAQualityMode m_nQualityMode = BusDeskew.Enums.DVWAQualityMode.STANDARD;

		private Zalrotor.LogicAnalyzer.TpiNet.DVWAQualityLevel m_nAnalysisQuality;
		private Zalrotor.LogicAnalyzer.TpiNet.TimeRange m_objAnalysisRange;

		#region Constructor
		public BdDataValidWindowSetup()
		{
			// Default initializes every field except CustomSamples and QualMode, which keep the
			// initializer values shown above.
			Default();
		}
		#endregion

		/// <summary>
		/// Copy data from a DataValidWindowInfo instance to the current
		/// instance.
		/// </summary>
		/// <param name="p_objSource"></param>
		public void Copy(BdDataValidWindowSetup p_objSource)
		{
			this.AnalysisQuality = p_objSource.AnalysisQuality;
			// TimeRange is assigned as-is, so whether the copy is shared depends on that type.
			this.AnalysisRange = p_objSource.AnalysisRange;
			this.CustomSamples   = p_objSource.CustomSamples;
            this.QualMode        = p_objSource.QualMode;
		}

		public void SaveData(int p_nInstIndex, int p_nSetupIndex)
		{
			int nDVWAQuality = 0;
			int nQualityMode = 0;
			try 
			{
				System.Runtime.Serialization.SerializationInfo objSerInfo = BusDeskewPlugIn.SerInfo;

                // Values are stored as integers and LoadData maps them back: STANDARD is 0 and any
                // other mode is 1. For quality, LOW_QUALITY is 0, HI_QUALITY is 1 and any other level is 2.
                if (this.QualMode == BusDeskew.Enums.DVWAQualityMode.STANDARD)
                {
                    nQualityMode = 0;
                }
                else
                {
                    nQualityMode = 1;
                }

				if(m_nAnalysisQuality == Zalrotor.LogicAnalyzer.TpiNet.DVWAQualityLevel.LOW_QUALITY)
				{										  
					nDVWAQuality = 0; 
				}										  
				else if(m_nAnalysisQuality == Zalrotor.LogicAnalyzer.TpiNet.DVWAQualityLevel.HI_QUALITY)
				{										  
					nDVWAQuality = 1;
				}
				else
				{
					nDVWAQuality = 2;					  
				}				

				/// Store the selection as it was in TLA5 Final. This value
				/// will not be used by release TLA 5.0.0 Final and later.
				objSerInfo.AddValue("BdDVWAQualityMode" + p_nInstIndex.ToString() + p_nSetupIndex.ToString(),nQualityMode);
				objSerInfo.AddValue("BdDVWAQuality" + p_nInstIndex.ToString() + p_nSetupIndex.ToString(),nDVWAQuality);
				objSerInfo.AddValue("BdDVWARange" + p_nInstIndex.ToString() + p_nSetupIndex.ToString(),m_objAnalysisRange);
				// CustomSamples is written as a long but read back with GetInt32.
				objSerInfo.AddValue("BdCustomSamples" + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), this.CustomSamples);
				
																  
			}
			catch(Exception)
			{
			}
		}

		public void LoadData(int p_nInstIndex, int p_nSetupIndex)
		{
			int nValue = 0;
			int nQualityMode = 0;

			try 
			{
				System.Runtime.Serialization.SerializationInfo objSerInfo = BusDeskewPlugIn.SerInfo;

				

				/// Retrieve the selection as it was in TLA5 Final and earlier releases.
				nValue = objSerInfo.GetInt32("BdDVWAQuality" + p_nInstIndex.ToString() + p_nSetupIndex.ToString());
				switch(nValue)
				{
					case 0:
						m_nAnalysisQuality = Zalrotor.LogicAnalyzer.TpiNet.DVWAQualityLevel.LOW_QUALITY;
						break;
					case 1:
						m_nAnalysisQuality = Zalrotor.LogicAnalyzer.TpiNet.DVWAQualityLevel.HI_QUALITY;
						break;
					case 2:
						m_nAnalysisQuality = Zalrotor.LogicAnalyzer.TpiNet.DVWAQualityLevel.CUSTOM;
						break;
					default:
						// Unknown stored quality values fall back to HI_QUALITY.
						m_nAnalysisQuality = Zalrotor.LogicAnalyzer.TpiNet.DVWAQualityLevel.HI_QUALITY;
						break;
				}

				m_objAnalysisRange = (Zalrotor.LogicAnalyzer.TpiNet.TimeRange) objSerInfo.GetValue("BdDVWARange" + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), typeof(Zalrotor.LogicAnalyzer.TpiNet.TimeRange));

				nValue = objSerInfo.GetInt32("BdDVWAQualityMode" + p_nInstIndex.ToString() + p_nSetupIndex.ToString());
				nQualityMode = nValue;
				// Unknown mode values leave QualMode as it was.
				switch(nQualityMode)
				{
					case 0:
						QualMode = BusDeskew.Enums.DVWAQualityMode.STANDARD;
                        break;
					case 1:
						QualMode = BusDeskew.Enums.DVWAQualityMode.USER;
                        break;
				}
					
				this.CustomSamples = objSerInfo.GetInt32("BdCustomSamples" + p_nInstIndex.ToString() + p_nSetupIndex.ToString()); 
			}
			catch(Exception)
			{
			}
		}

		#region Destructor
		public void Dispose()
		{
		}
		#endregion
	}
}
