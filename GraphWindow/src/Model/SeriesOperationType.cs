/*
 * Kinds of series update; RedrawSeriesAndPlot is 0 and the default value.
 */
namespace GraphWindow.Model
{
    public enum SeriesOperationType
    {
        RedrawSeriesAndPlot,
        ChangeSeriesColor,
        ChangeDataPtColor,
        None
    }
}
