/*
 * Top and Left take 0 and 1, while Invalid is set to -1.
 */
namespace GraphWindow.Model
{
    public enum MarkOrientation
    {
        Top,
        Left,
        Invalid = -1
    }
}
