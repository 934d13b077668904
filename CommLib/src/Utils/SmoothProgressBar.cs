namespace CommLib.Utils
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for SmoothProgressBar.
	/// </summary>
	/// 
	public class SmoothProgressBar : Control
	{
		private uint m_nValue;
		private uint m_nMinimum;
		private uint m_nMaximum;

		public SmoothProgressBar()
		{
			// Set default values
			this.m_nMinimum = 0;
			this.m_nMaximum = 100;
			this.m_nValue = 0;
		}

		/// <summary>
		/// Border is drawn dark on top and left and white on right and bottom, giving a sunken
		/// look; the bar fills the 2-pixel inset inside it.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics grphx = e.Graphics;

			// Draw the border of the user control
			grphx.DrawLine(Pens.DarkGray, 0,0,this.Width-1,0);
			grphx.DrawLine(Pens.DarkGray, 0,0,0,this.Height-1);

			grphx.DrawLine(Pens.White, this.Width-1,0,this.Width-1,this.Height-1);
			grphx.DrawLine(Pens.White, 0,this.Height-1,this.Width-1,this.Height-1);

			// Calculate the size of the progress bar
			long nRange = (long)(this.m_nMaximum - this.m_nMinimum);
			int nBarWidth = 0;
			if (nRange > 0)
			{
				// Bar width scales value into Width-4 pixels; with min 0, max 100, value 50 and
				// Width 204, the bar is 100 pixels wide. A zero range leaves it empty.
				nBarWidth = (int)((((long)(this.m_nValue - this.m_nMinimum))*
					(this.Width - 4)/nRange));
			}

			// Draw a filled rectangle inside the border
			grphx.FillRectangle(new SolidBrush(Color.FromArgb(3,33,107)),
				2,2,
				nBarWidth,this.Height-4);
		}

		// User Control Properties

		[Browsable(true)] 
		public uint Minimum
		{
			get
			{
				return this.m_nMinimum; 
			}

			// Raising Minimum pulls Maximum and the value up with it, so Minimum <= value <=
			// Maximum always holds.
			set
			{
				// if value is greater than max, update max as well
				if (value > this.m_nMaximum)
				{
					this.m_nMaximum = value;
				}

				if (value > this.m_nValue)
				{
					this.m_nValue = value;
				}

				this.m_nMinimum = value;
				this.Invalidate();
				this.Update();
			}
		}

		[Browsable(true)] 
		public uint Maximum
		{
			get
			{
				return this.m_nMaximum; 
			}

			// Lowering Maximum pulls Minimum and the value down with it, keeping the same
			// ordering.
			set
			{
				// if value is less than min, update min as well
				if (value < this.m_nMinimum)
				{
					this.m_nMinimum = value;
				} 

				if (value < this.m_nValue)
				{
					this.m_nValue = value;
				}

				this.m_nMaximum = value;
				this.Invalidate();
				this.Update();
			}
		}

		[Browsable(true)] 
		public uint ProgressValue
		{
			get
			{
				return this.m_nValue; 
			}

			// Out-of-range values are clamped to the nearest bound rather than rejected.
			set
			{
				// check if value is within bound of (m_nMinimum, m_nMaximum)

				if (value < this.m_nMinimum)
				{
					this.m_nValue = this.m_nMinimum;
				}
				else if (value > this.m_nMaximum)
				{
					this.m_nValue = this.m_nMaximum;
				}
				else
				{
					this.m_nValue = value;
				}

				// Invalidate plus Update repaints at once instead of waiting for the next paint
				// message.
				this.Invalidate();
				this.Update();
			}
		}
	}
}
