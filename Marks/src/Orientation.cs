/*
 * Declares Horizontal and Vertical; inside namespace Marks this hides
 * System.Windows.Forms.Orientation.
 */
using System.Windows.Forms;

namespace Marks
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1
    }
}
