/*
 * VReverseScrollBar mirrors a vertical scroll bar's raw position within 0..Maximum-LargeChange, so
 * its Value grows as the thumb moves up. VScrollBarEx adds double-valued SmallChange, LargeChange,
 * Value and Maximum that divide by a scale factor once YPictureAreaRequired reaches int.MaxValue,
 * so a larger height fits the integer bar. Those properties and UpScroll/DownScroll use the raw,
 * unmirrored position; of VScrollBarEx's members, only GetScaledNewValue applies the mirror. Set
 * YPictureAreaRequired before assigning Maximum, because Maximum is computed from it.
 */
using System;
using System.Windows.Forms;
using CommLib.Utils;
using CommLib.Model;
using System.Windows.Forms;

using CommLib;
using System.Diagnostics;
using Zalrotor.LogicAnalyzer;
using Zalrotor.LogicAnalyzer.Common;


namespace GraphWindow.Controls
{
	/// <summary>
	/// Summary description for VReverseScrollBar.
	/// </summary>
	public class VReverseScrollBar : VScrollBar
	{
        private bool m_bBottomToTop = true;
        private bool m_bInitOnce = false;

        public VReverseScrollBar()
        {
            Initialize();
        }
        
        /// <summary>
        /// Gets and Sets the Direction of the scrollbar
        /// True = BottomToTop, False = TopToBottom
        /// Normal Default = BottomToTop
        /// </summary>
        public bool BottomToTop
        {
            get
            {
                return m_bBottomToTop;
            }
            set
            {
                m_bBottomToTop = value;
            }
        }
        
        /// <summary>
        /// Normal Mode = Bottom to Top
        /// TopToBottom - Set the Value to Max-Value
        /// </summary>
        public int Value
        {
            get
            {
                // With Maximum 100 and LargeChange 10, a raw 0 (thumb at top) reads as 90.
                int nVal = base.Value;
                int Val = GetReverseValue(nVal);
                return Val;
            }
            set
            {
                // The mirror undoes itself, so setting 30 stores raw 60 and reads back as 30. On a
                // failure the bar falls back to raw 0, which reads as the top value.
                try
                {
                    base.Value = GetReverseValue(value);
                }
                catch
                {
                    base.Minimum = 0;
                    base.Value = 0;
                    Trace.WriteLine("Exception - VReverseScrollBar::Value_set");
                }
            }
        }
        
        #region Protected Methods...
        /// <summary>
        /// Cannot be used outside this class,
        /// used by derived classes...
        /// </summary>
        /// <param name="p_nValue"></param>
        /// <returns></returns>
        protected int GetReverseValue(int p_nValue)
        {
            // Mirrors, then clamps to 0..Maximum-LargeChange. With 100 and 10, 30 gives 60, 95
            // gives -5 and then 0, and -5 gives 95 and then 90. These are the integer ScrollBar
            // members, even when called from VScrollBarEx.
            int nVal = Maximum - LargeChange - p_nValue;
            if (nVal > (Maximum - LargeChange))
                nVal = Maximum - LargeChange;
            if (nVal < 0)
                nVal = 0;
            return nVal;
        }

        #endregion Protected Methods...

        private void Initialize()
        {
            // The range and LargeChange are set before Value because the mirror reads both; Value
            // 0 then stores raw 90.
            Minimum = 0;
            Maximum = 100;
            LargeChange = 10;
            this.Value = 0;
        }

        /// <summary>
        /// This function will be called to initialize the
        /// scrollbar value to zero (this will be a least
        /// priority onetime initialization).
        /// </summary>
        public void InitOnce()
        {
            // Only the first call resets Value; later calls keep the current position.
            if (m_bInitOnce == false)
            {
                this.Value = 0;
                m_bInitOnce = true;
            }
        }
    }

    public class VScrollBarEx : VReverseScrollBar
    {
        #region Public Methods and Properties...
        private double m_dYPictureAreaRequired = 40;
        private ToolTip m_objToolTip = null;
        
        public VScrollBarEx()
        {
			
        }

        /// <summary>
        /// Member YPictureAreaRequired...
        /// Valid only for numerical displays
        /// </summary>
        public double YPictureAreaRequired 
        {
            get
            {
                return m_dYPictureAreaRequired;
            }
            set
            {
                m_dYPictureAreaRequired = value;
            } 
        }

