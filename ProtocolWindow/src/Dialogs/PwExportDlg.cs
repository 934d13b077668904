/*
 * Collects export settings for the protocol window and writes them to a shared export manager: the
 * view to export, the field delimiter, the packet range (all packets, between two marks, or a
 * packet-number span), hex, header and unit options, and the output file. The caller must pass a
 * mark manager through Initialize and an export manager through SetExportManager before showing
 * the form. On Load, DataToControl copies the manager's values into the controls, and the Save
 * button runs ControlToData to copy them back. The mark combos map their indexes to mark ids
 * through a parallel array. The packet-number boxes are filtered on key press and normalised on
 * leave and on Save, so that they parse as decimal numbers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using CommLib.Enums;
using ProtocolWindow.Model;



namespace ProtocolWindow.Dialogs
{
	public class PwExportDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label m_cPwFileNameLbl;
		private System.Windows.Forms.TextBox m_cPwFileNameTxtBox;
		private System.Windows.Forms.Button m_cPwBrowBtn;
		private System.Windows.Forms.GroupBox m_cPwRangeGrpBox;
		private System.Windows.Forms.ComboBox m_cPwPacNoFromCmbBox;
		private System.Windows.Forms.GroupBox M_cPwOptGrpBox;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.SaveFileDialog exportSaveDialog;
		private System.Windows.Forms.Button m_cPwExportDlgSaveBtn;
		private System.Windows.Forms.Button m_cPwExportDlgCancelBtn;
		private System.Windows.Forms.Button m_cPwExportDlgHelpBtn;
		private System.Windows.Forms.RadioButton m_cExportPacViewRdBtn;
		private System.Windows.Forms.RadioButton m_cExportDecViewRdBtn;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.RadioButton m_cPacViewPacketsRdBtn;
		private System.Windows.Forms.RadioButton m_cPacViewMarksRdBtn;
		private System.Windows.Forms.RadioButton m_cPacViewAllRdBtn;
		private System.Windows.Forms.CheckBox m_cAppendHexChkBox;
		private System.Windows.Forms.RadioButton m_cSemiColonRdBtn;
		private System.Windows.Forms.RadioButton m_cCommaTabBtn;
		private System.Windows.Forms.RadioButton m_cTabRdBtn;
		private System.Windows.Forms.RadioButton m_cSpaceRdBtn;
		private System.Windows.Forms.CheckBox m_cUnitCharChkBox;
		private System.Windows.Forms.CheckBox m_cColHdChkBox;
		private System.Windows.Forms.TextBox m_cFromPacTxtBox;
		private System.Windows.Forms.TextBox m_cToPacTxtBox;
		private System.Windows.Forms.ComboBox m_cPwPacNoToCmbBox;


        /// <summary>
        /// This is the fallback packet number used when a From or To value overflows ulong.
        /// ValidateEndPacNo uses one less than it for To.
        /// </summary>
        public ulong SetPacketNo
        {
            set
            {
                m_nPacketNo = value;
            }
        }


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Supplied by the caller and shared with it: DataToControl reads it and ControlToData
		/// overwrites its properties, so the caller sees the user's choices after Save.
		/// </summary>
		private PwExportManager m_objPwExportManager = null;
		/// <summary>
		/// Read twice: by list position through m_aMarksList in AddMarkNames and through GetMark in
		/// DataToControl, so both must give the same order.
		/// </summary>
		private PwMarkManager m_objPwMarkManager = null;
		/// <summary>
		/// Parallel to the items of both combos. Item i shows the name of the mark whose id is
		/// m_anMarkIds[i].
		/// </summary>
		private int[] m_anMarkIds = null;

		/// <summary>
		/// Stays 0 until SetPacketNo is called. It is used only when a packet number overflows
		/// ulong.
		/// </summary>
		private ulong m_nPacketNo = 0;

        /// <summary>
        /// -1 means no mark is selected, and the From and To ids below use the same value.
        /// </summary>
        private int m_nSelectedMarkId = -1;

        /// <summary>
        /// Updated by the combos' SelectedIndexChanged handlers, including when code sets
        /// SelectedIndex, and by the FromMarkId and ToMarkId setters. ControlToData copies these
        /// fields, not the combo text.
        /// </summary>
        private int m_nFromMarkId = -1;
        private int m_nToMarkId = -1;

        /// <summary>
        /// Holds the tooltip made by the latest DisplayToolTip call, or null before the first hover
        /// over a combo with items.
        /// </summary>
        ToolTip m_objToolTip = null;
        
        
        public PwExportDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
        }

		/// <summary>
		/// Must be called before the dialog is shown, since Load calls DataToControl, which reads
		/// the mark manager. The same applies to SetExportManager.
		/// </summary>
		public void Initialize(ref PwMarkManager p_objPwMarkManager)
		{
			m_objPwMarkManager = p_objPwMarkManager;

			// The combo items must exist before DataToControl runs, because its mark-matching loop
			// is bounded by the From combo's item count.
			AddMarkNames();
		}

		/// <summary>
		/// Fills both combo boxes with mark names and fills m_anMarkIds with the matching ids in
		/// the same order, so a combo index is also an index into m_anMarkIds. m_anMarkIds stays
		/// null when there are no marks.
		/// </summary>
		private void AddMarkNames()
		{
			int nMarkCount = 0;
			int nLoop = 0;		
			PwMark objPwMark = null;

			nMarkCount = m_objPwMarkManager.GetMarkCount();

			
			if(nMarkCount != 0)
			{
				m_anMarkIds = new int[nMarkCount];
			}
			
			// Clearing the lists first means a repeated Initialize rebuilds them rather than
			// appending duplicates. The id array is reallocated only when the count is non-zero.
			m_cPwPacNoFromCmbBox.Items.Clear();
			m_cPwPacNoToCmbBox.Items.Clear();
			
			for(nLoop = 0; nLoop < nMarkCount; nLoop++)
			{
				// Example: marks with ids 5, 9 and 2 give both combos three names in that order
				// and m_anMarkIds = {5, 9, 2}.
				objPwMark = (PwMark)m_objPwMarkManager.m_aMarksList[nLoop];
				
				m_cPwPacNoFromCmbBox.Items.Add(objPwMark.MarkName);

				m_cPwPacNoToCmbBox.Items.Add(objPwMark.MarkName);

				m_anMarkIds[nLoop] = objPwMark.MarkId; 
			}

			// Defaults are picked only when there are at least two marks: From gets the first and
			// To gets the last. With a single mark nothing is selected, and the mark ids stay -1
			// unless DataToControl finds a stored one.
			if(m_cPwPacNoFromCmbBox.Items.Count > 1)
			{
				// Setting SelectedIndex fires SelectedIndexChanged, so with ids {5, 9, 2}
				// m_nFromMarkId becomes 5 here and m_nToMarkId becomes 2 below.
				m_cPwPacNoFromCmbBox.SelectedIndex = 0;
			}

			if(m_cPwPacNoToCmbBox.Items.Count > 1)
			{
				m_cPwPacNoToCmbBox.SelectedIndex = m_cPwPacNoToCmbBox.Items.Count - 1;
			}
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		public void SetExportManager(ref PwExportManager p_objPwExportManager)
		{
			m_objPwExportManager = p_objPwExportManager;
		}

		#region Data To Control & Control To Data

		public void DataToControl()
		{
			// A value that no case matches leaves the designer defaults in place: Packet View,
			// Space and All.
			switch(m_objPwExportManager.Viewtype)
			{
				case PwExportManager.ExportView.PacketView:
					m_cExportPacViewRdBtn.Checked = true;
					break;

				case PwExportManager.ExportView.DecodeView:
					m_cExportDecViewRdBtn.Checked = true;
					break;
			}

			switch(m_objPwExportManager.Delimitertype)
			{
				case PwExportManager.Delimiter.Space:
					m_cSpaceRdBtn.Checked = true;
					break;

				case PwExportManager.Delimiter.Tab:
					m_cTabRdBtn.Checked = true;
					break;

				case PwExportManager.Delimiter.Comma:
					m_cCommaTabBtn.Checked = true;
					break;

				case PwExportManager.Delimiter.SemiColon:
					m_cSemiColonRdBtn.Checked = true;
					break;
			}
			

			switch(m_objPwExportManager.PacViewType)
			{
				case PwExportManager.PacketViewOptions.All:
					m_cPacViewAllRdBtn.Checked = true;
					break;

				case PwExportManager.PacketViewOptions.Marks:
					m_cPacViewMarksRdBtn.Checked = true;
					break;

				case PwExportManager.PacketViewOptions.Packets:
					m_cPacViewPacketsRdBtn.Checked = true;
					break;
			}

			if(m_objPwExportManager.AppendHexView == true)
				m_cAppendHexChkBox.Checked = true;
			else
				m_cAppendHexChkBox.Checked = false;


			if(m_objPwExportManager.ColHeaderSelection == true)
				m_cColHdChkBox.Checked = true;
			else
				m_cColHdChkBox.Checked = false;


			if(m_objPwExportManager.UnitCharSelection == true)
				m_cUnitCharChkBox.Checked = true;
			else
				m_cUnitCharChkBox.Checked = false;


			// The text box is read-only, so apart from this line it changes only through the file
			// picker's FileOk handler.
			m_cPwFileNameTxtBox.Text = m_objPwExportManager.FilePath;

			// Both numbers are written as plain decimal strings, the form that the Leave handlers
			// and ControlToData parse back.
			m_cFromPacTxtBox.Text = m_objPwExportManager.StartPacketNo.ToString();

			m_cToPacTxtBox.Text = m_objPwExportManager.EndPacketNo.ToString();

			int nIdx=0;

			PwMark objPwMark = null;

			// Assumes GetMark(nIdx) returns marks in the same order as m_aMarksList in
			// AddMarkNames. A stored id that matches no mark leaves the default selection from
			// AddMarkNames in place.
			for(nIdx=0; nIdx < m_cPwPacNoFromCmbBox.Items.Count; nIdx++)
			{
				objPwMark = m_objPwMarkManager.GetMark(nIdx);

				if(m_objPwExportManager.FromMarkId == objPwMark.MarkId)
				{
					// The SelectedIndex change fires the handler, which copies the id back into
					// m_nFromMarkId. Example: a stored FromMarkId of 9 with ids {5, 9, 2} selects
					// index 1.
					m_cPwPacNoFromCmbBox.SelectedIndex = nIdx;
				}

				if(m_objPwExportManager.ToMarkId == objPwMark.MarkId)
				{
					m_cPwPacNoToCmbBox.SelectedIndex = nIdx;
				}	
			}

			// Runs last because the enabled state follows the radio buttons set above.
			EnableDisableCtrls();
		}

		public void ControlToData()
		{
			// In each group the last branch is the fallback. If no radio button in a group is
			// checked, DecodeView, SemiColon or Packets is saved.
			if(m_cExportPacViewRdBtn.Checked)
			{
				m_objPwExportManager.Viewtype = PwExportManager.ExportView.PacketView;
			}
			else
			{
				m_objPwExportManager.Viewtype = PwExportManager.ExportView.DecodeView;
			}

			if(m_cSpaceRdBtn.Checked)
			{
				m_objPwExportManager.Delimitertype = PwExportManager.Delimiter.Space;
			}
			else if(m_cTabRdBtn.Checked)
			{
				m_objPwExportManager.Delimitertype = PwExportManager.Delimiter.Tab;
			}
			else if(m_cCommaTabBtn.Checked)
			{
				m_objPwExportManager.Delimitertype = PwExportManager.Delimiter.Comma;
			}
			else
			{
				m_objPwExportManager.Delimitertype = PwExportManager.Delimiter.SemiColon;
			}

			
			if(m_cPacViewAllRdBtn.Checked)
			{	
				m_objPwExportManager.PacViewType = PwExportManager.PacketViewOptions.All;
			}
			else if(m_cPacViewMarksRdBtn.Checked)
			{
				m_objPwExportManager.PacViewType = PwExportManager.PacketViewOptions.Marks;
			}
			else
			{
				m_objPwExportManager.PacViewType = PwExportManager.PacketViewOptions.Packets;
			}

			if(m_cAppendHexChkBox.Checked == true)
				m_objPwExportManager.AppendHexView = true;
			else
				m_objPwExportManager.AppendHexView = false;


			if(m_cColHdChkBox.Checked == true)
				m_objPwExportManager.ColHeaderSelection = true;
            else
				m_objPwExportManager.ColHeaderSelection = false;


			if(m_cUnitCharChkBox.Checked == true)
				m_objPwExportManager.UnitCharSelection = true;
            else
				m_objPwExportManager.UnitCharSelection = false;

			
			m_objPwExportManager.FilePath =  m_cPwFileNameTxtBox.Text;

			// Only an overflowing number is caught here, and it falls back to the value given
			// through SetPacketNo.
			try
			{
				// On the Save path both boxes have already been reduced to digits, so for example
				// "0042" parses to 42 here.
				m_objPwExportManager.StartPacketNo = Convert.ToUInt64(m_cFromPacTxtBox.Text,10);
			}
			catch(OverflowException)
			{
				m_objPwExportManager.StartPacketNo = m_nPacketNo;
			}

			try
			{
				m_objPwExportManager.EndPacketNo = Convert.ToUInt64(m_cToPacTxtBox.Text,10);
			}
			catch(OverflowException)
			{
				m_objPwExportManager.EndPacketNo = m_nPacketNo;
			}

			// Taken from the fields rather than from the combos, so these ids reflect the last
			// selection change or the last value set through the FromMarkId and ToMarkId
			// properties.
			m_objPwExportManager.FromMarkId = m_nFromMarkId;

			m_objPwExportManager.ToMarkId = m_nToMarkId;
		}

		#endregion

		/// <summary>
		/// Applies two independent rules. The range radio button decides which input pair is
		/// enabled, and the export view decides whether the delimiter and column options are
		/// enabled. The Append Hex check box is never touched.
		/// </summary>
		private void EnableDisableCtrls()
		{
			// All disables both pairs, Marks enables only the combos, and the remaining case
			// (Packets) enables only the text boxes.
			if(m_cPacViewAllRdBtn.Checked)
			{
				m_cFromPacTxtBox.Enabled = false;
				m_cToPacTxtBox.Enabled = false;
				m_cPwPacNoFromCmbBox.Enabled = false;
				m_cPwPacNoToCmbBox.Enabled = false;
			}
			else if(m_cPacViewMarksRdBtn.Checked)
			{
				m_cPwPacNoFromCmbBox.Enabled = true;
				m_cPwPacNoToCmbBox.Enabled = true;
				m_cFromPacTxtBox.Enabled = false;
				m_cToPacTxtBox.Enabled = false;
			}
			else
			{
				m_cPwPacNoFromCmbBox.Enabled = false;
				m_cPwPacNoToCmbBox.Enabled = false;
				m_cFromPacTxtBox.Enabled = true;
				m_cToPacTxtBox.Enabled = true;
			}
			
			/// Append view check-boxes
			if(m_cExportPacViewRdBtn.Checked)
			{
				// Disabling these controls in Decode View keeps their checked state, and
				// ControlToData still saves it.
				m_cColHdChkBox.Enabled = true;
				m_cCommaTabBtn.Enabled = true;
				m_cSemiColonRdBtn.Enabled = true;
				m_cSpaceRdBtn.Enabled = true;
				m_cTabRdBtn.Enabled = true;
				m_cUnitCharChkBox.Enabled = true;

			}
			else
			{
				m_cColHdChkBox.Enabled = false;
				m_cCommaTabBtn.Enabled = false;
				m_cSemiColonRdBtn.Enabled = false;
				m_cSpaceRdBtn.Enabled = false;
				m_cTabRdBtn.Enabled = false;
				m_cUnitCharChkBox.Enabled = false;
			}
		}

		/// <summary>
		/// Returns true for printable non-digit characters, and the KeyPress handlers then swallow
		/// those. Digits 48 to 57 fall in neither range and pass, as do space (32), backspace and
		/// other control keys. For example '7' is 55 and gets through, while 'a' is 97 and is
		/// dropped.
		/// </summary>
		private bool IsKeyEnteredValid(char p_nChar)
		{
			UInt64 nAsciiValue = 0;

			// Gives the character's UTF-16 code, so the ranges below are compared against code
			// points.
			nAsciiValue = Convert.ToUInt64(p_nChar);

			// This range runs from ':' to '~' and includes all ASCII letters. Codes above 126 fall
			// through to false and are therefore not suppressed by the KeyPress handlers.
			if(nAsciiValue >= 58 && nAsciiValue <= 126)
				return true;

			// This range runs from '!' to '/', the punctuation just below the digits.
			if(nAsciiValue >= 33 && nAsciiValue <= 47)
				return true;			
				
			
			return false;
		}

		/// <summary>
		/// Keeps the text only if every character is a decimal digit. Any other character turns the
		/// whole result into "0", and an empty string also gives "0". For example "12a3" gives "0",
		/// and "007" gives "007", which the caller parses to 7.
		/// </summary>
		private string IsTextEntered(string p_nText)
		{
			int nCount = 0;
			char cTmpChar = ' ';
			string sTmpStr = null;
			
			sTmpStr = "";
			
			nCount = p_nText.Length;

			for(int nLoop = 0; nLoop < nCount; nLoop ++)
			{
				cTmpChar = p_nText[nLoop];
				
				int nAsciiValue = Convert.ToInt32(cTmpChar);

				// Digits build up in order, for example "45" gives "4" and then "45".
				if(cTmpChar >= '0' && cTmpChar <= '9')
					sTmpStr = sTmpStr + cTmpChar;
				else
				{
					// The first non-digit throws away any digits gathered so far, so "45x" gives
					// "0" rather than "45".
					sTmpStr = "0";
					break;
				}
			}

			// An empty box becomes "0", so the caller always gets something Convert.ToUInt64 can
			// parse.
			if(sTmpStr.Length == 0)
				sTmpStr = "0";

			return sTmpStr;
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.m_cPwFileNameLbl = new System.Windows.Forms.Label();
			this.m_cPwFileNameTxtBox = new System.Windows.Forms.TextBox();
			this.m_cPwBrowBtn = new System.Windows.Forms.Button();
			this.m_cPwRangeGrpBox = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.m_cToPacTxtBox = new System.Windows.Forms.TextBox();
			this.m_cFromPacTxtBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.m_cPwPacNoToCmbBox = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.m_cPacViewPacketsRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cPacViewMarksRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cPacViewAllRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cPwPacNoFromCmbBox = new System.Windows.Forms.ComboBox();
			this.m_cExportPacViewRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cAppendHexChkBox = new System.Windows.Forms.CheckBox();
			this.m_cExportDecViewRdBtn = new System.Windows.Forms.RadioButton();
			this.M_cPwOptGrpBox = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_cUnitCharChkBox = new System.Windows.Forms.CheckBox();
			this.m_cColHdChkBox = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.m_cSemiColonRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cCommaTabBtn = new System.Windows.Forms.RadioButton();
			this.m_cTabRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cSpaceRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cPwExportDlgSaveBtn = new System.Windows.Forms.Button();
			this.m_cPwExportDlgCancelBtn = new System.Windows.Forms.Button();
			this.m_cPwExportDlgHelpBtn = new System.Windows.Forms.Button();
			this.exportSaveDialog = new System.Windows.Forms.SaveFileDialog();
			this.m_cPwRangeGrpBox.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.M_cPwOptGrpBox.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_cPwFileNameLbl
			// 
			this.m_cPwFileNameLbl.Location = new System.Drawing.Point(10, 22);
			this.m_cPwFileNameLbl.Name = "m_cPwFileNameLbl";
			this.m_cPwFileNameLbl.Size = new System.Drawing.Size(64, 16);
			this.m_cPwFileNameLbl.TabIndex = 0;
			this.m_cPwFileNameLbl.Text = "File Name: ";
			// 
			// m_cPwFileNameTxtBox
			// 
			this.m_cPwFileNameTxtBox.Location = new System.Drawing.Point(69, 20);
			this.m_cPwFileNameTxtBox.Multiline = true;
			this.m_cPwFileNameTxtBox.Name = "m_cPwFileNameTxtBox";
			this.m_cPwFileNameTxtBox.ReadOnly = true;
			this.m_cPwFileNameTxtBox.Size = new System.Drawing.Size(360, 20);
			this.m_cPwFileNameTxtBox.TabIndex = 1;
			this.m_cPwFileNameTxtBox.Text = "C:\\My Documents\\Protocol 1.txt";
			this.m_cPwFileNameTxtBox.Leave += new System.EventHandler(this.m_cPwFileNameTxtBox_Leave);
			// 
			// m_cPwBrowBtn
			// 
			this.m_cPwBrowBtn.Location = new System.Drawing.Point(442, 18);
			this.m_cPwBrowBtn.Name = "m_cPwBrowBtn";
			this.m_cPwBrowBtn.TabIndex = 2;
			this.m_cPwBrowBtn.Text = "Browse...";
			this.m_cPwBrowBtn.Click += new System.EventHandler(this.m_cPwBrowBtn_Click);
			// 
			// m_cPwRangeGrpBox
			// 
			this.m_cPwRangeGrpBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.groupBox3,
																						   this.m_cExportPacViewRdBtn,
																						   this.m_cAppendHexChkBox,
																						   this.m_cExportDecViewRdBtn});
			this.m_cPwRangeGrpBox.Location = new System.Drawing.Point(16, 19);
			this.m_cPwRangeGrpBox.Name = "m_cPwRangeGrpBox";
			this.m_cPwRangeGrpBox.Size = new System.Drawing.Size(240, 267);
			this.m_cPwRangeGrpBox.TabIndex = 0;
			this.m_cPwRangeGrpBox.TabStop = false;
			this.m_cPwRangeGrpBox.Text = " Export Range";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.m_cToPacTxtBox,
																					this.m_cFromPacTxtBox,
																					this.label3,
																					this.label4,
																					this.m_cPwPacNoToCmbBox,
																					this.label2,
																					this.label1,
																					this.m_cPacViewPacketsRdBtn,
																					this.m_cPacViewMarksRdBtn,
																					this.m_cPacViewAllRdBtn,
																					this.m_cPwPacNoFromCmbBox});
			this.groupBox3.Location = new System.Drawing.Point(19, 47);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(188, 188);
			this.groupBox3.TabIndex = 16;
			this.groupBox3.TabStop = false;
			// 
			// m_cToPacTxtBox
			// 
			this.m_cToPacTxtBox.Location = new System.Drawing.Point(83, 152);
			this.m_cToPacTxtBox.Name = "m_cToPacTxtBox";
			this.m_cToPacTxtBox.Size = new System.Drawing.Size(87, 20);
			this.m_cToPacTxtBox.TabIndex = 14;
			this.m_cToPacTxtBox.Text = "";
			this.m_cToPacTxtBox.Leave += new System.EventHandler(this.m_cToPacTxtBox_Leave);
			this.m_cToPacTxtBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_cToPacTxtBox_KeyPress);
			// 
			// m_cFromPacTxtBox
			// 
			this.m_cFromPacTxtBox.Location = new System.Drawing.Point(83, 126);
			this.m_cFromPacTxtBox.Name = "m_cFromPacTxtBox";
			this.m_cFromPacTxtBox.Size = new System.Drawing.Size(87, 20);
			this.m_cFromPacTxtBox.TabIndex = 13;
			this.m_cFromPacTxtBox.Text = "";
			this.m_cFromPacTxtBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_cFromPacTxtBox_KeyPress);
			this.m_cFromPacTxtBox.Leave += new System.EventHandler(this.m_cFromPacTxtBox_Leave);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(52, 153);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(24, 11);
			this.label3.TabIndex = 12;
			this.label3.Text = "To:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(48, 129);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(34, 14);
			this.label4.TabIndex = 11;
			this.label4.Text = "From:";
			// 
			// m_cPwPacNoToCmbBox
			// 
			this.m_cPwPacNoToCmbBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cPwPacNoToCmbBox.ItemHeight = this.m_cPwPacNoToCmbBox.Font.Height + 2;
			this.m_cPwPacNoToCmbBox.Location = new System.Drawing.Point(82, 83);
			this.m_cPwPacNoToCmbBox.Name = "m_cPwPacNoToCmbBox";
			this.m_cPwPacNoToCmbBox.Size = new System.Drawing.Size(90, 21);
			this.m_cPwPacNoToCmbBox.TabIndex = 10;
			this.m_cPwPacNoToCmbBox.MouseHover += new System.EventHandler(this.m_cPwPacNoToCmbBox_MouseHover);
			this.m_cPwPacNoToCmbBox.SelectedIndexChanged += new System.EventHandler(this.m_cPwPacNoToCmbBox_SelectedIndexChanged);
			
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(51, 85);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(24, 11);
			this.label2.TabIndex = 4;
			this.label2.Text = "To:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(47, 59);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(34, 14);
			this.label1.TabIndex = 3;
			this.label1.Text = "From:";
			// 
			// m_cPacViewPacketsRdBtn
			// 
			this.m_cPacViewPacketsRdBtn.Location = new System.Drawing.Point(24, 106);
			this.m_cPacViewPacketsRdBtn.Name = "m_cPacViewPacketsRdBtn";
			this.m_cPacViewPacketsRdBtn.TabIndex = 2;
			this.m_cPacViewPacketsRdBtn.Text = "Packets";
			this.m_cPacViewPacketsRdBtn.Click += new System.EventHandler(this.m_cPacViewPacketsRdBtn_Click);
			// 
			// m_cPacViewMarksRdBtn
			// 
			this.m_cPacViewMarksRdBtn.Location = new System.Drawing.Point(24, 33);
			this.m_cPacViewMarksRdBtn.Name = "m_cPacViewMarksRdBtn";
			this.m_cPacViewMarksRdBtn.TabIndex = 1;
			this.m_cPacViewMarksRdBtn.Text = "Marks";
			this.m_cPacViewMarksRdBtn.Click += new System.EventHandler(this.m_cPacViewMarksRdBtn_Click);
			// 
			// m_cPacViewAllRdBtn
			// 
			this.m_cPacViewAllRdBtn.Checked = true;
			this.m_cPacViewAllRdBtn.Location = new System.Drawing.Point(24, 12);
			this.m_cPacViewAllRdBtn.Name = "m_cPacViewAllRdBtn";
			this.m_cPacViewAllRdBtn.Size = new System.Drawing.Size(64, 22);
			this.m_cPacViewAllRdBtn.TabIndex = 0;
			this.m_cPacViewAllRdBtn.TabStop = true;
			this.m_cPacViewAllRdBtn.Text = "All";
			this.m_cPacViewAllRdBtn.Click += new System.EventHandler(this.m_cPacViewAllRdBtn_Click);
			
            
			// m_cPwPacNoFromCmbBox
			// 
			this.m_cPwPacNoFromCmbBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cPwPacNoFromCmbBox.ItemHeight = this.m_cPwPacNoFromCmbBox.Font.Height + 2;
			this.m_cPwPacNoFromCmbBox.Location = new System.Drawing.Point(82, 58);
			this.m_cPwPacNoFromCmbBox.Name = "m_cPwPacNoFromCmbBox";
			this.m_cPwPacNoFromCmbBox.Size = new System.Drawing.Size(90, 21);
			this.m_cPwPacNoFromCmbBox.TabIndex = 9;
			this.m_cPwPacNoFromCmbBox.MouseHover += new System.EventHandler(this.m_cPwPacNoFromCmbBox_MouseHover);
			this.m_cPwPacNoFromCmbBox.SelectedIndexChanged += new System.EventHandler(this.m_cPwPacNoFromCmbBox_SelectedIndexChanged);
			// 
			// m_cExportPacViewRdBtn
			// 
			this.m_cExportPacViewRdBtn.Checked = true;
			this.m_cExportPacViewRdBtn.Location = new System.Drawing.Point(16, 21);
			this.m_cExportPacViewRdBtn.Name = "m_cExportPacViewRdBtn";
			this.m_cExportPacViewRdBtn.Size = new System.Drawing.Size(84, 24);
			this.m_cExportPacViewRdBtn.TabIndex = 14;
			this.m_cExportPacViewRdBtn.TabStop = true;
			this.m_cExportPacViewRdBtn.Text = "Packet View";
			this.m_cExportPacViewRdBtn.Click += new System.EventHandler(this.m_cExportPacViewRdBtn_Click);
			// 
			// m_cAppendHexChkBox
			// 
			this.m_cAppendHexChkBox.Location = new System.Drawing.Point(16, 237);
			this.m_cAppendHexChkBox.Name = "m_cAppendHexChkBox";
			this.m_cAppendHexChkBox.Size = new System.Drawing.Size(140, 24);
			this.m_cAppendHexChkBox.TabIndex = 13;
			this.m_cAppendHexChkBox.Text = "Append Hex View";
			// 
			// m_cExportDecViewRdBtn
			// 
			this.m_cExportDecViewRdBtn.Location = new System.Drawing.Point(117, 21);
			this.m_cExportDecViewRdBtn.Name = "m_cExportDecViewRdBtn";
			this.m_cExportDecViewRdBtn.TabIndex = 15;
			this.m_cExportDecViewRdBtn.Text = "Decode View";
			this.m_cExportDecViewRdBtn.Click += new System.EventHandler(this.m_cExportDecViewRdBtn_Click);
			// 
			// M_cPwOptGrpBox
			// 
			this.M_cPwOptGrpBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.groupBox1,
																						 this.m_cPwRangeGrpBox});
			this.M_cPwOptGrpBox.Location = new System.Drawing.Point(10, 48);
			this.M_cPwOptGrpBox.Name = "M_cPwOptGrpBox";
			this.M_cPwOptGrpBox.Size = new System.Drawing.Size(507, 304);
			this.M_cPwOptGrpBox.TabIndex = 3;
			this.M_cPwOptGrpBox.TabStop = false;
			this.M_cPwOptGrpBox.Text = "Options";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.m_cUnitCharChkBox,
																					this.m_cColHdChkBox,
																					this.groupBox2});
			this.groupBox1.Location = new System.Drawing.Point(264, 19);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(228, 267);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Export Data Options";
			// 
			// m_cUnitCharChkBox
			// 
			this.m_cUnitCharChkBox.Location = new System.Drawing.Point(22, 196);
			this.m_cUnitCharChkBox.Name = "m_cUnitCharChkBox";
			this.m_cUnitCharChkBox.Size = new System.Drawing.Size(192, 24);
			this.m_cUnitCharChkBox.TabIndex = 3;
			this.m_cUnitCharChkBox.Text = "Include Unit Characters";
			// 
			// m_cColHdChkBox
			// 
			this.m_cColHdChkBox.Location = new System.Drawing.Point(22, 168);
			this.m_cColHdChkBox.Name = "m_cColHdChkBox";
			this.m_cColHdChkBox.Size = new System.Drawing.Size(160, 24);
			this.m_cColHdChkBox.TabIndex = 1;
			this.m_cColHdChkBox.Text = "Include Column Headers";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.m_cSemiColonRdBtn,
																					this.m_cCommaTabBtn,
																					this.m_cTabRdBtn,
																					this.m_cSpaceRdBtn});
			this.groupBox2.Location = new System.Drawing.Point(24, 24);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(126, 120);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Field Delimiter";
			// 
			// m_cSemiColonRdBtn
			// 
			this.m_cSemiColonRdBtn.Location = new System.Drawing.Point(24, 88);
			this.m_cSemiColonRdBtn.Name = "m_cSemiColonRdBtn";
			this.m_cSemiColonRdBtn.Size = new System.Drawing.Size(96, 24);
			this.m_cSemiColonRdBtn.TabIndex = 3;
			this.m_cSemiColonRdBtn.Text = "Semicolon";
			// 
			// m_cCommaTabBtn
			// 
			this.m_cCommaTabBtn.Location = new System.Drawing.Point(24, 64);
			this.m_cCommaTabBtn.Name = "m_cCommaTabBtn";
			this.m_cCommaTabBtn.Size = new System.Drawing.Size(64, 24);
			this.m_cCommaTabBtn.TabIndex = 2;
			this.m_cCommaTabBtn.Text = "Comma";
			// 
			// m_cTabRdBtn
			// 
			this.m_cTabRdBtn.Location = new System.Drawing.Point(24, 40);
			this.m_cTabRdBtn.Name = "m_cTabRdBtn";
			this.m_cTabRdBtn.Size = new System.Drawing.Size(56, 24);
			this.m_cTabRdBtn.TabIndex = 1;
			this.m_cTabRdBtn.Text = "Tab";
			// 
			// m_cSpaceRdBtn
			// 
			this.m_cSpaceRdBtn.Checked = true;
			this.m_cSpaceRdBtn.Location = new System.Drawing.Point(24, 16);
			this.m_cSpaceRdBtn.Name = "m_cSpaceRdBtn";
			this.m_cSpaceRdBtn.Size = new System.Drawing.Size(56, 24);
			this.m_cSpaceRdBtn.TabIndex = 0;
			this.m_cSpaceRdBtn.TabStop = true;
			this.m_cSpaceRdBtn.Text = "Space";
			// 
			// m_cPwExportDlgSaveBtn
			// 
			this.m_cPwExportDlgSaveBtn.Location = new System.Drawing.Point(263, 365);
			this.m_cPwExportDlgSaveBtn.Name = "m_cPwExportDlgSaveBtn";
			this.m_cPwExportDlgSaveBtn.TabIndex = 4;
			this.m_cPwExportDlgSaveBtn.Text = "&Save ";
			this.m_cPwExportDlgSaveBtn.Click += new System.EventHandler(this.m_cPwExportDlgSaveBtn_Click);
			// 
			// m_cPwExportDlgCancelBtn
			// 
			this.m_cPwExportDlgCancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cPwExportDlgCancelBtn.Location = new System.Drawing.Point(351, 365);
			this.m_cPwExportDlgCancelBtn.Name = "m_cPwExportDlgCancelBtn";
			this.m_cPwExportDlgCancelBtn.TabIndex = 5;
			this.m_cPwExportDlgCancelBtn.Text = "Cancel";
			this.m_cPwExportDlgCancelBtn.Click += new System.EventHandler(this.m_cPwExportDlgCancelBtn_Click);
			// 
			// m_cPwExportDlgHelpBtn
			// 
			this.m_cPwExportDlgHelpBtn.Location = new System.Drawing.Point(439, 365);
			this.m_cPwExportDlgHelpBtn.Name = "m_cPwExportDlgHelpBtn";
			this.m_cPwExportDlgHelpBtn.TabIndex = 6;
			this.m_cPwExportDlgHelpBtn.Text = "&Help";
			this.m_cPwExportDlgHelpBtn.Click += new System.EventHandler(this.m_cPwExportDlgHelpBtn_Click);
			// 
			// exportSaveDialog
			// 
			this.exportSaveDialog.FileName = "Protocol 1";
			this.exportSaveDialog.InitialDirectory = "C:\\My Documents\\";
			this.exportSaveDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.exportSaveDialog_FileOk);
			// 
			// PwExportDlg
			// 
			this.AcceptButton = this.m_cPwExportDlgSaveBtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_cPwExportDlgCancelBtn;
			this.ClientSize = new System.Drawing.Size(526, 395);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_cPwExportDlgHelpBtn,
																		  this.m_cPwExportDlgCancelBtn,
																		  this.m_cPwExportDlgSaveBtn,
																		  this.M_cPwOptGrpBox,
																		  this.m_cPwBrowBtn,
																		  this.m_cPwFileNameTxtBox,
																		  this.m_cPwFileNameLbl});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PwExportDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export Data ";
			this.Load += new System.EventHandler(this.PwExportDlg_Load);
			this.m_cPwRangeGrpBox.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.M_cPwOptGrpBox.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

        
		}

		#endregion

		#region Button Handlers

		private void m_cPwBrowBtn_Click(object sender, System.EventArgs e)
		{
			// ShowDialog's result is ignored here. The chosen name reaches the text box only
			// through the FileOk handler.
			exportSaveDialog.Filter = "Text files (*.txt)|*.txt"; 
			exportSaveDialog.ShowDialog(); 
		}

		/// <summary>
		/// ControlToData is not called, so the export manager keeps its previous settings.
		/// </summary>
		private void m_cPwExportDlgCancelBtn_Click(object sender, System.EventArgs e)
		{
			// Cancel also normalises the To box before closing. The button's DialogResult property
			// makes the form return Cancel.
			ValidateEndPacNo();
			this.Close();
		}

		private void exportSaveDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// The text box is updated before the read-only check, so a read-only choice is
				// still shown, and the Save handler checks it again.
				m_cPwFileNameTxtBox.Text = exportSaveDialog.FileName; 
				
				System.IO.FileInfo  objFileInfo = new 
					System.IO.FileInfo(exportSaveDialog.FileName);

				// A chosen file that already exists as read-only triggers a warning, and the
				// form's DialogResult is reset to None.
				if(objFileInfo.Exists == true && 
					((int)(objFileInfo.Attributes) & (int)FileAttributes.ReadOnly) == (int)FileAttributes.ReadOnly)
				{					
					CmErrorManager.Show(CmErrorManager.ErrorType.MSG_FILE_READ_ONLY,
						TlaPlugInType.PROTOCOL_WINDOW, MessageBoxButtons.OK, MessageBoxIcon.Warning, 
						MessageBoxDefaultButton.Button1);

					// This sets the export form's DialogResult, not the picker's. The picker still
					// closes because e.Cancel is not set.
					this.DialogResult = DialogResult.None;
				}

			}
			catch(PathTooLongException)
			{
				// The FileInfo constructor raises PathTooLongException, so when it fires the text
				// box already holds the long name.
				CmErrorManager.Show(CmErrorManager.ErrorType.MSG_EXPORT_FILE_NAME_LONG,
					TlaPlugInType.PROTOCOL_WINDOW, MessageBoxButtons.OK, MessageBoxIcon.Information, 
					MessageBoxDefaultButton.Button1);

				// After a path that is too long, the picker is reopened with the default name.
				exportSaveDialog.FileName = "Protocol 1";
				// The picker is reopened from inside its own FileOk handler, and a new choice runs
				// this handler again.
				exportSaveDialog.ShowDialog(); 
			}
		}

		private void m_cPwExportDlgSaveBtn_Click(object sender, System.EventArgs e)
		{
 			// Checks the file the export writes: the text box, set by the picker's FileOk.
 			System.IO.FileInfo  objFileInfo = new 
			System.IO.FileInfo(m_cPwFileNameTxtBox.Text);

			// A file that does not exist yet passes, because only existing read-only files are
			// refused.
			if(objFileInfo.Exists == true && 
				((int)(objFileInfo.Attributes) & (int)FileAttributes.ReadOnly) == (int)FileAttributes.ReadOnly)
			{					
				CmErrorManager.Show(CmErrorManager.ErrorType.MSG_FILE_READ_ONLY,
					TlaPlugInType.PROTOCOL_WINDOW, MessageBoxButtons.OK, MessageBoxIcon.Warning, 
					MessageBoxDefaultButton.Button1);

				// With DialogResult None the form stays open, and nothing is written to the export
				// manager.
				this.DialogResult = DialogResult.None;
			}
			else
			{ 
				// Pressing Enter fires Save through AcceptButton without moving focus, so the To
				// and From boxes' Leave handlers need not have run. Both are normalised here before
				// ControlToData parses them.
				ValidateEndPacNo();
				// Called directly with an empty EventArgs. The handler ignores its arguments and
				// only rewrites the From box.
				m_cFromPacTxtBox_Leave(this, EventArgs.Empty);
				ControlToData();
				// Setting OK is what the caller of ShowDialog sees. Close then ends the form.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		#endregion

		#region Event Handlers

		private void PwExportDlg_Load(object sender, System.EventArgs e)
		{
			// Relies on Initialize and SetExportManager having run, since DataToControl reads both
			// managers.
			DataToControl();
		}

		private void m_cPacViewPacketsRdBtn_Click(object sender, System.EventArgs e)
		{
			EnableDisableCtrls();
		}

		private void m_cPacViewMarksRdBtn_Click(object sender, System.EventArgs e)
		{
			EnableDisableCtrls();			
		}

		// If Decode View Radio Button is checked then Append view group is Disabled.
		private void m_cExportPacViewRdBtn_Click(object sender, System.EventArgs e)
		{
			EnableDisableCtrls();
		}

		// If Decode View Radio Button is checked then Append view group is Disabled.
		private void m_cExportDecViewRdBtn_Click(object sender, System.EventArgs e)
		{
			EnableDisableCtrls();
		}

		/// <summary>
		/// The selected index doubles as an index into m_anMarkIds, which AddMarkNames fills in the
		/// same order as the items.
		/// </summary>
		private void m_cPwPacNoToCmbBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int nIndex = 0;
			
			nIndex = m_cPwPacNoToCmbBox.SelectedIndex;

			// Example: with ids {5, 9, 2}, choosing index 1 stores 9.
			m_nToMarkId = m_anMarkIds[nIndex];
		}

		private void m_cPwPacNoFromCmbBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int nIndex = 0;
			
			nIndex = m_cPwPacNoFromCmbBox.SelectedIndex;

			m_nFromMarkId = m_anMarkIds[nIndex];
		}

		private void m_cPwPacNoFromCmbBox_MouseHover(object sender, System.EventArgs e)
		{
			// Convert.ToString returns an empty string when nothing is selected. That text
			// measures narrower than the combo, so no tip is set.
			string sStr = Convert.ToString(m_cPwPacNoFromCmbBox.SelectedItem);

			DisplayToolTip(m_cPwPacNoFromCmbBox,sStr);
		}

		private void m_cPwPacNoToCmbBox_MouseHover(object sender, System.EventArgs e)
		{
			string sStr = Convert.ToString(m_cPwPacNoToCmbBox.SelectedItem);

			DisplayToolTip(m_cPwPacNoToCmbBox,sStr);
		}

		private void m_cPwExportDlgHelpBtn_Click(object sender, System.EventArgs e)
		{
			PwHelpTopic.ShowHelpTopic(HelpId.OVR_Export_Protocol_Data_dialog_box);
		}



		#endregion	

		private void m_cPacViewAllRdBtn_Click(object sender, System.EventArgs e)
		{
			EnableDisableCtrls();						
		}

		private void m_cToPacTxtBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Handled = true drops the character. For example 'x' (120) makes IsKeyEnteredValid
			// return true and is dropped, while '5' (53) returns false and is typed. Pasted text
			// skips KeyPress, so the Leave handlers normalise it.
			if(IsKeyEnteredValid(e.KeyChar) == false)
			{
				// A key that IsKeyEnteredValid rejects is let through; only the keys it accepts
				// are suppressed by setting Handled.
				e.Handled = false;
			}
			else
			{
				e.Handled = true;
			}
		}

		private void m_cFromPacTxtBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Uses the same filter as the To box.
			if(IsKeyEnteredValid(e.KeyChar) == false)
			{
				e.Handled = false;
			}
			else
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Replaces the previous ToolTip on each call, so at most one is alive. The tip is set only
		/// when the text is wider than the combo minus 2 pixels, so names that fit get none. For a
		/// 90 pixel combo, text wider than 88 pixels gets a tip.
		/// </summary>
		private void DisplayToolTip(ComboBox p_objCombo,string p_nDisplayStr)
		{
			ComboBox	objCombo	= p_objCombo;
			string		sStr		= p_nDisplayStr;
			SizeF		sLen;
			
			sLen		= new SizeF();
			
			// Measures on the form's surface but with the combo's own font, so the width matches
			// what the combo draws.
			Graphics	objGraphics	= CreateGraphics();

			// With an empty combo the method does nothing, and any earlier tooltip is kept.
			if(objCombo.Items.Count > 0)
			{
				if(m_objToolTip != null)
				{
					m_objToolTip.Dispose();
				}

				m_objToolTip = null;

				m_objToolTip = new ToolTip();

				sLen	= objGraphics.MeasureString(sStr,objCombo.Font);
            
				if(sLen.Width > (objCombo.Width - 2))
				{
					m_objToolTip.SetToolTip(objCombo,sStr);
				}
			}
		}

		/// <summary>
		/// Normalises the From box the same way as ValidateEndPacNo, but an overflowing From value
		/// is replaced by m_nPacketNo itself.
		/// </summary>
		private void m_cFromPacTxtBox_Leave(object sender, System.EventArgs e)
		{
			string sValidNum = null;
			
			if(m_cFromPacTxtBox.Text != null)
			{
				sValidNum = IsTextEntered(m_cFromPacTxtBox.Text);
			}
				
			try
			{				
				if(sValidNum != null)
				{
					// Parsing and re-printing drops leading zeros, so "007" becomes "7", and
					// "12a3" has already become "0".
					m_cFromPacTxtBox.Text = Convert.ToUInt64(sValidNum,10).ToString();
				}
			}
			catch(OverflowException)
			{
				// Example: a 20-digit value such as 99999999999999999999 exceeds ulong and is
				// replaced by the number set through SetPacketNo.
				m_cFromPacTxtBox.Text = m_nPacketNo.ToString();
			}
		}

		private void m_cToPacTxtBox_Leave(object sender, System.EventArgs e)
		{
			ValidateEndPacNo();
		}

		/// <summary>
		/// Subscribed to Leave in InitializeComponent but does nothing.
		/// </summary>
		private void m_cPwFileNameTxtBox_Leave(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Rewrites the To box as a plain decimal number so ControlToData can parse it. A value
		/// above ulong's maximum of 18446744073709551615 is replaced by m_nPacketNo - 1.
		/// </summary>
		private void ValidateEndPacNo()
		{
			string sValidNum = null;
			
			if(m_cToPacTxtBox.Text != null)
			{
				sValidNum = IsTextEntered(m_cToPacTxtBox.Text);
			}
			
			try
			{
				if(sValidNum != null)
				{
					m_cToPacTxtBox.Text = Convert.ToUInt64(sValidNum,10).ToString();
				}
			}
			catch(OverflowException)
			{
				// Here the fallback is one less than the From fallback, which uses m_nPacketNo
				// itself.
				m_cToPacTxtBox.Text = (m_nPacketNo - 1).ToString();
			}

		}

        /// <summary>
        /// Setting this changes only the stored id, not the combo selection, and DataToControl
        /// later selects from the export manager's ids instead.
        /// </summary>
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


        /// <summary>
        /// Only stored and returned here. No other code in this form reads it.
        /// </summary>
        public int SelectedMarkId
        {
            get
            {
                return m_nSelectedMarkId;
            }
            set
            {
                m_nSelectedMarkId = value;
            }
        }

        
		/// <summary>
		/// Returns the text box contents: either the path loaded by DataToControl or the last name
		/// accepted in the picker.
		/// </summary>
		public string GetSelFileName
		{
			get
			{
				return m_cPwFileNameTxtBox.Text;
			}
		}
	}
}
