using System;
using System.Collections;

using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;

using CommLib.Utils;
using CommLib.Model;
using BusDeskew.Forms;
using System.Windows.Forms;

namespace BusDeskew.Model
{
	/// <summary>
	/// 
	/// Class to manage the ComponentManager for Bus Deskew
	/// This class takes care of the intricacies of interfacing with TLAPC
	/// 
	/// </summary>
	public class BdComponentManager : CmComponentManager
	{
		#region Constructor
		public BdComponentManager() : base()
		{
			m_objProperties = null;
			m_nAnalysisType = 0;
			/// base class member. Initialize in derived class constructor
			m_objInstrumentManager = new BdInstrumentManager();
		}
		#endregion
		#region Public Functions

		/// <summary>
		/// Save the list of existing instruments using serialization.
		/// </summary>
		public void SaveData()
		{
			BdInstrumentManager objInstrumentManager = (BdInstrumentManager)m_objInstrumentManager;
			objInstrumentManager.SaveData();
		}

		public void Initialize()
		{
			base.Initialize();
			// The component name is also published through the static BdComponentName, so every
			// instance shares the last value set here.
			m_sComponentName = "AutoDeskew";
			m_sBdComponentName = m_sComponentName;
			m_sFilePath = TlaSystem.FilePath;
			try
			{
				if(m_sFilePath.Length > 0)
				{
					// Saved data is read only when a session file path exists. Any failure during
					// the read is treated as having no saved data.
					m_objPlugInSavedInfo = this.PlugInSupport.GetSavedData(m_sFilePath, m_objPlugInType);
				}
			}
			catch(Exception)
			{
				m_objPlugInSavedInfo = null;
			}

			
			BdInstrumentManager objInstrumentManager = (BdInstrumentManager)m_objInstrumentManager;
			// The instrument manager loads while SavedInfo is still available. It is disposed
			// straight after, so SavedInfo is null once Initialize returns.
			objInstrumentManager.Initialize();
			if(m_objPlugInSavedInfo != null)
			{
				m_objPlugInSavedInfo.Dispose();
				m_objPlugInSavedInfo = null;
			}
		}

		public override void Dispose()
		{
			if(m_objProperties != null)
			{
				m_objProperties.Dispose();
				m_objProperties = null;
			}


			m_sBdComponentName = null;

            m_sFilePath = null;

			m_objPlugInSavedInfo = null;

			m_objSerInfo = null;

			m_objPlugInType = null;

			base.Dispose();
		}

		/// <summary>
		/// Get properties from XML file
		/// </summary>
		/// <param name="p_objProperties"></param>
		public void GetProperties(ref BdProperties p_objProperties)
		{
			m_objProperties = p_objProperties;
		}

		/// <summary>
		/// Returns the List of Instrument setups to be listed in the Open 
		/// dialog.
		/// </summary>
		/// <param name="p_objInfo"></param>
		/// <param name="p_aSetupsTobeListed"> List of Instrument setups to be listed in the Open dialog</param>
		/// <param name="p_aSetupDescriptions">List of setup descriptions to be listed in the Open dialog</param>
		/// <param name="p_aInstrumentNames">List of Instrument names to be listed in the Open dialog</param>
        public override void GetDataFromFile(System.Runtime.Serialization.SerializationInfo p_objInfo, ref ArrayList p_aSetupsTobeListed, ref ArrayList p_aSetupDescriptions, ref ArrayList p_aInstrumentNames)
		{
            // to avoid session breaks after log unload then reload, BusDeskewPlugIn.m_objSerInfo was set to null
            // so we are asigning serinfo object from BusDeskewPlugIn

				m_objSerInfo = BusDeskewPlugIn.SerInfo;
			
			// Setup labels are built as "instrument name - setup name". GetInstrumentSetupIndex
			// has to build the same text to match the selection.
			try
			{
				ArrayList aInstSetupCount = new ArrayList();
				ArrayList aSetupCount     = new ArrayList();

				int nTotalInstruments = 0;

			if(p_objInfo == null)
				return;
			// Any missing key ends the listing where it fails, leaving earlier entries in the
			// lists and returning without an error.
			nTotalInstruments = p_objInfo.GetInt32("BdInstCnt");

			int nIndex = 0;
			int nSubIndex = 0;
			for(nIndex = 0;nIndex < nTotalInstruments;nIndex++)
			{
				p_aInstrumentNames.Add(p_objInfo.GetString("BdInstName" + nIndex.ToString()));
				aInstSetupCount.Add(p_objInfo.GetInt32("BdSetupCnt" + nIndex.ToString()));
				int iSetupCount = Convert.ToInt32(aInstSetupCount[nIndex].ToString());
				for(nSubIndex = 0; nSubIndex < iSetupCount; nSubIndex++)
				{
					p_aSetupDescriptions.Add(p_objInfo.GetString("BdSetupDescription" + nIndex.ToString() + nSubIndex.ToString()));
					p_aSetupsTobeListed.Add(p_aInstrumentNames[nIndex].ToString() + " - " + p_objInfo.GetString("BdSetupName" + nIndex.ToString() + nSubIndex.ToString()));
				}
			}

			}
			catch(Exception )
			{
			}

		}	

