/*
 * Tells which zoom direction to disable, if any, in settings events.
 */
namespace BusScope.Enums
{
	public enum ZoomDisableCondition
	{
		DISABLE_ZOOM_IN,
		NO_DISABLE,
		DISABLE_ZOOM_OUT
	}
}
