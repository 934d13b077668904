/*
 * Lets the user define or edit a bus, keeping each field's settings in a PwBusDefinition and
 * saving them as an XML bus definition file. One definition, one group box, one operation box, one
 * value box and one radix box exist for each entry of FIELD_NAMES, all sharing that entry's index.
 * Data reaches the controls through DataToControl, either after InitializeContentsFromFile reads a
 * file or after FillGroups refills the group lists. On Save, ControlToData copies the controls
 * back into the definitions, ValidateBus checks them, and WriteToFile writes the file, in that
 * order.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using CommLib;
using CommLib.Enums;
using CommLib.Dialogs;
using CommLib.Model;
using GenericFramer.Constants;
using ProtocolWindow.Model;

namespace ProtocolWindow.Dialogs
{
	/// <summary>
	/// Defines or edits a bus for the generic framer: its name, its description, the group,
	/// operation and value (with X for don't care) of each of its fields, and an optional packet
	/// length. It writes the bus definition file &lt;BusDefinitionsPath&gt;&lt;bus name&gt;.xml,
	/// the file the bus page and the generic framer read: BusName, BusDescription, one Field
	/// (Name, Group, Operation, Value, Radix) for each field given a group, then PacketLength.
	/// </summary>
	public class PwDefineBusDlg : CmImpalaDialog
	{
		/// <summary>
		/// The fields of a bus, in the order of the dialog and of the file
		/// </summary>
		private static readonly string[] FIELD_NAMES = {
			GenericFramerFields.DATA, GenericFramerFields.START_OF_PACKET, GenericFramerFields.DATA_VALID,
			GenericFramerFields.END_OF_PACKET, GenericFramerFields.PACKET_ABORT,
			GenericFramerFields.PORT_ADDRESS_CONDITION, GenericFramerFields.PORT_ADDRESS };

		private System.Windows.Forms.Label m_cPwBusNameLbl;
		private System.Windows.Forms.TextBox m_cPwBusNameTxtBox;
		private System.Windows.Forms.Label m_cPwBusDescLbl;
		private System.Windows.Forms.TextBox m_cPwBusDescTxtBox;
		private System.Windows.Forms.Label m_cPwPacketLengthLbl;
		private System.Windows.Forms.TextBox m_cPwPacketLengthTxtBox;
		private System.Windows.Forms.Button m_cPwSaveBtn;
		private System.Windows.Forms.Button m_cPwCancelBtn;
		private System.Windows.Forms.Button m_cPwHelpBtn;
		/// <summary>
		/// The four control arrays run parallel to FIELD_NAMES; entry n of each belongs to the
		/// field FIELD_NAMES[n], and InitializeComponent fills them.
		/// </summary>
		private ComboBox[] m_acPwGroupCmbBox = new ComboBox[FIELD_NAMES.Length];
		private ComboBox[] m_acPwOperationCmbBox = new ComboBox[FIELD_NAMES.Length];
		private TextBox[] m_acPwValueTxtBox = new TextBox[FIELD_NAMES.Length];
		private ComboBox[] m_acPwRadixCmbBox = new ComboBox[FIELD_NAMES.Length];

		/// <summary>
		/// Set when the dialog edits an existing bus: its name then stays.
		/// </summary>
		public bool m_bEditSelectedFlag = false;

		private string m_sInstrumentName = "";
		private string m_sBusName = "";
		/// <summary>
		/// Stays true until Save writes the file, so closing by any other way reports a cancel.
		/// </summary>
		private bool m_bCancelButtonClicked = true;
		private PwSelectBusPage m_objSelectBusPage = null;
		/// <summary>
		/// One definition per field, in FIELD_NAMES order; the reading, writing and validating code
		/// all index this array by field position.
		/// </summary>
		private PwBusDefinition[] m_aobjBusDefinitions = new PwBusDefinition[FIELD_NAMES.Length];
		private CmFolderManager m_objFolderManager = new CmFolderManager();

		public PwDefineBusDlg()
		{
			// InitializeComponent must run first, since it creates the controls the arrays hold.
			InitializeComponent();
			for (int nField = 0; nField < FIELD_NAMES.Length; nField++)
			{
				m_aobjBusDefinitions[nField] = new PwBusDefinition();
				m_aobjBusDefinitions[nField].Name = FIELD_NAMES[nField];
			}
		}

		#region Properties
		/// <summary>
		/// The instrument whose channel groups the fields can use
		/// </summary>
		public string InstrumentName
		{
			set
			{
				m_sInstrumentName = value;
				// Setting the instrument refills every group list and shows the current
				// definitions again, because clearing the items drops the previous selection.
				FillGroups();
			}
		}

		/// <summary>
		/// The bus page; a new bus gets a name not yet in its list
		/// </summary>
		public PwSelectBusPage SelectBusPageRef
		{
			set { m_objSelectBusPage = value; }
		}

		/// <summary>
		/// True unless the bus was saved
		/// </summary>
		public bool CancelButtonClicked
		{
			get { return m_bCancelButtonClicked; }
		}

		public string BusName
		{
			get { return m_sBusName; }
			set
			{
				// ValidateBus later replaces this with the trimmed text of the name box, so the
				// text box is what Save uses.
				m_sBusName = value;
				m_cPwBusNameTxtBox.Text = value;
			}
		}
		#endregion

		#region File
		/// <summary>
		/// Reads a bus definition file into the dialog; 0 when read, -1 otherwise. With
		/// p_bNeedToUpdate the dialog shows what was read.
		/// </summary>
		public long InitializeContentsFromFile(string p_sBusName, bool p_bNeedToUpdate)
		{
			string sDescription = "";
			string sPacketLength = "";
			XmlDocument objDocument = new XmlDocument();
			// With no resolver, loading does not fetch external DTDs or entities.
			objDocument.XmlResolver = null;
			try
			{
				// A missing or unreadable file throws here, and the catch turns that into -1.
				objDocument.Load(m_objFolderManager.GetBusDefinitionsPath() + p_sBusName + ".xml");
				XmlNode objName = objDocument.SelectSingleNode("//BusName");
				if (objName == null)
				{
					// A file without BusName counts as unreadable, and nothing in the dialog is
					// changed.
					return -1;
				}
				m_sBusName = objName.InnerText;
				XmlNode objDescription = objDocument.SelectSingleNode("//BusDescription");
				sDescription = (objDescription == null) ? "" : objDescription.InnerText;
				XmlNode objLength = objDocument.SelectSingleNode("//PacketLength");
				sPacketLength = (objLength == null) ? "" : objLength.InnerText;
				foreach (XmlNode objField in objDocument.SelectNodes("//Field"))
				{
					// A Field whose Name is missing or not in FIELD_NAMES gets index -1 and is
					// skipped; if two Fields share a name, the later one wins.
					int nField = Array.IndexOf(FIELD_NAMES, GetChildText(objField, "Name"));
					if (nField < 0)
					{
						continue;
					}
					PwBusDefinition objDefinition = m_aobjBusDefinitions[nField];
					objDefinition.Group = GetChildText(objField, "Group");
					// Any text other than the Changes constant, including an empty or missing
					// element, reads as Equal. Likewise the radix below is Hex unless the text is
					// the Binary constant.
					objDefinition.Operation = (GetChildText(objField, "Operation") == GenericFramerFields.OPERATION_TYPE_CHANGES) ? OperationType.Changes : OperationType.Equal;
					objDefinition.Value = GetChildText(objField, "Value");
					objDefinition.ValueRadix = (GetChildText(objField, "Radix") == GenericFramerFields.RADIX_BINARY) ? Radix.Binary : Radix.Hex;
				}
			}
			catch (Exception)
			{
				return -1;
			}
			// The definitions and bus name are updated whether or not the controls are.
			if (p_bNeedToUpdate)
			{
				m_cPwBusNameTxtBox.Text = m_sBusName;
				m_cPwBusDescTxtBox.Text = sDescription;
				m_cPwPacketLengthTxtBox.Text = sPacketLength;
				DataToControl();
			}
			return 0;
		}

		private static string GetChildText(XmlNode p_objNode, string p_sName)
		{
			XmlNode objChild = p_objNode.SelectSingleNode(p_sName);
			return (objChild == null) ? "" : objChild.InnerText;
		}

		/// <summary>
		/// Writes the bus definition file. The elements are indented, one a line, as the readers
		/// step through them.
		/// </summary>
		public void WriteToFile()
		{
			// The path is the bus definitions folder followed directly by the bus name and ".xml".
			// An existing file of that name is overwritten.
			XmlTextWriter objWriter = new XmlTextWriter(m_objFolderManager.GetBusDefinitionsPath() + m_sBusName + ".xml", Encoding.UTF8);
			objWriter.Formatting = Formatting.Indented;
			objWriter.WriteStartDocument();
			objWriter.WriteStartElement("BusDefinition");
			objWriter.WriteElementString("BusName", m_sBusName);
			objWriter.WriteElementString("BusDescription", m_cPwBusDescTxtBox.Text);
			foreach (PwBusDefinition objDefinition in m_aobjBusDefinitions)
			{
				// A field with no group is left out of the file, so reading the file back leaves
				// that field's definition as it was.
				if (objDefinition.Group == "")
				{
					continue;
				}
				objWriter.WriteStartElement("Field");
				objWriter.WriteElementString("Name", objDefinition.Name);
				objWriter.WriteElementString("Group", objDefinition.Group);
				objWriter.WriteElementString("Operation", (objDefinition.Operation == OperationType.Changes) ? GenericFramerFields.OPERATION_TYPE_CHANGES : GenericFramerFields.OPERATION_TYPE_EQUAL);
				objWriter.WriteElementString("Value", objDefinition.Value);
				objWriter.WriteElementString("Radix", (objDefinition.ValueRadix == Radix.Binary) ? GenericFramerFields.RADIX_BINARY : GenericFramerFields.RADIX_HEX);
				objWriter.WriteEndElement();
			}
			// PacketLength is written trimmed and only when it is not blank; the description is
			// written exactly as typed.
			if (m_cPwPacketLengthTxtBox.Text.Trim() != "")
			{
				objWriter.WriteElementString("PacketLength", m_cPwPacketLengthTxtBox.Text.Trim());
			}
			objWriter.WriteEndElement();
			objWriter.WriteEndDocument();
			// Closing flushes the writer and releases the file.
			objWriter.Close();
		}
		#endregion

		#region Controls and data
		/// <summary>
		/// The instrument's channel groups, and a blank for a field not used.
		/// </summary>
		private void FillGroups()
		{
			ArrayList aGroups = null;
			// If the instrument is unknown, only the blank entry is offered.
			PwInstrument objInstrument = (PwInstrument)PwInstrumentManager.GetPwInstrumentManager().GetInstrument(m_sInstrumentName);
			if (objInstrument != null)
			{
				aGroups = PwInstrumentManager.GetPwInstrumentManager().GetGroupList(objInstrument.InstrumentName, objInstrument.FilePath);
			}
			foreach (ComboBox cGroup in m_acPwGroupCmbBox)
			{
				cGroup.Items.Clear();
				// The blank first entry is how a field is marked as not used; ControlToData turns
				// it into an empty group.
				cGroup.Items.Add("");
				if (aGroups != null)
				{
					foreach (CmChannelGroup objGroup in aGroups)
					{
						cGroup.Items.Add(objGroup.GroupName);
					}
				}
			}
			DataToControl();
		}

		private void DataToControl()
		{
			for (int nField = 0; nField < FIELD_NAMES.Length; nField++)
			{
				PwBusDefinition objDefinition = m_aobjBusDefinitions[nField];
				// A group read from a file that the instrument no longer lists is added, so the
				// saved group still shows instead of being lost.
				if (!m_acPwGroupCmbBox[nField].Items.Contains(objDefinition.Group))
				{
					m_acPwGroupCmbBox[nField].Items.Add(objDefinition.Group);
				}
				m_acPwGroupCmbBox[nField].SelectedItem = objDefinition.Group;
				// The enum value is used as the item position, so the operation items (Equal,
				// Changes) and radix items (Hex, Binary) must stay in enum order.
				m_acPwOperationCmbBox[nField].SelectedIndex = (int)objDefinition.Operation;
				m_acPwValueTxtBox[nField].Text = objDefinition.Value;
				m_acPwRadixCmbBox[nField].SelectedIndex = (int)objDefinition.ValueRadix;
			}
		}

		private void ControlToData()
		{
			for (int nField = 0; nField < FIELD_NAMES.Length; nField++)
			{
				PwBusDefinition objDefinition = m_aobjBusDefinitions[nField];
				objDefinition.Group = (m_acPwGroupCmbBox[nField].SelectedItem == null) ? "" : m_acPwGroupCmbBox[nField].SelectedItem.ToString();
				// Math.Max turns -1 (nothing selected) into the first enum value.
				objDefinition.Operation = (OperationType)Math.Max(0, m_acPwOperationCmbBox[nField].SelectedIndex);
				objDefinition.Value = m_acPwValueTxtBox[nField].Text.Trim();
				objDefinition.ValueRadix = (Radix)Math.Max(0, m_acPwRadixCmbBox[nField].SelectedIndex);
			}
		}

		/// <summary>
		/// A bus needs a name and a Data group; a condition given a value needs a group.
		/// </summary>
		private bool ValidateBus()
		{
			m_sBusName = m_cPwBusNameTxtBox.Text.Trim();
			// The name becomes the file name, so any character that is not valid in a file name is
			// refused.
			if (m_sBusName == "" || m_sBusName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
			{
				CmErrorManager.Show(CmErrorManager.ErrorType.MSG_INVALID_BUS_NAME, TlaPlugInType.PROTOCOL_WINDOW,
					MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				return false;
			}
			// Index 0 is the Data field.
			if (m_aobjBusDefinitions[0].Group == "")
			{
				CmErrorManager.Show(CmErrorManager.ErrorType.MSG_INSUFFICIENT_FIELD_DEFINITIONS, TlaPlugInType.PROTOCOL_WINDOW,
					MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				return false;
			}
			foreach (PwBusDefinition objDefinition in m_aobjBusDefinitions)
			{
				if (objDefinition.Group == "" && objDefinition.Value != "")
				{
					CmErrorManager.Show(CmErrorManager.ErrorType.MSG_INVALID_GROUP_NAME, TlaPlugInType.PROTOCOL_WINDOW,
						MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
					return false;
				}
			}
			bool bExists = false;
			// Only a new bus is checked against the list; an edited bus keeps its name and
			// overwrites its own file.
			if (!m_bEditSelectedFlag && m_objSelectBusPage != null)
			{
				m_objSelectBusPage.LookTheExistingBusList(m_sBusName, ref bExists);
			}
			// Button2 makes No the default answer, so pressing Enter does not replace an existing
			// bus.
			if (bExists && CmErrorManager.Show(CmErrorManager.ErrorType.MSG_REPLACE_BUS, TlaPlugInType.PROTOCOL_WINDOW,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
			{
				return false;
			}
			return true;
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Field rows start 94 pixels from the top and are 27 apart, so with seven fields the last
		/// row is at 94 + 6 × 27 = 256, above the packet length row at 288.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_cPwBusNameLbl = new System.Windows.Forms.Label();
			this.m_cPwBusNameTxtBox = new System.Windows.Forms.TextBox();
			this.m_cPwBusDescLbl = new System.Windows.Forms.Label();
			this.m_cPwBusDescTxtBox = new System.Windows.Forms.TextBox();
			this.m_cPwPacketLengthLbl = new System.Windows.Forms.Label();
			this.m_cPwPacketLengthTxtBox = new System.Windows.Forms.TextBox();
			this.m_cPwSaveBtn = new System.Windows.Forms.Button();
			this.m_cPwCancelBtn = new System.Windows.Forms.Button();
			this.m_cPwHelpBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// name and description
			// 
			this.m_cPwBusNameLbl.Location = new System.Drawing.Point(12, 15);
			this.m_cPwBusNameLbl.Size = new System.Drawing.Size(80, 20);
			this.m_cPwBusNameLbl.Text = "Bus Name:";
			this.m_cPwBusNameTxtBox.Location = new System.Drawing.Point(130, 12);
			this.m_cPwBusNameTxtBox.Name = "m_cPwBusNameTxtBox";
			this.m_cPwBusNameTxtBox.Size = new System.Drawing.Size(200, 20);
			this.m_cPwBusNameTxtBox.TabIndex = 0;
			this.m_cPwBusDescLbl.Location = new System.Drawing.Point(12, 42);
			this.m_cPwBusDescLbl.Size = new System.Drawing.Size(80, 20);
			this.m_cPwBusDescLbl.Text = "Description:";
			this.m_cPwBusDescTxtBox.Location = new System.Drawing.Point(130, 39);
			this.m_cPwBusDescTxtBox.Name = "m_cPwBusDescTxtBox";
			this.m_cPwBusDescTxtBox.Size = new System.Drawing.Size(400, 20);
			this.m_cPwBusDescTxtBox.TabIndex = 1;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_cPwBusNameLbl, this.m_cPwBusNameTxtBox,
																		  this.m_cPwBusDescLbl, this.m_cPwBusDescTxtBox});
			// 
			// one row per field: group, operation, value, radix
			// 
			string[] asHeaders = { "Field", "Group", "Operation", "Value (X = don't care)", "Radix" };
			int[] anColumns = { 12, 130, 250, 340, 470 };
			for (int nHeader = 0; nHeader < asHeaders.Length; nHeader++)
			{
				Label cHeader = new Label();
				cHeader.Location = new System.Drawing.Point(anColumns[nHeader], 72);
				cHeader.Size = new System.Drawing.Size(120, 18);
				cHeader.Text = asHeaders[nHeader];
				this.Controls.Add(cHeader);
			}
			for (int nField = 0; nField < FIELD_NAMES.Length; nField++)
			{
				int nTop = 94 + nField * 27;
				Label cName = new Label();
				cName.Location = new System.Drawing.Point(anColumns[0], nTop + 3);
				cName.Size = new System.Drawing.Size(115, 20);
				cName.Text = FIELD_NAMES[nField];
				m_acPwGroupCmbBox[nField] = new ComboBox();
				m_acPwGroupCmbBox[nField].DropDownStyle = ComboBoxStyle.DropDownList;
				m_acPwGroupCmbBox[nField].Location = new System.Drawing.Point(anColumns[1], nTop);
				m_acPwGroupCmbBox[nField].Size = new System.Drawing.Size(110, 21);
				m_acPwGroupCmbBox[nField].Name = "m_cPwGroupCmbBox" + nField;
				m_acPwOperationCmbBox[nField] = new ComboBox();
				m_acPwOperationCmbBox[nField].DropDownStyle = ComboBoxStyle.DropDownList;
				m_acPwOperationCmbBox[nField].Items.AddRange(new object[] { GenericFramerFields.OPERATION_TYPE_EQUAL, GenericFramerFields.OPERATION_TYPE_CHANGES });
				m_acPwOperationCmbBox[nField].Location = new System.Drawing.Point(anColumns[2], nTop);
				m_acPwOperationCmbBox[nField].Size = new System.Drawing.Size(80, 21);
				m_acPwOperationCmbBox[nField].Name = "m_cPwOperationCmbBox" + nField;
				m_acPwValueTxtBox[nField] = new TextBox();
				m_acPwValueTxtBox[nField].Location = new System.Drawing.Point(anColumns[3], nTop);
				m_acPwValueTxtBox[nField].Size = new System.Drawing.Size(120, 20);
				m_acPwValueTxtBox[nField].Name = "m_cPwValueTxtBox" + nField;
				m_acPwRadixCmbBox[nField] = new ComboBox();
				m_acPwRadixCmbBox[nField].DropDownStyle = ComboBoxStyle.DropDownList;
				m_acPwRadixCmbBox[nField].Items.AddRange(new object[] { GenericFramerFields.RADIX_HEX, GenericFramerFields.RADIX_BINARY });
				m_acPwRadixCmbBox[nField].Location = new System.Drawing.Point(anColumns[4], nTop);
				m_acPwRadixCmbBox[nField].Size = new System.Drawing.Size(70, 21);
				m_acPwRadixCmbBox[nField].Name = "m_cPwRadixCmbBox" + nField;
				this.Controls.AddRange(new System.Windows.Forms.Control[] {
																			  cName, m_acPwGroupCmbBox[nField], m_acPwOperationCmbBox[nField],
																			  m_acPwValueTxtBox[nField], m_acPwRadixCmbBox[nField]});
			}
			// 
			// packet length and buttons
			// 
			this.m_cPwPacketLengthLbl.Location = new System.Drawing.Point(12, 291);
			this.m_cPwPacketLengthLbl.Size = new System.Drawing.Size(115, 20);
			this.m_cPwPacketLengthLbl.Text = "Packet Length:";
			this.m_cPwPacketLengthTxtBox.Location = new System.Drawing.Point(130, 288);
			this.m_cPwPacketLengthTxtBox.Name = "m_cPwPacketLengthTxtBox";
			this.m_cPwPacketLengthTxtBox.Size = new System.Drawing.Size(60, 20);
			this.m_cPwSaveBtn.Location = new System.Drawing.Point(300, 325);
			this.m_cPwSaveBtn.Name = "m_cPwSaveBtn";
			this.m_cPwSaveBtn.Text = "Save";
			this.m_cPwSaveBtn.Click += new System.EventHandler(this.m_cPwSaveBtn_Click);
			this.m_cPwCancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cPwCancelBtn.Location = new System.Drawing.Point(385, 325);
			this.m_cPwCancelBtn.Name = "m_cPwCancelBtn";
			this.m_cPwCancelBtn.Text = "Cancel";
			this.m_cPwHelpBtn.Location = new System.Drawing.Point(470, 325);
			this.m_cPwHelpBtn.Name = "m_cPwHelpBtn";
			this.m_cPwHelpBtn.Text = "Help";
			this.m_cPwHelpBtn.Click += new System.EventHandler(this.m_cPwHelpBtn_Click);
			this.AcceptButton = this.m_cPwSaveBtn;
			this.CancelButton = this.m_cPwCancelBtn;
			this.ClientSize = new System.Drawing.Size(560, 360);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_cPwPacketLengthLbl, this.m_cPwPacketLengthTxtBox,
																		  this.m_cPwSaveBtn, this.m_cPwCancelBtn, this.m_cPwHelpBtn});
			this.Name = "PwDefineBusDlg";
			this.Text = "Define Bus";
			this.Load += new System.EventHandler(this.PwDefineBusDlg_Load);
			this.ResumeLayout(false);
		}
		#endregion

		#region Event handlers
		/// <summary>
		/// A new bus gets a name not in the bus list yet; an edited bus keeps its name.
		/// </summary>
		private void PwDefineBusDlg_Load(object sender, System.EventArgs e)
		{
			// An edited bus keeps its name, so the name box is read-only.
			if (m_bEditSelectedFlag)
			{
				m_cPwBusNameTxtBox.ReadOnly = true;
			}
			else if (m_sBusName == "" && m_objSelectBusPage != null)
			{
				string sName = "";
				m_objSelectBusPage.LookTheExistingBusListForUniqueName(ref sName);
				// A new bus with no given name is offered a name the bus page reports as unused.
				m_cPwBusNameTxtBox.Text = sName;
			}
		}

		private void m_cPwSaveBtn_Click(object sender, System.EventArgs e)
		{
			// The definitions must be filled from the controls first, because ValidateBus checks
			// them.
			ControlToData();
			if (!ValidateBus())
			{
				// If validation fails, the dialog stays open with nothing written.
				return;
			}
			WriteToFile();
			m_bCancelButtonClicked = false;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void m_cPwHelpBtn_Click(object sender, System.EventArgs e)
		{
			PwHelpTopic.PluginSupport.ShowHelpTopic(464, "");
		}
		#endregion
	}
}
