/*
 * Lets the user set a test on one protocol field, used either as a filter or as a search, and
 * stores it in a PwFilterInfo that the caller passes in. Initialize must run before the dialog is
 * shown. It fills the protocol list from the decode manager, and selecting a protocol fills the
 * field list through the SelectedIndexChanged handler. OK copies the settings into the
 * PwFilterInfo through ControlToData and closes the dialog only when a field and a value are
 * given.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using CommLib.Dialogs;
using ProtocolWindow.Model;

namespace ProtocolWindow.Dialogs
{
	/// <summary>
	/// Filter Setup and Define Search: a test on one field of one protocol of the stack (the
	/// operation, the format of the value and the value), kept in a PwFilterInfo. For the filter
	/// it also says whether the filter is on.
	/// </summary>
	public class PwFilterDlg : CmImpalaDialog
	{
		private System.Windows.Forms.Label m_cPwProtocolLbl;
		private System.Windows.Forms.ComboBox m_cPwProtocolCmbBox;
		private System.Windows.Forms.Label m_cPwFieldLbl;
		private System.Windows.Forms.ComboBox m_cPwFieldCmbBox;
		private System.Windows.Forms.Label m_cPwOperationLbl;
		private System.Windows.Forms.ComboBox m_cPwOperationCmbBox;
		private System.Windows.Forms.Label m_cPwFormatLbl;
		private System.Windows.Forms.ComboBox m_cPwFormatCmbBox;
		private System.Windows.Forms.Label m_cPwValueLbl;
		private System.Windows.Forms.TextBox m_cPwValueTxtBox;
		public System.Windows.Forms.CheckBox m_cPwEnableFilterChkBox;
		private System.Windows.Forms.Button m_cPwOKBtn;
		private System.Windows.Forms.Button m_cPwCancelBtn;

		private PwDecodeManager m_objPwDecodeManager = null;
		/// <summary>
		/// The caller's object is edited in place, and only when ControlToData accepts.
		/// </summary>
		private PwFilterInfo m_objPwFilterInfo = null;

		public PwFilterDlg()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the protocols of the stack and the settings of p_objPwFilterInfo; p_bFilter is
		/// true for the filter setup, false for the search definition.
		/// </summary>
		public void Initialize(PwDecodeManager p_objPwDecodeManager, PwFilterInfo p_objPwFilterInfo, bool p_bFilter)
		{
			m_objPwDecodeManager = p_objPwDecodeManager;
			m_objPwFilterInfo = p_objPwFilterInfo;
			this.Text = p_bFilter ? "Filter Setup" : "Define Search";
			m_cPwEnableFilterChkBox.Visible = p_bFilter;
			// The check box is set even for a search, where it is hidden, so ControlToData writes
			// the same value back.
			m_cPwEnableFilterChkBox.Checked = p_objPwFilterInfo.m_bEnableFilter;

			ArrayList aProtocols = new ArrayList();
			m_objPwDecodeManager.GetProtocolsFromStack(ref aProtocols);
			m_cPwProtocolCmbBox.Items.AddRange(aProtocols.ToArray());
			// The enum values are used as positions in the lists "=", "!=", ">", "<" and Decimal,
			// Hex, ASCII, Binary, so both orders must match.
			m_cPwOperationCmbBox.SelectedIndex = (int)p_objPwFilterInfo.OpValue;
			m_cPwFormatCmbBox.SelectedIndex = (int)p_objPwFilterInfo.FormatValue;
			m_cPwValueTxtBox.Text = (p_objPwFilterInfo.FieldValue == null) ? "" : p_objPwFilterInfo.FieldValue;
			// Selecting a protocol fires SelectedIndexChanged, which fills the field list, so the
			// saved field can only be selected after this step. If the stack is empty, nothing is
			// selected and the field list stays empty.
			if (p_objPwFilterInfo.ProtocolName != null && m_cPwProtocolCmbBox.Items.Contains(p_objPwFilterInfo.ProtocolName))
			{
				m_cPwProtocolCmbBox.SelectedItem = p_objPwFilterInfo.ProtocolName;
			}
			else if (m_cPwProtocolCmbBox.Items.Count > 0)
			{
				m_cPwProtocolCmbBox.SelectedIndex = 0;
			}
			// If the saved field is not listed, the first field, chosen by the handler, stays
			// selected.
			if (p_objPwFilterInfo.FieldName != null && m_cPwFieldCmbBox.Items.Contains(p_objPwFilterInfo.FieldName))
			{
				m_cPwFieldCmbBox.SelectedItem = p_objPwFilterInfo.FieldName;
			}
		}

		/// <summary>
		/// The settings go to the PwFilterInfo; a test without field or value is not taken.
		/// </summary>
		public bool ControlToData()
		{
			// When the test is rejected, nothing in the PwFilterInfo changes.
			if (m_cPwFieldCmbBox.SelectedItem == null || m_cPwValueTxtBox.Text.Trim().Length == 0)
			{
				return false;
			}
			// A field can be selected only while a protocol is selected, so the protocol is not
			// null here.
			m_objPwFilterInfo.ProtocolName = m_cPwProtocolCmbBox.SelectedItem.ToString();
			m_objPwFilterInfo.FieldName = m_cPwFieldCmbBox.SelectedItem.ToString();
			m_objPwFilterInfo.OpValue = (PwFilterInfo.OperationType)m_cPwOperationCmbBox.SelectedIndex;
			m_objPwFilterInfo.FormatValue = (PwFilterInfo.Format)m_cPwFormatCmbBox.SelectedIndex;
			m_objPwFilterInfo.FieldValue = m_cPwValueTxtBox.Text.Trim();
			m_objPwFilterInfo.m_bEnableFilter = m_cPwEnableFilterChkBox.Checked;
			return true;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_cPwProtocolLbl = new System.Windows.Forms.Label();
			this.m_cPwProtocolCmbBox = new System.Windows.Forms.ComboBox();
			this.m_cPwFieldLbl = new System.Windows.Forms.Label();
			this.m_cPwFieldCmbBox = new System.Windows.Forms.ComboBox();
			this.m_cPwOperationLbl = new System.Windows.Forms.Label();
			this.m_cPwOperationCmbBox = new System.Windows.Forms.ComboBox();
			this.m_cPwFormatLbl = new System.Windows.Forms.Label();
			this.m_cPwFormatCmbBox = new System.Windows.Forms.ComboBox();
			this.m_cPwValueLbl = new System.Windows.Forms.Label();
			this.m_cPwValueTxtBox = new System.Windows.Forms.TextBox();
			this.m_cPwEnableFilterChkBox = new System.Windows.Forms.CheckBox();
			this.m_cPwOKBtn = new System.Windows.Forms.Button();
			this.m_cPwCancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labels and boxes, one row each
			// 
			Label[] acLabels = { m_cPwProtocolLbl, m_cPwFieldLbl, m_cPwOperationLbl, m_cPwFormatLbl, m_cPwValueLbl };
			string[] asLabels = { "Protocol:", "Field:", "Operation:", "Format:", "Value:" };
			Control[] acBoxes = { m_cPwProtocolCmbBox, m_cPwFieldCmbBox, m_cPwOperationCmbBox, m_cPwFormatCmbBox, m_cPwValueTxtBox };
			for (int nRow = 0; nRow < acLabels.Length; nRow++)
			{
				acLabels[nRow].Location = new System.Drawing.Point(12, 15 + nRow * 30);
				acLabels[nRow].Size = new System.Drawing.Size(70, 20);
				acLabels[nRow].Text = asLabels[nRow];
				acBoxes[nRow].Location = new System.Drawing.Point(90, 12 + nRow * 30);
				acBoxes[nRow].Size = new System.Drawing.Size(180, 21);
				acBoxes[nRow].TabIndex = nRow;
			}
			this.m_cPwProtocolCmbBox.Name = "m_cPwProtocolCmbBox";
			this.m_cPwProtocolCmbBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cPwProtocolCmbBox.SelectedIndexChanged += new System.EventHandler(this.m_cPwProtocolCmbBox_SelectedIndexChanged);
			this.m_cPwFieldCmbBox.Name = "m_cPwFieldCmbBox";
			this.m_cPwFieldCmbBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cPwOperationCmbBox.Name = "m_cPwOperationCmbBox";
			this.m_cPwOperationCmbBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cPwOperationCmbBox.Items.AddRange(new object[] { "=", "!=", ">", "<" });
			this.m_cPwFormatCmbBox.Name = "m_cPwFormatCmbBox";
			this.m_cPwFormatCmbBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cPwFormatCmbBox.Items.AddRange(new object[] { "Decimal", "Hex", "ASCII", "Binary" });
			this.m_cPwValueTxtBox.Name = "m_cPwValueTxtBox";
			// 
			// m_cPwEnableFilterChkBox
			// 
			this.m_cPwEnableFilterChkBox.Location = new System.Drawing.Point(90, 162);
			this.m_cPwEnableFilterChkBox.Name = "m_cPwEnableFilterChkBox";
			this.m_cPwEnableFilterChkBox.Size = new System.Drawing.Size(180, 20);
			this.m_cPwEnableFilterChkBox.TabIndex = 5;
			this.m_cPwEnableFilterChkBox.Text = "Filter on";
			// 
			// m_cPwOKBtn
			// 
			this.m_cPwOKBtn.Location = new System.Drawing.Point(114, 195);
			this.m_cPwOKBtn.Name = "m_cPwOKBtn";
			this.m_cPwOKBtn.TabIndex = 6;
			this.m_cPwOKBtn.Text = "OK";
			this.m_cPwOKBtn.Click += new System.EventHandler(this.m_cPwOKBtn_Click);
			// 
			// m_cPwCancelBtn
			// 
			this.m_cPwCancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cPwCancelBtn.Location = new System.Drawing.Point(195, 195);
			this.m_cPwCancelBtn.Name = "m_cPwCancelBtn";
			this.m_cPwCancelBtn.TabIndex = 7;
			this.m_cPwCancelBtn.Text = "Cancel";
			// 
			// PwFilterDlg
			// 
			this.AcceptButton = this.m_cPwOKBtn;
			this.CancelButton = this.m_cPwCancelBtn;
			this.ClientSize = new System.Drawing.Size(284, 230);
			this.Controls.AddRange(acLabels);
			this.Controls.AddRange(acBoxes);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_cPwEnableFilterChkBox,
																		  this.m_cPwOKBtn,
																		  this.m_cPwCancelBtn});
			this.Name = "PwFilterDlg";
			this.ResumeLayout(false);
		}
		#endregion

		#region Event handlers
		/// <summary>
		/// The fields of the protocol chosen.
		/// </summary>
		private void m_cPwProtocolCmbBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ArrayList aFields = new ArrayList();
			// Clearing first ensures the fields of the previously chosen protocol never remain.
			m_cPwFieldCmbBox.Items.Clear();
			if (m_cPwProtocolCmbBox.SelectedItem != null)
			{
				m_objPwDecodeManager.GetProtocolFields(m_cPwProtocolCmbBox.SelectedItem.ToString(), ref aFields);
				m_cPwFieldCmbBox.Items.AddRange(aFields.ToArray());
				if (m_cPwFieldCmbBox.Items.Count > 0)
				{
					m_cPwFieldCmbBox.SelectedIndex = 0;
				}
			}
		}

		private void m_cPwOKBtn_Click(object sender, System.EventArgs e)
		{
			// If ControlToData rejects the test, the dialog stays open for correction.
			if (ControlToData())
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
		#endregion
	}
}
