using System;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;
using Zalrotor.LogicAnalyzer.TpiNet;
using Zalrotor.LogicAnalyzer.Common;
using CommLib;
using CommLib.Model;
using CommLib.Enums;

namespace BusDeskew.Model
{
	#region " InstrumentManager Class"
	/// <summary> 
	/// Class to maintain a list of instruments 
	/// </summary>
	// ===============================================================
	// Class Definition
	// ===============================================================
	public class BdInstrumentManager : CmInstrumentManager
	{
		#region Members
		private static int m_nValidModules;
		private int m_nDefaultInstIndex;
		#endregion
		#region Properties

		public int DefaultInstIndex
		{
			get
			{
				return m_nDefaultInstIndex;
			}
			set
			{
				m_nDefaultInstIndex = value;
			}
		}

		public static int ValidModules
		{
			get
			{
				return m_nValidModules;
			}
			set
			{
				m_nValidModules = value;
			}
		}
		#endregion
		#region save & load

		// ===============================================================
		// Name: SaveData
		// Input: none
		// Output: none
		// Description: This is called when analysis manager is being saved 
		// ===============================================================
		public void SaveData()
		{
			try
			{
				// instruments counts
				SerializationInfo objInfo = BusDeskewPlugIn.SerInfo;
				// The count written here is RealInstrumentCount. It is not the number of
				// instruments the loop below actually saves.
				objInfo.AddValue("BdInstCnt", (System.Int32)base.RealInstrumentCount);
				objInfo.AddValue("BdDefaltInst", (System.Int32)DefaultInstIndex);
				// Only writable instruments get a saved index, so saved indices run 0..n-1 with no
				// gaps. For example, a list of [writable, read-only, writable] is saved under
				// indices 0 and 1.
				int nDataindex = 0;

				// Save all instruments
				for ( int i = 0; i < m_aInstrumentList.Count; i ++ )
				{
					if ( !((BdInstrument)m_aInstrumentList[i]).ReadOnly )
					{
						((BdInstrument)m_aInstrumentList[i]).SaveData(nDataindex);
						nDataindex++;
					}
				}
			}
			catch
			{
				// An exception stops the loop, so instruments after the failing one are not
				// written. The keys already added stay in SerInfo.
				return ;
			}
		}

		// ===============================================================
		// Name: LoadData
		// Input: none
		// Output: none
		// Description: This is called from the Main to load all  
		//			the parameters
		// ===============================================================
		public void LoadData()
		{
			SerializationInfo objInfo = BusDeskewPlugIn.SerInfo;
			int nInstCnt = 0;
			try
			{
				int InstIndex = 0;
				// Get count of instruments
				nInstCnt = (int)objInfo.GetInt32("BdInstCnt");
				DefaultInstIndex = (int)objInfo.GetInt32("BdDefaltInst");

				// Load all the instruments
				for (int n=0; n<m_aInstrumentList.Count && InstIndex<nInstCnt; n++)
				{
					if ( !((BdInstrument)m_aInstrumentList[n]).ReadOnly )
					{
						((BdInstrument)m_aInstrumentList[n]).LoadData(InstIndex);
						InstIndex++;
					}
				}
			}
			catch{}
		}
		#endregion
		#region Functions

		// ===============================================================
		// Name: Initialize
		// Input: none
		// Output: none
		// Description: 
		// ===============================================================
		public void Initialize()
		{
			// Set the values 
			ValidModules = 0;
			DefaultInstIndex = 0;

			base.Initialize();
		}

		// ===============================================================
		// Name: CreateInstrument
		// Input: IDataSource - the data source corresponding to the instrument to be created.
		// Output: none
		// Description: Creates an instrument and checks if it is a valid module
		// ===============================================================
		public override CmInstrument CreateInstrument(IDataSource p_objDataSource)
		{
			BdInstrument objInstrument = null;
			ModuleType eModuleType = ModuleType.INVALID;
			string sModelName = "";
			bool bValid = true;

			// Read-only setups skip the supported-module check. They are counted as valid as soon
			// as Initialize succeeds.
			if(((ILAModule)p_objDataSource).IsReadOnlySetup == true)
			{
				#region ReadOnly

				objInstrument = new BdInstrument();
				bValid = objInstrument.Initialize(p_objDataSource);
				if(bValid == true)
				{
					ValidModules++;
				}
				#endregion ReadOnly
			}
			else
			{
				#region Writable
				// For writable setups, only the first physical module's model name decides
				// support. An unsupported module returns null and is not counted in ValidModules.
				sModelName = ((ILAModule)p_objDataSource).PhysicalLAModules[0].ModelName;
				eModuleType = CmModuleManager.GetModuleType(sModelName);
				if(BusDeskewPlugIn.IsThisModuleSupported(eModuleType) == true)
				{
					objInstrument = new BdInstrument();
					bValid = objInstrument.Initialize(p_objDataSource);
					if(bValid == true)
					{
						ValidModules++;
					}
				}
				#endregion Writable
			}

			// If module is not valid
			if(bValid == false)
			{
				objInstrument = null;
			}

			return(objInstrument);
		}

