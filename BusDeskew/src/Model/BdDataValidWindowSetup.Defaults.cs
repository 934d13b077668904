using System;

namespace BusDeskew.Model
{
	/// <summary>
	/// The defaults of the data valid window analysis.
	/// </summary>
	public partial class BdDataValidWindowSetup
	{
		/// <summary>
		/// Highest quality, and a search range of 8 ns on either side of the clock edge. The sample
		/// count and the quality mode keep their values.
		/// </summary>
		public void Default()
		{
			m_nAnalysisQuality = Zalrotor.LogicAnalyzer.TpiNet.DVWAQualityLevel.HI_QUALITY;
			m_objAnalysisRange = new Zalrotor.LogicAnalyzer.TpiNet.TimeRange(DEFAULT_RANGE, DEFAULT_RANGE);
		}

		/// <summary>
		/// Setup and hold side of the default search range, in ps.
		/// </summary>
		private const int DEFAULT_RANGE = 8000;
	}
}
