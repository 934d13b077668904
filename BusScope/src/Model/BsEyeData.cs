using System;
using System.Diagnostics;
using System.Collections;
using System.Runtime.Serialization;

using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;

using BusScope.Enums;

namespace BusScope.Model
{
	/// <summary>
	/// Eye-diagram results for one acquisition: per-channel hit grids indexed [row, col], where row
	/// 0 is MaxVolt and each row steps down by VertResolution, together with the time and volt
	/// windows and per-channel top and bottom peaks.
	/// </summary>
	public class BsEyeData
	{
		private bool m_bHasData;
		private decimal m_nHorzResolution;
		private decimal m_nVertResolution;
		private decimal m_nMinTime;
		private decimal m_nMaxTime;
		private decimal m_nMinVolt;
		private decimal m_nMaxVolt;
		private decimal m_nTriggerPos;
		private int m_nSamplesPerRow;
		private int m_nSamplesPerCol;
		private uint[,] m_aHits;
		private uint m_nMaxHits;
		private string m_sExternalScopeName = "";
		private string m_sExternalScopeType = "";
		private System.DateTime m_objDateTime;
		private ClockEdgeSelection m_eAnalysedClockEdge = ClockEdgeSelection.RISING;
		private int[][,] m_aResults;
		private long[] m_aTriggers;
		private IChannelBit[] m_aChannelBit;

		private decimal[] m_aTopPeak;
		private decimal[] m_aBottomPeak;

		private BsInstrument m_objInstrument;
		private int m_nPrevAnalyzedCount;

		// used only to save selected channels
		public BsInstrument Instrument
		{
			set { this.m_objInstrument = value; }
		}

		// used for report util to list out the scopename
		public string ExternalScopeName
		{
			get { return m_sExternalScopeName; }
		}

		// used in report util
		public string ExternalScopeType
		{
			get { return m_sExternalScopeType; }
		}

		// used in report util
		public System.DateTime AcquisitionTime
		{
			get { return m_objDateTime; }
		}

		// used in report util
		public int[][,] Results
		{
			get { return m_aResults; }
		}

		// used in report util
		public IChannelBit[] AnalyzedChannels
		{
			get { return m_aChannelBit; }
		}

		// check if there's eye data
		public bool HasData
		{
			get { return m_bHasData; }
		}

		// horizontal resolution i.e. number of samples per time period
		public decimal HorzResolution
		{
			get { return m_nHorzResolution; }
		}

		// vertical resolution i.e. number of samples per measurement units
		public decimal VertResolution
		{
			get { return m_nVertResolution; }
		}

		// The start window for time of eye data result
		public decimal MinTime
		{
			get { return m_nMinTime; }
		}

		// The end window for time of eye data result
		public decimal MaxTime
		{
			get { return m_nMaxTime; }
		}

		// The lower threshold for voltage of eye data result
		public decimal MinVolt
		{
			get { return m_nMinVolt; }
		}

		// The higher threshold for voltage of eye data result
		public decimal MaxVolt
		{
			get { return m_nMaxVolt; }
		}

		//The trigger position at 0 time, on analysed signal
		public decimal TriggerPosition
		{
			get { return m_nTriggerPos; }
		}

		//Number of samples per row
		public int SamplesPerRow
		{
			get { return m_nSamplesPerRow; }
		}

		//Number of samples per col
		public int SamplesPerCol
		{
			get { return m_nSamplesPerCol; }
		}
		// the total number of hits per sample
		public uint MaxHits
		{
			get { return m_nMaxHits; }
		}

		// clock edge is needed for eye data transformations on X and Y axis
		public ClockEdgeSelection AnalysedClockEdge
		{
			get { return m_eAnalysedClockEdge; }
		}

		public BsEyeData()
		{
		}

