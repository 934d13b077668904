using Zalrotor.LogicAnalyzer.TpiNet;

using ProtocolWindow.Forms;
using CommLib.Model;
using CommLib.Enums;

namespace ProtocolWindow.Model
{
    /// <summary>
    /// This class is used to obtain the help topics from PA
    /// </summary>
    public class PwHelpTopic
    {
        /// <summary>
        /// Reference to PA
        /// </summary>
        private static ITlaPlugInSupport Plugin_Support;

        /// <summary>
        /// Default constructor
        /// </summary>
        public PwHelpTopic()
        {
        }

        /// <summary>
        /// Allows the Plugin_Support to be set from outside
        /// </summary>
        public static ITlaPlugInSupport PluginSupport
        {
            get
            {
                return Plugin_Support;
            }
            set
            {
                // This is static, so one plug-in support reference serves every protocol window.
                Plugin_Support = value;
            }
        }

        /// <summary>
        /// Method to show the help topic 
        /// </summary>
        /// <param name="p_nHelpId">Help id</param>
        public static void ShowHelpTopic(CommLib.Enums.HelpId p_nHelpId)
        {
            // Throws if PluginSupport has not been set before the first help request.
            Plugin_Support.ShowHelpTopic((int)p_nHelpId, "");
        }
    }
}
