/*
 * Two pointer alignments; default(MarkPointerAlign) is Center, zero, not the member named Default.
 */
using System.Windows.Forms;
namespace Marks
{
    public enum MarkPointerAlign
    {
        Center = 0,
        Default = 1
    };
}
