using System;
using System.Drawing;
using System.Windows.Forms;

namespace ColorControl
{
	/// <summary>
	/// A colour box: shows InnerRectColor beside a drop button; a click opens the system colour
	/// dialog (unless Readonly) and a newly picked colour raises ColorChange.
	/// </summary>
	public class ColorPickCtrl : System.Windows.Forms.UserControl
	{
		public delegate void ColorButtonEventHandler(object sender, ColorButtonEventHandlerArgs e);

		/// <summary>
		/// Carries the colour the user picked.
		/// </summary>
		public class ColorButtonEventHandlerArgs : System.EventArgs
		{
			private Color m_objSelColor;

			public ColorButtonEventHandlerArgs(Color p_objSelColor)
			{
				m_objSelColor = p_objSelColor;
			}

			public Color SelColor
			{
				get{return m_objSelColor;}
			}
		}

		public event ColorButtonEventHandler ColorChange;

		private Color m_objInnerRectColor = Color.Black;
		private bool m_bReadonly = false;
		private ColorDialog m_objColorDialog;

		public ColorPickCtrl()
		{
			m_objColorDialog = new ColorDialog();
			m_objColorDialog.FullOpen = true;
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			this.Name = "ColorPickCtrl";
			this.Size = new Size(125, 21);
		}

		/// <summary>
		/// The colour shown; setting it raises no event.
		/// </summary>
		public Color InnerRectColor
		{
			get{return m_objInnerRectColor;}
			set{m_objInnerRectColor = value; Invalidate();}
		}

		/// <summary>
		/// True shows the colour but lets nobody pick another.
		/// </summary>
		public bool Readonly
		{
			get{return m_bReadonly;}
			set{m_bReadonly = value; Invalidate();}
		}

		public void SetButtonColor(Color p_objColor)
		{
			InnerRectColor = p_objColor;
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (m_bReadonly || !Enabled)
			{
				return;
			}
			m_objColorDialog.Color = m_objInnerRectColor;
			if (m_objColorDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			Color l_objColor = m_objColorDialog.Color;
			if (l_objColor.ToArgb() == m_objInnerRectColor.ToArgb())
			{
				return;
			}
			InnerRectColor = l_objColor;
			if (ColorChange != null)
			{
				ColorChange(this, new ColorButtonEventHandlerArgs(l_objColor));
			}
		}

		/// <summary>
		/// Draws a sunken box holding the colour rectangle and a drop button; both are grayed
		/// while the control is disabled or read-only.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle l_objClient = ClientRectangle;
			bool l_bActive = Enabled && !m_bReadonly;
			int l_nButton = Math.Min(l_objClient.Height, 17);
			Rectangle l_objButton = new Rectangle(l_objClient.Right - l_nButton, l_objClient.Top, l_nButton, l_objClient.Height);
			Rectangle l_objInner = new Rectangle(l_objClient.Left + 3, l_objClient.Top + 3,
				l_objButton.Left - l_objClient.Left - 6, l_objClient.Height - 6);

			e.Graphics.FillRectangle(l_bActive ? SystemBrushes.Window : SystemBrushes.Control, l_objClient);
			ControlPaint.DrawBorder3D(e.Graphics, l_objClient, Border3DStyle.Sunken);
			if (l_objInner.Width > 0 && l_objInner.Height > 0)
			{
				using (SolidBrush l_objBrush = new SolidBrush(m_objInnerRectColor))
				{
					e.Graphics.FillRectangle(l_objBrush, l_objInner);
				}
				e.Graphics.DrawRectangle(l_bActive ? SystemPens.WindowText : SystemPens.GrayText, l_objInner);
			}
			ControlPaint.DrawComboButton(e.Graphics, l_objButton, l_bActive ? ButtonState.Normal : ButtonState.Inactive);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_objColorDialog != null)
			{
				m_objColorDialog.Dispose();
				m_objColorDialog = null;
			}
			base.Dispose(disposing);
		}
	}
}
