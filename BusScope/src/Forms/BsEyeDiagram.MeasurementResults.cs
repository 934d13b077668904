using System;
using System.Diagnostics;

using Zalrotor.LogicAnalyzer.Common;

using BusScope.Model;

namespace BusScope.Forms
{
	public partial class BsEyeDiagram : System.Windows.Forms.PictureBox
	{
		#region Measurement results

		// The results are counted per channel in the order of the analysed and shown channels,
		// the order the main window's panes list them in. A hit in row r and column c of the eye
		// data lies at the time MinTime + c * HorzResolution + time offset and the voltage
		// MaxVolt - r * VertResolution + volt offset, as CalculateELCursorResults reads them.

		/// <summary>
		/// Hits of each channel inside the 4-point mask, and the lowest and highest voltage at
		/// which the channel has hits inside it.
		/// </summary>
		public void Calculate4PointResults()
		{
			try
			{
				Bs4Point obj4Point = (Bs4Point)m_objMeasurementProp.FourPointMeasurement;

				if (obj4Point.Visible != true)
				{
					return;
				}

				uint[] aHits;
				decimal[] aMinHit;
				decimal[] aMaxHit;
				CalculateMaskResults(new decimal[] { obj4Point.UpperLeftTime, obj4Point.UpperRightTime,
													 obj4Point.LowerRightTime, obj4Point.LowerLeftTime },
									 new decimal[] { obj4Point.UpperLeftVolt, obj4Point.UpperRightVolt,
													 obj4Point.LowerRightVolt, obj4Point.LowerLeftVolt },
									 out aHits, out aMinHit, out aMaxHit);
				obj4Point.ChannelHits = aHits;
				obj4Point.MinHit = aMinHit;
				obj4Point.MaxHit = aMaxHit;
			}
			catch (Exception exc)
			{
				Trace.WriteLine("BsEyeDiagram - Calculate4PointResults " + exc.Message);
			}
		}

		/// <summary>
		/// Hits of each channel inside the 6-point mask, and the lowest and highest voltage at
		/// which the channel has hits inside it.
		/// </summary>
		public void Calculate6PointResults()
		{
			try
			{
				Bs6Point obj6Point = (Bs6Point)m_objMeasurementProp.SixPointMeasurement;

				if (obj6Point.Visible != true)
				{
					return;
				}

				uint[] aHits;
				decimal[] aMinHit;
				decimal[] aMaxHit;
				CalculateMaskResults(new decimal[] { obj6Point.UpperLeftTime, obj6Point.UpperRightTime, obj6Point.MiddleRightTime,
													 obj6Point.LowerRightTime, obj6Point.LowerLeftTime, obj6Point.MiddleLeftTime },
									 new decimal[] { obj6Point.UpperLeftVolt, obj6Point.UpperRightVolt, obj6Point.MiddleRightVolt,
													 obj6Point.LowerRightVolt, obj6Point.LowerLeftVolt, obj6Point.MiddleLeftVolt },
									 out aHits, out aMinHit, out aMaxHit);
				obj6Point.ChannelHits = aHits;
				obj6Point.MinHit = aMinHit;
				obj6Point.MaxHit = aMaxHit;
			}
			catch (Exception exc)
			{
				Trace.WriteLine("BsEyeDiagram - Calculate6PointResults " + exc.Message);
			}
		}

