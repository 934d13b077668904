using System;
using System.Drawing;
using Marks;

namespace GraphWindow.Model
{
	/// <summary>
	/// The GwMark class maintains all relevant info for a Graph window mark: its name, colour,
	/// comment, hairline, id, kind and its position on the X and Y axes. The class is non UI.
	/// </summary>
	public class GwMark
	{
		//
		// Mark attributes
		//
		string m_strMarkName = null;
		Color m_nMarkColor = Color.Magenta;
		string m_aMarkComment = null;
		bool m_bShowHairLine = true;
		bool m_bUserDefined = false;
		int m_nMarkId = 0;
		MarkTypes m_nMarkType;
		ulong m_nMarkXpos = 0; // Mark position on the X axis (data value).
		ulong m_nMarkYpos = 0; // Mark position on the Y axis (data value).

		public GwMark()
		{
		}

		/// <summary>
		/// Gives the mark a default name, then always returns 0.
		/// </summary>
		public Int64 Initialize()
		{
			m_strMarkName = " trigger";

			return 0;
		}

		public string MarkName
		{
			set { m_strMarkName = value; }
			get { return (m_strMarkName); }
		} // Name

		public Color MarkColor
		{
			set { m_nMarkColor = value; }
			get { return (m_nMarkColor); }
		} // MarkColor

		public string MarkComment
		{
			set { m_aMarkComment = value; }
			get { return (m_aMarkComment); }
		} // Mark Comment

		public ulong MarkXpos
		{
			set { m_nMarkXpos = value; }
			get { return (m_nMarkXpos); }
		} // MarkXpos

		public ulong MarkYpos
		{
			set { m_nMarkYpos = value; }
			get { return (m_nMarkYpos); }
		} // MarkYpos

		public bool ShowHairLine
		{
			set { m_bShowHairLine = value; }
			get { return (m_bShowHairLine); }
		} // ShowHairLine

		public bool UserDefined
		{
			set { m_bUserDefined = value; }
			get { return (m_bUserDefined); }
		} // UserDefined

		public int MarkId
		{
			set { m_nMarkId = value; }
			get { return (m_nMarkId); }
		} // MarkId

		public MarkTypes Type
		{
			set { m_nMarkType = value; }
			get { return (m_nMarkType); }
		} // Type

		/// <summary>
		/// Copies the display attributes, id and type from the other mark; the positions are not
		/// copied, so this mark keeps its own place. The argument must not be null.
		/// </summary>
		public void Copy(ref GwMark p_objMark)
		{
			this.MarkName = p_objMark.MarkName;
			this.ShowHairLine = p_objMark.ShowHairLine;
			this.MarkComment = p_objMark.MarkComment;
			this.MarkColor = p_objMark.MarkColor;
			this.UserDefined = p_objMark.UserDefined;
			this.MarkId = p_objMark.MarkId;
			this.Type = p_objMark.Type;
		} // Copy

		public void Dispose()
		{
			m_strMarkName = null;
			m_aMarkComment = null;
		}
	} // GwMark
} // GraphWindow.Model
