/*
 * Channel group that keeps the data source GwChannelGroupManager gives it and forwards channel-bit
 * and group-name changes to the component manager reached through
 * GwDataManager.GetGwDataManager(). The name pair is passed on by reference, so the component
 * manager works on the caller's own string variables.
 */
using CommLib;
using Zalrotor.LogicAnalyzer.Common;
using CommLib.Model;

namespace GraphWindow.Model
{
	/// <summary>
	/// Summary description for GwChannelGroup.
	/// </summary>
	public class GwChannelGroup : CmChannelGroup
	{
		#region data management
		IDataSource m_iDataSource = null;
		#endregion
		#region Constructor
		public GwChannelGroup() {}
		#endregion

		public IDataSource DataSource
		{
			get { return m_iDataSource; }
			set { m_iDataSource = value; }
		}

		public void Initialize(ref IChannelGroup p_iChannelGroup)
		{}

        public override void ChannelBitsAssigned(CmChannelGroup p_objChannelgroup)
		{
			p_objChannelgroup.GetChannelCount();

			// The component manager is looked up again on every event instead of being kept in a
			// field.
			GwDataManager objGwDataManager = GwDataManager.GetGwDataManager();
			GwComponentManager objGwComponentManager = objGwDataManager.GetGwComponentManager();
			objGwComponentManager.UpdateMainGraphWindow(m_iDataSource, p_objChannelgroup);
		}

        public override void ChannelGroupNameChanged(ref string p_sOldGroupName,
            ref string p_sChannelGroupName)
		{
			GwDataManager objGwDataManager = GwDataManager.GetGwDataManager();
			GwComponentManager objGwComponentManager = objGwDataManager.GetGwComponentManager();
			objGwComponentManager.SetChannelGroupNameChanged(ref p_sOldGroupName,
                ref p_sChannelGroupName);
		}
	}
}
