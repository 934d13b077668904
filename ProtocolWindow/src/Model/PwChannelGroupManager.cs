/*
 * Extends CmChannelGroupManager so that the channel groups it creates are PwChannelGroup
 * instances, and so that a change to a module's group list is checked against every open protocol
 * window. For each window whose framer is present, RearrangeGroups counts how many of the framer's
 * group names appear in the new list. If that count differs from the number of names the framer
 * uses, the window's marks are set with a zero delta and its framer is marked absent.
 */
using System.Collections;
using System.Security.Permissions;
using CommLib;
using Zalrotor.LogicAnalyzer.Common;
using System.Windows.Forms;
using ProtocolWindow.Forms;
using CommLib.Model; 

namespace ProtocolWindow.Model
{
	/// <summary>
	/// Summary description for PwChannelGroupManager.
	/// </summary>
	public class PwChannelGroupManager:CmChannelGroupManager	   
	{
		private PwDataManager m_objPwDataManager = null;
		private PwChannelGroup m_objPwChannelGroup = null;
		private PwFramer m_objPwFramer = null;

		public PwChannelGroupManager()
		{
		}

		public void Initialize() 
		{
		}

		protected override void CreateNewChannelGroup()
		{
			try
			{
				// The inherited field receives the new group for the base manager, and the typed
				// field keeps the same object as a PwChannelGroup. Any exception from construction
				// is swallowed.
				m_objCmChannelGroup = new PwChannelGroup();
				m_objPwChannelGroup = (PwChannelGroup)m_objCmChannelGroup;
			}
			catch
			{
			}
		}

		public override void ChannelGroupListChanged(ref string p_sLAModuleName, ref ArrayList m_aGroupList)
		{
			RearrangeGroups(ref m_aGroupList);
		}

		private void RearrangeGroups(ref ArrayList m_aGroupList) 
		{
			PwInstrumentManager m_objPwInstrumentManager = PwInstrumentManager.GetPwInstrumentManager();
			PwMainWindowForm m_objPwMainWindowForm = null;
			ArrayList m_objPwMainWindowFormList = m_objPwInstrumentManager.m_aProtocolWindowList;
			if(m_objPwMainWindowFormList != null)
			{
				for(int n = 0; n < m_objPwMainWindowFormList.Count; n ++)
				{
					int nGroupCount = 0;
					m_objPwMainWindowForm = (PwMainWindowForm)m_objPwMainWindowFormList[n];
					m_objPwDataManager = m_objPwMainWindowForm.m_objPwPacketManager.m_objPwDataManager;
					m_objPwFramer = null;
					if(m_objPwDataManager != null)
						m_objPwFramer = m_objPwDataManager.Framer;

					if(m_objPwFramer != null && m_objPwFramer.FramerPresent == true)
					{
						string[] m_aQualData = m_objPwFramer.GetGroupName();
						// Example: the framer uses {A, B} and the list holds groups A and C, so
						// the count is 1, which is not 2, and the window is reset. Duplicates
						// count again: framer {A} with list A, A gives 2, which is not 1, so that
						// window is also reset. An empty framer list gives 0 == 0, so no reset
						// happens.
						for(int i = 0; i < m_aGroupList.Count; i++)
						{
							for(int j = 0; j < m_aQualData.Length; j++)
							{
								// The inherited field is overwritten on every step, so after the
								// loops it holds the last group in the list.
								m_objCmChannelGroup = (CmChannelGroup)m_aGroupList[i];
								string sGroupName = m_objCmChannelGroup.GroupName;
						
								if(sGroupName == m_aQualData[j])
								{
									nGroupCount ++;
								}
							}
						}
						if((nGroupCount != m_aQualData.Length)&&(m_objPwMainWindowForm != null))
						{
							ulong nDeltaTime = 0;
							m_objPwMainWindowForm.SetMarks(nDeltaTime);
							m_objPwFramer.FramerPresent = false;
						}
											      
					}
				}
			}
		}
	}
}