		/// <summary>
		/// Resets resolutions to 1 and drops all result arrays, but keeps the time and volt windows
		/// and the scope strings.
		/// </summary>
		public bool Initialize()
		{
			try
			{
				m_nHorzResolution = 1;
				m_nVertResolution = 1;
				m_bHasData = false;
				m_aHits = null;
				m_aResults = null;
				m_aTriggers = null;
				m_aChannelBit = null;
				m_aTopPeak = null;
				m_aBottomPeak = null;
				return true;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("BsEyeData - Initialize " + exc.Message);
				return false;
			}
		}

		public void Dispose()
		{
			m_aHits = null;
			m_sExternalScopeName = null;
			m_sExternalScopeType = null;
			m_aResults = null;
			m_aTriggers = null;
			m_aChannelBit = null;
			m_aTopPeak = null;
			m_aBottomPeak = null;
			m_objInstrument = null;
		}

		/// <summary>
		/// Key suffix must equal the "inst-setup" string used by SaveEyeData. Channel bits are
		/// stored as indexes into the instrument channel list, so Instrument must be set before
		/// loading and the list order must match the one used at save time.
		/// </summary>
		public void LoadEyeData(string p_sInstrumentSetupIndex, SerializationInfo p_objLoadInfo)
		{
			try
			{
				int[] aChannelBit = null;
				m_bHasData = p_objLoadInfo.GetBoolean("BsDatHasData" + p_sInstrumentSetupIndex);
				if (m_bHasData)
				{
					m_nHorzResolution = p_objLoadInfo.GetDecimal("BsDatHorzRes" + p_sInstrumentSetupIndex);
					m_nVertResolution = p_objLoadInfo.GetDecimal("BsDatVertRes" + p_sInstrumentSetupIndex);
					m_nMinTime = p_objLoadInfo.GetDecimal("BsDatMinTime" + p_sInstrumentSetupIndex);
					m_nMaxTime = p_objLoadInfo.GetDecimal("BsDatMaxTime" + p_sInstrumentSetupIndex);
					m_nMinVolt = p_objLoadInfo.GetDecimal("BsDatMinVolt" + p_sInstrumentSetupIndex);
					m_nMaxVolt = p_objLoadInfo.GetDecimal("BsDatMaxVolt" + p_sInstrumentSetupIndex);
					m_nTriggerPos = p_objLoadInfo.GetDecimal("BsDatTrigPos" + p_sInstrumentSetupIndex);
					m_nSamplesPerRow = p_objLoadInfo.GetInt32("BsDatRowSamples" + p_sInstrumentSetupIndex);
					m_nSamplesPerCol = p_objLoadInfo.GetInt32("BsDatColSamples" + p_sInstrumentSetupIndex);
					m_sExternalScopeName = p_objLoadInfo.GetString("BsDatScopeName" + p_sInstrumentSetupIndex);
					m_sExternalScopeType = p_objLoadInfo.GetString("BsDatScopeType" + p_sInstrumentSetupIndex);
					int nClockEdgeIndex = p_objLoadInfo.GetInt32("BsDatAnalyzedClockEdge" + p_sInstrumentSetupIndex);
					// Values other than 0 or 1 leave the previous edge unchanged.
					if (nClockEdgeIndex == 0)
						m_eAnalysedClockEdge = ClockEdgeSelection.RISING;
					if (nClockEdgeIndex == 1)
						m_eAnalysedClockEdge = ClockEdgeSelection.FALLING;

					m_objDateTime = DateTime.Parse(p_objLoadInfo.GetString("BsDatDateTime" + p_sInstrumentSetupIndex));
					// SaveEyeData skips triggers and channel bits when they are empty, so an empty
					// set throws here and the rest of the load is skipped, leaving HasData true.
					m_aTriggers = (long[])p_objLoadInfo.GetValue("BsDatTriggers" + p_sInstrumentSetupIndex, typeof(long[]));
					// get old channel indexes
					aChannelBit = (int[])p_objLoadInfo.GetValue("BsDatChannelBits" + p_sInstrumentSetupIndex, typeof(int[]));
					int nChannelIndex = 0;
					m_aChannelBit = null;
					m_aChannelBit = new IChannelBit[aChannelBit.Length];
					ArrayList objChannelList = m_objInstrument.InstrumentChannels;
					for (int i = 0; i < aChannelBit.Length; i++)
					{
						nChannelIndex = aChannelBit[i];
						m_aChannelBit[i] = (IChannelBit)objChannelList[nChannelIndex];
					}
					objChannelList = null;
					m_aResults = null;
					m_aResults = (int[][,])p_objLoadInfo.GetValue("BsDatResults" + p_sInstrumentSetupIndex, typeof(int[][,])); ;
					// Peaks are derived from the results, so they must be recomputed after every
					// load.
					CalculatePeakToPeak();
				}
			}
			catch (Exception exc)
			{
				Trace.WriteLine("BsEyeData - LoadEyeData " + exc.Message);
			}
		}

