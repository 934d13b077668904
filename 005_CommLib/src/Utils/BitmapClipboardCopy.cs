using System;
using System.Runtime.InteropServices;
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

		[DllImport("gdi32.dll")]
		private static extern bool BitBlt(IntPtr hdcDest, int m_nXDest, int m_nYDest, int m_nWidth, int m_nHeight, 
										IntPtr m_hdcSrc, int m_nXSrc, int m_nYSrc, int m_dwRop);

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
			
			Graphics cParentgraphics = m_pParent.CreateGraphics();
			Image newImage = new Bitmap(nNewWidth, nNewHeight, cParentgraphics);
			Graphics memoryGraphics = Graphics.FromImage(newImage);
			
			IntPtr dc1 = memoryGraphics.GetHdc();
			IntPtr dc2 = cParentgraphics.GetHdc();
			
			BitBlt(dc1, 0, 0, nNewWidth, nNewHeight, dc2, nXSrc, nYSrc, 0x00CC0020);

			// Both device contexts are released before the image goes to the clipboard.
			memoryGraphics.ReleaseHdc(dc1);
			cParentgraphics.ReleaseHdc(dc2);

			Clipboard.SetDataObject(newImage);

		}
	}
}
