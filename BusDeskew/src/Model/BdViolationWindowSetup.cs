using System;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace BusDeskew.Model
{
	/// <summary>
	/// The defaults of the setup/hold violation window analysis; the members and the saving are in
	/// Logic.cs.
	/// </summary>
	public partial class BdViolationWindowSetup
	{
		#region Functions
		// ===============================================================
		// Name: Initialize
		// Input: p_objInstrument
		// Output: Nothing
		// Description: The analysis range starts as the module's own
		//				sampling window: the skew before the sample point
		//				is the setup side, the rest of the window the hold side.
		// ===============================================================
		public void Initialize(BdInstrument p_objInstrument)
		{
			if(p_objInstrument == null)
			{
				return;
			}

			m_objAnalysisRange = new TimeRange(p_objInstrument.Skew,
				p_objInstrument.SHWindowSize - p_objInstrument.Skew);
		}

		// ===============================================================
		// Name: Default
		// Input: Nothing
		// Output: Nothing
		// Description: Runs until the user stops it, or after one violation
		//				when a number is chosen; the range is set by Initialize.
		// ===============================================================
		public void Default()
		{
			m_nStopCondition = Enums.SHVStopCondition.USER_STP;
			m_nSpecifiedViolations = Utilities.DEFAULT_VIOL_COUNT;
			m_objAnalysisRange = new TimeRange(0, 0);
		}
		#endregion
	}
}
