/*
 * Lays out a fixed-size browser form of labels, a drive combo box, a list box, a file name box, a
 * file type combo, a read-only comment box and OK, Cancel and Help buttons. It inherits the
 * fixed-border, centred, no-taskbar look of CmImpalaDialog, and no events are wired here.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CommLib.Dialogs
{
	/// <summary>
	/// CommSW dialog for browsing include/xml setups
	/// </summary>
	public class CmLoadSetupBrowserDlg : CmImpalaDialog
	{
		// Controls
		private System.Windows.Forms.Label Comment_Label;
		private System.Windows.Forms.Label m_cLookInLabel;
		private System.Windows.Forms.Label m_cFilenameLabel;
		private System.Windows.Forms.Label m_cFileTypeLabel;
		private System.Windows.Forms.TextBox m_cCommentTxtBx;
		/// <summary>
		/// A separate scroll bar overlaid on the comment box's right edge: the box spans x 96 to
		/// 328, the bar 310 to 326.
		/// </summary>
		private System.Windows.Forms.VScrollBar m_cCommentVScrlBr;
		private System.Windows.Forms.TextBox m_cFileNameTxtBx;
		private System.Windows.Forms.ComboBox m_cFileTypeCmbBx;
		private System.Windows.Forms.Button m_cBrowserOkBtn;
		private System.Windows.Forms.Button m_cBrowserCancelBtn;
		private System.Windows.Forms.Button m_cBrowserHelpBtn;
		private System.Windows.Forms.ComboBox m_cDriveCmbBx;
		private System.Windows.Forms.ListBox listBox1;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public CmLoadSetupBrowserDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Code for determining whether to invoke a dispose or not
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs in both cases so the form's own resources are always released.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Comment_Label = new System.Windows.Forms.Label();
			this.m_cCommentTxtBx = new System.Windows.Forms.TextBox();
			this.m_cCommentVScrlBr = new System.Windows.Forms.VScrollBar();
			this.m_cLookInLabel = new System.Windows.Forms.Label();
			this.m_cFilenameLabel = new System.Windows.Forms.Label();
			this.m_cFileNameTxtBx = new System.Windows.Forms.TextBox();
			this.m_cFileTypeLabel = new System.Windows.Forms.Label();
			this.m_cFileTypeCmbBx = new System.Windows.Forms.ComboBox();
			this.m_cBrowserOkBtn = new System.Windows.Forms.Button();
			this.m_cBrowserCancelBtn = new System.Windows.Forms.Button();
			this.m_cBrowserHelpBtn = new System.Windows.Forms.Button();
			this.m_cDriveCmbBx = new System.Windows.Forms.ComboBox();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// Comment_Label
			// 
			this.Comment_Label.Location = new System.Drawing.Point(13, 240);
			this.Comment_Label.Name = "Comment_Label";
			this.Comment_Label.Size = new System.Drawing.Size(56, 16);
			this.Comment_Label.TabIndex = 0;
			this.Comment_Label.Text = "Comment:";
			// 
			// m_cCommentTxtBx
			// 
			this.m_cCommentTxtBx.Location = new System.Drawing.Point(96, 242);
			this.m_cCommentTxtBx.Multiline = true;
			this.m_cCommentTxtBx.Name = "m_cCommentTxtBx";
			this.m_cCommentTxtBx.ReadOnly = true;
			this.m_cCommentTxtBx.Size = new System.Drawing.Size(232, 80);
			this.m_cCommentTxtBx.TabIndex = 1;
			this.m_cCommentTxtBx.Text = "";
			// 
			// m_cCommentVScrlBr
			// 
			this.m_cCommentVScrlBr.Location = new System.Drawing.Point(310, 244);
			this.m_cCommentVScrlBr.Name = "m_cCommentVScrlBr";
			this.m_cCommentVScrlBr.Size = new System.Drawing.Size(16, 77);
			this.m_cCommentVScrlBr.TabIndex = 2;
			// 
			// m_cLookInLabel
			// 
			this.m_cLookInLabel.Location = new System.Drawing.Point(14, 11);
			this.m_cLookInLabel.Name = "m_cLookInLabel";
			this.m_cLookInLabel.Size = new System.Drawing.Size(50, 16);
			this.m_cLookInLabel.TabIndex = 3;
			this.m_cLookInLabel.Text = "Look In:";
			// 
			// m_cFilenameLabel
			// 
			this.m_cFilenameLabel.Location = new System.Drawing.Point(13, 185);
			this.m_cFilenameLabel.Name = "m_cFilenameLabel";
			this.m_cFilenameLabel.Size = new System.Drawing.Size(80, 16);
			this.m_cFilenameLabel.TabIndex = 6;
			this.m_cFilenameLabel.Text = "File Name:";
			// 
			// m_cFileNameTxtBx
			// 
			this.m_cFileNameTxtBx.Location = new System.Drawing.Point(96, 181);
			this.m_cFileNameTxtBx.Name = "m_cFileNameTxtBx";
			this.m_cFileNameTxtBx.Size = new System.Drawing.Size(232, 20);
			this.m_cFileNameTxtBx.TabIndex = 7;
			this.m_cFileNameTxtBx.Text = "";
			// 
			// m_cFileTypeLabel
			// 
			this.m_cFileTypeLabel.Location = new System.Drawing.Point(12, 215);
			this.m_cFileTypeLabel.Name = "m_cFileTypeLabel";
			this.m_cFileTypeLabel.Size = new System.Drawing.Size(80, 16);
			this.m_cFileTypeLabel.TabIndex = 8;
			this.m_cFileTypeLabel.Text = "Files of Type:";
			// 
			// m_cFileTypeCmbBx
			// 
			this.m_cFileTypeCmbBx.Location = new System.Drawing.Point(96, 212);
			this.m_cFileTypeCmbBx.Name = "m_cFileTypeCmbBx";
			this.m_cFileTypeCmbBx.Size = new System.Drawing.Size(232, 21);
			this.m_cFileTypeCmbBx.TabIndex = 9;
			// 
			// m_cBrowserOkBtn
			// 
			this.m_cBrowserOkBtn.Location = new System.Drawing.Point(360, 184);
			this.m_cBrowserOkBtn.Name = "m_cBrowserOkBtn";
			this.m_cBrowserOkBtn.TabIndex = 10;
			this.m_cBrowserOkBtn.Text = "Ok";
			// 
			// m_cBrowserCancelBtn
			// 
			this.m_cBrowserCancelBtn.Location = new System.Drawing.Point(360, 216);
			this.m_cBrowserCancelBtn.Name = "m_cBrowserCancelBtn";
			this.m_cBrowserCancelBtn.TabIndex = 11;
			this.m_cBrowserCancelBtn.Text = "Cancel";
			// 
			// m_cBrowserHelpBtn
			// 
			this.m_cBrowserHelpBtn.Location = new System.Drawing.Point(360, 248);
			this.m_cBrowserHelpBtn.Name = "m_cBrowserHelpBtn";
			this.m_cBrowserHelpBtn.TabIndex = 12;
			this.m_cBrowserHelpBtn.Text = "Help";
			// 
			// m_cDriveCmbBx
			// 
			this.m_cDriveCmbBx.Location = new System.Drawing.Point(88, 8);
			this.m_cDriveCmbBx.Name = "m_cDriveCmbBx";
			this.m_cDriveCmbBx.Size = new System.Drawing.Size(240, 21);
			this.m_cDriveCmbBx.TabIndex = 13;
			// 
			// listBox1
			// 
			this.listBox1.Location = new System.Drawing.Point(16, 40);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(416, 121);
			this.listBox1.TabIndex = 14;
			// 
			// CmLoadSetupBrowserDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(448, 333);
			this.ControlBox = true;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.listBox1,
					this.m_cDriveCmbBx,
					this.m_cBrowserHelpBtn,
					this.m_cBrowserCancelBtn,
					this.m_cBrowserOkBtn,
					this.m_cFileTypeCmbBx,
					this.m_cFileTypeLabel,
					this.m_cFileNameTxtBx,
					this.m_cFilenameLabel,
					this.m_cLookInLabel,
					this.m_cCommentVScrlBr,
					this.m_cCommentTxtBx,
					this.Comment_Label});
			this.Name = "CmLoadSetupBrowserDlg";
			this.Text = "CmLoadSetupBrowserDlg";
			this.ResumeLayout(false);

		}
	}
}
