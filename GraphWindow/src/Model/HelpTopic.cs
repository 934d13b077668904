/*
 * Keeps one static plug-in support object shared by every caller and forwards help requests to it
 * by numeric help id.
 */
using System.Windows.Forms;
using CommLib.Enums;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace GraphWindow.Model
{
    public class HelpTopic
    {
        private static ITlaPlugInSupport Plugin_Support;

        public HelpTopic()
        { }

       public static ITlaPlugInSupport PluginSupport
        {
            get
            {
                return Plugin_Support;
            }

            set
            {
                Plugin_Support = value;
            }
        }

        /// <summary>
        /// PluginSupport must be assigned before this call, because the request goes straight
        /// through the static field.
        /// </summary>
        public static void ShowHelpTopic( HelpId p_nHelpId )
        {
            Plugin_Support.ShowHelpTopic( ( int )p_nHelpId, "" );
        }
    }
}
