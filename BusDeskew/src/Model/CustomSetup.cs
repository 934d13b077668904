using System;
using System.Runtime.Serialization;
using System.Collections;
using Zalrotor.LogicAnalyzer.TpiNet;
using BusDeskew.Enums;

namespace BusDeskew.Model
{
	/// <summary>
	/// Class to hold Custom analysis setup
	/// </summary>
	public class CustomSetup
	{
		#region Private Data Member Variables

		private string m_sConfigName;
		private string m_sSettingName;
		private ArrayList m_aCustomChannels;

		#endregion

		#region Properties

		/// <summary>
		/// To hold baseconfigset cycle location to set as SHV range
		/// </summary>
		private TimeRange m_objSHVARange;

		/// <summary>
		/// To hold InvalidRegion
		/// </summary>
		private TimeRange m_objInvalidRegion = new TimeRange(0, 0);

		/// <summary>
		/// To hold CustomSamples
		/// </summary>
		private long m_nCustomSamples;
		
		/// <summary>
		/// To hold DVWA Quality
		/// </summary>
		private DVWAQualityLevel m_objDVWAQuality;

		/// <summary>
		/// To hold SHV stop condition
		/// </summary>
		private SHVStopCondition m_objSHVAStop;

		/// <summary>
		/// To hold number of desired shv violations
		/// </summary>
		private long m_nSpecifiedViolations;

		/// <summary>
		/// Quality mode
		/// </summary>
		private DVWAQualityMode m_nQualMode;

		/// <summary>
		/// Show SHVW flag
		/// </summary>
		private bool m_bShowSHVW;

		/// <summary>
		/// Property to Get/Set Show SHVW value
		/// </summary>
		public bool ShowSHVW
		{
			get
			{
				return m_bShowSHVW;
			}
			
			set
			{
				m_bShowSHVW = value;
			}
		}

		/// <summary>
		/// Property to Get/Set Quality mode value
		/// </summary>
		public DVWAQualityMode CustomQualityMode
		{
			get
			{
				return m_nQualMode;
			}
			set
			{
				m_nQualMode = value;
			}
		}

		/// <summary>
		/// Property to Get/Set number of desired shv violations
		/// </summary>
		public long SpecifiedViolations
		{
			get
			{
				return m_nSpecifiedViolations;
			}

			set
			{
				m_nSpecifiedViolations = value;
			}
		}

		/// <summary>
		/// Property to Get/Set SHV stop condition
		/// </summary>
		public SHVStopCondition SHVAStop
		{
			get
			{
				return m_objSHVAStop;
			}

			set
			{
				m_objSHVAStop = value;
			}
		}

		/// <summary>
		/// Property to Get/Set InvalidRegion
		/// </summary>
		public TimeRange InvalidRegion
		{
			get
			{
				return m_objInvalidRegion;
			}

			set
			{
				m_objInvalidRegion = value;
			}
		}

		/// <summary>
		/// Property to Get/Set TimeRange for SHVA
		/// </summary>
		public TimeRange CustomSHVARange
		{
			get
			{
				return m_objSHVARange;
			}

			set
			{
				m_objSHVARange = value;
			}
		}

		/// <summary>
		/// Property to Get/Set CustomSamples value
		/// </summary>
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

		/// <summary>
		/// Property to Get/Set DVWAQuality
		/// </summary>
		public DVWAQualityLevel DVWAQuality
		{
			get
			{
				return m_objDVWAQuality;
			}

			set
			{
				m_objDVWAQuality = value;
			}
		}

		/// <summary>
		/// Property to Get/Set Config
		/// </summary>
		public String Config
		{
			get
			{
				return m_sConfigName;
			}
			
			set
			{
				m_sConfigName = value;
			}
		}

		/// <summary>
		/// Property to Get/Set Setting
		/// </summary>
		public String Setting
		{
			get
			{
				return m_sSettingName;
			}
			
			set
			{
				m_sSettingName = value;
			}
		}

		/// <summary>
		/// Property to Get/Set CustomSetupChannels
		/// </summary>
		public ArrayList CustomSetupChannels
		{
			get
			{
				return m_aCustomChannels;
			}
			
			set
			{
				m_aCustomChannels = value;
			}
		}
	
		#endregion
		#region SaveData

