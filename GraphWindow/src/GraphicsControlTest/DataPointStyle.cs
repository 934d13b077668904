/*
 * Marker shapes for data points; Diamond is 0 and the default value.
 */
namespace GraphicsControlTest
{
    public enum DataPointStyle
    {
        Diamond,
        Dot,
        Cross,
        X,
        Square,
        Triangle
    }
}