		/// <summary>
		/// Creates and adds a virtual instrument given the name.
		/// </summary>
		/// <param name='p_sNewInstrumentName'></param>
		public override void AddInstrument(string p_sNewInstrumentName)
		{
			// Dev Note: no need to do this for my inst manager this is only for virtual instruments
		}

		// ===============================================================
		// Name: DeleteInstrument
		// Input: 
		// Output: 
		// Description: 
		// ===============================================================
		public override void DeleteInstrument(string p_sInstrumentName)
		{
			BdInstrument objInstrument = (BdInstrument)(object)(this.GetInstrument(p_sInstrumentName));
			// The instrument shown in the deskew window is reset to defaults rather than having
			// its data deleted. Either way it is removed from the list below.
			if(String.CompareOrdinal(Forms.BdBusDeskewWindow.CurrentInstrument.InstrumentName, objInstrument.InstrumentName)==0)
			{
				objInstrument.Default();
			}
			else
			{
				objInstrument.DeleteInstrumentData();
			}

			m_aInstrumentList.Remove(objInstrument);

			// This guard keeps ValidModules from going negative when deletes outnumber counted
			// creations.
			if (ValidModules> 0)
				ValidModules--;
		}

		/// <summary>
		///  Get the index of this datasource in the arraylist.
		/// </summary>
		/// <param name="p_iDataSource">Datasource.</param>
		/// <returns>Index in the datasource collection</returns>
		public override int IndexofDataSource(IDataSource p_iDataSource)
		{
			int nInsIndex = 0;
			IPhysicalLAModule objModule;
			ModuleType eModuleType = ModuleType.INVALID;
			for(int i = 0; i < m_aDataSourceList.Count; i ++ )
			{
				IDataSource objDatasrc = (IDataSource)m_aDataSourceList[i];
				// Only sources whose type name is exactly "LAModule" take part in the index count.
				if(objDatasrc.GetType().Name == "LAModule")
				{
					if(objDatasrc.IsReadOnlySetup == false)
					{
						// DefaultInstIndex is overwritten from the saved setup each time a
						// writable source is visited. This is a side effect of looking up an
						// index.
						SerializationInfo objInfo = GetSerializationInfo(p_iDataSource);
						if(objInfo != null)
							DefaultInstIndex = (int)objInfo.GetInt32("BdDefaltInst");
                       
						objModule = ((ILAModule)(objDatasrc)).PhysicalLAModules[0];
						eModuleType = CmModuleManager.GetModuleType(objModule.ModelName);
						
						if(BusDeskewPlugIn.IsThisModuleSupported(eModuleType) == true)
						{
							// The returned index is the position among supported modules only. For
							// example, with sources [unsupported, supported A, supported B], B
							// returns 1.
							if(p_iDataSource == objDatasrc)
								return(nInsIndex);
							nInsIndex ++;
						}
					}
					else
					{
						string sModelName = "";
						SerializationInfo objInfo = GetSerializationInfo(objDatasrc);
						if(objInfo != null)
						{
							
							// A read-only source has no live model name, so it is looked up in the
							// saved setup by matching its user name.
							GetInstrumentModelName(objInfo, ref sModelName, objDatasrc);
							// An empty name means no saved entry matched, and the source is left
							// out of the count.
							if(sModelName.Length > 0)
							{
								eModuleType = CmModuleManager.GetModuleType(sModelName);
								if(BusDeskewPlugIn.IsThisModuleSupported(eModuleType) == true)
								{
									if(p_iDataSource == objDatasrc)
										return(nInsIndex);
									nInsIndex ++;
								}
							}
						}
					}
				}
			}
			// -1 means the source was not found or is not a supported module.
			return(-1);
		}
		/// <summary>
		/// Compare Current Setup with Saved Setup
		/// </summary>
		/// <param name="p_sInstrument">
		/// Name of Instrument to Compare
		/// </param>
		/// <param name="p_nInstrumentIndexinFile">
		/// Index of Instrument to compare in File
		/// </param>
		/// <param name="p_sFilePath">
		/// File Path of the setup
		/// </param>
		/// <returns>
		/// false if they do not match else true
		/// </returns>
		public override bool IsCompatible(string p_sInstrument, int p_nInstrumentIndexinFile, string p_sFilePath)
		{
			try
			{
				ArrayList arrMergeModCnt=new ArrayList();
				ArrayList arrChanCnt=new ArrayList();
				int nChanCnt=0,nMrgModIndex=0,nMrgModCnt=0;
				BdInstrument objCurrentInst;
				objCurrentInst=(BdInstrument)(object) (BusDeskewPlugIn.ComponentManager.InstrumentManager.GetInstrument(p_sInstrument));
				if(objCurrentInst==null)
				{
					return false;
				}
				SerializationInfo objInfo=null;
				PlugInSavedInfo objSavedInfo = null;
				BusDeskewPlugIn.ComponentManager.GetSerializationInfo(p_sFilePath, ref objSavedInfo);
				if(objSavedInfo == null)
				{
					return false;
				}
				objInfo = objSavedInfo.Info;
				if (objInfo==null)
				{
					return false;
				}
				// Channel and merged-module counts are read for every saved instrument.
				// p_nInstrumentIndexinFile must be below BdInstCnt, or the lookup below throws and
				// the method returns false.
				nMrgModIndex =objInfo.GetInt32("BdInstCnt");
				for (int i=0;i<nMrgModIndex;i++)
				{
					
					arrChanCnt.Add(objInfo.GetInt16("BdChanCnt" + i.ToString()));
					arrMergeModCnt.Add(objInfo.GetInt16("BdMergedModCnt" + i.ToString()));
				}
				objInfo = null;
				// The saved-info wrapper is disposed once the counts are copied into the lists,
				// before they are compared.
				objSavedInfo.Dispose();
				nChanCnt=Convert.ToInt32(arrChanCnt[p_nInstrumentIndexinFile].ToString());
				nMrgModCnt=Convert.ToInt32(arrMergeModCnt[p_nInstrumentIndexinFile].ToString());
				//Now compare setup
				if(objCurrentInst.MergedModuleCount != nMrgModCnt)
				{
					return false;
				}
				if(objCurrentInst.ChannelCount != nChanCnt)
				{
					return false;
				}
				return true;
			}
			catch
			{
				// Any missing key, bad cast or out-of-range index makes the setup incompatible.
				return false;
			}
		}


