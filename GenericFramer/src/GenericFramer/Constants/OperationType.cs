/*
 * Names the two match operations a bus field can use.
 */
namespace GenericFramer.Constants
{
	public enum OperationType
	{
		Equal = 0,
		Changes = 1
	}
}
