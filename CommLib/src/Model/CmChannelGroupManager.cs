using System.Collections;
using Zalrotor.LogicAnalyzer.Common;

namespace CommLib.Model
{
	/// <summary>
	/// The channel groups of one module; follows the module's group list. The plug-ins derive
	/// their own managers to create their own groups and react to changes.
	/// </summary>
	public class CmChannelGroupManager
	{
		/// <summary>
		/// The group made by the last CreateNewChannelGroup call
		/// </summary>
		protected CmChannelGroup m_objCmChannelGroup = null;

		private IDataSource m_iDataSource = null;
		private IChannelGrouping m_iChannelGrouping = null;
		private ArrayList m_aGroupList = new ArrayList();
		private ObjectEventHandler m_hGroupsChanged = null;

		public CmChannelGroupManager()
		{
		}

		/// <summary>
		/// Builds the groups of the module and follows its group list
		/// </summary>
		public virtual void Initialize(IDataSource p_iDataSource)
		{
			m_iDataSource = p_iDataSource;
			m_iChannelGrouping = ((IStandardDataSource)p_iDataSource).GetChannelGroupingObject();
			CreateGroupList();
			m_hGroupsChanged = new ObjectEventHandler(GroupsChanged);
			m_iChannelGrouping.GroupsChanged += m_hGroupsChanged;
		}

		public ArrayList GetGroupList()
		{
			return m_aGroupList;
		}

		public IChannelGrouping GetChannelGroupingInterface()
		{
			return m_iChannelGrouping;
		}

		/// <returns>null, if the module has no group of that name</returns>
		public CmChannelGroup GetChannelGroup(string p_sGroupName)
		{
			foreach (CmChannelGroup objGroup in m_aGroupList)
			{
				if (objGroup.GroupName == p_sGroupName)
					return objGroup;
			}
			return null;
		}

		/// <summary>
		/// Called when the module's group list has changed; the list holds the new groups
		/// </summary>
		public virtual void ChannelGroupListChanged(ref string p_sLAModuleName, ref ArrayList p_aGroupList)
		{
		}

		/// <summary>
		/// Creates the group object of this manager's kind in m_objCmChannelGroup
		/// </summary>
		protected virtual void CreateNewChannelGroup()
		{
			m_objCmChannelGroup = new CmChannelGroup();
		}

		public void Dispose()
		{
			if (m_iChannelGrouping != null && m_hGroupsChanged != null)
				m_iChannelGrouping.GroupsChanged -= m_hGroupsChanged;
			m_hGroupsChanged = null;
			DeleteGroupList();
		}

		private void CreateGroupList()
		{
			foreach (IChannelGroup iChannelGroup in m_iChannelGrouping.Groups)
			{
				CreateNewChannelGroup();
				m_objCmChannelGroup.Initialize(iChannelGroup);
				m_aGroupList.Add(m_objCmChannelGroup);
			}
		}

		private void DeleteGroupList()
		{
			foreach (CmChannelGroup objGroup in m_aGroupList)
				objGroup.Dispose();
			m_aGroupList = new ArrayList();
		}

		private void GroupsChanged(object sender, ObjectEventArgs e)
		{
			string sLAModuleName = m_iDataSource.UserName;
			DeleteGroupList();
			CreateGroupList();
			ChannelGroupListChanged(ref sLAModuleName, ref m_aGroupList);
		}
	}
}
