using System;
using System.Windows.Forms;

namespace Marks
{
	#region MarkBarEventHandlerArgs Class
	/// <summary>
	/// An EventArgs class passed via an event from MarkBar class to the subscriber(s)
	/// </summary>
	/// <remarks>
	/// This argument allows these members to communicate data to the client (via event)
	/// (a) the current Bar orientation, (b) the current MarkBitmap
	/// </remarks>
	public class MarkBarEventHandlerArgs : System.EventArgs
	{
		/// <summary>
		/// Defaults to Orientation.Horizontal (the enum's zero value) when the parameterless
		/// constructor is used, since only the other constructor assigns it.
		/// </summary>
		private System.Windows.Forms.Orientation m_BarOrientation;
		private System.Drawing.Bitmap m_objMarkBitmap;
		public MarkBarEventHandlerArgs()
		{
			m_objMarkBitmap = null;
		}

		public MarkBarEventHandlerArgs(System.Windows.Forms.Orientation pOrient)
		{
			m_BarOrientation = pOrient;
		}

		public System.Windows.Forms.Orientation BarOrientation
		{
			get
			{
				return m_BarOrientation;
			}
		}
		/// <summary>
		/// Settable so a subscriber can supply or replace the bitmap; it is null until someone
		/// assigns it.
		/// </summary>
		public System.Drawing.Bitmap MarkBitmap
		{
      get
      {
        return m_objMarkBitmap;
      }
			set 
			{
				m_objMarkBitmap = value;
			}
		}
	}
	#endregion
}