		/// <summary>
		/// Get the default Instrument
		/// </summary>
		/// <returns></returns>
		public BdInstrument GetDefaultInstrument()
		{
			//Get the default instrument
			if (m_aInstrumentList!=null)
			{
				// An out-of-range DefaultInstIndex falls back to the first instrument. An empty or
				// null list returns null.
				if (DefaultInstIndex >=0 && DefaultInstIndex < m_aInstrumentList.Count)
				{
					return (BdInstrument)m_aInstrumentList[DefaultInstIndex];
				}
				else if (m_aInstrumentList.Count > 0)
				{
					return (BdInstrument)m_aInstrumentList[0];
				}
			}
			//no instruments are defined return null
			return null;
		}

		/// <summary>
		/// Get instrument model name from idatasource
		/// </summary>
		/// <param name="p_objInfo"></param>
		/// <param name="p_sModelName"></param>
		/// <param name="p_objDataSource"></param>

		private void GetInstrumentModelName(SerializationInfo p_objInfo, ref string p_sModelName, IDataSource p_objDataSource)
		{
			int nInstCnt = 0;
            string sStr = "";
			try
			{
				sStr = ((ILAModule)p_objDataSource).UserName;
				// The first saved name equal to the module's user name wins. With no match, or on
				// any exception, p_sModelName keeps the value the caller passed in.
				nInstCnt = (int)p_objInfo.GetInt32("BdInstCnt");
				for(int i = 0; i < nInstCnt; i ++)
				{
					if(sStr == p_objInfo.GetString("BdInstName" + i.ToString()))
					{
						p_sModelName = p_objInfo.GetString("BdModelName" + i.ToString());
						break;
					}
				}
			}
			catch{return;}
		}
		public SerializationInfo GetSerializationInfo(IDataSource p_objDataSource)
		{
			string sSetupFile = "";
			System.Type objPlugInType = null;
			ILAModule objLAModule = (ILAModule)p_objDataSource ;
			PlugInSavedInfo objPlugInSavedData;
			SerializationInfo objInfo = null;

			(BusDeskewPlugIn.ComponentManager).GetPlugInType(ref objPlugInType);
            sSetupFile = objLAModule.FilePath + objLAModule.FileName;
			try
			{
				// A cached SavedInfo takes priority over reading the setup file, so sSetupFile is
				// used only when no cache exists.
				if( BdComponentManager.SavedInfo!= null )
				{
					objPlugInSavedData = BdComponentManager.SavedInfo;
				}
				else
				{
					objPlugInSavedData = BusDeskewPlugIn.ComponentManager.PlugInSupport.GetSavedData(sSetupFile, objPlugInType);
				}
			}
			catch
			{
				// A failure reading the saved data is treated the same as having no saved data.
				objPlugInSavedData = null;
			}

			if( objPlugInSavedData!= null )
			{
				objInfo = objPlugInSavedData.Info;
				if(objInfo == null)
				{
					// The wrapper is disposed only when it holds no info. When info is returned,
					// the wrapper is left undisposed here.
					objPlugInSavedData.Dispose();
					return null;
				}
			}

			return(objInfo);
		}
		#endregion
		/// <summary>
		/// Dispose method.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
		}
	}
	#endregion

	#region "Properties Class"
	/// <summary>
	/// Class to maintain the properties window settings.
	/// </summary>
	public class BdProperties
	{
		#region "Members"
		/// <summary>
		/// Fields start from the Utilities colours, while Default() sets fixed colours instead.
		/// </summary>
		private Color m_nDVWColor = Utilities.DVWColor;
		private Color m_nSHVWColor = Utilities.SHVWColor;
		private Color m_nCSHWColor = Utilities.CSHWColor;
		private Color m_nInvalidRegionColor = Utilities.InvalidRegionColor;
		private Color m_nSSHWColor = Utilities.SSHWColor;

		private string[] m_aClockModeNames = null;
		private ClockModeValue m_objClockMode = ClockModeValue.STATE_EXT;

		#endregion
		#region "Properties"
		public string[]  ClockModeNames
		{
			get
			{
				return m_aClockModeNames;
			}
			set
			{
				m_aClockModeNames = value ;
			}
		}

		public ClockModeValue CurrentClockingMode
		{
			get
			{
				return m_objClockMode;
			}
			set
			{
				m_objClockMode = value ;
			}
		}

		public Color DVWColor
		{
			get
			{
				return m_nDVWColor;
			}
			set
			{
				m_nDVWColor = value ;
			}
		}

		public Color SHVWColor
		{
			get
			{
				return m_nSHVWColor;
			}
			set
			{
				m_nSHVWColor = value ;
			}
		}

		public Color CSHWColor
		{
			get
			{
				return m_nCSHWColor;
			}
			set
			{
				m_nCSHWColor = value ;
			}
		}

		public Color InvalidRegionColor
		{
			get
			{
				return m_nInvalidRegionColor;
			}
			set
			{
				m_nInvalidRegionColor = value ;
			}
		}

		public Color SSHWColor
		{
			get
			{
				return m_nSSHWColor;
			}
			set
			{
				m_nSSHWColor = value ;
			}
		}
		#endregion
		/// <summary>
		/// Initialize the property values.
		/// </summary>
		/// <param name="p_objInstrument"></param>
		public void Initialize(BdInstrument p_objInstrument)
		{
			ClockModeNames = p_objInstrument.ClockModeNames;
			// The clock mode is always reset to STATE_EXT, whatever mode the instrument is in.
			CurrentClockingMode = ClockModeValue.STATE_EXT;
		}

		/// <summary>
		/// Dispose the object.
		/// </summary>	
		public void Dispose()
		{
			m_aClockModeNames = null;
		}

		/// <summary>
		/// Default values for rendering.
		/// </summary>
		public void Default()
		{
			m_nDVWColor = Color.FromArgb(0, 204, 255);
			m_nSHVWColor = Color.Purple;
			m_nCSHWColor = Color.Green;
			m_nInvalidRegionColor = Color.Black;
			m_nSSHWColor = Color.Yellow;
		}

		/// <summary>
		/// Save the properties data.
		/// </summary>
		/// <param name="p_nInstIndex"></param>
		/// <param name="p_nSetupIndex"></param>
		public void SaveData(int p_nInstIndex, int p_nSetupIndex)
		{
			try
			{
				// A null ClockModeNames throws here and is caught, so nothing for this instrument
				// is saved.
				Int32 nLength = ClockModeNames.Length;
				int sScanMode=0;
				// save data in serialized info
				SerializationInfo objInfo = BusDeskewPlugIn.SerInfo;
				// Keys are built by appending the instrument index and then the setup index as
				// digits. For example, instrument 2 with setup 0 gives "BdClockModeCount20".
				objInfo.AddValue("BdClockModeCount" + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), (System.Int32)nLength);
				for(int i = 0; i < nLength; i ++)
				{
					// The string position comes before the two indices. For example, i=1,
					// instrument 2 and setup 0 give "BdClockModeString120".
					objInfo.AddValue("BdClockModeString" + i.ToString() + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), ClockModeNames[i]);
				}
				// Colours are stored as ARGB integers, and only these four are written.
				// InvalidRegionColor and CurrentClockingMode are not written to the saved keys.
				sScanMode = CSHWColor.ToArgb();
				objInfo.AddValue("BdCSHWColor" + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), sScanMode);
				sScanMode = DVWColor.ToArgb();
				objInfo.AddValue("BdDVWColor" + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), sScanMode);
				sScanMode = SHVWColor.ToArgb();
				objInfo.AddValue("BdSHVWColor" + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), sScanMode);
				sScanMode = SSHWColor.ToArgb();
				objInfo.AddValue("BdSSHWColor" + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), sScanMode);
			}
			catch{}
		}
		
		/// <summary>
		/// Load the properties data.
		/// </summary>
		/// <param name="p_nInstIndex"></param>
		/// <param name="p_nSetupIndex"></param>
		public void LoadData(int p_nInstIndex, int p_nSetupIndex)
		{
			int nLength = 0;
			int n = 0;
			try
			{
				SerializationInfo objInfo = BusDeskewPlugIn.SerInfo;

				// Get clock mode string count
				nLength = (int)objInfo.GetInt32("BdClockModeCount" + p_nInstIndex.ToString() + p_nSetupIndex.ToString());

				// The array is replaced before the strings are read. If a read fails midway, the
				// later entries stay null.
				ClockModeNames = new String[nLength];
				for(int i = 0; i < nLength; i ++)
				{
					// Get clock mode string
					ClockModeNames[i] = (string)objInfo.GetString("BdClockModeString" + i.ToString() + p_nInstIndex.ToString() + p_nSetupIndex.ToString());
				}
				n = (int)objInfo.GetInt32("BdCSHWColor" + p_nInstIndex.ToString() + p_nSetupIndex.ToString());
				// Color.FromArgb(int) restores the alpha as well, so the colour round-trips
				// exactly.
				CSHWColor = Color.FromArgb(n);
				n = (int)objInfo.GetInt32("BdDVWColor" + p_nInstIndex.ToString() + p_nSetupIndex.ToString());
				DVWColor = Color.FromArgb(n);
				n = (int)objInfo.GetInt32("BdSHVWColor" + p_nInstIndex.ToString() + p_nSetupIndex.ToString());
				SHVWColor = Color.FromArgb(n);
				n = (int)objInfo.GetInt32("BdSSHWColor" + p_nInstIndex.ToString() + p_nSetupIndex.ToString());
				SSHWColor = Color.FromArgb(n);
			}
			catch{}
		}

		/// <summary>
		/// Copy properties to the current object.
		/// </summary>
		/// <param name="p_objSource"></param>
		public void Copy(BdProperties p_objSource)
		{
			DVWColor = p_objSource.DVWColor;
			SHVWColor = p_objSource.SHVWColor;
			CSHWColor = p_objSource.CSHWColor;
			InvalidRegionColor = p_objSource.InvalidRegionColor;
			SSHWColor = p_objSource.SSHWColor;

			// The names are copied into a new array, so later edits to either object do not affect
			// the other. A null source array throws.
			ClockModeNames = new String[p_objSource.ClockModeNames.Length];
			p_objSource.ClockModeNames.CopyTo(ClockModeNames, 0);
			CurrentClockingMode = p_objSource.CurrentClockingMode;
		}
	}
	#endregion
}
#region " SHV Analysis Setup Class"
/// <summary>
/// This class holds SHV Analysis window setups
/// </summary>
namespace BusDeskew.Model
{
	public partial class BdViolationWindowSetup
	{
		#region Members

