using System;
using System.Drawing;
using System.Windows.Forms;
namespace CommLib.Utils
{
	/// <summary>
	/// BitmapClipboardCopy Summary
	/// </summary>
	public class BitmapClipboardCopy
	{
		private Control m_pParent = null;

		public BitmapClipboardCopy(Control p_pParent)
		{
			m_pParent = p_pParent;
		}

		/// <summary>
		/// The rectangle is in the parent control's coordinates; a zero width or height makes the
		/// Bitmap constructor throw.
		/// </summary>
		public void CopyToClipBoard(Rectangle p_objClipRect)
		{
			int nXSrc = p_objClipRect.X;
			int nYSrc = p_objClipRect.Y;
			int nNewWidth = p_objClipRect.Width;
			int nNewHeight = p_objClipRect.Height;
			
			// The parent draws itself into a bitmap of its size; the rectangle is cut out of it.
			Bitmap objParentImage = new Bitmap(m_pParent.Width, m_pParent.Height);
			m_pParent.DrawToBitmap(objParentImage, new Rectangle(0, 0, m_pParent.Width, m_pParent.Height));
			Image newImage = objParentImage.Clone(new Rectangle(nXSrc, nYSrc, nNewWidth, nNewHeight), objParentImage.PixelFormat);
			objParentImage.Dispose();

			Clipboard.SetDataObject(newImage);

		}
	}
}