		/// <summary>
		/// Method to Write custom setup class data
		/// to a file stream
		/// </summary>
		/// <param name="p_nInstIndex">Module index</param>
		public void SaveData(int p_nInstIndex)
		{
			// Values are written into the shared BusDeskewPlugIn.SerInfo and not into a stream of
			// its own. Every key carries the module index so that several modules can store their
			// setups side by side.
			SerializationInfo objSerializeInfo = BusDeskewPlugIn.SerInfo;
			int nChannelCount = 0;
			BdChannel objBdChannel = new BdChannel();
			int nEnum = 0;
			if (this.CustomSetupChannels != null)
			{
				nChannelCount = this.CustomSetupChannels.Count;
			}
			// Any failure while adding values is swallowed. A partial save leaves behind only the
			// keys that were written before the failure, and the caller is not told.
			try
			{
				// SHV Range
				objSerializeInfo.AddValue("BdCustomSetupSHVARange" +
					p_nInstIndex.ToString(),this.CustomSHVARange);

				//DVWAQualityLevel
				if(this.DVWAQuality == DVWAQualityLevel.LOW_QUALITY)
				{
					// Quality is stored as an int: 0 means LOW_QUALITY, 1 means HI_QUALITY, and 2
					// covers every other level. LoadData reads the same mapping back, so the two
					// must change together.
					nEnum = 0;
				}
				else if(this.DVWAQuality == DVWAQualityLevel.HI_QUALITY)
				{
					nEnum = 1;
				}
				else
				{
					nEnum = 2;
				}

				objSerializeInfo.AddValue("BdCustomSetupDVWAQual"+
					p_nInstIndex.ToString(),nEnum);

				//Custom samples
				objSerializeInfo.AddValue("BdCustomSetupCustomSamples"+
					p_nInstIndex.ToString(),this.CustomSamples);
				
				//Number of violations
				objSerializeInfo.AddValue("BdCustomSetupSpecifiedViol" +
					p_nInstIndex.ToString(),this.SpecifiedViolations);

				//SHV stop condition
				if(this.SHVAStop == SHVStopCondition.USER_STP)
				{
					// Stop condition is stored as 0 for USER_STP and 1 for anything else. On load,
					// 1 turns back into SPEC_NUM.
					nEnum = 0;
				}
				else
				{
					nEnum = 1;
				}
				
				objSerializeInfo.AddValue("BdCustomSetupStopCondition"+
					p_nInstIndex.ToString(),nEnum);

				//Quality
				if(this.CustomQualityMode == DVWAQualityMode.STANDARD)
				{
					// Quality mode is stored as 0 for STANDARD and 1 for anything else. On load, 1
					// turns back into USER.
					nEnum = 0;
				}
				else
				{
					nEnum = 1;
				}

				objSerializeInfo.AddValue("BdCustomSetupQualityMode" +
					p_nInstIndex.ToString(),nEnum);
				
				objSerializeInfo.AddValue("BdCustomConfig" +
					p_nInstIndex.ToString(), this.Config);
				
				objSerializeInfo.AddValue("BdCustomSetting" +
					p_nInstIndex.ToString(),this.Setting);

				// Custom Setup Channel count
				objSerializeInfo.AddValue("BdCustomSetupChanCount" +
					p_nInstIndex.ToString(), nChannelCount);
				
				//Setup Channels
				int nChannelIndex;
				// Each channel writes its own keys under the same module index plus its position.
				// The order of the list is what ties each channel to its slot.
				for (nChannelIndex = 0; nChannelIndex<nChannelCount; nChannelIndex++)
				{
					objBdChannel = (BdChannel)this.CustomSetupChannels[nChannelIndex];
					objBdChannel.SaveCustomData(p_nInstIndex,nChannelIndex);					
				}
			}
			catch
			{
			}
		}

		#endregion
		#region LoadData