		// get the peak to peak volt and set it for all channels
		private void CalculatePeakToPeak()
		{
			try
			{
				int nNoOfBits = m_aChannelBit.Length;
				int nRow = 0;
				int nCol = 0;
				bool bFound = false;
				m_aTopPeak = null;
				m_aBottomPeak = null;
				m_aTopPeak = new decimal[nNoOfBits];
				m_aBottomPeak = new decimal[nNoOfBits];

				for (int i = 0; i < nNoOfBits; i++)
				{
					bFound = false;
					m_aTopPeak[i] = m_nMinVolt;
					for (nRow = 0; nRow < m_nSamplesPerCol; nRow++)
					{
						for (nCol = 0; nCol < m_nSamplesPerRow; nCol++)
						{
							if (m_aResults[i][nRow, nCol] != 0)
							{
								m_aTopPeak[i] = m_nMaxVolt - (nRow) * m_nVertResolution;
								bFound = true;
								break;
							}
						}
						if (bFound)
							break;
					}

					bFound = false;
					m_aBottomPeak[i] = m_nMaxVolt;
					for (nRow = m_nSamplesPerCol - 1; nRow >= 0; nRow--)
					{
						for (nCol = 0; nCol < m_nSamplesPerRow; nCol++)
						{
							if (m_aResults[i][nRow, nCol] != 0)
							{
								m_aBottomPeak[i] = m_nMaxVolt - (nRow) * m_nVertResolution;
								bFound = true;
								break;
							}
						}
						if (bFound)
							break;
					}
				}

			}
			catch (Exception exc)
			{
				Trace.WriteLine("BsEyeData - CalculatePeakToPeak " + exc.Message);
			}
		}

