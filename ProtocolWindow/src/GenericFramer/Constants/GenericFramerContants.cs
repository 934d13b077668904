namespace GenericFramer.Constants
{
    /// <summary>
    /// Operation types used  in the instructions.
    /// </summary>
    public enum OperationType
    {
        Equal,
        Changes,
    }

    /// <summary>
    /// Radix used for Break pattern and snapshot data
    /// </summary>
    public enum Radix
    {
        Hex,
        Binary,
    }
}