		/// <summary>
		/// Hits of each channel above the upper mask (upper violations), below the lower mask
		/// (lower violations) and between the masks, with the lowest and highest voltage of the
		/// hits between them. p_nWhich 1 recounts after the upper mask moved, 2 after the lower
		/// one, 0 recounts everything.
		/// </summary>
		public void CalculateULMaskResults(int p_nWhich)
		{
			try
			{
				BsULMask objULMask = (BsULMask)m_objMeasurementProp.ULMaskMeasurement;

				if (objULMask.Visible != true)
				{
					return;
				}

				int nChannels = m_aAnalysedShowList.Count;
				if (objULMask.UpperViolation == null || objULMask.UpperViolation.Length != nChannels ||
					objULMask.LowerViolation == null || objULMask.LowerViolation.Length != nChannels)
				{
					p_nWhich = 0;
				}

				uint[] aUpper = (p_nWhich == 2) ? objULMask.UpperViolation : new uint[nChannels];
				uint[] aLower = (p_nWhich == 1) ? objULMask.LowerViolation : new uint[nChannels];
				uint[] aRegion = new uint[nChannels];
				decimal[] aMinHit = new decimal[nChannels];
				decimal[] aMaxHit = new decimal[nChannels];

				for (int nChannel = 0; nChannel < nChannels; nChannel++)
				{
					int nPos = m_objEyeData.GetChannelPos((IChannelBit)m_aAnalysedShowList[nChannel]);
					bool bFound = false;

					for (int nRow = 0; nRow < m_objEyeData.SamplesPerCol; nRow++)
					{
						decimal nVolt = RowVolt(nRow);
						uint nRowHits = 0;

						for (int nCol = 0; nCol < m_objEyeData.SamplesPerRow; nCol++)
						{
							nRowHits += (uint)m_objEyeData.ChannelHitAt(nPos, nRow, nCol);
						}
						if (nRowHits == 0)
						{
							continue;
						}
						if (nVolt > objULMask.UpperMaskPos)
						{
							if (p_nWhich != 2)
							{
								aUpper[nChannel] += nRowHits;
							}
						}
						else if (nVolt < objULMask.LowerMaskPos)
						{
							if (p_nWhich != 1)
							{
								aLower[nChannel] += nRowHits;
							}
						}
						else
						{
							aRegion[nChannel] += nRowHits;
							// rows run from the highest voltage down
							if (!bFound)
							{
								aMaxHit[nChannel] = nVolt;
								bFound = true;
							}
							aMinHit[nChannel] = nVolt;
						}
					}
				}
				objULMask.UpperViolation = aUpper;
				objULMask.LowerViolation = aLower;
				objULMask.MaskRegionHits = aRegion;
				objULMask.MinHit = aMinHit;
				objULMask.MaxHit = aMaxHit;
			}
			catch (Exception exc)
			{
				Trace.WriteLine("BsEyeDiagram - CalculateULMaskResults " + exc.Message);
			}
		}

		/// <summary>
		/// Hits of each channel along the row of the horizontal histogram's voltage level, the
		/// row BsHorzHistPic draws.
		/// </summary>
		public void CalculateHorzHistResults()
		{
			try
			{
				BsHorzHistogram objHorzHist = (BsHorzHistogram)m_objMeasurementProp.HorzHistogramMeasurement;

				if (objHorzHist.Visible != true)
				{
					return;
				}

				int nRow = (int)((m_objEyeData.MaxVolt - objHorzHist.VoltageLevel + m_objVoltSettings.SettingsOffset) / m_objEyeData.VertResolution);
				uint[] aHits = new uint[m_aAnalysedShowList.Count];

				for (int nChannel = 0; nChannel < aHits.Length; nChannel++)
				{
					int nPos = m_objEyeData.GetChannelPos((IChannelBit)m_aAnalysedShowList[nChannel]);
					for (int nCol = 0; nCol < m_objEyeData.SamplesPerRow; nCol++)
					{
						aHits[nChannel] += (uint)m_objEyeData.ChannelHitAt(nPos, nRow, nCol);
					}
				}
				objHorzHist.HorizontalHits = aHits;
			}
			catch (Exception exc)
			{
				Trace.WriteLine("BsEyeDiagram - CalculateHorzHistResults " + exc.Message);
			}
		}

