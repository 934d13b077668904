/*
 * Utilities.GetGreyHoundFlavor returns MHz450 for an "External 450" mode and MHz235 otherwise.
 */
namespace BusDeskew.Enums
{
	public enum GreyHoundFlavor
	{
		MHz235,
		MHz450
	}
}
