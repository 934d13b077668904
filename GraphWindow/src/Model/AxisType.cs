/*
 * Axis quantity choices; SampleNumberBegin is 0 and the default, and None is 7.
 */
namespace GraphWindow.Model
{
    public enum AxisType
    {
        SampleNumberBegin,
        SampleNumberTrigger,
        SampleNumberEnd,
        RowLineNumber,
        TimeStampPrevious,
        TimeStampAbsolute,
        Groups,
        None
    }
}
