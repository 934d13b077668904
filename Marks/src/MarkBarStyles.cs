/*
 * Lists four bar styles with explicit values from zero through three.
 */
using System.Windows.Forms;
namespace Marks
{
    public enum MarkBarStyles
    {
        Top = 0,
        Bottom = 1,
        Left = 2,
        Right = 3,
    };
}
