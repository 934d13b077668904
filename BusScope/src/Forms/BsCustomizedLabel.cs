/*
 * A Windows Forms label that draws a one-pixel gray border around its edge before the normal label
 * painting.
 */
using System.Windows.Forms;
using System.Drawing;

namespace BusScope.Forms
{
    public class BsCustomizedLabel : Label
    {
        public BsCustomizedLabel()
            : base()
        {
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Subtracting one keeps the right and bottom lines inside the control, because the
            // rectangle's outline spans Width and Height plus one pixel.
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Width - 1, Height - 1);
            base.OnPaint(e);
        }
    }
}