		/// <summary>
		/// Method to Load custom setup class data
		/// from a file stream
		/// </summary>
		/// <param name="p_nInstIndex">Module index</param>
		public void LoadData(int p_nInstIndex)
		{
			SerializationInfo objSerializeInfo = BusDeskewPlugIn.SerInfo;
			int nChannelCount = 0;
			int value1 = 0;
			// The channel list is replaced before the try block, so any earlier channels are
			// dropped even if loading then fails.
			this.CustomSetupChannels = new ArrayList();
			// A missing or mistyped key throws here and is swallowed. Every field read before that
			// point keeps its loaded value and every later one keeps its previous value.
			try
			{
				// SHV Range
				this.CustomSHVARange = 
					(TimeRange) objSerializeInfo.GetValue("BdCustomSetupSHVARange" +
					p_nInstIndex.ToString(),typeof(TimeRange));				

				//DVWA Quality
				value1 = objSerializeInfo.GetInt32("BdCustomSetupDVWAQual" +
					p_nInstIndex.ToString());
				if(value1 == 0)
				{
					this.DVWAQuality = DVWAQualityLevel.LOW_QUALITY;
				}
				else if(value1 == 1)
				{
					this.DVWAQuality = DVWAQualityLevel.HI_QUALITY;
				}
				else
				{
					// Any stored value other than 0 or 1 loads as CUSTOM, which matches the
					// catch-all 2 that SaveData writes.
					this.DVWAQuality = DVWAQualityLevel.CUSTOM;
				}

				//Custom Samples
				this.CustomSamples = objSerializeInfo.GetInt32("BdCustomSetupCustomSamples" +
					p_nInstIndex.ToString());
					
				//Number of violations
				this.SpecifiedViolations = objSerializeInfo.GetInt32("BdCustomSetupSpecifiedViol"+
					p_nInstIndex.ToString());	

				value1 = objSerializeInfo.GetInt32("BdCustomSetupStopCondition"+
					p_nInstIndex.ToString());
				if(value1 == 0)
				{
					this.SHVAStop = SHVStopCondition.USER_STP;
				}
				else
				{
					this.SHVAStop = SHVStopCondition.SPEC_NUM;
				}

				value1 = objSerializeInfo.GetInt32("BdCustomSetupQualityMode"+
					p_nInstIndex.ToString());
				if(value1 == 0)
				{
					this.CustomQualityMode = DVWAQualityMode.STANDARD;
				}
				else
				{
					this.CustomQualityMode = DVWAQualityMode.USER;
				}


                this.Config = objSerializeInfo.GetString("BdCustomConfig" +
					p_nInstIndex.ToString());

                this.Setting = objSerializeInfo.GetString("BdCustomSetting" +
					p_nInstIndex.ToString());
					
				//Channel Count
				nChannelCount = objSerializeInfo.GetInt32("BdCustomSetupChanCount" +
					p_nInstIndex.ToString());

				//Setup Channels
				int nChannelIndex;
				// A stored count of zero, or a count key that fails to read, leaves the channel
				// list empty rather than null.
				for (nChannelIndex = 0; nChannelIndex<nChannelCount; nChannelIndex++)
				{
					BdChannel objBdChannel = new BdChannel();
					objBdChannel.LoadCustomData(p_nInstIndex,nChannelIndex);
					this.CustomSetupChannels.Add(objBdChannel);
				}
			}
			catch
			{
			}
		}

		#endregion

		#region SaveData