		/// <summary>
		/// Writes nothing beyond HasData when there is no data.
		/// </summary>
		public void SaveEyeData(int p_nInstIndex,
									int p_nSetupIndex,
									SerializationInfo p_objSaveInfo)
		{
			try
			{
				string sSetupInstIndex = p_nInstIndex.ToString() + "-" + p_nSetupIndex.ToString();
				int[] aChannelBit = null;
				p_objSaveInfo.AddValue("BsDatHasData" + sSetupInstIndex, m_bHasData);
				if (m_bHasData)
				{
					p_objSaveInfo.AddValue("BsDatHorzRes" + sSetupInstIndex, m_nHorzResolution);
					p_objSaveInfo.AddValue("BsDatVertRes" + sSetupInstIndex, m_nVertResolution);
					p_objSaveInfo.AddValue("BsDatMinTime" + sSetupInstIndex, m_nMinTime);
					p_objSaveInfo.AddValue("BsDatMaxTime" + sSetupInstIndex, m_nMaxTime);
					p_objSaveInfo.AddValue("BsDatMinVolt" + sSetupInstIndex, m_nMinVolt);
					p_objSaveInfo.AddValue("BsDatMaxVolt" + sSetupInstIndex, m_nMaxVolt);
					p_objSaveInfo.AddValue("BsDatTrigPos" + sSetupInstIndex, m_nTriggerPos);
					p_objSaveInfo.AddValue("BsDatRowSamples" + sSetupInstIndex, m_nSamplesPerRow);
					p_objSaveInfo.AddValue("BsDatColSamples" + sSetupInstIndex, m_nSamplesPerCol);
					p_objSaveInfo.AddValue("BsDatScopeName" + sSetupInstIndex, this.m_sExternalScopeName);
					p_objSaveInfo.AddValue("BsDatScopeType" + sSetupInstIndex, this.m_sExternalScopeType);
					p_objSaveInfo.AddValue("BsDatAnalyzedClockEdge" + sSetupInstIndex, (int)m_eAnalysedClockEdge);
					String sDateTime = m_objDateTime.ToString();
					p_objSaveInfo.AddValue("BsDatDateTime" + sSetupInstIndex, sDateTime);
					if (m_aTriggers.Length != 0)
						p_objSaveInfo.AddValue("BsDatTriggers" + sSetupInstIndex, m_aTriggers);
					// save the channel bits as indexes to instrument channels
					{
						string sChannel = "";
						int nIndex = 0;
						if (m_aChannelBit.Length != 0)
						{
							aChannelBit = new int[m_aChannelBit.Length];
							for (int i = 0; i < m_aChannelBit.Length; i++)
							{
								sChannel = m_aChannelBit[i].HardwareName;
								// The index comes from the instrument's sorted channel list, the
								// list LoadEyeData indexes with. If a name is not found, nIndex
								// keeps the previous channel's value.
								m_objInstrument.SortChannels.GetChannelIndexByHardwareName(sChannel, ref nIndex);
								aChannelBit[i] = nIndex;
							}
							if (aChannelBit.Length != 0)
								p_objSaveInfo.AddValue("BsDatChannelBits" + sSetupInstIndex, aChannelBit);
							aChannelBit = null;
						}
					}
					p_objSaveInfo.AddValue("BsDatResults" + sSetupInstIndex, m_aResults);
				}
			}
			catch (Exception exc)
			{
				Trace.WriteLine("BsEyeData - SaveEyeData " + exc.Message);
			}
		}
		// is used for result of all channels
		public uint HitAt(int p_nRow, int p_nCol)
		{
			try
			{
				if (p_nRow < 0 || p_nCol < 0)
					return 0;
				if (p_nRow >= m_nSamplesPerCol || p_nCol >= m_nSamplesPerRow)
					return 0;
				return this.m_aHits[p_nRow, p_nCol];
			}
			catch (Exception exc)
			{
				Trace.WriteLine("BsEyeData - HitAt " + exc.Message);
			}
			return 0;
		}

		// is used when indiidual channel result is displayed
		public int ChannelHitAt(int p_nChannelIndex, int p_nRow, int p_nCol)
		{
			try
			{
				if (p_nChannelIndex < 0 || p_nChannelIndex >= m_aChannelBit.Length)
					return 0;
				if (p_nRow < 0 || p_nCol < 0)
					return 0;
				if (p_nRow >= m_nSamplesPerCol || p_nCol >= m_nSamplesPerRow)
					return 0;
				return this.m_aResults[p_nChannelIndex][p_nRow, p_nCol];
			}
			catch (Exception exc)
			{
				Trace.WriteLine("BsEyeData - ChannelHitAt " + exc.Message);
			}
			return 0;
		}

