/*
 * Four ways to show channels: by group, probe, name or none.
 */
namespace BusDeskew.Enums
{
	public enum ShowChannelBy
	{
		GROUP,	
		PROBE,	
		NAME,
		NONE
	}
}
