/*
 * Runs a modal "Go To" dialog in which the user picks either a mark or a column from one shared
 * list box, chosen by two radio buttons. Initialize must be called with a mark manager before the
 * dialog is shown: it creates a column setup and fills the list with mark names. In mark mode it
 * also builds an array of mark ids in the same order as the list items. Selecting an item records
 * its text and, in mark mode, its mark id. Go To or a double-click closes the dialog with OK, and
 * the caller then reads SelectedMarkId, SelectedMark or GetSelectedColumnName.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using CommLib;
using CommLib.Enums;
using ProtocolWindow;
using ProtocolWindow.Model;
namespace ProtocolWindow.Dialogs
{
	/// <summary>
	/// Summary description for PwGotoDlg.
	/// </summary>
	public class PwGoToDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label m_cPwGotoLbl;
		private System.Windows.Forms.RadioButton m_cPwMarkRdBtn;
		private System.Windows.Forms.RadioButton m_cPwColRdBtn;
		private System.Windows.Forms.Label m_cPwSelMarkLbl;
		private System.Windows.Forms.ListBox m_cPwSelMarkLstBox;
		private System.Windows.Forms.Button m_cPwGoToBtn;
		private System.Windows.Forms.Button m_cPwGotoCancelBtn;
		private System.Windows.Forms.Button m_cPwGotoHelpBtn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		//Merge3.0 start
		private ProtocolWindow.Model.PwMarkManager m_objPwMarkManager = null;
		//Merge3.0 end
		private string m_strMarkName = null;
		private PwColumnSetup m_objPwColumnSetup = null;
		private string m_sGotoColName = null;
		/// <summary>
		/// Holds the mark ids in list order, so entry i belongs to list item i in mark mode; it
		/// stays null while the manager reports zero marks.
		/// </summary>
		private int[] m_anMarkIds = null;
		/// <summary>
		/// Stays -1 until a mark is selected in mark mode; picking columns never changes it.
		/// </summary>
		private int m_nSelectedMarkId = -1;
		
		
		public PwGoToDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		//Merge3.0 start
		public void Initialize(ref PwMarkManager p_objPwMarkManager )
		{
			// Replaced by whatever SetColumnSetup passes in, so SetColumnSetup must run after
			// Initialize to take effect.
			m_objPwColumnSetup = new PwColumnSetup();
			m_objPwColumnSetup.Initialize();

			m_objPwMarkManager=p_objPwMarkManager;
			// The mark radio button starts checked, so the list opens in mark mode without a
			// CheckedChanged event.
			AddMarkNames();
		}
		//Merge3.0 end

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public int SelectedMarkId	//Merge3.0
		{
			get	//Merge3.0
			{	//Merge3.0
				return m_nSelectedMarkId;	//Merge3.0
			}	//Merge3.0
			set	//Merge3.0
			{	//Merge3.0
				m_nSelectedMarkId = value;	//Merge3.0
			}	//Merge3.0
		}

		public string SelectedMark
		{
			get 
			{
				return m_strMarkName;
			}
			set 
			{
				m_strMarkName = value;
			}
		}

		/// <summary>
		/// Set only by Go To or a double-click with an item selected, so it stays null on a fresh
		/// dialog closed any other way.
		/// </summary>
		public string GetSelectedColumnName
		{
			get 
			{
				return m_sGotoColName;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_cPwGotoLbl = new System.Windows.Forms.Label();
			this.m_cPwMarkRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cPwColRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cPwSelMarkLbl = new System.Windows.Forms.Label();
			this.m_cPwSelMarkLstBox = new System.Windows.Forms.ListBox();
			this.m_cPwGoToBtn = new System.Windows.Forms.Button();
			this.m_cPwGotoCancelBtn = new System.Windows.Forms.Button();
			this.m_cPwGotoHelpBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_cPwGotoLbl
			// 
			this.m_cPwGotoLbl.Location = new System.Drawing.Point(8, 16);
			this.m_cPwGotoLbl.Name = "m_cPwGotoLbl";
			this.m_cPwGotoLbl.Size = new System.Drawing.Size(64, 16);
			this.m_cPwGotoLbl.TabIndex = 0;
			this.m_cPwGotoLbl.Text = "Go to What:";
			// 
			// m_cPwMarkRdBtn
			// 
			this.m_cPwMarkRdBtn.Checked = true;
			this.m_cPwMarkRdBtn.Location = new System.Drawing.Point(16, 32);
			this.m_cPwMarkRdBtn.Name = "m_cPwMarkRdBtn";
			this.m_cPwMarkRdBtn.Size = new System.Drawing.Size(48, 14);
			this.m_cPwMarkRdBtn.TabIndex = 1;
			this.m_cPwMarkRdBtn.TabStop = true;
			this.m_cPwMarkRdBtn.Text = "Mark";
			this.m_cPwMarkRdBtn.CheckedChanged += new System.EventHandler(this.m_cPwMarkRdBtn_CheckedChanged);
			// 
			// m_cPwColRdBtn
			// 
			this.m_cPwColRdBtn.Location = new System.Drawing.Point(16, 47);
			this.m_cPwColRdBtn.Name = "m_cPwColRdBtn";
			this.m_cPwColRdBtn.Size = new System.Drawing.Size(64, 16);
			this.m_cPwColRdBtn.TabIndex = 2;
			this.m_cPwColRdBtn.Text = "Column";
			this.m_cPwColRdBtn.Click += new System.EventHandler(this.m_cPwColRdBtn_Click);
			// 
			// m_cPwSelMarkLbl
			// 
			this.m_cPwSelMarkLbl.Location = new System.Drawing.Point(90, 16);
			this.m_cPwSelMarkLbl.Name = "m_cPwSelMarkLbl";
			this.m_cPwSelMarkLbl.Size = new System.Drawing.Size(128, 16);
			this.m_cPwSelMarkLbl.TabIndex = 3;
			// 
			// m_cPwSelMarkLstBox
			// 
			this.m_cPwSelMarkLstBox.Location = new System.Drawing.Point(92, 31);
			this.m_cPwSelMarkLstBox.Name = "m_cPwSelMarkLstBox";
			this.m_cPwSelMarkLstBox.Size = new System.Drawing.Size(172, 121);
			this.m_cPwSelMarkLstBox.TabIndex = 4;
			this.m_cPwSelMarkLstBox.DoubleClick += new System.EventHandler(this.m_cPwSelMarkLstBox_DoubleClick);
			this.m_cPwSelMarkLstBox.SelectedIndexChanged += new System.EventHandler(this.m_cPwSelMarkLstBox_SelectedIndexChanged);
			// 
			// m_cPwGoToBtn
			// 
			this.m_cPwGoToBtn.Location = new System.Drawing.Point(8, 168);
			this.m_cPwGoToBtn.Name = "m_cPwGoToBtn";
			this.m_cPwGoToBtn.TabIndex = 5;
			this.m_cPwGoToBtn.Text = "Go To";
			this.m_cPwGoToBtn.Click += new System.EventHandler(this.m_cPwGoToBtn_Click);
			// 
			// m_cPwGotoCancelBtn
			// 
			this.m_cPwGotoCancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cPwGotoCancelBtn.Location = new System.Drawing.Point(99, 168);
			this.m_cPwGotoCancelBtn.Name = "m_cPwGotoCancelBtn";
			this.m_cPwGotoCancelBtn.TabIndex = 8;
			this.m_cPwGotoCancelBtn.Text = "Cancel";
			this.m_cPwGotoCancelBtn.Click += new System.EventHandler(this.m_cPwGotoCancelBtn_Click);
			// 
			// m_cPwGotoHelpBtn
			// 
			this.m_cPwGotoHelpBtn.Location = new System.Drawing.Point(190, 168);
			this.m_cPwGotoHelpBtn.Name = "m_cPwGotoHelpBtn";
			this.m_cPwGotoHelpBtn.TabIndex = 9;
			this.m_cPwGotoHelpBtn.Text = "Help";
			this.m_cPwGotoHelpBtn.Click += new System.EventHandler(this.m_cPwGotoHelpBtn_Click);
			// 
			// PwGoToDlg
			// 
			this.AcceptButton = this.m_cPwGoToBtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_cPwGotoCancelBtn;
			this.ClientSize = new System.Drawing.Size(281, 197);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.m_cPwGotoHelpBtn,
																		  this.m_cPwGotoCancelBtn,
																		  this.m_cPwGoToBtn,
																		  this.m_cPwSelMarkLstBox,
																		  this.m_cPwSelMarkLbl,
																		  this.m_cPwColRdBtn,
																		  this.m_cPwMarkRdBtn,
																		  this.m_cPwGotoLbl});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PwGoToDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Go To ";
			this.Load += new System.EventHandler(this.PwGoToDlg_Load);
			this.ResumeLayout(false);

		}
		#endregion
		private void m_cPwMarkRdBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires on both check and uncheck, so the list is cleared on every mode
			// switch; column names are loaded by the column button's Click handler, not here.
			m_cPwSelMarkLstBox.Items.Clear();
			if(m_cPwMarkRdBtn.Checked == true)
			{
				m_cPwSelMarkLbl.Text= "Select Mark:";
				AddMarkNames();
			}
			else
			{
				m_cPwSelMarkLbl.Text= "Select Column:";
			}
		}

		private void m_cPwColRdBtn_Click(object sender, System.EventArgs e)
		{
			AddColumns();
		}

		private void m_cPwSelMarkLstBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{

			int nSelIndex = m_cPwSelMarkLstBox.SelectedIndex;
			if(nSelIndex < 0 || m_cPwSelMarkLstBox.SelectedItem == null)
			{
				return;
			}
			m_strMarkName = m_cPwSelMarkLstBox.SelectedItem.ToString();
			
			if(m_cPwMarkRdBtn.Checked == true)
			{
				// The list index is also the index into m_anMarkIds, because AddMarkNames fills
				// both in the same loop.
				m_nSelectedMarkId = m_anMarkIds[nSelIndex];	//Merge3.0
			}
		}

		private void m_cPwGoToBtn_Click(object sender, System.EventArgs e)
		{
            // With no selection the OK result is still returned but m_sGotoColName keeps its
            // previous value.
            if(m_cPwSelMarkLstBox.SelectedItem != null)
            {
                DialogResult = DialogResult.OK;
                Close();
                m_sGotoColName = m_cPwSelMarkLstBox.SelectedItem.ToString();
            }
            else	//Need to close the dialog in case of NO items, because of goto Mark.
            {
                DialogResult = DialogResult.OK;
                Close();
            }	    
		}

		private void m_cPwGotoCancelBtn_Click(object sender, System.EventArgs e)
		{
			// The Cancel button's DialogResult is set to Cancel in the designer, so this close
			// reports Cancel to the caller.
			Close();
		}

		private void PwGoToDlg_Load(object sender, System.EventArgs e)
		{
			// The designer leaves this label empty, so the default mark mode needs its text set
			// here.
			if(m_cPwMarkRdBtn.Checked == true)
			{
				m_cPwSelMarkLbl.Text= "Select Mark:";
			}
		}

		private void m_cPwGotoHelpBtn_Click(object sender, System.EventArgs e)
		{
			PwHelpTopic.ShowHelpTopic(HelpId.Go_to_protocol_dialog_box);
		}

		private void AddMarkNames()     //Merge3.0
		{
			int nMarksCnt = 0;
			int nCnt = 0;
			nMarksCnt = m_objPwMarkManager.GetMarkCount();	//Merge3.0

			// With zero marks no array is allocated and the loop below adds nothing.
			if(nMarksCnt != 0)	//Merge3.0
			{	//Merge3.0
				m_anMarkIds = new int[nMarksCnt];	//Merge3.0
			}	//Merge3.0

			m_cPwSelMarkLstBox.Items.Clear();

			for (nCnt = 0; nCnt < nMarksCnt; nCnt++)
			{
				PwMark objMark = (PwMark)m_objPwMarkManager.m_aMarksList[nCnt];	//Merge3.0
				m_cPwSelMarkLstBox.Items.Add( objMark.MarkName );	//Merge3.0
				m_anMarkIds[nCnt] = objMark.MarkId;	//Merge3.0
			}

			// The first item is preselected only when there are at least two; with exactly one
			// mark, Count is 1, nothing is selected, and SelectedMarkId stays -1 until the user
			// clicks.
			if(m_cPwSelMarkLstBox.Items.Count>1)
			{
				m_cPwSelMarkLstBox.SelectedIndex=0;
			}
		}

		public void SetColumnSetup(ref PwColumnSetup p_objPwColumnSetup )
		{
			m_objPwColumnSetup = p_objPwColumnSetup;
		}

		private void AddColumns()
		{
			int nCnt;
			// Only the shown columns are listed, in the order held by the column setup.
			int nItemCnt = m_objPwColumnSetup.m_aShownColumnInfoList.Count;
			string strName = null;
			PwColumnInfo objColumnInfo = null;
			m_cPwSelMarkLstBox.Items.Clear();
			for (nCnt = 0; nCnt < nItemCnt; nCnt++)
			{	
				
				objColumnInfo =(PwColumnInfo) m_objPwColumnSetup.m_aShownColumnInfoList[nCnt];
				if(objColumnInfo != null)
					strName=objColumnInfo.ColumnName;	//Merge3.0
				m_cPwSelMarkLstBox.Items.Add(strName);
			}

			if(m_cPwSelMarkLstBox.Items.Count>1)
			{
				m_cPwSelMarkLstBox.SelectedIndex=0;
			}
		}

		private void m_cPwSelMarkLstBox_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click with nothing selected leaves the dialog open.
			if(m_cPwSelMarkLstBox.SelectedItem != null)
			{
				m_sGotoColName = m_cPwSelMarkLstBox.SelectedItem.ToString();
				DialogResult = DialogResult.OK;
				Close();

			}
		}
	}
}