		/// <summary>
		/// Takes the eye data the scope service has measured so far for the analysed channels of
		/// the setup: the hit matrix of each channel over the setup's time and voltage ranges, the
		/// number of waveforms laid over each, and the largest hit. An interim fetch (a cycle of
		/// the analysis) adds the channels measured since the previous one; the final fetch
		/// (complete or aborted) also stamps the acquisition time, and the next analysis starts
		/// afresh. The hits of the shown channels are then rebuilt.
		/// </summary>
		public void GetAcquistionData(bool p_bFinal, BsChannelSetup p_objChannelSetup)
		{
			try
			{
				IBusScopeService iService = BsComponentManager.BsService;
				BsSetup objSetup = BsComponentManager.CurrentSetup;
				ArrayList aInstrumentChannels = BsComponentManager.CurrentInstrument.InstrumentChannels;
				ArrayList aAnalysedChannels = new ArrayList();
				long[] aWaveformCounts = null;
				uint nMaxHits = 0;
				int[][,] aResults = iService.GetResults(out aWaveformCounts, out nMaxHits);
				int nCount = 0;

				// The service measures the channels in the order SetChannelsInfo gave them.
				for (int i = 0; i < aInstrumentChannels.Count; i++)
				{
					if (p_objChannelSetup.SelectionList[i].Analysis)
						aAnalysedChannels.Add(aInstrumentChannels[i]);
				}
				nCount = Math.Min(aResults.Length, aAnalysedChannels.Count);

				if (p_bFinal || nCount > m_nPrevAnalyzedCount)
				{
					m_aChannelBit = new IChannelBit[nCount];
					m_aResults = new int[nCount][,];
					m_aTriggers = new long[nCount];
					for (int i = 0; i < nCount; i++)
					{
						m_aChannelBit[i] = (IChannelBit)aAnalysedChannels[i];
						m_aResults[i] = aResults[i];
						m_aTriggers[i] = aWaveformCounts[i];
					}
					m_bHasData = nCount > 0;
					if (m_bHasData)
					{
						m_nSamplesPerCol = aResults[0].GetLength(0);
						m_nSamplesPerRow = aResults[0].GetLength(1);
						m_nMinTime = objSetup.AnalysisSetup.HorizontalMin;
						m_nMaxTime = objSetup.AnalysisSetup.HorizontalMax;
						m_nMinVolt = objSetup.AnalysisSetup.VerticalMin;
						m_nMaxVolt = objSetup.AnalysisSetup.VerticalMax;
						m_nHorzResolution = (m_nMaxTime - m_nMinTime) / m_nSamplesPerRow;
						m_nVertResolution = (m_nMaxVolt - m_nMinVolt) / m_nSamplesPerCol;
						// the column of the clock edge, time 0
						m_nTriggerPos = -m_nMinTime / m_nHorzResolution;
						m_eAnalysedClockEdge = objSetup.ClockSetup.ClockEdge;
						m_sExternalScopeName = ((IDataSource)iService.CurrentScopeModule).UserName;
						m_sExternalScopeType = ((IPhysicalModule)iService.CurrentScopeModule).ModelName;
					}
					m_nMaxHits = nMaxHits;
					m_nPrevAnalyzedCount = nCount;
					UpdateShowResults(p_objChannelSetup);
					CalculatePeakToPeak();
				}
				if (p_bFinal)
				{
					m_objDateTime = DateTime.Now;
					m_nPrevAnalyzedCount = 0;
				}
			}
			catch (Exception exc)
			{
				Trace.WriteLine("BsEyeData - GetAcquistionData " + exc.Message);
			}
		}

		/// <summary>
		/// Builds the hits that are drawn: for every cell the sum of the hits of the analysed
		/// channels that are shown, and the largest of these sums.
		/// </summary>
		public void UpdateShowResults(BsChannelSetup p_objChannelSetup)
		{
			try
			{
				m_aHits = null;
				m_nMaxHits = 0;
				if (!m_bHasData || m_aResults == null)
					return;

				m_aHits = new uint[m_nSamplesPerCol, m_nSamplesPerRow];
				for (int i = 0; i < m_aChannelBit.Length; i++)
				{
					if (!p_objChannelSetup.IsShowEnabled(m_aChannelBit[i]))
						continue;
					for (int nRow = 0; nRow < m_nSamplesPerCol; nRow++)
					{
						for (int nCol = 0; nCol < m_nSamplesPerRow; nCol++)
						{
							m_aHits[nRow, nCol] += (uint)m_aResults[i][nRow, nCol];
							if (m_aHits[nRow, nCol] > m_nMaxHits)
								m_nMaxHits = m_aHits[nRow, nCol];
						}
					}
				}
			}
			catch (Exception exc)
			{
				Trace.WriteLine("BsEyeData - UpdateShowResults " + exc.Message);
			}
		}

