/*
 * Delegate type matching OnColorChange's parameters, so the sink helper can forward them.
 */
namespace PSEMANAGERLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void IProtocolInfoEvents_OnColorChangeEventHandler([In, MarshalAs(UnmanagedType.BStr)] string p_bstrtrTPAFileName, [In] int p_nColor);
}
