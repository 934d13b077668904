using System;
using System.Text;
using System.Runtime.Serialization;
using ProtocolWindow.Forms;

namespace ProtocolWindow.Model
{
    /// <summary>
    /// This class maintains the filter values to be saved and restored in a test
    /// </summary>
    public class PwFilterInfo
    {
        /// <summary>
        /// The numeric values are what SaveFilterInfo writes and LoadFilterInfo casts back, so
        /// reordering or renumbering members changes the meaning of saved setups.
        /// </summary>
        public enum OperationType { Equals = 0, NotEquals = 1, Greater = 2, Lesser = 3};
        public enum Format { Decimal = 0, Hex = 1, ASCII = 2, Binary = 3};

        #region Public or private variables used

        /// <summary>
        /// Equals and Decimal are the defaults here and are also what Initialize resets to.
        /// </summary>
        private OperationType m_nOpValue = OperationType.Equals;
        private Format m_nFormat = Format.Decimal;
        private string m_sValue = null;
        private string m_sFieldName = null;
        private string m_sProtocolName = null;
        private string m_sPreDefValueName = null;

        public bool  m_bEnableFilter = false;
        public bool  m_bEnableFields = false; 

        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public PwFilterInfo()
        {
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Method which initialises the PwFilterInfo class
        /// </summary>
        public void Initialize()
        {
            m_nFormat = Format.Decimal;
            m_nOpValue = OperationType.Equals;
            m_bEnableFilter = false;
            m_bEnableFields = false;
        }

        /// <summary>
        /// Method to save the filter configuration
        /// </summary>
        /// <param name="p_info">Used to save this object</param>
        public void SaveFilterInfo(SerializationInfo p_info)
        {
            // Enums are stored as plain integers under fixed keys, so the key names must match the
            // ones read back in LoadFilterInfo.
            int iEnumToIntValue = Convert.ToInt32(m_nOpValue);
            int iEnumToIntForm = Convert.ToInt32(m_nFormat);

            p_info.AddValue("OperationType", iEnumToIntValue);
            p_info.AddValue("FormatValue", iEnumToIntForm);
            // Protocol name, predefined value name and the two enable flags are not saved and do
            // not survive a save and restore.
            p_info.AddValue("FieldValue",m_sValue);
            p_info.AddValue("FieldName",m_sFieldName);
        }

        /// <summary>
        /// Method to load the filter configuration
        /// </summary>
        /// <param name="p_info">Used to save this object</param>
        public void LoadFilterInfo(SerializationInfo p_info)
        {
            // GetInt32 and GetString throw if a key is missing, so a setup saved without these
            // four entries cannot be loaded here.
            this.m_nOpValue = (OperationType)p_info.GetInt32("OperationType");
            // The cast does not check range; an integer with no matching member still loads as an
            // unnamed Format value.
            this.m_nFormat = (Format)p_info.GetInt32("FormatValue");
            this.m_sValue = p_info.GetString("FieldValue");
            this.m_sFieldName = p_info.GetString("FieldName");
        }

        #region PROPERTIES

        /// <summary>
        /// Reads/writes the Filter value
        /// </summary>
        public string FieldValue
        {
            set
            {
                m_sValue = value;
            }

            get
            {
                return m_sValue;
            }
        }

        /// <summary>
        /// Reads/writes the Operational value
        /// </summary>
        public OperationType OpValue
        {
            set
            {
                m_nOpValue = value;
            }

            get
            {
                return m_nOpValue;
            }
        }

        /// <summary>
        /// Reads/writes the format value
        /// </summary>
        public Format FormatValue
        {
            set
            {
                m_nFormat = value;
            }

            get
            {
                return m_nFormat;
            }
        }

        /// <summary>
        /// Reads/writes the Field name value
        /// </summary>
        public string FieldName
        {
            set
            {
                m_sFieldName = value;
            }

            get
            {
                return m_sFieldName;
            }
        }

        /// <summary>
        /// Reads/writes the Protocol name value
        /// </summary>
        public string ProtocolName
        {
            set
            {
                m_sProtocolName = value;
            }

            get
            {
                return m_sProtocolName;
            }
        }

        /// <summary>
        /// Reads/writes the Field Pre defined field value
        /// </summary>
        public string PreDefinedValueName
        {
            set
            {
                m_sPreDefValueName = value;
            }

            get
            {
                return m_sPreDefValueName;
            }
        }
        #endregion

    }
}
