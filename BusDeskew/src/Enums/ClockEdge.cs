namespace BusDeskew.Enums
{
	/// <summary>
	/// Enumeration of possible clock edges.
	/// </summary>
	public enum ClockEdge
	{
		/// <summary>
		/// Selects which clock edge is used.
		/// </summary>
		RISING,
		FALLING,
		ANY
	}

}
