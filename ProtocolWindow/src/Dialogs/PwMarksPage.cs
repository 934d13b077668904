/*
 * Provides the "Marks" tab of the protocol properties dialog, where each mark's name, color,
 * hairline flag and comment are edited. SetMarkManager copies every mark of the manager into
 * m_aTempMarkList and lists the names in a combo box; edits go only to these working copies.
 * ControlToSettings writes the controls into the copy of the selected mark and runs on combo
 * clicks and at save. UserSettingsToControl loads the selected copy back into the controls when
 * the selection changes. SaveMarkPage or SaveSettings then copy the working marks onto the
 * manager's marks. IsDataValid and SetRightClickMarkId must be set before SetMarkManager, because
 * it reads both; any edit enables the parent dialog's Apply button.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using PSEMANAGERLib;
using ColorControl;
using CommLib;
using CommLib.Enums;
using ProtocolWindow.Model;
namespace ProtocolWindow.Dialogs
{
	/// <summary>
	/// Summary description for PwMarksPage.
	/// </summary>
	public class PwMarksPage : System.Windows.Forms.TabPage
	{
		private System.Windows.Forms.Label m_cPwMarkLbl;
		private System.Windows.Forms.ComboBox m_cPwMarkCmbBox;
		private System.Windows.Forms.Label m_PwColorLbl;
		private System.Windows.Forms.CheckBox m_cPwShowHairLineChkBox;
		private System.Windows.Forms.Label m_cPwShowHairLineLbl;
		private System.Windows.Forms.Label m_cPwMarkCommentLbl;
		private System.Windows.Forms.TextBox m_cPwMarkCommentTxtBox;
		private ColorControl.ColorPickCtrl m_cPwMarkColorCmbBox;
		/// <summary>
		/// Written only through IsDataValid and read only in SetMarkManager to enable or disable
		/// the editing controls.
		/// </summary>
		private bool m_bDataPresent = false;
		//Merge3.0
		private bool m_bModifySelection = true;
		private ProtocolWindow.Model.PwMarkManager m_objPwMarkManager = null;
		private int m_nMarkId =0;       //Keeps the MarkId, on which Right Click has been done.
		/// <summary>
		/// Working copies of the marks, index-aligned with the manager's m_aMarksList and with the
		/// combo items.
		/// </summary>
		public ArrayList m_aTempMarkList;
		/// <summary>
		/// Only one tooltip exists at a time; each hover replaces it.
		/// </summary>
		private ToolTip m_objToolTip = null;
		//Merge3.0 end
		public PwMarksPage()
		{
			// The controls must be created before AddRange, since it adds the field references as
			// they stand.
			InitializeComponents();

			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.m_cPwMarkLbl,
																		  this.m_cPwMarkCmbBox,
																		  this.m_PwColorLbl,
																		  this.m_cPwMarkColorCmbBox,
																		  this.m_cPwShowHairLineChkBox,
																		  this.m_cPwMarkCommentLbl,
																		  this.m_cPwMarkCommentTxtBox});
		}

		public void InitializeComponents()
		{
			this.Location = new System.Drawing.Point(4, 22);
			this.Name = "m_objMarksPage";
			this.Size = new System.Drawing.Size(488, 374);
			this.TabIndex = 0;
			this.Text = "Marks";
			// 
			// m_cPwMarkLbl
			// 
			this.m_cPwMarkLbl = new System.Windows.Forms.Label();
			this.m_cPwMarkLbl.Location = new System.Drawing.Point(40, 32);
			this.m_cPwMarkLbl.Name = "m_cPwMarkLbl";
			this.m_cPwMarkLbl.Size = new System.Drawing.Size(40, 16);
			this.m_cPwMarkLbl.TabIndex = 1;
			this.m_cPwMarkLbl.Text = "Mark:";
			// 
			// m_cPwMarkCmbBox
			// 
			this.m_cPwMarkCmbBox = new System.Windows.Forms.ComboBox();
			this.m_cPwMarkCmbBox.Location = new System.Drawing.Point(104, 32);
			this.m_cPwMarkCmbBox.Name = "m_cPwMarkCmbBox";
			this.m_cPwMarkCmbBox.Size = new System.Drawing.Size(224, 21);
			this.m_cPwMarkCmbBox.TabIndex = 2;
			this.m_cPwMarkCmbBox.Enabled = true;
			// DropDownList stops typing in the combo, so a mark is renamed only through the
			// comment box in ControlToSettings.
			this.m_cPwMarkCmbBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_cPwMarkCmbBox.SelectedValueChanged += new System.EventHandler(this.m_cPwMarkCmbBox_SelectedValueChanged);
            this.m_cPwMarkCmbBox.Click+=new EventHandler(m_cPwMarkCmbBox_Click);
			this.m_cPwMarkCmbBox.MouseHover +=new EventHandler(m_cPwMarkCmbBox_MouseHover);
			// 
			// m_PwColorLbl
			// 
			this.m_PwColorLbl = new System.Windows.Forms.Label();
			this.m_PwColorLbl.Location = new System.Drawing.Point(40, 74);
			this.m_PwColorLbl.Name = "m_PwColorLbl";
			this.m_PwColorLbl.Size = new System.Drawing.Size(40, 16);
			this.m_PwColorLbl.TabIndex = 3;
			this.m_PwColorLbl.Text = "Color:";
			// 
			// m_cPwMarkColorCmbBox
			// 
			this.m_cPwMarkColorCmbBox = new ColorControl.ColorPickCtrl();
			this.m_cPwMarkColorCmbBox.Location = new System.Drawing.Point(104, 72);
			this.m_cPwMarkColorCmbBox.Name = "colorPickCtrl_ColorMarks";
			this.m_cPwMarkColorCmbBox.Size = new System.Drawing.Size(121, 21);
			this.m_cPwMarkColorCmbBox.TabIndex = 4;
			//Merge3.0
			this.m_cPwMarkColorCmbBox.ColorChange += new ColorControl.ColorPickCtrl.ColorButtonEventHandler(this.m_cPwMarkColorCmbBox_ColorChange);
			//Merge3.0 end
			// 
			// m_cPwShowHairLineChkBox
			// 
			this.m_cPwShowHairLineChkBox = new System.Windows.Forms.CheckBox();
			this.m_cPwShowHairLineChkBox.Location = new System.Drawing.Point(283, 70);
			this.m_cPwShowHairLineChkBox.Name = "m_cPwShowHairLineChkBox";
			this.m_cPwShowHairLineChkBox.Size = new System.Drawing.Size(96, 24);
			this.m_cPwShowHairLineChkBox.TabIndex = 5;
			this.m_cPwShowHairLineChkBox.Checked = true;
			this.m_cPwShowHairLineChkBox.Text = "Show Hairline";
			//Merge3.0 
			this.m_cPwShowHairLineChkBox.CheckStateChanged += new System.EventHandler(this.m_cPwShowHairLineChkBox_CheckStateChanged);
			//Merge3.0 
			// 
			// m_cPwShowHairLineLbl
			// 
			this.m_cPwShowHairLineLbl = new System.Windows.Forms.Label();
			this.m_cPwShowHairLineLbl.Location = new System.Drawing.Point(256, 78);
			this.m_cPwShowHairLineLbl.Name = "m_cPwShowHairLineLbl";
			this.m_cPwShowHairLineLbl.Size = new System.Drawing.Size(100, 16);
			this.m_cPwShowHairLineLbl.TabIndex = 6;
			this.m_cPwShowHairLineLbl.Text = "Show Hairline";
			// 
			// m_cPwMarkCommentLbl
			// 
			this.m_cPwMarkCommentLbl = new System.Windows.Forms.Label();
			this.m_cPwMarkCommentLbl.Location = new System.Drawing.Point(40, 136);
			this.m_cPwMarkCommentLbl.Name = "m_cPwMarkCommentLbl";
			this.m_cPwMarkCommentLbl.Size = new System.Drawing.Size(56, 23);
			this.m_cPwMarkCommentLbl.TabIndex = 7;
			this.m_cPwMarkCommentLbl.Text = "Comment:";
			// 
			// m_cPwMarkCommentTxtBox
			// 
			this.m_cPwMarkCommentTxtBox = new System.Windows.Forms.TextBox();
			this.m_cPwMarkCommentTxtBox.Location = new System.Drawing.Point(40, 160);
			this.m_cPwMarkCommentTxtBox.Multiline = true;
			this.m_cPwMarkCommentTxtBox.Name = "m_cPwMarkCommentTxtBox";
			this.m_cPwMarkCommentTxtBox.Size = new System.Drawing.Size(208, 82);
			this.m_cPwMarkCommentTxtBox.ScrollBars = ScrollBars.Vertical;  // Merge5.0
			this.m_cPwMarkCommentTxtBox.TabIndex = 8;
			// Starts disabled; EnableControls or a selected user-defined mark turns it on.
			this.m_cPwMarkCommentTxtBox.Enabled = false;
			//Merge3.0
			this.m_cPwMarkCommentTxtBox.TextChanged +=new System.EventHandler(this.m_cPwMarkCommentTxtBox_TextChanged);	//Merge3.0

		}

		public void Initialize()
		{
		}

        private void DisplayToolTip(ComboBox p_objCombo,string p_nDisplayStr)
        {
            ComboBox objCombo = p_objCombo;
            string nDisplayStr = p_nDisplayStr;

            System.Drawing.SizeF nSizeF = new System.Drawing.SizeF();

           
            // Measures text on this page's graphics using the combo's own font.
            System.Drawing.Graphics nGraphics = CreateGraphics();
         
            if (objCombo.Items.Count >0)
            {

                // The previous tooltip is disposed before a new one is made, so earlier tooltips
                // do not stay attached to the combo.
                if(m_objToolTip!=null)
                    m_objToolTip.Dispose();
                m_objToolTip = null;
                m_objToolTip = new ToolTip();
            
                nSizeF = nGraphics.MeasureString(nDisplayStr,objCombo.Font);

                // A tooltip is set only when the text does not fit: with a combo 224 px wide, text
                // measuring 230 px gets one, text measuring 200 px does not.
                if(nSizeF.Width > (objCombo.Width - 2))
                {
                    m_objToolTip.SetToolTip(objCombo, nDisplayStr);
                }
            }
        }
		public void SetRightClickMarkId(ref int p_nMarkId)
		{
			m_nMarkId = p_nMarkId;
		}

		public void SetMarkManager(ref ProtocolWindow.Model.PwMarkManager p_objPwMarkManager)
		{
			int nCount = 0;
			int nCnt = 0;

			m_objPwMarkManager = p_objPwMarkManager;

			// Rebuilt on every call, so unsaved edits to the previous working copies are
			// discarded.
			m_aTempMarkList = new ArrayList();

			if(m_objPwMarkManager.m_aMarksList != null)
			{
				nCount = m_objPwMarkManager.m_aMarksList.Count;
			}

			// Depends on IsDataValid having been set before this call.
			if (m_bDataPresent == false)
			{
				DisableControls();
			}
			else
			{
				EnableControls();
			}

			if(m_cPwMarkCmbBox.Items.Count !=0 )
				m_cPwMarkCmbBox.Items.Clear();

			for (nCnt = 0; nCnt < nCount; nCnt++)
			{
				PwMark objMark = (PwMark)m_objPwMarkManager.m_aMarksList[nCnt];
				
				m_cPwMarkCmbBox.Items.Add(objMark.MarkName);
				m_cPwMarkColorCmbBox.SetButtonColor(objMark.MarkColor);

				PwMark objTempMark = new PwMark();
				// Edits go to this copy; the manager's mark changes only when SaveSettings or
				// SaveMarkPage copies it back.
				objTempMark.Copy(ref objMark);
				m_aTempMarkList.Add(objTempMark);	
			}

			if (m_cPwMarkCmbBox.Items.Count != 0)
			{	//Merge3.0
			// Changing the index from -1 to 0 raises SelectedValueChanged, which loads the first
			// mark into the controls.
			m_cPwMarkCmbBox.SelectedIndex = 0;
			for ( int nIndex = 0; nIndex < m_cPwMarkCmbBox.Items.Count; nIndex++ )
			{
				// Assumes the combo index and the manager's GetMark index refer to the same mark,
				// since both lists are filled in the same order.
				PwMark objMark = m_objPwMarkManager.GetMark(nIndex);
				// m_nMarkId defaults to 0 when SetRightClickMarkId was not called, so the mark
				// with id 0 is then selected if one exists.
				if (m_nMarkId == objMark.MarkId)
				{	//Merge3.0
					m_cPwMarkCmbBox.SelectedIndex = nIndex; //Merge_Latest
					m_cPwMarkColorCmbBox.InnerRectColor = objMark.MarkColor;
				}
			}
		}
	}

		/// <summary>
		/// The selected working copy receives the current comment text and enabled state before
		/// all copies are copied back. The working list must hold at least as many entries as the manager's list.
		/// </summary>
		public void SaveSettings()
		{
			int nIndex;
			PwMark objMark = null;
			int nCount =m_objPwMarkManager.m_aMarksList.Count;

			for(nIndex=0;nIndex<nCount;nIndex++)
			{
				objMark=(PwMark)m_objPwMarkManager.m_aMarksList[nIndex];
				PwMark objTempMark =(PwMark)m_aTempMarkList[nIndex];
				// Working copies at other indices are copied back unchanged.
				if(nIndex == m_cPwMarkCmbBox.SelectedIndex)
				{
					objTempMark.MarkComment =this.m_cPwMarkCommentTxtBox.Text;
					objTempMark.UserDefined = this.m_cPwMarkCommentTxtBox.Enabled;
				}
				objMark.Copy(ref objTempMark);
			}
		}

		public void UserSettingsToControl()
		{
			
			int nIndex =m_cPwMarkCmbBox.SelectedIndex;
			// Also skips the case of no selection, where SelectedIndex is -1.
			if((nIndex >=0)&&(nIndex < m_aTempMarkList.Count))
			{
				PwMark objMark=null;
				objMark = (PwMark)m_aTempMarkList[nIndex];
				if(objMark !=null)
				{
					m_cPwMarkCmbBox.SelectedItem = objMark.MarkName;
					m_cPwMarkColorCmbBox.InnerRectColor= objMark.MarkColor;

					m_cPwMarkCommentTxtBox.Text = objMark.MarkComment;
					// The comment box is editable only for user-defined marks.
					m_cPwMarkCommentTxtBox.Enabled = objMark.UserDefined;
					m_cPwShowHairLineChkBox.Checked = objMark.ShowHairLine;
				}
			}
		}

		public void ControlToSettings()
		{
			
			// The comment box doubles as the name editor: text that differs from the combo entry
			// renames the selected mark.
			int n = m_cPwMarkCmbBox.SelectedIndex;
			string strMark = "";
			if((n >=0)&&(n < m_aTempMarkList.Count))
			{
				PwMark objPwMark = null;
				objPwMark=(PwMark)m_aTempMarkList[n];
				strMark = m_cPwMarkCommentTxtBox.Text ;
				if(strMark != m_cPwMarkCmbBox.SelectedItem.ToString())
				{
					
					// Empty text is refused: the user is told, and the box and strMark go back to
					// the stored name.
					if(string.CompareOrdinal(strMark, string.Empty)==0)
					{
						CmErrorManager.Show(CmErrorManager.ErrorType.MSG_MARK_COMMENT_BLANK,TlaPlugInType.PROTOCOL_WINDOW,MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
						m_cPwMarkCommentTxtBox.Text=objPwMark.MarkName;
						
						strMark = objPwMark.MarkName;
					}
					else
					{
						// Suppresses SelectedValueChanged while the item is replaced; otherwise
						// UserSettingsToControl would reload the old comment over the text just
						// typed.
						m_bModifySelection = false;
						// Removing and inserting at n keeps the combo order aligned with
						// m_aTempMarkList.
						m_cPwMarkCmbBox.Items.Remove(objPwMark.MarkName);
						m_cPwMarkCmbBox.Items.Insert(n,strMark);
						m_cPwMarkCmbBox.SelectedIndex = n;
						m_bModifySelection =true;
					}

				}

				objPwMark.MarkColor = m_cPwMarkColorCmbBox.InnerRectColor;
				// Name and comment both take the comment box text, which after the empty-text
				// check is the old name or the new one.
				objPwMark.MarkName = m_cPwMarkCommentTxtBox.Text;
				objPwMark.MarkComment = m_cPwMarkCommentTxtBox.Text;
				objPwMark.UserDefined = m_cPwMarkCommentTxtBox.Enabled;
				objPwMark.ShowHairLine = m_cPwShowHairLineChkBox.Checked;
			}
		}

		public void SaveMarkPage()
		{
			int nTempCnt =0;
			int nMarksCnt=0;
			// Commits the pending edits of the selected mark into its working copy before copying.
			ControlToSettings();

			for(nTempCnt =0 ;nTempCnt<m_aTempMarkList.Count;nTempCnt++)
			{
				PwMark objTempMark = null;
				objTempMark=(PwMark)m_aTempMarkList[nTempCnt];

                // Fix added for loading a .wmark file
                if (nTempCnt < m_objPwMarkManager.GetMarkCount()) 
                {
                    // The count is fetched only while nTempCnt is below the manager's count, so
                    // with 5 working marks and 3 managed marks indexes 0 to 2 are copied and 3 to
                    // 4 are skipped.
                    nMarksCnt= m_objPwMarkManager.GetMarkCount();   
                }
               
                // Fix added for loading a .wmark file
                if((nTempCnt >=0)&&(nTempCnt<nMarksCnt))
                {
                    PwMark objMark=m_objPwMarkManager.GetMark(nTempCnt);
                    objMark.Copy(ref objTempMark);
                }

			}
		}
		
		/// <summary>
		/// Write-only; the value matters only if it is set before SetMarkManager.
		/// </summary>
		public bool IsDataValid
		{
			set
			{
				m_bDataPresent = value;
			}
		}

		private void EnableControls()
		{
			m_cPwMarkCmbBox.Enabled = true;
			m_cPwMarkColorCmbBox.Enabled = true;
			m_cPwMarkCommentLbl.Enabled = true;
			m_cPwMarkCommentTxtBox.Enabled = true;
			m_cPwShowHairLineChkBox.Enabled = true;
		}

		private void DisableControls()
		{
			m_cPwMarkCmbBox.Enabled = false;
			m_cPwMarkColorCmbBox.Enabled = false;
			m_cPwMarkCommentLbl.Enabled = false;
			m_cPwMarkCommentTxtBox.Enabled = false;
			// Disabling also unchecks the hairline box, which then reads false in
			// ControlToSettings.
			m_cPwShowHairLineChkBox.Checked = false;
			m_cPwShowHairLineChkBox.Enabled = false;
		}

		private PwPropertiesDlg GetParentDlg()
		{
			PwPropertiesDlg objParentDlg = null;
			TabControl objCntrl = null;

			// Expects the page inside a TabControl owned by a PwPropertiesDlg; with no parent the
			// result is null.
			objCntrl = (TabControl)Parent;

			if (null != objCntrl )
			{
				objParentDlg=((PwPropertiesDlg)(objCntrl.Parent));
			}
			
			return objParentDlg;
		}
		
		//Merge3.0
		private void m_cPwMarkCmbBox_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// False only while ControlToSettings replaces a renamed combo item.
			if(m_bModifySelection ==true)
			{
				PwPropertiesDlg objPwPropertiesDlg = null;
				objPwPropertiesDlg = this.GetParentDlg();
							
				UserSettingsToControl();
				

				if(null != objPwPropertiesDlg)
				{
					objPwPropertiesDlg.SetApplyButton(true);
				}
			}
		}
		//Merge3.0 End

		private void m_cPwShowHairLineChkBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			//Merge_Latest
			PwPropertiesDlg objPwPropertiesDlg = null;
			// Hairline, color and comment changes only enable Apply here; their values reach the
			// working copy later through ControlToSettings.
			objPwPropertiesDlg = this.GetParentDlg();
			//Merge_Latest
			if(null != objPwPropertiesDlg)
			{
				objPwPropertiesDlg.SetApplyButton(true);
			}
		}
		
		//Merge_Latest_1 start
		private void m_cPwMarkColorCmbBox_ColorChange(object sender, ColorControl.ColorPickCtrl.ColorButtonEventHandlerArgs e)
		{
			//Merge_Latest
			PwPropertiesDlg objPwPropertiesDlg = null;
			objPwPropertiesDlg = this.GetParentDlg();
			//Merge_Latest
			if(null != objPwPropertiesDlg)
			{
				objPwPropertiesDlg.SetApplyButton(true);
			}
		}
		//Merge_Latest end

		private void m_cPwMarkCommentTxtBox_TextChanged(object sender, System.EventArgs e)
		{
			//Merge_Latest start
			PwPropertiesDlg objPwPropertiesDlg = null;
			objPwPropertiesDlg = this.GetParentDlg();
			//Merge_Latest end
			if(null != objPwPropertiesDlg)
			{
				objPwPropertiesDlg.SetApplyButton(true);
			}
		}

        public void m_cPwMarkCmbBox_Click(object sender, EventArgs e)
        {
            // Clicking the combo before picking another mark commits the current mark's edits,
            // since the new selection reloads the controls.
            this.ControlToSettings();
        }

        private void m_cPwMarkCmbBox_MouseHover(object sender, EventArgs e)
        {
            // No tooltip is shown while no mark is selected.
            if (m_cPwMarkCmbBox.SelectedItem == null)
                return;
            string toolTipText = m_cPwMarkCmbBox.SelectedItem.ToString();
			DisplayToolTip(m_cPwMarkCmbBox, toolTipText);

        }

    }
}