		private BusDeskew.Enums.SHVStopCondition m_nStopCondition;	// Which stop condition
		private long m_nSpecifiedViolations;					// Specified number of violations
		private TimeRange m_objAnalysisRange;					// Analysis range start & end time

		#endregion

		#region Proerties
		
		// ===============================================================
		// Name: AnalysisRange
		// Input: none
		// Output: none
		// Description: Gets and sets the TimeRange property.
		// ===============================================================
		public TimeRange AnalysisRange
		{
			get
			{
				return m_objAnalysisRange ;
			}
			set
			{
				m_objAnalysisRange = value ;
			}
		}

		// ===============================================================
		// Name: SpecifiedViolations
		// Input: none
		// Output: none
		// Description: Gets and sets the SpecifiedViolations property.
		// ===============================================================
		public long SpecifiedViolations
		{
			get
			{
				return m_nSpecifiedViolations ;
			}
			set
			{
				m_nSpecifiedViolations = value ;
			}
		}

		// ===============================================================
		// Name: StopCondition
		// Input: none
		// Output: none
		// Description: Gets and sets the StopCondition property.
		// ===============================================================
		public BusDeskew.Enums.SHVStopCondition StopCondition
		{
			get
			{
				return m_nStopCondition ;
			}
			set
			{
				m_nStopCondition = value ;
			}
		}
		#endregion
		#region Functions
		// ===============================================================
		// Name: BdViolationWindowSetup()
		// Input: Nothing
		// Output: Nothing
		// Description: Constructor of SVHAnalysis class 
		// ===============================================================
		public BdViolationWindowSetup()
		{
			// Call default (Initial) settings function
			Default();
		}

