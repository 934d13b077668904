namespace GraphWindow.Forms
{
    /// <summary>
    /// The "TrackerRectBehavior" preference: what a rectangle dragged with the mouse does.
    /// Zoom at once, show the zoom menu, or keep the rectangle for Zoom To Selection.
    /// </summary>
    public enum ZoomMouseSelectionRect : int
    {
        DontShowZoomMenu = 0,
        ShowZoomMenu = 1,
        DontShowRect = 2
    }
}
