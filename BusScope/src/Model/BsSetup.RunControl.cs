using Zalrotor.LogicAnalyzer.TpiNet;

using BusScope.Enums;

namespace BusScope.Model
{
	public partial class BsSetup
	{
		#region BusScope Interface

		////////////////////////////////////////////////////////////////////////////////////
		private void GetBusScopeRunControlObject(ScopeAcquisitionMode p_eScopeAcquisitionMode,
			ref BusScopeRunControl p_eBusScopeRunControl)
		////////////////////////////////////////////////////////////////////////////////////
		{
			// The inverse of GetScopeAcquisitionMode: the scope's acquisition mode as the run
			// control the service takes. A setup without a scope asks for no mode.
			switch(p_eScopeAcquisitionMode)
			{
				case ScopeAcquisitionMode.FASTACQ:
					p_eBusScopeRunControl = BusScopeRunControl.FASTACQ;
					break;
				case ScopeAcquisitionMode.WFMDB:
					p_eBusScopeRunControl = BusScopeRunControl.WFMDB;
					break;
				default:
					p_eBusScopeRunControl = BusScopeRunControl.NONE;
					break;
			}
		}

		#endregion
	}
}
