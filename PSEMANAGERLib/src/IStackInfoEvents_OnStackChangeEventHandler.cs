/*
 * Delegate type for stack-change callbacks, taking the stack file name.
 */
namespace PSEMANAGERLib
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IStackInfoEvents_OnStackChangeEventHandler(string p_bstrStackFileName);
}
