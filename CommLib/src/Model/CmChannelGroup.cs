using System.Collections;
using Zalrotor.LogicAnalyzer.Common;

namespace CommLib.Model
{
	/// <summary>
	/// One channel group of a module; follows the group's renames and channel assignments.
	/// The plug-ins derive their own groups from it.
	/// </summary>
	public class CmChannelGroup
	{
		private IChannelGroup m_iChannelGroup = null;
		private string m_sGroupName = "";
		private ObjectEventHandler m_hNameChanged = null;
		private ObjectEventHandler m_hBitsAssignedChanged = null;

		public CmChannelGroup()
		{
		}

		/// <summary>
		/// Binds the group to the module's channel group and follows its events
		/// </summary>
		internal void Initialize(IChannelGroup p_iChannelGroup)
		{
			m_iChannelGroup = p_iChannelGroup;
			m_sGroupName = p_iChannelGroup.Name;
			m_hNameChanged = new ObjectEventHandler(GroupNameChanged);
			m_hBitsAssignedChanged = new ObjectEventHandler(GroupBitsAssigned);
			m_iChannelGroup.NameChanged += m_hNameChanged;
			m_iChannelGroup.BitsAssignedChanged += m_hBitsAssignedChanged;
		}

		public string GroupName
		{
			get { return m_sGroupName; }
		}

		public IChannelGroup GetChannelGroup
		{
			get { return m_iChannelGroup; }
		}

		public int GetChannelCount()
		{
			return m_iChannelGroup.NumberOfBits;
		}

		/// <summary>
		/// The group's channels (IChannelBit), most significant first
		/// </summary>
		public ArrayList GetChannelArrayList()
		{
			ArrayList aChannels = new ArrayList();
			for (short nIndex = 0; nIndex < m_iChannelGroup.NumberOfBits; nIndex++)
			{
				aChannels.Add(m_iChannelGroup.BitOfGroup(nIndex));
			}
			return aChannels;
		}

		/// <summary>
		/// Called when channels are assigned to the group
		/// </summary>
		public virtual void ChannelBitsAssigned(CmChannelGroup p_objChannelGroup)
		{
		}

		/// <summary>
		/// Called when the group is renamed
		/// </summary>
		public virtual void ChannelGroupNameChanged(ref string p_sOldGroupName, ref string p_sChannelGroupName)
		{
		}

		internal void Dispose()
		{
			if (m_iChannelGroup != null)
			{
				m_iChannelGroup.NameChanged -= m_hNameChanged;
				m_iChannelGroup.BitsAssignedChanged -= m_hBitsAssignedChanged;
			}
		}

		private void GroupNameChanged(object sender, ObjectEventArgs e)
		{
			string sOldGroupName = m_sGroupName;
			m_sGroupName = m_iChannelGroup.Name;
			ChannelGroupNameChanged(ref sOldGroupName, ref m_sGroupName);
		}

		private void GroupBitsAssigned(object sender, ObjectEventArgs e)
		{
			ChannelBitsAssigned(this);
		}
	}
}