		/// <summary>
		/// Method to Write custom setup class data
		/// to a file stream
		/// </summary>
		/// <param name="p_nInstIndex">Module index</param>
		/// <param name="p_nSetupIndex">SetupIndex</param>
		public void SaveData(int p_nInstIndex, int p_nSetupIndex)
		{
			SerializationInfo objSerializeInfo = BusDeskewPlugIn.SerInfo;
			int nChannelCount = 0;
			BdChannel objBdChannel = new BdChannel();
			int nEnum = 0;
			if (this.CustomSetupChannels != null)
			{
				nChannelCount = this.CustomSetupChannels.Count;
			}
			try
			{
				// SHV Range
				objSerializeInfo.AddValue("BdCustomSetupSHVARange" + 
																	p_nInstIndex.ToString() + 
																	p_nSetupIndex.ToString(),this.CustomSHVARange);
				//DVWAQualityLevel
				if(this.DVWAQuality == DVWAQualityLevel.LOW_QUALITY)
				{
					nEnum = 0;
				}
				else if(this.DVWAQuality == DVWAQualityLevel.HI_QUALITY)
				{
					nEnum = 1;
				}
				else
				{
					nEnum = 2;
				}
				objSerializeInfo.AddValue("BdCustomSetupDVWAQual" + 
																	p_nInstIndex.ToString() + p_nSetupIndex.ToString(),
																nEnum);
				//Custom samples
				objSerializeInfo.AddValue("BdCustomSetupCustomSamples" + 
																	p_nInstIndex.ToString() + 
																	p_nSetupIndex.ToString(),
																	 this.CustomSamples);
				
				//Number of violations
				objSerializeInfo.AddValue("BdCustomSetupSpecifiedViol" + 
																	p_nInstIndex.ToString() + 
																	p_nSetupIndex.ToString(),
																	 this.SpecifiedViolations);
				//SHV stop condition
				if(this.SHVAStop == SHVStopCondition.USER_STP)
				{
					nEnum = 0;
				}
				else
				{
					nEnum = 1;
				}
				objSerializeInfo.AddValue("BdCustomSetupStopCondition" + 
															p_nInstIndex.ToString() + p_nSetupIndex.ToString(),
														nEnum);
				//Quality
				if(this.CustomQualityMode == DVWAQualityMode.STANDARD)
				{
					nEnum = 0;
				}
				else
				{
					nEnum = 1;
				}
				objSerializeInfo.AddValue("BdCustomSetupQualityMode" +
															p_nInstIndex.ToString() + p_nSetupIndex.ToString(),
														nEnum);

				// Here the setup index is appended without ToString. String concatenation produces
				// the same text, so LoadData's key matches.
				objSerializeInfo.AddValue("BdCustomConfig"+
														p_nInstIndex.ToString() + p_nSetupIndex,
														this.Config);

				objSerializeInfo.AddValue("BdCustomSetting"+
														p_nInstIndex.ToString() + p_nSetupIndex,
														this.Setting);

				// Custom Setup Channel count
				objSerializeInfo.AddValue("BdCustomSetupChanCount" +
															p_nInstIndex.ToString() + p_nSetupIndex.ToString(),
														nChannelCount);
				//Setup Channels
				int nChannelIndex;
				for (nChannelIndex = 0; nChannelIndex<nChannelCount; nChannelIndex++)
				{
					objBdChannel = (BdChannel)this.CustomSetupChannels[nChannelIndex];
					objBdChannel.SaveCustomData(p_nInstIndex,p_nSetupIndex,nChannelIndex);					
				}
				// ShowSHVW is only saved by the two-index form. Because it is written after the
				// channels, a channel save that throws stops it from being stored.
				if(this.ShowSHVW == false)
				{
					nEnum = 0;
				}
				else
				{
					nEnum = 1; 
				}
				objSerializeInfo.AddValue("BdCustomSetupShowSHVW" + 
															 p_nInstIndex.ToString() + p_nSetupIndex.ToString(),
														 nEnum);
			
			}
			catch
			{
			}
		}

		#endregion
		#region LoadData

