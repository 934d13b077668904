/*
 * Carries a string array back to the caller; null until filled.
 */
namespace CWMultStackDecod
{
public class CWParamsList
{
	public string[] m_asParams;

	public CWParamsList()
	{
		this.m_asParams = null;
	}
}
}
