public class CWDecodeOutput
{
	public string[] m_asBitMask;

	public string[] m_asIdName;


	public string[] m_asValue;

	public string[] m_asIDType;

	public string[] m_asColor;

	public string[] m_asBytePos;

	public string[] m_asByteLen;
}