		public void ClearData()
		{
			m_aResults = null;
			m_aChannelBit = null;
			m_aTriggers = null;
			m_aTopPeak = null;
			m_aBottomPeak = null;
			m_nPrevAnalyzedCount = 0;
			m_bHasData = false;
		}

		// gets the result from indiivual channel
		public int[,] GetChannelResult(string p_sChannelName)
		{
			try
			{
				for (int i = 0; i < m_aChannelBit.Length; i++)
				{
					if (m_aChannelBit[i].HardwareName == p_sChannelName)
						return m_aResults[i];
				}
				return null;
			}
			catch (Exception exc)
			{
				Trace.WriteLine("BsEyeData - GetChannelResult " + exc.Message);
				return null;
			}
		}

		//returns the position of the channelbit from the array for the channelname
		public int GetChannelPos(string p_sChannelName)
		{
			try
			{
				for (int i = 0; i < m_aChannelBit.Length; i++)
				{
					if (m_aChannelBit[i].HardwareName == p_sChannelName)
						return i;
				}
				return -1;
			}
			catch (Exception exc)
			{
				Trace.WriteLine("BsEyeData - GetChannelPos " + exc.Message);
				return -1;
			}
		}

		//returns the position of the channelbit from the array for the iChannelBit
		public int GetChannelPos(IChannelBit p_aChannelBit)
		{
			try
			{
				for (int i = 0; i < m_aChannelBit.Length; i++)
				{
					if (m_aChannelBit[i] == p_aChannelBit)
						return i;
				}
				return -1;
			}
			catch (Exception exc)
			{
				Trace.WriteLine("BsEyeData - GetChannelPos " + exc.Message);
				return -1;
			}
		}
		// useful to derive the confidence level when some analysed data gives zero density
		public long ChannelWaveformCount(IChannelBit p_iChannelBit)
		{
			try
			{
				int nCount = 0;
				for (nCount = 0; nCount < m_aChannelBit.Length; nCount++)
				{
					if (m_aChannelBit[nCount] == p_iChannelBit)
						return m_aTriggers[nCount];
				}
				return 0;
			}
			catch (Exception exc)
			{
				Trace.WriteLine("BsEyeData - ChannelWaveformCount " + exc.Message);
			}
			return 0;
		}

		// get the calculated peak to peak volt value for the specific channel
		public bool GetPeakToPeak(IChannelBit p_iChannelBit, out decimal p_nTop, out decimal p_nBottom)
		{
			try
			{
				int nCount = 0;
				for (nCount = 0; nCount < m_aChannelBit.Length; nCount++)
				{
					if (m_aChannelBit[nCount] == p_iChannelBit)
					{
						p_nTop = m_aTopPeak[nCount];
						p_nBottom = m_aBottomPeak[nCount];
						return true;
					}
				}
				p_nTop = 0;
				p_nBottom = 0;
				return false;
			}
			catch (Exception exc)
			{
				Trace.WriteLine("BsEyeData - GetPeakToPeak " + exc.Message);
			}
			p_nTop = 0;
			p_nBottom = 0;
			return false;
		}

		// get the calculated peak to peak volt value for the specific channel
		public bool GetPeakToPeak(uint p_nChannelIndex, out decimal p_nTop, out decimal p_nBottom)
		{
			try
			{
				if (p_nChannelIndex >= m_aChannelBit.Length)
				{
					p_nTop = 0;
					p_nBottom = 0;
					return false;
				}
				p_nTop = m_aTopPeak[p_nChannelIndex];
				p_nBottom = m_aBottomPeak[p_nChannelIndex];
				return true;
			}
			catch (Exception exc)
			{
				Trace.WriteLine("BsEyeData - GetPeakToPeak " + exc.Message);
			}
			p_nTop = 0;
			p_nBottom = 0;
			return false;
		}

	}
}
