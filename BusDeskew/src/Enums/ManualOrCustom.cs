namespace BusDeskew.Enums
{
	/// <summary>
	/// What kind of clock are we using?
	/// </summary>
	public enum ManualOrCustom
	{
		/// <summary>
		/// Either the manual or the custom clock kind.
		/// </summary>
		MANUAL,
		CUSTOM
	}
}
