namespace BusDeskew.Enums
{
	public enum ComboIndex
	{
		// First row
		c11,
		/// <summary>
		/// Ordinals run row by row, four per row, c11 being 0.
		/// </summary>
		c12,
		c13,
		c14,

		// Second row
		c21,
		c22,
		c23,
		c24,

		// Third row
		c31,
		c32,
		c33,
		c34,

		// Fourth row
		c41,
		c42,
		c43,
		c44
	}
}
