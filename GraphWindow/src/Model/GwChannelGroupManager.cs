/*
 * Creates GwChannelGroup instances that carry the data source passed to Initialize, and forwards
 * group-list changes to the component manager reached through GwDataManager. Initialize saves the
 * source before the base Initialize runs, and CreateNewChannelGroup stores each new group both in
 * the base field and in the typed m_objGwChannelGroup.
 */
using System.Collections;
using Zalrotor.LogicAnalyzer.Common;
using CommLib;
using CommLib.Model;

namespace GraphWindow.Model
{
	/// <summary>
	/// Summary description for GwChannelGroupManager.
	/// </summary>
	public class GwChannelGroupManager : CmChannelGroupManager
	{
        IDataSource m_iDataSource;

		GwChannelGroup m_objGwChannelGroup = null;

		#region constructor
		public GwChannelGroupManager() 
		{
		}
		#endregion
		
		public override void Initialize(IDataSource p_objDataSource)
		{
            m_iDataSource = p_objDataSource;
            base.Initialize(p_objDataSource);
		}

		public override void ChannelGroupListChanged(
            ref string p_sLAModuleName, ref ArrayList p_aGroupList)
		{
			GwDataManager objGwDataManager = GwDataManager.GetGwDataManager();
			GwComponentManager objGwComponentManager = objGwDataManager.GetGwComponentManager();

			objGwComponentManager.SetChannelGroupListChanged(ref p_sLAModuleName, ref p_aGroupList);
		}

		#region  Virtual methods signatures
		protected override void CreateNewChannelGroup() 
		{
			m_objCmChannelGroup = new GwChannelGroup();
			m_objGwChannelGroup = (GwChannelGroup)m_objCmChannelGroup;
            // Each new group receives the source saved by Initialize; before Initialize runs, that
            // field is still null.
            m_objGwChannelGroup.DataSource = m_iDataSource;
        }
		#endregion
	}
}
