/*
 * Names the two number bases a field value can be written in.
 */
namespace GenericFramer.Constants
{
	public enum Radix
	{
		Hex = 0,
		Binary = 1
	}
}
