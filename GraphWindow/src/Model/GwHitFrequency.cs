using System;
using System.Drawing;

namespace GraphWindow.Model
{
	/// <summary>
	/// Hit-frequency display of a graph window: when enabled, each data point is coloured by how
	/// many points of all series fall on its pixel, from eight colour bands of a colour scheme.
	/// </summary>
	public class GwHitFrequency
	{
		#region Data Members

		/// <summary>
		/// Order fixed by the scheme combo of the Hit Frequency page, whose index is cast to this.
		/// </summary>
		public enum ColorSchemeType
		{
			TEMPERATURE_GRADING,
			SPECTRAL_GRADING,
			MONOCHROME_GRAY,
			MONOCHROME_GREEN,
			USER_DEFINED
		}

		/// <summary>
		/// Hit-count upper bound and colour of one band.
		/// </summary>
		private struct ColorRange
		{
			public ulong m_nUpto;
			public Color m_objColor;
		}

		public const int TotalColors = 8;

		private bool m_bIsEnabled = false;
		private Color m_objBkColor = Color.Black;
		private ColorSchemeType m_eColorScheme = ColorSchemeType.TEMPERATURE_GRADING;
		/// <summary>
		/// Band 0 is for the fewest hits, band 7 for the most; HitColor picks the first band whose
		/// bound holds the hit count.
		/// </summary>
		private ColorRange[] m_aHitColors = null;
		private Color[] m_aUserDefinedColors = null;
		private bool m_bMinMaxDirection = false;

		#endregion

		#region Constructor

		public GwHitFrequency()
		{
			m_aHitColors = new ColorRange[TotalColors];
			m_aHitColors[0].m_objColor = Color.FromArgb(0, 0, 255);
			m_aHitColors[1].m_objColor = Color.FromArgb(0, 143, 255);
			m_aHitColors[2].m_objColor = Color.FromArgb(0, 255, 220);
			m_aHitColors[3].m_objColor = Color.FromArgb(0, 255, 77);
			m_aHitColors[4].m_objColor = Color.FromArgb(72, 255, 0);
			m_aHitColors[5].m_objColor = Color.FromArgb(218, 255, 0);
			m_aHitColors[6].m_objColor = Color.FromArgb(255, 148, 0);
			m_aHitColors[7].m_objColor = Color.FromArgb(255, 0, 0);

			m_aUserDefinedColors = new Color[TotalColors];
			m_aUserDefinedColors[0] = Color.Yellow;
			m_aUserDefinedColors[1] = Color.White;
			m_aUserDefinedColors[2] = Color.Gold;
			m_aUserDefinedColors[3] = Color.Green;
			m_aUserDefinedColors[4] = Color.Blue;
			m_aUserDefinedColors[5] = Color.Aqua;
			m_aUserDefinedColors[6] = Color.Red;
			m_aUserDefinedColors[7] = Color.Orange;
		}

		#endregion

		#region Properties

		public bool IsEnabled
		{
			get { return m_bIsEnabled; }
			set { m_bIsEnabled = value; }
		}

		/// <summary>
		/// Colour of a pixel without hits.
		/// </summary>
		public Color BkColor
		{
			get { return m_objBkColor; }
			set { m_objBkColor = value; }
		}

		public ColorSchemeType HfColorScheme
		{
			get { return m_eColorScheme; }
			set { m_eColorScheme = value; }
		}

		/// <summary>
		/// True when the page shows the bands from the most hits to the fewest.
		/// </summary>
		public bool MinMaxDirection
		{
			get { return m_bMinMaxDirection; }
			set { m_bMinMaxDirection = value; }
		}

		/// <summary>
		/// Sets the hit-count upper bounds of the eight bands from the largest hit count, the top
		/// band always reaching MaxHit.
		/// </summary>
		public uint MaxHit
		{
			set
			{
				int nCountIndex = 0;
				for (nCountIndex = 0; nCountIndex < TotalColors; nCountIndex++)
				{
					m_aHitColors[nCountIndex].m_nUpto = 0;
				}

				// With fewer hits than bands, only the top bands get the bounds 1 to value.
				if (value < TotalColors)
				{
					for (nCountIndex = (int)value; nCountIndex > 0; nCountIndex--)
					{
						m_aHitColors[TotalColors - 1 + nCountIndex - (int)value].m_nUpto = (uint)nCountIndex;
					}
					return;
				}

				// Otherwise the bounds halve from the top band down.
				for (nCountIndex = TotalColors - 1; nCountIndex >= 0; nCountIndex--)
				{
					m_aHitColors[nCountIndex].m_nUpto = value;
					value /= 2;
					if (value < nCountIndex)
					{
						for (int nInner = nCountIndex - 1; nInner >= 0; nInner--)
						{
							m_aHitColors[nInner].m_nUpto = (uint)(nInner + 1);
						}
						break;
					}
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Sets the colour of a band; other indexes are ignored.
		/// </summary>
		public void SetColor(int p_nIndex, Color p_objColor)
		{
			if ((p_nIndex >= 0) && (p_nIndex < TotalColors))
			{
				m_aHitColors[p_nIndex].m_objColor = p_objColor;
			}
		}

		/// <summary>
		/// The colour of a band; indexes out of range are clamped to the first or last band.
		/// </summary>
		public void GetColor(int p_nIndex, out Color p_objColor)
		{
			p_objColor = m_aHitColors[Math.Max(0, Math.Min(p_nIndex, TotalColors - 1))].m_objColor;
		}

		public void SetUserDefinedColor(int p_nIndex, Color p_objColor)
		{
			if ((p_nIndex >= 0) && (p_nIndex < TotalColors))
			{
				m_aUserDefinedColors[p_nIndex] = p_objColor;
			}
		}

		public void GetUserDefinedColor(int p_nIndex, out Color p_objColor)
		{
			p_objColor = m_aUserDefinedColors[Math.Max(0, Math.Min(p_nIndex, TotalColors - 1))];
		}

		/// <summary>
		/// The colour of the band in which the hit count lies; no hits give the background.
		/// </summary>
		public Color HitColor(ulong p_nNoOfHits)
		{
			if (p_nNoOfHits <= 0)
			{
				return BkColor;
			}

			for (int nCountIndex = 0; nCountIndex < TotalColors; nCountIndex++)
			{
				if (p_nNoOfHits <= m_aHitColors[nCountIndex].m_nUpto)
				{
					return m_aHitColors[nCountIndex].m_objColor;
				}
			}

			return m_aHitColors[TotalColors - 1].m_objColor;
		}

		public void Dispose()
		{
		}

		#endregion
	}
}
