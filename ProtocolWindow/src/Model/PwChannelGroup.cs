/*
 * Responds to channel-group changes raised through CmChannelGroup by checking every open protocol
 * window. If a window's framer is present and uses a group with the affected name, that window's
 * marks are set with a zero delta and its framer is marked absent. ChannelGroupNameChanged passes
 * the old name and ChannelBitsAssigned passes the group's current name, and both go through
 * CheckName, which walks the instrument manager's shared protocol-window list.
 */
using CommLib.Model;
using System;
using System.Collections;
using ProtocolWindow.Dialogs;
using Zalrotor.LogicAnalyzer.Common;
using ProtocolWindow.Forms;
using System.Windows.Forms;
using CommLib;

namespace ProtocolWindow.Model
{
	/// <summary>
	/// Summary description for PwChannelGroup.
	/// </summary>
	public class PwChannelGroup:CmChannelGroup
	{
		private PwFramer m_objPwFramer = null;
		private string[] m_sData = null;  
		private CmChannelGroup m_objCmChannelGroup = null;
		private PwDataManager m_objPwDataManager = null;
		private PwInstrumentManager m_objPwInstrumentManager = null;
		private PwMainWindowForm m_objPwMainWindowForm = null;
		private PwInstrument m_objPwInstrument = null;
		private PwChannelGroupManager m_objPwChannelGrpManager = null;
		private IChannelGroup m_objChannelGroup = null;


		public PwChannelGroup()
		{
		}

		public void Initialize()
		{
		}

		/// <summary>
		/// Only the old name is passed to CheckName; the new name is not used.
		/// </summary>
		public override void ChannelGroupNameChanged(ref string p_sOldGroupName, ref string p_sChannelGroupName)
		{
			CheckName(ref p_sOldGroupName);  
		}
        
		/// <summary>
		/// The parameter has the same name as a field, so the window that is reset is the one
		/// passed in. FramerPresent is cleared on m_objPwFramer, which CheckName has just set to
		/// this same window's framer before calling here. Any exception is swallowed.
		/// </summary>
		private void Reset(PwMainWindowForm m_objPwMainWindowForm) 
		{
			try
			{
				if(m_objPwMainWindowForm != null)
				{
					ulong nDeltaTime = 0;
					m_objPwMainWindowForm.SetMarks(nDeltaTime);
					m_objPwFramer.FramerPresent = false;
				}
			}
			catch 
			{
			}
		}

		public override void ChannelBitsAssigned(CmChannelGroup p_objCmChannelGroup)
		{
			try
			{
				// The empty catch also swallows any exception raised inside CheckName.
				m_objChannelGroup = p_objCmChannelGroup.GetChannelGroup;
				string sChannelGroupName = m_objChannelGroup.Name;
				CheckName(ref sChannelGroupName);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Matching is ordinal, so it is case-sensitive. If the name appears more than once in a
		/// framer's group list, Reset runs once for each match.
		/// </summary>
		public void CheckName(ref string p_sName)
		{

			m_objPwInstrumentManager = PwInstrumentManager.GetPwInstrumentManager();
			PwMainWindowForm m_objPwMainWindowForm = null;
			ArrayList m_objPwMainWindowFormList = m_objPwInstrumentManager.m_aProtocolWindowList;
			if(m_objPwMainWindowFormList != null)
			{
				for(int n = 0; n < m_objPwMainWindowFormList.Count; n ++)
				{
					m_objPwMainWindowForm = (PwMainWindowForm)m_objPwMainWindowFormList[n];
					m_objPwDataManager = m_objPwMainWindowForm.m_objPwPacketManager.m_objPwDataManager;
					// The framer is cleared for each window, so a window with a null data manager
					// does not reuse the previous window's framer.
					m_objPwFramer = null;
					if(m_objPwDataManager != null)
						m_objPwFramer = m_objPwDataManager.Framer;

					// m_sData is cleared when this framer is absent or inactive, so it never
					// holds another window's group names.
					if(m_objPwFramer != null && m_objPwFramer.FramerPresent == true)
						m_sData = m_objPwFramer.GetGroupName();
					else
						m_sData = null;

					if(m_sData != null)
					{
						for(int k = 0; k < m_sData.Length; k++)
						{
							if(String.CompareOrdinal(p_sName, m_sData[k]) == 0)
							{
								Reset(m_objPwMainWindowForm);
							}
						}  
					}

				}
			}
		}
	}
}
