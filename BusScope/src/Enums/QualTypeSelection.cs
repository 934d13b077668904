/*
 * Selects how the qualifier is chosen: by group, probe or name.
 */
namespace BusScope.Enums
{
	public enum QualTypeSelection
	{
		BY_GROUP,
		BY_PROBE,
		BY_NAME
	}
}
