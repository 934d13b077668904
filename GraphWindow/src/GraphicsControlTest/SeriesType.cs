/*
 * Series drawing modes; DATA_POINTS is 0, so it is the default value.
 */
namespace GraphicsControlTest
{
    public enum SeriesType
    {
        DATA_POINTS,
        ST_LINE_WITH_DP,
        ST_LINE_WITHOUT_DP,
        CURVE_WITH_DP,
        CURVE_WITHOUT_DP
    }
}
