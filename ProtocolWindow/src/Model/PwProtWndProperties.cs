using System.Runtime.Serialization;
using System.Drawing;

namespace ProtocolWindow.Model
{
    /// <summary>
    /// Class designed to store the preferences of Protocol Window.
    /// Based on these preferences the protocol window is plotted.
    /// </summary>
    public class PwProtWndProperties
    {
        #region Global Variables

        /// <summary>
        /// Determines the back groud color of protocol window.
        /// </summary>
        private Color m_ColorBackGround;

        /// <summary>
        /// Determines whether to display the vertical grid lines or not.
        /// </summary>
        private bool m_bVertGridLines;
        #endregion // Global Variables.

        #region Constructor
        public PwProtWndProperties()
        {
            
        }
        #endregion // Constructor

        #region Public Methods

        /// <summary>
        /// Initializes the private members.
        /// </summary>
        public void Initialize()
        {
            m_ColorBackGround = Color.White;
            m_bVertGridLines = true;
        }

        /// <summary>
        /// TO be called when destructing the object.
        /// </summary>
        public void Dispose()
        {

        }
        #endregion // Public Methods
        
        #region Public Properties

        #region BackGroundColor
        /// <summary>
        /// Gets or Sets the background color of the protocol window.
        /// </summary>
        public Color BackGroundColor
        {
            get 
            {
                return m_ColorBackGround;
            }
            set 
            {
                m_ColorBackGround = value;
            }
        }
        #endregion // BackGroundColor

        #region ShowVertGridLines
        /// <summary>
        /// Determines whether to display vertical grids or not in protocol widow.
        /// </summary>
        public bool ShowVertGridLines
        {
            get
            {
                return m_bVertGridLines;
            }
            set
            {
                m_bVertGridLines = value;
            }
        }
        #endregion // ShowVertGridLines

        #region FrameAcrossGaps
        /// <summary>
        /// Determines whether framing is done across gaps or not.
        /// </summary>
        public bool FrameAcrossGaps
        {
            get
            {
                return m_bFrameAcrossGaps;
            }
            set
            {
                m_bFrameAcrossGaps = value;
            }
        }

        /// <summary>
        /// Determines the frame Across Gaps is checked or not.
        /// </summary>
        private bool m_bFrameAcrossGaps;
        #endregion // FrameAcrossGaps

        #endregion // Public Properties

        #region SaveLoad Operations

        /// <summary>
        /// To save the members of this class into the specified information structure
        /// specified by the p_info parameter.
        /// </summary>
        /// <param name="p_info">Serialization info structure to which the members are saved into </param>
        public void SaveProtWndPage(SerializationInfo p_info)
        {
            int nBkColor = ConverColorToInt(m_ColorBackGround);
            // Stored as an ARGB integer, because Color is written as a plain int that FromArgb
            // restores in LoadProtWndPage. The key names must match the ones read there.
            p_info.AddValue("PwBackGroundColor", nBkColor);           
            p_info.AddValue("ShowVertGridLines", m_bVertGridLines);
        }

        /// <summary>
        /// To Load the members of this class from the specified information structure
        /// specified by the p_info parameter.
        /// </summary>
        /// <param name="p_info">Serialization info structure from which the members are Loaded form </param>
        public void LoadProtWndPage(SerializationInfo p_info)
        {
            // Throws SerializationException if either key is absent, for example in data written
            // without these values.
            int nBkColor = p_info.GetInt32("PwBackGroundColor");
            // FromArgb rebuilds the colour by value, so a named colour such as White comes back
            // equal in ARGB but no longer named.
            m_ColorBackGround = Color.FromArgb(nBkColor);
            m_bVertGridLines = p_info.GetBoolean("ShowVertGridLines");
        }

        /// <summary>
        /// To convert the background color data structure to integer value 
        /// So that the same can be stored into the SerializationInfo structure.
        /// </summary>
        /// <param name="p_objBkColor">Color struct to be converted into integer format.</param>
        /// <returns>Returns the converted integer value which represents the p_objBkColor</returns>
        private int ConverColorToInt(Color p_objBkColor)
        {
            int nRetBkColor = p_objBkColor.ToArgb();
            return nRetBkColor;
        }
        #endregion // SaveLoad Operations
    }
}