		// ===============================================================
		// Name: Copy
		// Input: p_objSource
		// Output: Nothing
		// Description: Copy member by member
		// ===============================================================
		public void Copy(BdViolationWindowSetup p_objSource)
		{
			this.SpecifiedViolations	= p_objSource.SpecifiedViolations;
			this.StopCondition			= p_objSource.StopCondition;
			this.AnalysisRange			= p_objSource.AnalysisRange;
		}

		// ===============================================================
		// Name: SaveData
		// Input: p_nInstIndex, p_nSetupIndex
		// Output: Nothing
		// Description: Save This SVHAnalysisWindow
		// ===============================================================
		public void SaveData(int p_nInstIndex, int p_nSetupIndex)
		{
			int nStopCondition = 0;

			SerializationInfo objInfo = BusDeskewPlugIn.SerInfo;

			try
			{
				// SPEC_NUM is stored as 0 and every other stop condition as 1.
				if(m_nStopCondition == Enums.SHVStopCondition.SPEC_NUM)
				{
					nStopCondition = 0;
				}
				else
				{
					nStopCondition = 1;
				}
				objInfo.AddValue("BdSHVAStopCondition" + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), (System.Int32)nStopCondition);

				objInfo.AddValue("BdSHVAViolCount" + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), (System.Int64)m_nSpecifiedViolations);

