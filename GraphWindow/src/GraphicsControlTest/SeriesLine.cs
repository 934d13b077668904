/*
 * Line patterns for a series; LINE is 0 and the default value.
 */
namespace GraphicsControlTest
{
    public enum SeriesLine
    {
        LINE,
        DOT,
        DASH
    }
}
