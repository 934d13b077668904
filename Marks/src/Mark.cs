using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Marks
{
	/// <summary>
	/// The part of Mark that builds the control, draws its pointer and places it on the parent
	/// bar.
	/// </summary>
	public partial class Mark
	{
		public Mark()
		{
			InitializeComponent();
			// Unselected marks are outlined in light gray, as UnSelectMark sets it.
			m_ColorMark = Color.LightGray;
		}

		/// <summary>
		/// Draws the pointer into m_objBitmap: a 10 by 10 head filled with the mark colour and
		/// outlined in white when selected (light gray otherwise), and a 6 pixel tip pointing from
		/// the bar towards the display. True builds a new bitmap (from Paint); false redraws and
		/// invalidates the control, so the change shows at once.
		/// </summary>
		public void DrawMark(bool p_bNewBitmap)
		{
			MarkBarStyles l_eStyle = MarkBarStyles.Top;
			if (m_objParent != null)
			{
				l_eStyle = m_objParent.MarkBarStyle;
			}
			bool l_bVertical = (l_eStyle == MarkBarStyles.Left || l_eStyle == MarkBarStyles.Right);
			m_nMarkWidth = l_bVertical ? LEFT_MARK_WIDTH : TOP_MARK_WIDTH;
			m_nMarkHeight = l_bVertical ? LEFT_MARK_HEIGHT : TOP_MARK_HEIGHT;

			if (p_bNewBitmap || m_objBitmap == null || m_objBitmap.Width != m_nMarkWidth || m_objBitmap.Height != m_nMarkHeight)
			{
				if (m_objBitmap != null)
				{
					m_objBitmap.Dispose();
				}
				m_objBitmap = new Bitmap(m_nMarkWidth, m_nMarkHeight);
			}

			int l_nHead = MARK_HEAD_WIDTH_HEIGHT;
			int l_nTip = TOP_MARK_HEIGHT - MARK_HEAD_WIDTH_HEIGHT;
			Rectangle l_objHead;
			Point[] l_aTip;
			switch (l_eStyle)
			{
				case MarkBarStyles.Bottom:
					// Tip on top pointing up, head below it.
					l_objHead = new Rectangle(0, l_nTip, l_nHead - 1, l_nHead - 1);
					l_aTip = new Point[] { new Point(0, l_nTip), new Point(l_nHead - 1, l_nTip), new Point(l_nHead / 2, 0) };
					break;
				case MarkBarStyles.Left:
					// Head on the left, tip pointing right.
					l_objHead = new Rectangle(0, 0, l_nHead - 1, l_nHead - 1);
					l_aTip = new Point[] { new Point(l_nHead - 1, 0), new Point(l_nHead - 1, l_nHead - 1), new Point(LEFT_MARK_WIDTH - 1, l_nHead / 2) };
					break;
				case MarkBarStyles.Right:
					// Tip on the left pointing left, head on the right.
					l_objHead = new Rectangle(l_nTip, 0, l_nHead - 1, l_nHead - 1);
					l_aTip = new Point[] { new Point(l_nTip, 0), new Point(l_nTip, l_nHead - 1), new Point(0, l_nHead / 2) };
					break;
				default:
					// Top: head on top, tip pointing down.
					l_objHead = new Rectangle(0, 0, l_nHead - 1, l_nHead - 1);
					l_aTip = new Point[] { new Point(0, l_nHead - 1), new Point(l_nHead - 1, l_nHead - 1), new Point(l_nHead / 2, TOP_MARK_HEIGHT - 1) };
					break;
			}

			using (Graphics l_objGraphics = Graphics.FromImage(m_objBitmap))
			using (SolidBrush l_objBrush = new SolidBrush(m_ColorPointer))
			using (Pen l_objPen = new Pen(m_ColorMark))
			{
				l_objGraphics.Clear(Color.Transparent);
				l_objGraphics.FillPolygon(l_objBrush, l_aTip);
				l_objGraphics.FillRectangle(l_objBrush, l_objHead);
				l_objGraphics.DrawRectangle(l_objPen, l_objHead);
			}

			if (!p_bNewBitmap)
			{
				Invalidate();
			}
		}

		/// <summary>
		/// Maps Value to a pixel on the parent bar and moves the control there: the pointer is
		/// centred on the bar's anchor for the value, and lies against the bar's display side
		/// (MarkBarStyle). The mark is visible only while its value lies in the bar's data window.
		/// </summary>
		public void CalculatePosition()
		{
			if (m_objParent == null)
			{
				return;
			}
			bool l_bVertical = (m_objParent.BarOrientation == Orientation.Vertical);
			if (l_bVertical)
			{
				m_mdirection = m_objParent.ReverseBar ? Direction.Bottom2Top : Direction.Top2Bottom;
			}
			else
			{
				m_mdirection = m_objParent.ReverseBar ? Direction.Right2Left : Direction.Left2Right;
			}
			if (m_objBitmap == null)
			{
				DrawMark(true);
			}

			m_nPosition = m_objParent.DataAreaOffset + m_objParent.GetPointerOffset(m_dValue);
			System.Drawing.Size l_objClient = m_objParent.ClientSize;
			int l_nAlong = m_nPosition - ((l_bVertical ? m_nMarkHeight : m_nMarkWidth) / 2);
			int l_nAcross = 0;
			switch (m_objParent.MarkBarStyle)
			{
				case MarkBarStyles.Top:
					l_nAcross = l_objClient.Height - m_nMarkHeight;
					break;
				case MarkBarStyles.Left:
					l_nAcross = l_objClient.Width - m_nMarkWidth;
					break;
			}
			if (l_bVertical)
			{
				SetXPos(l_nAcross);
				SetYPos(l_nAlong);
			}
			else
			{
				SetXPos(l_nAlong);
				SetYPos(l_nAcross);
			}
			m_rect.Width = m_nMarkWidth;
			m_rect.Height = m_nMarkHeight;
			Bounds = m_rect;
			MarkVisible = m_objParent.IsValueInWindow(m_dValue);
		}
	}
}
