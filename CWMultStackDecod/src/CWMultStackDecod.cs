/*
 * Wraps a native multi-stack decoder, a loaded stack definition and a CFilterK1205 filter, and
 * hands their results back as CWParamsList and CWDecodeOutput objects. Initialize must run first,
 * because SetStack returns -1 and the packet calls return empty or 0 results while the decoder or
 * filter pointer is null. SetStack then supplies the definitions that the protocol queries, the
 * decoder and the filter all read. Every call that takes a packet first copies its bytes into a
 * native buffer owned by this object, replacing the previous one, and passes a managed copy on to
 * the decoder or filter.
 */
namespace CWMultStackDecod
{
public class CWMultStackDecod
{
	private unsafe CMultStackDecod* m_pMultStackDecod;

	private unsafe CStack* m_pStack;

	private unsafe CFilterK1205* m_pFilter;

	/// <summary>
	/// Native copy of the most recent packet. It is replaced on each packet call and stays
	/// allocated until the next one.
	/// </summary>
	private unsafe byte* m_pDataBuffer;

	/// <summary>
	/// 256-byte array, zeroed in the constructor.
	/// </summary>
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
		// Sets all 256 entries to 0.
		this.ClearIndexArray();
	}

	private unsafe void ClearDataBuffer()
	{
		// Frees only when a buffer is held, and nulls the pointer so a second call does nothing.
		byte* ptr = this.m_pDataBuffer;
		if ((void*)ptr != null)
		{
			Module.delete((void*)ptr);
			this.m_pDataBuffer = (byte*)0;
		}
	}

	private void ClearIndexArray()
	{
		int nIndex = 0;
		while (true)
		{
			this.m_ucIndexArr[nIndex] = 0;
			nIndex = nIndex + 1;
			if (nIndex >= 256)
			{
				break;
			}
		}
	}

	/// <summary>
	/// Copies a packet into the data buffer the native decoder reads
	/// </summary>
	private unsafe byte[] CopyToDataBuffer(byte* pData, int nLength)
	{
		// Releases the previous packet's buffer first, so only one native copy is held at a time.
		this.ClearDataBuffer();
		this.m_pDataBuffer = (byte*)Module.@new((uint)nLength);
		// pData must point to at least nLength readable bytes, and nLength must not be negative.
		byte[] array = new byte[nLength];
		for (int i = 0; i < nLength; i++)
		{
			this.m_pDataBuffer[i] = pData[i];
			// The managed copy is read back from the native buffer, so both hold the same bytes.
			array[i] = this.m_pDataBuffer[i];
		}
		return array;
	}

	private static CWParamsList ToParamsList(string[] asParams)
	{
		CWParamsList list = new CWParamsList();
		list.m_asParams = asParams;
		return list;
	}

	/// <summary>
	/// Creates the native decoder and its filter, once
	/// </summary>
	public unsafe void Initialize()
	{
		// Each object is created only while its pointer is null, so a second Initialize keeps the
		// existing decoder and filter.
		if (this.m_pMultStackDecod == null)
		{
			this.m_pMultStackDecod = CMultStackDecod.New();
		}
		if (this.m_pFilter == null)
		{
			this.m_pFilter = CFilterK1205.New();
		}
	}

	/// <summary>
	/// Loads a stack file and decodes with it from now on; 0 when loaded, -1 when the stack or
	/// one of its protocols cannot be read (the stack before stays)
	/// </summary>
	public unsafe int SetStack(string stkPath)
	{
		// The new stack is loaded before the old one is touched, so a failed load leaves the
		// current stack in use.
		CStack* ptr = CStack.Load(stkPath);
		if (ptr == null || this.m_pMultStackDecod == null)
		{
			return -1;
		}
		if (this.m_pStack != null)
		{
			CStack.Delete(this.m_pStack);
		}
		this.m_pStack = ptr;
		// Points the decoder at the new definition, so later Decode and GetProtocolsInPacket calls
		// use it.
		this.m_pMultStackDecod->Object.Stack = this.m_pStack->Object;
		return 0;
	}

	/// <summary>
	/// The protocols of the stack, bottom first
	/// </summary>
	public unsafe void GetProtocols(ref CWParamsList protocols)
	{
		// With no stack loaded the result is an empty list, not null.
		System.Collections.ArrayList names = new System.Collections.ArrayList();
		if (this.m_pStack != null)
		{
			foreach (MultStackDecod.ProtocolDef protocol in this.m_pStack->Object.Protocols)
			{
				names.Add(protocol.Name);
			}
		}
		protocols = ToParamsList((string[])names.ToArray(typeof(string)));
	}

	/// <summary>
	/// The protocols found in a packet (parents); the decoder gives no child list
	/// </summary>
	public unsafe void GetProtocolsInPacket(byte* pData, int len, ref CWParamsList parents, ref CWParamsList children)
	{
		byte[] packet = this.CopyToDataBuffer(pData, len);
		string[] names = new string[0];
		if (this.m_pMultStackDecod != null)
		{
			// Without Initialize the list stays empty.
			names = this.m_pMultStackDecod->Object.GetProtocolsInPacket(packet);
		}
		parents = ToParamsList(names);
		// The caller always gets null for children.
		children = null;
	}

	public void ClearParamsList(ref CWParamsList list)
	{
		// Only drops the caller's reference; the list is left to the garbage collector.
		list = null;
	}

