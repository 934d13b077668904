/*
 * Holds one decoded packet as parallel string arrays filled by CWMultStackDecod.Decode. Index i of
 * every array describes the same entry. Entries keep decode order, so each "Parent" entry is
 * followed by the "Child" entries of its protocol. Both counters walk m_asIDType and return 0 when
 * it is null.
 */
namespace CWMultStackDecod
{
public class CWDecodeOutput
{
	public string[] m_asBitMask;

	public string[] m_asIdName;


	public string[] m_asValue;

	public string[] m_asIDType;

	public string[] m_asColor;

	public string[] m_asBytePos;

	public string[] m_asByteLen;

	/// <summary>
	/// Number of protocols (entries of type "Parent") decoded
	/// </summary>
	public int GetParentCount()
	{
		int nCount = 0;
		if (this.m_asIDType != null)
		{
			for (int i = 0; i < this.m_asIDType.Length; i++)
			{
				if (this.m_asIDType[i] == "Parent")
				{
					nCount++;
				}
			}
		}
		return nCount;
	}

	/// <summary>
	/// Number of fields decoded for the protocol at p_nParent: the entries between that parent
	/// and the next
	/// </summary>
	public int GetChildForParent(int p_nParent)
	{
		// Starts at -1 so the first "Parent" makes it 0. Children that come before any parent are
		// never counted, and an index past the last parent gives 0.
		int nCurrentParent = -1;
		int count = 0;
		if (this.m_asIDType != null)
		{
			for (int i = 0; i < this.m_asIDType.Length; i++)
			{
				if (this.m_asIDType[i] == "Parent")
				{
					nCurrentParent++;
				}
				else if (nCurrentParent == p_nParent)
				{
					count++;
				}
			}
		}
		return count;
	}
}
}
