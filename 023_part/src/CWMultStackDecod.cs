using System.Reflection;

public class CWMultStackDecod
{
	private unsafe CMultStackDecod* m_pMultStackDecod;

	private unsafe CStack* m_pStack;

	private unsafe CFilterK1205* m_pFilter;

	private unsafe byte* m_pDataBuffer;

	private byte[] m_ucIndexArr;

	public unsafe CWMultStackDecod()
	{
		this.m_pMultStackDecod = null;
		this.m_pStack = null;
		this.m_pFilter = null;
		byte[] array = new byte[256];
		array.Initialize();
		this.m_ucIndexArr = array;
		this.m_pDataBuffer = (byte*)0;
		this.ClearIndexArray();
	}

	private unsafe void ClearDataBuffer()
	{
		byte* ptr = this.m_pDataBuffer;
		if ((void*)ptr != null)
		{
			Module.delete((void*)ptr);
			this.m_pDataBuffer = (byte*)0;
		}
	}

	private void ClearIndexArray()
	{
		int num = 0;
		while (true)
		{
			int num2 = num;
			this.m_ucIndexArr[num2] = 0;
			num = num2 + 1;
			if (num >= 256)
			{
				break;
			}
		}
	}
}
