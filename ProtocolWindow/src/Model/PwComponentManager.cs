/*
 * Sets up and releases the protocol-window plug-in's managers on top of CmComponentManager.
 * Initialize must run first. It initializes the base, unsubscribes base events if a protocol data
 * window already exists, obtains the instrument, MAC-address and instrument-name managers through
 * their static getters, points the inherited instrument manager at the protocol one, and creates
 * and wires a new PwDataManager. CreateProtocolWindowWizard passes these managers to a new wizard.
 * ClearAll, which Dispose also calls, releases the data manager and the two name and address
 * managers.
 */
using System;
using System.Collections;
using Zalrotor.LogicAnalyzer.Common;
using CommLib.Model;
using ProtocolWindow.Forms;
using Forms = ProtocolWindow.Forms;
using ProtocolWindow.Dialogs;



namespace ProtocolWindow.Model
{
	/// <summary>
	/// Summary description for PwComponentManager.
	/// </summary>
	public class PwComponentManager:CmComponentManager
	{
		#region PrivateData

		public PwInstrumentManager m_objPwInstrumentManager = null;
		public PwDataManager m_objPwDataManager = null;
		private PwNewProtocolWindowWizard m_objPwNewProtocolWindowWizard = null;
		public PwMACAddressManager m_objMACAddrManager = null;
		public PwInstrumentName m_objPwInstrumentName = null;

		#endregion

		#region Constructors
		public PwComponentManager()
		{
		}
		#endregion

		#region Methods

		public void Initialize(Protocol p_objProtocol)
		{
			base.Initialize();
			UnsubscribeDataSourceChangedEvent();
			
			m_objPwInstrumentManager = PwInstrumentManager.GetPwInstrumentManager();
			m_objPwInstrumentManager.PlugIn = p_objProtocol;
			m_objMACAddrManager = PwMACAddressManager.GetPwMACAddressManager();
			m_objPwInstrumentName = PwInstrumentName.GetPwInstrumentName();
			m_objInstrumentManager = m_objPwInstrumentManager;
			// The data manager is created only after the instrument manager is initialized, and it
			// is handed to the instrument manager before its own Initialize runs.
			m_objPwInstrumentManager.Initialize();

			m_objPwDataManager = new PwDataManager();
			m_objPwInstrumentManager.SetDataManager(ref m_objPwDataManager);
			m_objPwDataManager.Initialize();
		}

		public PwNewProtocolWindowWizard CreateProtocolWindowWizard()
		{
			m_objPwNewProtocolWindowWizard = new PwNewProtocolWindowWizard(this);
			// The wizard receives the current data manager, which is null after ClearAll.
			m_objPwNewProtocolWindowWizard.SetInstrumentManager(ref m_objPwInstrumentManager, ref m_objPwDataManager);

			return m_objPwNewProtocolWindowWizard;
		}

		public override void DefaultSystem()
		{
			PwDefaultHandler m_objDefault = PwDefaultHandler.GetPwDefaultEventHandler();			 
			// Reset the Protocol Counter
			m_objDefault.ResetProtocolCounter();
		}

		/// <summary>
		/// Each reference is set to null after disposal, so a second call does nothing. The
		/// instrument manager is not disposed here.
		/// </summary>
		public void ClearAll()
		{
			
			if(m_objPwDataManager != null)
			{
				m_objPwDataManager.Dispose();
				m_objPwDataManager = null;
			}
			
			if(m_objMACAddrManager != null)
			{
				m_objMACAddrManager.Dispose();
				m_objMACAddrManager = null;
			}

			if(m_objPwInstrumentName != null)
			{
				m_objPwInstrumentName.Dispose();
				m_objPwInstrumentName = null;
			}
			
		}
		
		public override void Dispose()
		{
			ClearAll();
			base.Dispose();
		}
		#endregion

		/// <summary>
		/// Counts the data windows whose runtime type name is exactly
		/// "ProtocolWindow.Forms.Protocol". If there is at least one, the base events are
		/// unsubscribed once.
		/// </summary>
		private void UnsubscribeDataSourceChangedEvent()
		{
			int nCount = 0;
			ArrayList m_oDataWindowList = base.PlugInSupport.System.DataWindows;
			ArrayList m_oPlugInList = base.PlugInSupport.System.PlugIns;
			ArrayList m_aDataWindowList = new ArrayList();
			
			for(int i = 0; i < m_oDataWindowList.Count; i++)
			{
				IDataWindow m_objDataWindow = (IDataWindow)m_oDataWindowList[i];
				string sName = m_objDataWindow.GetType().ToString();
				if (String.CompareOrdinal("ProtocolWindow.Forms.Protocol",sName) == 0)
				{
					nCount += 1;
				}
			}

			if (nCount != 0)
			{
				nCount = 0;
				base.UnsubscribeEvents();
			}
		}

		/// <summary>
		/// Uses PwHelpTopic's plug-in support rather than the base's. The match is an ordinal,
		/// case-sensitive comparison on the user name, and the first match returns true.
		/// </summary>
		public bool IsDataWindowPresent(string p_sName)
		{
			ArrayList m_oDataWindowList = PwHelpTopic.PluginSupport.System.DataWindows;
			for(int i = 0; i < m_oDataWindowList.Count; i++)
			{
				Zalrotor.LogicAnalyzer.Common.IDataWindow m_objDataWindow = (Zalrotor.LogicAnalyzer.Common.IDataWindow)m_oDataWindowList[i];
				if (String.CompareOrdinal(m_objDataWindow.UserName, p_sName) == 0)
					return true;
			}
			return false;
		}
	}
}
