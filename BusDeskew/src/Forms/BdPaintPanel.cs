/*
 * Panel that does all of its own painting, double-buffered and inside the paint message only, and
 * repaints fully on every resize.
 */
using System.Windows.Forms;


namespace BusDeskew.Forms
{
    public class BdPaintPanel : Panel
    {
        public BdPaintPanel() : base()
        {
            this.SetAllStyles();
        }

        public void SetAllStyles()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
        }
    }
}
