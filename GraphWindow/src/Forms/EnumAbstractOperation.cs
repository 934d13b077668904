namespace GraphWindow.Forms
{
    /// <summary>
    /// The last edit operation, which decides what Undo/Redo does next. Create, Paste and the
    /// undo state after a delete match the values the edit commands store
    /// (1 after Add Mark, 3 after a paste, 4 after a delete).
    /// </summary>
    public enum EnumAbstractOperation : int
    {
        OP_CREATE = 1,
        OP_CUT = 2,
        OP_PASTE = 3,
        OP_UNDO = 4,
        OP_RESTORE = 5,
        OP_RESTORE_ALL = 6,
        OP_REDO_ALL = 7,
        OP_REDO_CUT = 8
    }
}
