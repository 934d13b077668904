/*
 * Handler signature for OnShowHelp, which receives the sender and help event.
 */
namespace AxPROTOCOLEDITLib
{
	public delegate void _DProtocolEditEvents_OnShowHelpEventHandler(object sender, _DProtocolEditEvents_OnShowHelpEvent e);
}