        //GetScale()...
        private double GetScale()
        {
            // At or above int.MaxValue the height is divided by 2^31, so 4294967296 gives scale 2.
            double dScale = 1;
            if (YPictureAreaRequired >= 2147483647)
            {
                dScale = YPictureAreaRequired / Math.Pow(2, 31); 
            }
            return dScale;
        }

        public new double SmallChange
        {
            get 
            {
                return base.SmallChange * GetScale();
            }
            set 
            {
                int nVal = (int)((double)value / GetScale());
                base.SmallChange = nVal;
            } 
        }
        public new double LargeChange
        {
            get 
            {
                return (double)base.LargeChange * GetScale();
            }
            set 
            {
                // A request above the scaled Maximum becomes the truncated scaled Maximum plus
                // one, so Maximum 39 and a request of 50 give 40.
                int nVal = (int)((double)value / GetScale());
                if (value > this.Maximum)
                    base.LargeChange = (int)this.Maximum + 1;
                else
                    base.LargeChange = nVal;
            } 
        }
        public new double Value
        {
            set 
            {
				// Stores the scaled-down raw position without mirroring. It is clamped to
				// Minimum..base.Maximum, so an out-of-range request is pinned instead of throwing.
				int nVal = (int)((double)value / GetScale());
				nVal = nVal > base.Maximum ? base.Maximum : nVal;
				nVal = nVal < Minimum ? Minimum : nVal;
				base.Value = nVal;
            }
            get 
            {
				return base.Value * GetScale();
            }
        }
        
        public new double Maximum
        {
            get 
            {
                return base.Maximum * GetScale();
            }
            set 
            {
                // The assigned value is not read: the range comes from YPictureAreaRequired. The
                // raw position is saved so it can be put back afterwards.
                int vVal = base.Value;

                if (YPictureAreaRequired >= 2147483647)
                {
                    int AdjustedMax = (int)(YPictureAreaRequired / GetScale()) - 2;
                    if (AdjustedMax < 0)
                    {
                        base.Maximum = 0;
                    }
                    else
                    {
                        base.Maximum = AdjustedMax;
                    }
                }
                else
                {
                    // A height of 40 gives base.Maximum 39; negative results become 0.
                    int AdjustedMax = (int)YPictureAreaRequired - 1;
                    if (AdjustedMax < 0)
                    {
						base.Maximum = 0;
                    }
                    else
                    {
                        base.Maximum = AdjustedMax;
                    }
                }
                // The ScrollBar.Value setter throws if the saved position lies beyond the new
                // maximum.
                base.Value = vVal;
            }
        }

		public void AdjustValue(double p_dVMax, double p_dVVal)
		{
			// Maps p_dVVal on a 0..p_dVMax scale onto this bar: Maximum 39, p_dVMax 100 and
			// p_dVVal 50 give 19.5, truncated to 19.
			this.Value = (int)((Maximum / p_dVMax) * p_dVVal);
		}

		public double GetScaledNewValue(int p_nNewValue)
		{
			// Mirrors and then scales a raw position, such as a scroll event's new value: with
			// Maximum 100 and LargeChange 10, raw 20 gives 70.
			return GetReverseValue(p_nNewValue) * GetScale();
		}
        
        public bool UpScroll()
        {
            // The step is refused unless the raw result stays below base.Maximum - LargeChange:
            // with 39, 10 and a step of 1, the position goes from 27 to 28 but not from 28 to 29.
            if ((base.Value + base.SmallChange) < (base.Maximum - base.LargeChange))
            {
                base.Value += base.SmallChange;
                return true;
            }
            else
                return false;
        }
        
        public bool DownScroll()
        {
            if ((base.Value - base.SmallChange) >= 0)
            {
                base.Value -= base.SmallChange;
                return true;
            }
            else
                return false;
        }

        public void SetDataTooltip(string p_sData)
        {
            // The tooltip is built on first use with zero delays, and built again after OnMouseUp
            // has disposed it.
            if (null == m_objToolTip)
            {
                m_objToolTip = new ToolTip();
                m_objToolTip.AutomaticDelay = 0;
                m_objToolTip.AutoPopDelay = 0;
            }

            if (null != m_objToolTip)
            {
                m_objToolTip.SetToolTip(this, p_sData);
            }
        }
        
        #endregion Public Methods and Properties...
        private void OnMouseUp(object sender, MouseEventArgs e)
		{
			if (m_objToolTip != null)
			{
				m_objToolTip.Dispose();
			    m_objToolTip = null;
			}
		}
	}
}
