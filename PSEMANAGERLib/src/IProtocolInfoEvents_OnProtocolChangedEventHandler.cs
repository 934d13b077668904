/*
 * Delegate type matching OnProtocolChanged's single file name parameter, for the sink helper.
 */
namespace PSEMANAGERLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void IProtocolInfoEvents_OnProtocolChangedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string p_bstrtrTPAFileName);
}
