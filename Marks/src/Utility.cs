/*
 * Static helpers test whether a point lies inside a rectangle or region, tracing any exception and
 * then returning false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Marks
{
    public class Utility
    {
        public Utility()
        {
        }

        static public bool IsPointInRectangle(Point p, Rectangle r)
        {
            bool status = false;
            try
            {
                // Region.IsVisible treats the rectangle's right and bottom edges as outside, so x
                // = r.X + r.Width gives false.
                Region sr = new Region(new Rectangle(r.X, r.Y, r.Width, r.Height)); if (sr.IsVisible(p)) { status = true; }

            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("\n " + e.Message);
            }
            return status;
        }

        static public bool IsPointInRegion(Point pt, Region pr)
        {
            bool status = false;
            try
            {
               // A null region throws NullReferenceException, which the catch turns into false.
               if (pr.IsVisible(pt)) { status = true; }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("\n " + e.Message);
            }
            return status;
        }

    };
}
