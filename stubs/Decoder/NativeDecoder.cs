// Stands in for the native objects of the vendor's multi-stack protocol decoder that 023's C++/CLI
// wrapper CWMultStackDecod holds by pointer (CMultStackDecod, CStack, CFilterK1205, SData) and for
// the C++ runtime's new and delete (<Module>.new/delete in the compiled wrapper). Each object is a
// small unmanaged block holding a handle to the managed stand-in doing the work (MultStackDecod
// namespace); New makes one, Delete frees it.
using System;
using System.Runtime.InteropServices;
using MultStackDecod;

/// <summary>
/// The C++ runtime's operators new and delete.
/// </summary>
public static class Module
{
	public static unsafe void* @new(uint p_nSize)
	{
		return (void*)Marshal.AllocHGlobal((int)Math.Max(p_nSize, 1u));
	}

	public static unsafe void delete(void* p_pBlock)
	{
		if (p_pBlock != null)
			Marshal.FreeHGlobal((IntPtr)p_pBlock);
	}
}

/// <summary>
/// The native decoder: decodes packets with the stack set on it.
/// </summary>
public struct CMultStackDecod
{
	private IntPtr m_hObject;

	public static unsafe CMultStackDecod* New()
	{
		CMultStackDecod* p = (CMultStackDecod*)Module.@new((uint)sizeof(CMultStackDecod));
		p->m_hObject = GCHandle.ToIntPtr(GCHandle.Alloc(new MultStackDecoder()));
		return p;
	}

	public static unsafe void Delete(CMultStackDecod* p)
	{
		GCHandle.FromIntPtr(p->m_hObject).Free();
		Module.delete(p);
	}

	public MultStackDecoder Object
	{
		get { return (MultStackDecoder)GCHandle.FromIntPtr(m_hObject).Target; }
	}
}

/// <summary>
/// A loaded protocol stack.
/// </summary>
public struct CStack
{
	private IntPtr m_hObject;

	/// <summary>
	/// Reads a stack file and its protocol files; null when one of them cannot be read.
	/// </summary>
	public static unsafe CStack* Load(string p_sStackPath)
	{
		ProtocolStack objStack;
		try
		{
			objStack = ProtocolStack.Read(p_sStackPath);
		}
		catch (Exception)
		{
			return null;
		}
		CStack* p = (CStack*)Module.@new((uint)sizeof(CStack));
		p->m_hObject = GCHandle.ToIntPtr(GCHandle.Alloc(objStack));
		return p;
	}

	public static unsafe void Delete(CStack* p)
	{
		GCHandle.FromIntPtr(p->m_hObject).Free();
		Module.delete(p);
	}

	public ProtocolStack Object
	{
		get { return (ProtocolStack)GCHandle.FromIntPtr(m_hObject).Target; }
	}
}

/// <summary>
/// The decoder's packet filter.
/// </summary>
public struct CFilterK1205
{
	private IntPtr m_hObject;

	public static unsafe CFilterK1205* New()
	{
		CFilterK1205* p = (CFilterK1205*)Module.@new((uint)sizeof(CFilterK1205));
		p->m_hObject = GCHandle.ToIntPtr(GCHandle.Alloc(new FieldFilter()));
		return p;
	}

	public static unsafe void Delete(CFilterK1205* p)
	{
		GCHandle.FromIntPtr(p->m_hObject).Free();
		Module.delete(p);
	}

	public FieldFilter Object
	{
		get { return (FieldFilter)GCHandle.FromIntPtr(m_hObject).Target; }
	}
}

/// <summary>
/// A data record of the native decoder, 28 bytes as CWTextBuilder reads it; the stand-in makes none.
/// </summary>
public unsafe struct SData
{
	private fixed byte m_abRecord[28];
}
