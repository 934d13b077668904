/*
 * Selects the scrolled axis; XAxis is 0, so it is the default value, not None.
 */
namespace GraphWindow.Forms
{
    public enum ScrollType
    {
        XAxis,
        YAxis,
        None
    }
}
