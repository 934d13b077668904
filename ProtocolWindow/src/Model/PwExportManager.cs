using System;
using System.IO;
using System.Windows.Forms;

using ProtocolWindow.Forms;

using CommLib;
using CommLib.Enums;

namespace ProtocolWindow.Model
{
	/// <summary>
	/// Holds the settings for one export of the packet or decode view; it writes no files itself.
	/// </summary>
	public class PwExportManager
	{
		#region Enumerations
		public enum ExportView
		{
			PacketView = 0,
			DecodeView
		}
		/// <summary>
		/// The numeric values are fixed explicitly, so code that stores or compares them as
		/// integers stays consistent.
		/// </summary>
		public enum Delimiter
		{
			Space	 = 0,
			Tab		 = 1,
			Comma	 = 2,
			SemiColon= 3
		}
		/// <summary>
		/// The values are fixed explicitly, as with Delimiter.
		/// </summary>
		public enum PacketViewOptions
		{
			All		 = 0,
			Marks	 = 1,
			Packets	 = 2
		}
		#endregion
		#region Private Members
		private	ExportView					m_nViewType;			// Type of view to export.
		private Delimiter					m_nDelimiter;			// Type of delimiter to be applied.
		private PacketViewOptions			m_nPacketViewOptions;   // Packet view option.
		private bool						m_bAddHexView			= false;
		private bool						m_bUnitCharSelection	= false;
		private bool						m_bColHeadSelection		= false;
		private bool						m_bEnhancedColHdrSelection = false;
		/// <summary>
		/// The packet range defaults to 0..0 until StartPacketNo and EndPacketNo are set.
		/// </summary>
		private ulong						m_nFromPacket			= 0;
		private ulong						m_nToPacket				= 0;
		private string						m_sFilePath				= null;	// Path of the file to export.
		/// <summary>
		/// -1 means no mark has been chosen for the range.
		/// </summary>
		private int							m_nFromMarkId			= -1;
		private int							m_nToMarkId				= -1;
		#endregion
		#region Public APIs
		public PwExportManager()
		{
		}
		public void Dispose()
		{
		}
		public void Initialize()
		{
			m_nViewType			= ExportView.PacketView;
			// This default path is used until a caller sets FilePath.
			m_sFilePath			= @"C:\My Documents\Protocol 1.txt";
		}
		/// <summary>
		/// Gets or sets Export view type. Can be either PacketView
		/// or DecodeView.
		/// </summary>
		public ExportView Viewtype
		{
			get
			{
				return m_nViewType;
			}
			set
			{
				m_nViewType = value;
			}
		}
		/// <summary>
		/// Sets the delimiter type. Can be one of the values acceptable.
		/// </summary>
		public Delimiter Delimitertype
		{
			get
			{
				return m_nDelimiter;
			}
			set
			{
				m_nDelimiter = value;
			}
		}
		/// <summary>
		/// Gets or sets packet view type to export.
		/// Can be either PacketMarks, Packets or AllPackets.
		/// </summary>
		public PacketViewOptions PacViewType
		{
			get
			{
				return m_nPacketViewOptions;
			}
			set
			{
				m_nPacketViewOptions = value;
			}
		}
		public bool AppendHexView
		{
			get
			{
				return m_bAddHexView;
			}
			set
			{
				m_bAddHexView = value;
			}
		}
		public bool UnitCharSelection
		{
			get
			{
				return m_bUnitCharSelection;
			}
			set
			{
				m_bUnitCharSelection = value;
			}
		}
		public bool ColHeaderSelection
		{
			get
			{
				return m_bColHeadSelection;
			}
			set
			{
				m_bColHeadSelection = value;
			}
		}
		public bool EnhancedColHdrSelection
		{
			get
			{
				return m_bEnhancedColHdrSelection;
			}
			set
			{
				m_bEnhancedColHdrSelection = value;
			}
		}
		public ulong StartPacketNo
		{
			get
			{
				return m_nFromPacket;
			}
			set
			{
				m_nFromPacket = value;
			}
		}
		public ulong EndPacketNo
		{
			get
			{
				return m_nToPacket;
			}
			set
			{
				m_nToPacket = value;
			}
		}
		/// <summary>
		/// Gets or sets File to export.
		/// </summary>
		public string FilePath
		{
			get
			{
				return m_sFilePath;
			}
			set
			{
				m_sFilePath = value;
			}
		}
		public int FromMarkId
		{
			get
			{
				return m_nFromMarkId;
			}
			set
			{
				m_nFromMarkId = value;
			}
		}
		public int ToMarkId
		{
			get
			{
				return m_nToMarkId;
			}
			set
			{
				m_nToMarkId = value;
			}
		}
		#endregion
	}
}
