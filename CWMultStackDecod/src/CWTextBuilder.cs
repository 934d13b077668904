/*
 * Static helpers read numbers from raw byte buffers: unsigned values of up to four bytes in either
 * byte order, ASN.1 BER tag and length headers, and fields of an SData record at fixed byte
 * offsets. None checks the size of the buffer it reads. A shared static 256-byte array can be
 * zeroed with ClearIndexArray.
 */
namespace CWMultStackDecod
{
public class CWTextBuilder
{
	public static byte[] m_ucIndexArr = new byte[256];

	public CWTextBuilder()
	{
	}
	
	/// <summary>
	/// The array is static, so this clears it for every user of the class.
	/// </summary>
	public static void ClearIndexArray()
	{
		int nIndex = 0;
		while (true)
		{
			CWTextBuilder.m_ucIndexArr[nIndex] = 0;
			nIndex = nIndex + 1;
			if (nIndex >= 256)
			{
				break;
			}
		}
	}

    /// <summary>
    /// Least significant byte first. For example, bytes 34 12 with usBytes 2 give 0x1234. usBytes 0
    /// or 1 reads one byte, and any count above 4 reads only four.
    /// </summary>
    public static unsafe uint SGetLsbfValue32(byte* pucOrig, ushort usBytes)
	{
		uint ulValue = *pucOrig;
		if (usBytes <= 1u)
		{
			return ulValue;
		}
		byte* ptr = pucOrig + 1;
		ulValue = (uint)((int)(*ptr) * 256 + (int)ulValue);
		if (usBytes == 2)
		{
			return ulValue;
		}
		ptr = pucOrig + 2;
		ulValue = (uint)((int)(*ptr) * 65536 + (int)ulValue);
		if (usBytes == 3)
		{
			return ulValue;
		}
		return (uint)((int)(*(ptr + 1)) * 16777216 + (int)ulValue);
	}

	public unsafe static byte* SGetValueAdr(SData* pSData)
	{
		// Byte 14 selects the layout. Kind 1 stores the value inline from offset 24, kinds 2 and 3
		// hold a 32-bit address at offset 20, and any other kind gives null.
		uint ulKind = *((byte*)pSData + 14);
		byte* ptr;
		if (ulKind != 1)
		{
			if (ulKind <= 1 || ulKind > 3)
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
			uint ulKind = *((byte*)pSData + 14);
			uint result;
			if (ulKind != 1)
			{
			    if (ulKind <= 1 || ulKind > 3)
			    {
				    return 0u;
			    }
			    // Bit length is a 16-bit byte count times 8 plus an extra bit count, at offsets 24
			    // and 26 here and at 20 and 22 for kind 1. For example, 3 bytes and 2 bits give
			    // 26.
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
		int nLength = 1;
		// The low five bits are the tag number; 31 means the number follows in base-128 bytes,
		// with the high bit set on all but the last. For example, 1F 81 05 gives 1*128+5 = 133 and
		// a header length of 3.
		uint ulTag = (uint)(*pucData & 31);
		if ((byte)ulTag == 31)
		{
			uint ulTagVal = 0u;
			while (true)
			{
				nLength++;
				pucData++;
				byte c = *pucData;
				ulTagVal = (uint)(c & 127) + ulTagVal * 128u;
				if ((byte)(c & 128) == 0)
				{
					break;
				}
			}
			if (pulTagVal != null)
			{
				*pulTagVal = ulTagVal;
			}
			return nLength;
		}
		if (pulTagVal != null)
		{
			*pulTagVal = ulTag;
		}
		return 1;
		
	}

	public unsafe static int SGetAsn1BerLen(byte* pucData, uint* pulLenVal)
	{
		byte c = *pucData;
		// Short form: one header byte holds the length. A byte of 0x80 also lands here and yields
		// 0.
		if (c <= 128u)
		{
			if (pulLenVal != null)
			{
				
				*pulLenVal = (uint)(c & 127);
				return 1;
			}
			return 1;
		}
		else
		{
			// Long form: the low seven bits count the length bytes that follow, read most
			// significant first. For example, 82 01 F4 gives 500 and a header of 3 bytes.
			int nLengthBytes = (int)(c & 127);
			int nLength = nLengthBytes + 1;
			if (pulLenVal != null)
			{
				uint ulLenVal = 0u;
				if (nLengthBytes > 0)
				{
					for (uint ulCount = (uint)nLengthBytes; ulCount > 0u; ulCount -= 1u)
					{
						pucData++;
						ulLenVal = (ulLenVal << 8) | *pucData;
					}
				}
				*pulLenVal = ulLenVal;
				return nLength;
				
			}
			return nLength;
		}
	}

	public unsafe static uint SGetMsbfValue32(byte* pucOrig, ushort usBytes)
	{
		
		// Most significant byte first. For example, 12 34 56 with usBytes 3 gives 0x123456, and
		// usBytes 0 or 1 reads one byte.
		uint ulValue = *pucOrig;
		if (usBytes > 1u)
		{
			while (true)
			{
				pucOrig++;
				ulValue = ulValue * 256u + *pucOrig;
				usBytes--;
				if (usBytes <= 1)
				{
					break;
				}
			}
		}
		return ulValue;
	}
}
}
