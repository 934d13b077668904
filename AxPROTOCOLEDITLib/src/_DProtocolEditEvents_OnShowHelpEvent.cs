/*
 * Carries the help ID of an OnShowHelp event to its handlers.
 */
using Microsoft.CSharp;
using System.CodeDom.Compiler;

namespace AxPROTOCOLEDITLib
{
	public class _DProtocolEditEvents_OnShowHelpEvent
	{
		public int p_nHelpID;

		public _DProtocolEditEvents_OnShowHelpEvent(int p_nHelpID)
		{
			this.p_nHelpID = p_nHelpID;
		}
	}
}