				// The range is stored as an object value, so TimeRange must be serializable for
				// this to succeed.
				objInfo.AddValue("BdSHVARange" + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), m_objAnalysisRange);
			}
			catch
			{
			}
		}
	
		// ===============================================================
		// Name: LoadData
		// Input: p_nInstIndex, p_nSetupIndex
		// Output: Nothing
		// Description: Load This SHVAnalysisWindow
		// ===============================================================
		public void LoadData(int p_nInstIndex, int p_nSetupIndex)
		{
			int nStopCondition = 0;

			SerializationInfo objInfo = BusDeskewPlugIn.SerInfo;

			try
			{
				nStopCondition = (int)objInfo.GetInt32("BdSHVAStopCondition" + p_nInstIndex.ToString() + p_nSetupIndex.ToString());

				
				// Any stored value other than 0 loads as USER_STP, so unknown values fall back to
				// user stop.
				switch(nStopCondition)
				{
					case 0:
						m_nStopCondition = Enums.SHVStopCondition.SPEC_NUM;
						break;

					default:
						m_nStopCondition = Enums.SHVStopCondition.USER_STP;
						break;
				}

				m_nSpecifiedViolations = (long)objInfo.GetInt32("BdSHVAViolCount" + p_nInstIndex.ToString() + p_nSetupIndex.ToString());

				// The range is read back as a TimeRange using the same key format as SaveData.
				m_objAnalysisRange = (TimeRange)objInfo.GetValue("BdSHVARange" + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), typeof(TimeRange));
			}
			catch
			{
			}
		}
		/// <summary>
		/// Dispose function
		/// </summary>
		public void Dispose()
		{
		}
		#endregion
	}
	#endregion
}
