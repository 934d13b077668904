/*
 * Distinguishes the two toolbar kinds: time and volt.
 */
namespace BusScope.Enums
{
	public enum ToolBarType
	{
		TIME,
		VOLT
	}
}