		/// <summary>
		/// Hits of each channel along the column of the vertical histogram's time level, the
		/// column BsVertHistPic draws.
		/// </summary>
		public void CalculateVertHistResults()
		{
			try
			{
				BsVertHistogram objVertHist = (BsVertHistogram)m_objMeasurementProp.VertHistogramMeasurement;

				if (objVertHist.Visible != true)
				{
					return;
				}

				int nCol = (int)((objVertHist.TimeLevel - m_objEyeData.MinTime - m_objTimeSettings.SettingsOffset) / m_objEyeData.HorzResolution);
				uint[] aHits = new uint[m_aAnalysedShowList.Count];

				for (int nChannel = 0; nChannel < aHits.Length; nChannel++)
				{
					int nPos = m_objEyeData.GetChannelPos((IChannelBit)m_aAnalysedShowList[nChannel]);
					for (int nRow = 0; nRow < m_objEyeData.SamplesPerCol; nRow++)
					{
						aHits[nChannel] += (uint)m_objEyeData.ChannelHitAt(nPos, nRow, nCol);
					}
				}
				objVertHist.VerticalHits = aHits;
			}
			catch (Exception exc)
			{
				Trace.WriteLine("BsEyeDiagram - CalculateVertHistResults " + exc.Message);
			}
		}

		#endregion

		#region Measurement helpers

		private decimal RowVolt(int p_nRow)
		{
			return m_objEyeData.MaxVolt - p_nRow * m_objEyeData.VertResolution + m_objVoltSettings.SettingsOffset;
		}

		private decimal ColumnTime(int p_nCol)
		{
			return m_objEyeData.MinTime + p_nCol * m_objEyeData.HorzResolution + m_objTimeSettings.SettingsOffset;
		}

		/// <summary>
		/// Counts, per shown channel, the hits inside the polygon whose corners are given in order
		/// (time, voltage), and the lowest and highest voltage of those hits (0 without any).
		/// </summary>
		private void CalculateMaskResults(decimal[] p_aTimes, decimal[] p_aVolts,
			out uint[] p_aHits, out decimal[] p_aMinHit, out decimal[] p_aMaxHit)
		{
			int nChannels = m_aAnalysedShowList.Count;

			p_aHits = new uint[nChannels];
			p_aMinHit = new decimal[nChannels];
			p_aMaxHit = new decimal[nChannels];

			for (int nChannel = 0; nChannel < nChannels; nChannel++)
			{
				int nPos = m_objEyeData.GetChannelPos((IChannelBit)m_aAnalysedShowList[nChannel]);
				bool bFound = false;

				for (int nRow = 0; nRow < m_objEyeData.SamplesPerCol; nRow++)
				{
					decimal nVolt = RowVolt(nRow);
					for (int nCol = 0; nCol < m_objEyeData.SamplesPerRow; nCol++)
					{
						int nHits = m_objEyeData.ChannelHitAt(nPos, nRow, nCol);
						if (nHits == 0 || !IsInsidePolygon(ColumnTime(nCol), nVolt, p_aTimes, p_aVolts))
						{
							continue;
						}
						p_aHits[nChannel] += (uint)nHits;
						// rows run from the highest voltage down
						if (!bFound)
						{
							p_aMaxHit[nChannel] = nVolt;
							bFound = true;
						}
						p_aMinHit[nChannel] = nVolt;
					}
				}
			}
		}

		/// <summary>
		/// Whether the point lies inside the polygon (a ray to the right crosses its sides an odd
		/// number of times).
		/// </summary>
		private static bool IsInsidePolygon(decimal p_nTime, decimal p_nVolt, decimal[] p_aTimes, decimal[] p_aVolts)
		{
			bool bInside = false;
			for (int i = 0, j = p_aTimes.Length - 1; i < p_aTimes.Length; j = i++)
			{
				if ((p_aVolts[i] > p_nVolt) != (p_aVolts[j] > p_nVolt) &&
					p_nTime < (p_aTimes[j] - p_aTimes[i]) * (p_nVolt - p_aVolts[i]) / (p_aVolts[j] - p_aVolts[i]) + p_aTimes[i])
				{
					bInside = !bInside;
				}
			}
			return bInside;
		}

		#endregion
	}
}
