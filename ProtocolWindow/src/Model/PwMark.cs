/*
 * Holds the attributes of one mark placed in a data buffer: name, color, comment, hairline flag,
 * user-defined flag, id, position and type. It has no behaviour beyond property access, a
 * fixed-name Initialize and a Copy that takes most attributes from another mark.
 */
namespace ProtocolWindow.Model
{
    using System;
    using System.Drawing;

    /// <summary>
    /// The PwMark class maintains all relevant info for a Pw Mark. The class is non UI.
    /// </summary>

    public class PwMark
    {
        //
        // members
        //
        PwMark.MarkType m_nMarkType;
        /// <summary>
        /// m_nMarkType has no initializer, so a new mark's Type is Cursor, the zero member, until
        /// it is set.
        /// </summary>
        public enum MarkType : int
        {
            Cursor = 0x00000000,
            Mark = 0x00000001,
            System_Trigger = 0x00000002
        }

        public enum MarkOrientation : int
        {
            Invalid = -1,
            Left = 0
        }

        //
        // Mark attributes
        //
        string m_strMarkName = null;
        /// <summary>
        /// Defaults for a fresh mark are a magenta color, a visible hairline, not user defined, id
        /// 0 and position 0. Name and comment start as null.
        /// </summary>
        Color m_nMarkColor = Color.Magenta;
        string m_sMarkComment = null;
        bool m_bShowHairLine = true;
        bool m_bUserDefined = false;
        int m_nMarkId = 0;
        ulong m_nMarkPos = 0; // Mark position in the data buffer.

        public PwMark()
        {
        }

        /// <summary>
        /// Only the name changes here, to a fixed text with a leading space; every other attribute
        /// keeps its value. The result is always 0.
        /// </summary>
        public Int64 Initialize()
        {
            m_strMarkName = " trigger";

            return 0;
        }

        public string MarkName
        {
            set
            {
                m_strMarkName = value;
            }
            get
            {
                return (m_strMarkName);
            }
        } // Name

        public Color MarkColor
        {
            set
            {
                m_nMarkColor = value;
            }
            get
            {
                return (m_nMarkColor);
            }
        } // MarkColor

        public string MarkComment
        {
            set
            {
                m_sMarkComment = value;
            }
            get
            {
                return (m_sMarkComment);
            }
        } // Mark Comment

        /// <summary>
        /// No range check is made, so any ulong is accepted as a buffer position.
        /// </summary>
        public ulong MarkPosition
        {
            set
            {
                m_nMarkPos = value;
            }
            get
            {
                return (m_nMarkPos);
            }
        } // MarkPosition

        public bool ShowHairLine
        {
            set
            {
                m_bShowHairLine = value;
            }
            get
            {
                return (m_bShowHairLine);
            }
        } // ShowHairLine

        public bool UserDefined
        {
            set
            {
                m_bUserDefined = value;
            }
            get
            {
                return (m_bUserDefined);
            }
        } // UserDefined

        public int MarkId
        {
            set
            {
                m_nMarkId = value;
            }
            get
            {
                return (m_nMarkId);
            }
        } // MarkId

        public PwMark.MarkType Type
        {
            set
            {
                m_nMarkType = value;
            }
            get
            {
                return (m_nMarkType);
            }
        } // Type

        /// <summary>
        /// The copy covers name, hairline, comment, color, user flag, id and type, but not
        /// MarkPosition, so the target keeps its own position. Color is a struct and strings are
        /// immutable, so the two marks share no state that can change under the other. A null
        /// argument throws at the first line. ref is not needed because the parameter is never
        /// reassigned.
        /// </summary>
        public void Copy(ref PwMark p_objMark)
        {
            this.MarkName = p_objMark.MarkName;
            this.ShowHairLine = p_objMark.ShowHairLine;
            this.MarkComment = p_objMark.MarkComment;
            this.MarkColor = p_objMark.MarkColor;
            this.UserDefined = p_objMark.UserDefined;
            this.MarkId = p_objMark.MarkId;
            this.UserDefined = p_objMark.UserDefined;
            this.Type = p_objMark.Type;
        } // Copy
    } // PwMark
} // ProtocolWindow.Model
