namespace CommLib.Enums
{
	/// <summary>
	/// GraphAxisType enumuration
	/// </summary>
    public enum GraphAxisType
    {
        /// <summary>
        /// Axis selector used where a graph needs to choose between its two axes.
        /// </summary>
        XAXIS = 0,
        YAXIS
    
    }
}
