namespace GraphWindow.Forms
{
    /// <summary>
    /// Edit commands recorded as the previous operation; same values as the matching
    /// EnumAbstractOperation states.
    /// </summary>
    public enum OperationEvent : int
    {
        Paste = 3,
        Delete = 4
    }
}
