// Stands in for the vendor's native ProtocolInfo ActiveX control (PROTOCOLINFOLib, CLSID
// 265106DC-3058-4AD9-AA3A-A2A426737F4B): a read-only pane showing the text it is given about the
// protocol selected in a stack.
namespace AxStandIn
{
	/// <summary>
	/// Shows the information text of the selected protocol.
	/// </summary>
	public class ProtocolInfoStandIn : TextViewStandIn, PROTOCOLINFOLib._DProtocolInfo
	{
		public int UpdateProtocolInfo(string p_bstrProtocolInfo)
		{
			SetText(p_bstrProtocolInfo);
			return 0;
		}
	}
}