		/// <summary>
		/// Returns the Instrument Setup Index related to the selected Setup; provided for open dialog.
		/// </summary>
		/// <param name="p_objInfo"></param>
		/// <param name="p_sSelectedSetup"></param>
		/// <param name="p_sInstrumentSetupIndex"></param>
        public override void GetInstrumentSetupIndex(System.Runtime.Serialization.SerializationInfo p_objInfo, string p_sSelectedSetup, ref string p_sInstrumentSetupIndex)
        {
			// to avoid session breaks after log unload then reload, BusDeskewPlugIn.m_objSerInfo was set to null
			// so we are asigning serinfo object from BusDeskewPlugIn

			m_objSerInfo = BusDeskewPlugIn.SerInfo;

			try
			{
				int nTotalInstruments = 0;

				ArrayList aInstSetupCount = new ArrayList();
				ArrayList aSetupCount     = new ArrayList();

                int nIndex = 0;
                int nSubIndex = 0;
				if(p_objInfo == null)
					return;
				// The result is "instrument-setup", for example "0-2". When more than one label
				// matches, the last match wins. With no match, the ref argument is left as it was.
				nTotalInstruments = p_objInfo.GetInt32("BdInstCnt");
			
				for(nIndex = 0;nIndex < nTotalInstruments;nIndex++)
				{
					aInstSetupCount.Add(p_objInfo.GetString("BdInstName" + nIndex.ToString()));
					aSetupCount.Add(p_objInfo.GetInt32("BdSetupCnt" + nIndex.ToString()));
					int iSetupCount = Convert.ToInt32(aSetupCount[nIndex].ToString());
					for(nSubIndex = 0; nSubIndex < iSetupCount; nSubIndex++)
					{
						string sSetupName = aInstSetupCount[nIndex].ToString() + " - " + p_objInfo.GetString("BdSetupName" + nIndex.ToString() + nSubIndex.ToString());
						// The comparison is ordinal, so case and culture differences in names
						// count as different.
						if(string.CompareOrdinal(sSetupName, p_sSelectedSetup) == 0)
						{
							p_sInstrumentSetupIndex = nIndex.ToString() + "-" + nSubIndex.ToString();
						}
					}
				}
 
			}
			catch(Exception )
			{
			}

		}

		public void LoadData()
		{
		}

		public override void DataSourceChanged(object source, SystemCollectionEventArgs e)
		{
			BdInstrument objCurBdInst = null;
			int pos = -1;
			string szCurInstName = "";
			base.DataSourceChanged(source, e);
			// This is the runtime type's short name, so the comparison matches any type named
			// "LAModule" regardless of namespace.
			string inst_type = ((IDataSource)e.Element).GetType().Name;
			objCurBdInst = BdBusDeskewWindow.CurrentInstrument;

			if(objCurBdInst != null)
				szCurInstName = objCurBdInst.InstrumentName;

			
			if(inst_type == "LAModule")
			{
				pos = m_objInstrumentManager.GetInstrumentPosition(szCurInstName);

				// The current instrument is changed only when a module was added and the
				// instrument currently shown is not known to the manager. This includes the case
				// where there is no current instrument, since its name is then empty.
				if(pos == -1 && e.IsElementAdded == true)
						BusDeskewPlugIn.MainWindow.ChangeCurrentInstrument();
			}

		}

		#endregion

		#region Public Properties
		public BdProperties Properties
		{
			get
			{
				return m_objProperties;
			}
			set
			{
				m_objProperties = value;
			}
		}

		public int AnalysisType
		{
			get
			{
				return m_nAnalysisType;
			}
			set
			{
				m_nAnalysisType = value;
			}
		}

		public static string BdComponentName
		{
			get
			{
				return m_sBdComponentName;
			}
		}

		public System.Type PlugInType
		{
			get
			{
				return m_objPlugInType;
			}
			set
			{
				m_objPlugInType = value;
			}
		}

		public static PlugInSavedInfo SavedInfo
		{
			get
			{
				return m_objPlugInSavedInfo;
			}
		}
		#endregion

		#region Interface Methods

		public override void GetPlugInType(ref System.Type p_objPlugInType)
		{
			p_objPlugInType = m_objPlugInType;
		}
		

		
		#endregion
		#region Private members

		private static string m_sBdComponentName;
		private static PlugInSavedInfo m_objPlugInSavedInfo = null;
		private string m_sFilePath = "";
		private int m_nAnalysisType;
		/// <summary>
		/// This is static and public, so all instances share one serialization object, refreshed
		/// from BusDeskewPlugIn.SerInfo on each open dialog call.
		/// </summary>
		public static System.Runtime.Serialization.SerializationInfo m_objSerInfo = null;

		// Properties
		private BdProperties m_objProperties;

		// Plugin Type if it is Interface Plugin
		private System.Type m_objPlugInType = null;
		#endregion

	}
}