	/// <summary>
	/// Splits a packet into its protocols and their fields: name, value, type ("Parent" for a
	/// protocol, "Child" for a field), bit mask, colour, byte position and length
	/// </summary>
	public unsafe void Decode(byte* pData, int len, ref CWDecodeOutput output)
	{
		byte[] packet = this.CopyToDataBuffer(pData, len);
		MultStackDecod.DecodedField[] fields = new MultStackDecod.DecodedField[0];
		if (this.m_pMultStackDecod != null)
		{
			fields = this.m_pMultStackDecod->Object.Decode(packet);
		}
		// Replaces whatever the caller passed in. With no decoder every array has length 0, so
		// GetParentCount returns 0.
		output = new CWDecodeOutput();
		output.m_asIdName = new string[fields.Length];
		output.m_asValue = new string[fields.Length];
		output.m_asIDType = new string[fields.Length];
		output.m_asBitMask = new string[fields.Length];
		output.m_asColor = new string[fields.Length];
		output.m_asBytePos = new string[fields.Length];
		output.m_asByteLen = new string[fields.Length];
		for (int i = 0; i < fields.Length; i++)
		{
			output.m_asIdName[i] = fields[i].Name;
			output.m_asValue[i] = fields[i].Value;
			output.m_asIDType[i] = fields[i].IsParent ? "Parent" : "Child";
			output.m_asBitMask[i] = fields[i].BitMask;
			// Colour, position and length are converted with default ToString formatting, for
			// example a byte position of 14 becomes "14".
			output.m_asColor[i] = fields[i].Color.ToString();
			output.m_asBytePos[i] = fields[i].BytePos.ToString();
			output.m_asByteLen[i] = fields[i].ByteLen.ToString();
		}
	}

	public void ClearDecodeOutput(ref CWDecodeOutput output)
	{
		output = null;
	}

	/// <summary>
	/// The predefined values of a protocol's field in the given radix (16, 10 or 2), each
	/// followed by its meaning
	/// </summary>
	public unsafe void GetPredefinedValuesForIdentifier(string protocol, string identifier, ref CWParamsList values, int radix)
	{
		System.Collections.ArrayList list = new System.Collections.ArrayList();
		// A null at any step (no stack, unknown protocol, unknown field) ends with an empty list
		// rather than null.
		MultStackDecod.ProtocolDef protocolDef = (this.m_pStack == null) ? null : this.m_pStack->Object.GetProtocol(protocol);
		MultStackDecod.FieldDef field = (protocolDef == null) ? null : protocolDef.GetField(identifier);
		if (field != null)
		{
			// ValueOrder fixes the output order, and each value is also the key into Values for
			// its meaning.
			foreach (ulong value in field.ValueOrder)
			{
				// Any radix other than 10 or 2 falls back to 16. For example, value 10 gives "A"
				// at radix 16, "1010" at 2 and "10" at 10, each followed by a space and its
				// meaning.
				string text = (radix == 10) ? value.ToString() : System.Convert.ToString((long)value, (radix == 2) ? 2 : 16).ToUpper();
				list.Add(text + " " + field.Values[value]);
			}
		}
		values = ToParamsList((string[])list.ToArray(typeof(string)));
	}

	/// <summary>
	/// The file a protocol of the stack was read from; left unchanged for an unknown protocol
	/// </summary>
	public unsafe void GetProtocolFilePathName(string protocol, ref string path)
	{
		MultStackDecod.ProtocolDef protocolDef = (this.m_pStack == null) ? null : this.m_pStack->Object.GetProtocol(protocol);
		if (protocolDef != null)
		{
			path = protocolDef.FilePath;
		}
	}

	/// <summary>
	/// The fields of a protocol of the stack; null for an unknown protocol
	/// </summary>
	public unsafe void GetProtocolParams(string protocol, ref CWParamsList fields)
	{
		MultStackDecod.ProtocolDef protocolDef = (this.m_pStack == null) ? null : this.m_pStack->Object.GetProtocol(protocol);
		// Reset first, so no stack or an unknown protocol returns null instead of the caller's old
		// list.
		fields = null;
		if (protocolDef != null)
		{
			string[] names = new string[protocolDef.Fields.Count];
			for (int i = 0; i < names.Length; i++)
			{
				// Names keep the order of the protocol's Fields list.
				names[i] = ((MultStackDecod.FieldDef)protocolDef.Fields[i]).Name;
			}
			fields = ToParamsList(names);
		}
	}

	/// <summary>
	/// Sets the filter on one field ("protocol;field;operation;format;value"); 0 when taken,
	/// -1 when the string cannot be read with the stack loaded
	/// </summary>
	public unsafe long ConfigureFilter(string config)
	{
		if (this.m_pFilter == null)
		{
			return -1;
		}
		// The stack may be null here, and the filter receives null then. Configure's true maps to
		// 0 and false to -1.
		return this.m_pFilter->Object.Configure((this.m_pStack == null) ? null : this.m_pStack->Object, config) ? 0 : -1;
	}

	/// <summary>
	/// 1 when the packet passes the configured filter, 0 otherwise
	/// </summary>
	public unsafe int IsPacketMatching(byte* pData, int len)
	{
		// The packet is copied even when the result is 0 for lack of a filter or stack.
		byte[] packet = this.CopyToDataBuffer(pData, len);
		if (this.m_pFilter == null || this.m_pStack == null)
		{
			return 0;
		}
		return this.m_pFilter->Object.Matches(this.m_pStack->Object, packet) ? 1 : 0;
	}

	/// <summary>
	/// 1 when a protocol's header runs past the end of the packet, 0 otherwise
	/// </summary>
	public unsafe int IsErrorPacket(byte* pData, int len)
	{
		byte[] packet = this.CopyToDataBuffer(pData, len);
		// Without a decoder every packet is reported as not in error.
		if (this.m_pMultStackDecod == null)
		{
			return 0;
		}
		return this.m_pMultStackDecod->Object.IsErrorPacket(packet) ? 1 : 0;
	}
}
}
