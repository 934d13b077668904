/*
 * Why an operation stopped: by the user or by an internal error.
 */
namespace GraphWindow.Model
{
    public enum AbortReason
    {
        UserAbort,
        InternalError
    }
}
