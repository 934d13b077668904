/*
 * Names plot stages with fixed int values; None is 3, not 0.
 */
namespace GraphWindow.Forms
{
    public enum OperationType : int
    {
        PlotInitializing = 0,
        ProcessDataForPlot = 1,
        Plot = 2,
        None = 3
    }
}
