/*
 * Horizontal scroll bar with double-valued SmallChange, LargeChange, Value and Maximum, with no
 * mirroring. These are divided by a scale factor once XPictureAreaRequired reaches int.MaxValue,
 * so a wider area fits the integer scroll bar. Maximum is computed from XPictureAreaRequired,
 * which must be set first. A tooltip created in the constructor shows the text passed to
 * SetDataTooltip.
 */
using System;
using System.Windows.Forms;
using CommLib.Utils;
using CommLib.Model;
using System.Windows.Forms;

using CommLib;
using Zalrotor.LogicAnalyzer;
using Zalrotor.LogicAnalyzer.Common;


namespace GraphWindow.Controls
{
	/// <summary>
	/// Summary description for HScrollBarEx.
	/// </summary>
	public class HScrollBarEx : HScrollBar
	{
		private double m_dXPictureAreaRequired = 40;
        private ToolTip m_objToolTip = null;
        
        public HScrollBarEx()
		{
			// The field is still null here, so the tooltip is always built, with zero delays and
			// shown even when the form is inactive.
			if (m_objToolTip == null)
            {
                m_objToolTip = new ToolTip();
                m_objToolTip.AutomaticDelay = 0;
                m_objToolTip.AutoPopDelay = 0;
                m_objToolTip.ShowAlways = true;
                m_objToolTip.RemoveAll();
            }
		}

		public double XPictureAreaRequired 
		{
			get
			{
				return m_dXPictureAreaRequired;
			}
			set
			{
				m_dXPictureAreaRequired = value;
			} 
		}

		//GetScale()...
		private double GetScale()
		{
			double dScale = 1;
			if (XPictureAreaRequired >= 2147483647)
			{
				// A width of 4294967296 gives scale 2, so each raw unit stands for two.
				dScale = XPictureAreaRequired / Math.Pow(2, 31); 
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
				int nVal = (int)((double)value / GetScale());
				// A request above the scaled Maximum becomes the truncated scaled Maximum plus
				// one.
				if (value > this.Maximum)
					base.LargeChange = (int)this.Maximum + 1;
				else
					base.LargeChange = nVal;
			} 
		}
        
        public new double Value
		{
			get 
			{
				return base.Value * GetScale();
			}
			set 
			{
				// Stores the scaled-down position directly, clamped to Minimum..base.Maximum.
				int nVal = (int)((double)value / GetScale());

				nVal = nVal > base.Maximum ? base.Maximum : nVal;
				nVal = nVal < Minimum ? Minimum : nVal;
				base.Value = nVal;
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
				// The assigned value is not read; a width of 40 gives base.Maximum 39. The raw
				// position is not saved and restored around the change.
				int AdjustedMax=0;
                if (XPictureAreaRequired >= 2147483647)
                {
                    AdjustedMax = (int)(XPictureAreaRequired / GetScale()) - 2;
                }
                else
                {
                    AdjustedMax = (int)XPictureAreaRequired - 1;
                }
                if (AdjustedMax < 0)
                {
                    base.Maximum = 0;
                }
                else
                {
                    base.Maximum = AdjustedMax;
                }
            }
        }
        public void AdjustValue(double p_dVMax, double p_dVVal)
		{
			this.Value = (int)((Maximum / p_dVMax) * p_dVVal);
		}

		public double GetScaledNewValue(int p_nNewValue)
		{
			// Scaling only, with no mirror: raw 20 at scale 1 gives 20.
			return p_nNewValue * GetScale();
		}
        
        public bool RightScroll()
        {
            // Moves right only while the raw result stays below base.Maximum - LargeChange.
            if ((base.Value + base.SmallChange) < (base.Maximum - base.LargeChange))
            {
                base.Value += base.SmallChange;
                return true;
            }
            else
                return false;
        }
        
        public bool LeftScroll()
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
            if (null != m_objToolTip)
            {
                m_objToolTip.SetToolTip(this, p_sData);
            }
        }
        
        public void CancelToolTip()
        {
        }
	}
}
