/*
 * Declares four direction values whose explicit numbers keep casts to int stable.
 */
using System.Windows.Forms;

namespace Marks
{
    public enum Direction
    {
        Left2Right = 0,
        Right2Left = 1,
        Top2Bottom = 2,
        Bottom2Top = 3
    };
}