		/// <summary>
		/// Method to Load custom setup class data
		/// from a file stream
		/// </summary>
		/// <param name="p_nInstIndex">Module index</param>
		/// <param name="p_nSetupIndex">SetupIndex</param>
		public void LoadData(int p_nInstIndex, int p_nSetupIndex)
		{
			SerializationInfo objSerializeInfo = BusDeskewPlugIn.SerInfo;
			int nChannelCount = 0;
			int value1 = 0;
			this.CustomSetupChannels = new ArrayList();
			try
			{				
				// SHV Range
				this.CustomSHVARange = 
					(TimeRange) objSerializeInfo.GetValue("BdCustomSetupSHVARange" +
					p_nInstIndex.ToString() + 
					p_nSetupIndex.ToString(),
					typeof(TimeRange));				


				//DVWAQualityLevel
				value1 = objSerializeInfo.GetInt32("BdCustomSetupDVWAQual" +
					p_nInstIndex.ToString() + 
					p_nSetupIndex.ToString());
				if(value1 == 0)
				{
					this.DVWAQuality = DVWAQualityLevel.LOW_QUALITY;
				}
				else if(value1 == 1)
				{
					this.DVWAQuality = DVWAQualityLevel.HI_QUALITY;
				}
				else
				{
					this.DVWAQuality = DVWAQualityLevel.CUSTOM;
				}

				//Custom Samples
				this.CustomSamples = objSerializeInfo.GetInt32("BdCustomSetupCustomSamples" +
					p_nInstIndex.ToString() + p_nSetupIndex.ToString());
					
				//Number of violations
				this.SpecifiedViolations = objSerializeInfo.GetInt32("BdCustomSetupSpecifiedViol"+
					p_nInstIndex.ToString() + p_nSetupIndex.ToString());	

				//SHV Stop Condition
				value1 = objSerializeInfo.GetInt32("BdCustomSetupStopCondition"+
					p_nInstIndex.ToString() + p_nSetupIndex.ToString());
				if(value1 == 0)
				{
					this.SHVAStop = SHVStopCondition.USER_STP;
				}
				else
				{
					this.SHVAStop = SHVStopCondition.SPEC_NUM;
				}

				value1 = objSerializeInfo.GetInt32("BdCustomSetupQualityMode"+
					p_nInstIndex.ToString() + p_nSetupIndex.ToString());
				if(value1 == 0)
				{
					this.CustomQualityMode = DVWAQualityMode.STANDARD;
				}
				else
				{
					this.CustomQualityMode = DVWAQualityMode.USER;
				}
				this.Config = objSerializeInfo.GetString("BdCustomConfig"+
					p_nInstIndex.ToString() + p_nSetupIndex.ToString());

				this.Setting = objSerializeInfo.GetString("BdCustomSetting"+
					p_nInstIndex.ToString() + p_nSetupIndex.ToString());
				//Channel Count
				nChannelCount = objSerializeInfo.GetInt32("BdCustomSetupChanCount" +
					p_nInstIndex.ToString() + p_nSetupIndex.ToString());

				//Setup Channels
				int nChannelIndex;
				for (nChannelIndex = 0; nChannelIndex<nChannelCount; nChannelIndex++)
				{
					BdChannel objBdChannel = new BdChannel();
					objBdChannel.LoadCustomData(p_nInstIndex,p_nSetupIndex,nChannelIndex);
					this.CustomSetupChannels.Add(objBdChannel);
				}
				// ShowSHVW is read last. If any earlier read fails, ShowSHVW keeps its current
				// value.
				value1 = objSerializeInfo.GetInt32("BdCustomSetupShowSHVW" + 
															 p_nInstIndex.ToString() + p_nSetupIndex.ToString());
				// Any nonzero stored value loads as true.
				if(value1 == 0)
				{
					this.ShowSHVW = false;
				}
				else
				{
					this.ShowSHVW = true; 
				}

			}
			catch 
			{
			}
		}

		#endregion

		/// <summary>
		/// Default Configuration
		/// </summary>
		public void Default()
		{
			// Set the DisplayName from Channel Bit Rec
			int nChanCount = 0;
			BdChannel objBdChannel = new BdChannel();
			if (this.CustomSetupChannels != null)
			{
				nChanCount = this.CustomSetupChannels.Count;
				for(int nIndex = 0; nIndex < nChanCount; nIndex++)
				{
					objBdChannel = (BdChannel)this.CustomSetupChannels[nIndex];
					objBdChannel.DisplayAttr = ShowChannelBy.PROBE;
					// ChannelBit must be set on every channel, because it is dereferenced here
					// with no null check.
					objBdChannel.DisplayName = objBdChannel.ChannelBit.HardwareName;
					objBdChannel.Analysis = true;
					objBdChannel.Apply = true;
				}
			}

			//Set the initial SHV range to Baseconfigset
			if (BusDeskewPlugIn.BdService != null)
			{
				try
				{
					this.CustomSHVARange = BusDeskewPlugIn.BdService.AnalysisRange;
				}
				catch
				{
					// Fallback used when the service cannot supply its analysis range.
					this.CustomSHVARange = new TimeRange(8000,8000);
				}
			}

			this.DVWAQuality = DVWAQualityLevel.LOW_QUALITY;
			this.CustomQualityMode = DVWAQualityMode.STANDARD;
			this.CustomSamples = Utilities.DEFAULT_CUSTOM_SAMPLES;
			this.SHVAStop = SHVStopCondition.USER_STP;
			this.SpecifiedViolations = Utilities.DEFAULT_VIOL_COUNT;
		}

		/// <summary>
		/// For disposing the object
		/// </summary>
		public void Dispose()
		{
			// Disposes each non-null channel and then drops the list. Afterwards
			// CustomSetupChannels is null, and the save and Default methods handle that as zero
			// channels.
			if (this.CustomSetupChannels != null)
			{
				int nCount = this.CustomSetupChannels.Count;
				for (int nIndex = 0; nIndex < nCount; nIndex++)
				{
					if (this.CustomSetupChannels[nIndex] != null)
					{
						((BdChannel)this.CustomSetupChannels[nIndex]).Dispose();
					}
					
				}
				this.CustomSetupChannels.Clear();
				this.CustomSetupChannels = null;
			}
		}
	}
}
