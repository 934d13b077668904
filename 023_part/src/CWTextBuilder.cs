namespace CWMultStackDecod
{
public class CWTextBuilder
{
	public static byte[] m_ucIndexArr = new byte[256];

	public CWTextBuilder()
	{
	}
	
	public static void ClearIndexArray()
	{
		int num = 0;
		while (true)
		{
			int num2 = num;
			CWTextBuilder.m_ucIndexArr[num2] = 0;
			num = num2 + 1;
			if (num >= 256)
			{
				break;
			}
		}
	}

    public static unsafe uint SGetLsbfValue32(byte* pucOrig, ushort usBytes)
	{
		uint num = (uint)(*pucOrig);
		if (usBytes <= 1u)
		{
			return num;
		}
		byte* ptr = pucOrig + 1;
		num = (uint)((int)(*ptr) * 256 + (int)num);
		if (usBytes == 2)
		{
			return num;
		}
		ptr = pucOrig + 2;
		num = (uint)((int)(*ptr) * 65536 + (int)num);
		if (usBytes == 3)
		{
			return num;
		}
		return (uint)((int)(*(ptr + 1)) * 16777216 + (int)num);
	}

	public unsafe static byte* SGetValueAdr(SData* pSData)
	{
		uint num = (uint)(*((byte*)pSData + 14));
		byte* ptr;
		if (num != 1)
		{
			if (num <= 1 || num > 3)
			{
				return null;
			}
			ptr = (byte*)(*(int*)((byte*)pSData + 20));
		}
		else
		{
			ptr = (byte*)pSData + 24;
			return ptr;
		}
        return ptr; 
    }

	public unsafe static uint GetBitLen(SData* pSData)
	{
		if (pSData != null)
		{
			uint num = (uint)(*((byte*)pSData + 14));
			uint result;
			if (num != 1)
			{
			    if (num <= 1 || num > 3)
			    {
				    return 0u;
			    }
			    result = (uint)((int)(*(ushort*)((byte*)pSData + 24)) * 8 + (int)(*(byte*)((byte*)pSData + 26)));
			}
			else
			{
				result = (uint)((int)(*(ushort*)((byte*)pSData + 20)) * 8 + (int)(*(byte*)((byte*)pSData + 22)));
			}
			return result;
		}
		return 0u;
	}

	public unsafe static int SGetAsn1BerTag(byte* pucData, uint* pulTagVal)
	{
		int num = 1;
		uint num2 = (uint)(*pucData & 31);
		if ((byte)num2 == 31)
		{
			uint num3 = 0u;
			while (true)
			{
				num++;
				pucData++;
				byte c = *pucData;
				num3 = (uint)(c & 127) + num3 * 128u;
				if ((byte)(c & 128) == 0)
				{
					break;
				}
			}
			if (pulTagVal != null)
			{
				*pulTagVal = num3;
			}
			return num;
		}
		if (pulTagVal != null)
		{
			*pulTagVal = num2;
		}
		return 1;
		
	}

	public unsafe static int SGetAsn1BerLen(byte* pucData, uint* pulLenVal)
	{
		byte c = *pucData;
		if (c <= 128u)
		{
			if (pulLenVal != null)
			{
				
				*(int*)((void*)pulLenVal) = (int)(c & 127);
				return 1;
			}
			return 1;
		}
		else
		{
			int num = (int)(c & 127);
			int num2 = num + 1;
			if (pulLenVal != null)
			{
				uint num3 = 0u;
				if (num > 0)
				{
					for (uint num4 = (uint)num; num4 > 0u; num4 -= 1u)
					{
						pucData++;
						num3 = (num3 << 8) | *pucData;
					}
				}
				*(int*)((void*)pulLenVal) = (int)num3;
				return num2;
				
			}
			return num2;
		}
	}

	public unsafe static uint SGetMsbfValue32(byte* pucOrig, ushort usBytes)
	{
		
		uint num = (uint)(*pucOrig);
		if (usBytes > 1u)
		{
			while (true)
			{
				pucOrig++;
				num = num * 256u + *pucOrig;
				ushort num2 = (ushort)usBytes;
				num2 += 65535;
				usBytes = num2;
				if (num2 <= 1)
				{
					break;
				}
			}
		}
		return num;
	}
}
}
