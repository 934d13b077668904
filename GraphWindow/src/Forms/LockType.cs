/*
 * Lists the two lock modes; Cursor is 0, so it is the default value.
 */
namespace GraphWindow.Forms
{
    public enum LockType
    {
        Cursor,
        DisplayCentre
    }
}
