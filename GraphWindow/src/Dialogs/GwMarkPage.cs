/*
 * Lets the user edit the marks held by a GwMarksManager, one mark at a time, through a combo box
 * and a few property controls. Initialize stores the managers and calls CheckRunEvent, which
 * enables or disables the controls from the instruments' acquisition state. When that check sets
 * m_bAcquition, InitControls fills the combo and m_aTempMarkList with copies of the marks, grouped
 * by type. Picking a mark loads its properties into the controls, and SaveSettings writes them
 * back into the copy. The manager's own marks change only when SaveMarkPage copies the edited
 * copies back by mark id.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using GraphWindow.Forms;
using GraphWindow.Model;
using CommLib;
using CommLib.Enums;
using CommLib.Model;
using ColorControl;

using Zalrotor.LogicAnalyzer.Common;

namespace GraphWindow.Dialogs
{
	/// <summary>
	/// Summary description for GwMarkPage.
	/// </summary>
	public class GwMarkPage : TabPage
	{		
		#region variables

		private TextBox m_cMkTextBx		= null;
		private Label m_cMkCommentLbl	= null;
		private CheckBox m_cMkShowHairLine		= null;
		private ColorPickCtrl m_cMkColorCmbBx			= null;
		private Label m_cMkColorLbl		= null;
		private ComboBox m_cMkCmbBx		= null;
		private Label m_cMkLbl			= null;

		private GwMarksManager			m_objGwMarksManager		= null;
		private GwSeriesManager			m_objGwSeriesManager	= null;

		/// <summary>
		/// Copies of the listed marks, held at the same index as their name in the combo. Edits
		/// stay here until SaveMarkPage.
		/// </summary>
		private ArrayList m_aTempMarkList = new ArrayList();
		private ArrayList m_cMkClrList = new ArrayList();
		/// <summary>
		/// Combo index of the mark whose MarkId equals m_nMarkId, filled during the Add* passes; -1
		/// when no listed mark matched.
		/// </summary>
		private int m_nSelIndex = -1;

		/// <summary>
		/// Set by CheckRunEvent when acquisition data is valid and series exist. Initialize clears
		/// it before calling InitControls, so each true result fills the combo once.
		/// </summary>
		private bool m_bAcquition = false;
		/// <summary>
		/// SaveSettings sets this to false while it swaps a combo entry, so the selection handler
		/// doesn't reload the controls from the list halfway through.
		/// </summary>
		private bool m_bModifySelection = true;

		private ToolTip m_objToolTip = null;
		/// <summary>
		/// Id of the mark to preselect; InitControls treats -1 as no preference.
		/// </summary>
		private int m_nMarkId;

		#endregion variables

		#region constructor

		public GwMarkPage()
		{
			// The child controls are created here, so they exist before being added to the page
			// below.
			IntializeComponents();
			
			Controls.AddRange(new Control[] { m_cMkTextBx,
											m_cMkCommentLbl,
											m_cMkShowHairLine,
											m_cMkColorCmbBx,
											m_cMkColorCmbBx,
											m_cMkColorLbl,
											m_cMkCmbBx,
											m_cMkLbl});
		}

		#endregion constructor

		#region public methods
		
		/// <summary>
		/// Builds the page and its child controls with a fixed layout and wires their handlers. The
		/// comment box starts disabled; UpdateSelectedProperties and CheckRunEvent later decide
		/// whether it is editable.
		/// </summary>
		public void IntializeComponents() 
		{
			this.Location = new Point(4, 22);
			this.Name = "m_cMarksTabPage";
			this.Size = new System.Drawing.Size(488, 374);
			this.TabIndex = 4;
			this.Text = "Marks";

			this.m_cMkTextBx = new TextBox();
			this.m_cMkTextBx.Location = new Point(144, 146);
			this.m_cMkTextBx.Multiline = true;
			this.m_cMkTextBx.Name = "m_cMkTextBx";
			this.m_cMkTextBx.ScrollBars = ScrollBars.Vertical;
			this.m_cMkTextBx.Size = new Size(224, 112);
			this.m_cMkTextBx.Enabled = false;
			this.m_cMkTextBx.TabIndex = 6;
			this.m_cMkTextBx.TextChanged += new EventHandler(m_cMkTextBx_TextChanged);
			this.m_cMkTextBx.Leave += new EventHandler(m_cMkTextBx_Leave);

			this.m_cMkCommentLbl = new Label();
			this.m_cMkCommentLbl.Location = new Point(92, 146);
			this.m_cMkCommentLbl.Name = "m_cMkCommentLbl";
			this.m_cMkCommentLbl.Size = new Size(56, 16);
			this.m_cMkCommentLbl.TabIndex = 5;
			this.m_cMkCommentLbl.Text = "Comment:";

			this.m_cMkShowHairLine = new CheckBox();
			this.m_cMkShowHairLine.Checked = true;
			this.m_cMkShowHairLine.CheckState = CheckState.Checked;
			this.m_cMkShowHairLine.Location = new Point(283, 104);
			this.m_cMkShowHairLine.Size = new Size(96, 16);
			this.m_cMkShowHairLine.Name = "m_cMkShowHairLine";
			this.m_cMkShowHairLine.TabIndex = 4;
			this.m_cMkShowHairLine.Text = "Show Hairline";			
			this.m_cMkShowHairLine.CheckStateChanged += new EventHandler(m_cMkShowHairLine_CheckStateChanged);

			this.m_cMkColorLbl = new Label();
			this.m_cMkColorLbl.Location = new Point(112, 104);
			this.m_cMkColorLbl.Name = "m_cMkColorLbl";
			this.m_cMkColorLbl.Size = new Size(40, 16);
			this.m_cMkColorLbl.TabIndex = 2;
			this.m_cMkColorLbl.Text = "Color:";

			this.m_cMkColorCmbBx = new ColorPickCtrl();
			this.m_cMkColorCmbBx.Location = new Point(144, 101);
			this.m_cMkColorCmbBx.Name = "m_cMkColorCmbBx";
			this.m_cMkColorCmbBx.Size = new Size(88, 21);
			this.m_cMkColorCmbBx.TabIndex = 3;
			this.m_cMkColorCmbBx.ColorChange += new ColorPickCtrl.ColorButtonEventHandler(m_cMkColorCmbBx_ColorChange);
			
			this.m_cMkCmbBx = new ComboBox();	
			this.m_cMkCmbBx.ItemHeight = this.m_cMkCmbBx.Font.Height + 2;
			this.m_cMkCmbBx.Location = new Point(144, 56);
			this.m_cMkCmbBx.Name = "m_cMkCmbBx";
			this.m_cMkCmbBx.Size = new Size(224, 21);
			this.m_cMkCmbBx.TabIndex = 1;
			this.m_cMkCmbBx.SelectedValueChanged += new EventHandler(m_cMkCmbBx_SelectedValueChanged);
			this.m_cMkCmbBx.Enabled = true;
			// The list only offers existing names; renaming goes through the text box and
			// SaveSettings.
			this.m_cMkCmbBx.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_cMkCmbBx.Click += new EventHandler(m_cMkCmbBx_Click);
			this.m_cMkCmbBx.MouseHover += new EventHandler(m_cMkCmbBx_MouseHover);

			this.m_cMkLbl = new Label();
			this.m_cMkLbl.Location = new Point(112, 60);
			this.m_cMkLbl.Name = "m_cMkLbl";
			this.m_cMkLbl.Size = new Size(35, 16);
			this.m_cMkLbl.TabIndex = 0;
			this.m_cMkLbl.Text = "Mark:";
		}

		/// <summary>
		/// Call SetRightClickMarkId first so the preselection is known when InitControls runs.
		/// Always returns 0, and exceptions are only traced. If CheckRunEvent finds no valid
		/// acquisition, the combo stays empty.
		/// </summary>
		public long Initialize(ref GwMarksManager p_objGwMarksManager, ref GwSeriesManager p_objGwSeriesManager)
		{
			try
			{
				this.m_objGwMarksManager = p_objGwMarksManager;
				this.m_objGwSeriesManager = p_objGwSeriesManager;
				// Must follow the assignments above, because CheckRunEvent reads the series count
				// from m_objGwSeriesManager.
				this.CheckRunEvent();
				if (m_bAcquition)
				{
					m_bAcquition = false;
					this.InitControls();
				}
			}
			catch
			{
				Trace.WriteLine("GwMarkpage:Initialize");
			}

			return 0;
		}

		public void SetRightClickMarkId(ref int p_nMarkId)
		{
			this.m_nMarkId = p_nMarkId;
		}

		/// <summary>
		/// Appends every System_Trigger mark's name to the combo and a copy of the mark to m_aTempMarkList.
		/// The combo index and the list index must stay equal, because selection and saving look up
		/// the list by the combo's SelectedIndex.
		/// </summary>
		public void AddSystemMarks(int l_nMarkCount)
		{
			GwMark l_objGwMark = null;
			
			for (int i=0;i<l_nMarkCount;i++) 
			{
				GwMark l_objInputGwMk = m_objGwMarksManager.GetMark(i);
				
				if (l_objInputGwMk.Type == Marks.MarkTypes.System_Trigger && l_objInputGwMk != null) 
				{
					m_cMkCmbBx.Items.Add(l_objInputGwMk.MarkName);
					// Items.Count - 1 is the index of the name just added; for example, the third
					// name added gives index 2.
					if (l_objInputGwMk.MarkId == m_nMarkId)
						m_nSelIndex = m_cMkCmbBx.Items.Count - 1;

					l_objGwMark = new GwMark();
					// A copy is stored so edits don't reach the manager's mark before
					// SaveMarkPage.
					l_objGwMark.Copy(ref l_objInputGwMk);
					m_aTempMarkList.Add(l_objGwMark);
				}
			}
		}

		/// <summary>
		/// Same as AddSystemMarks, for Module_Trigger marks.
		/// </summary>
		public void AddModuleTriggerMarks(int l_nMarkCount)
		{
			GwMark l_objGwMark = null;
			
			for (int i=0;i<l_nMarkCount;i++) 
			{
				GwMark l_objInputGwMk = m_objGwMarksManager.GetMark(i);
				
				if (l_objInputGwMk.Type == Marks.MarkTypes.Module_Trigger && l_objInputGwMk != null) 
				{
					m_cMkCmbBx.Items.Add(l_objInputGwMk.MarkName);
					if (l_objInputGwMk.MarkId == m_nMarkId)
						m_nSelIndex = m_cMkCmbBx.Items.Count - 1;

					l_objGwMark = new GwMark();
					l_objGwMark.Copy(ref l_objInputGwMk);
					m_aTempMarkList.Add(l_objGwMark);
				}
			}
		}

		/// <summary>
		/// Same as AddSystemMarks, for Module_Begin and Module_End marks together.
		/// </summary>
		public void AddModuleBeginEndMarks(int l_nMarkCount)
		{
			GwMark l_objGwMark = null;
			
			for (int i=0;i<l_nMarkCount;i++) 
			{
				GwMark l_objInputGwMk = m_objGwMarksManager.GetMark(i);
				
				if (l_objInputGwMk.Type == Marks.MarkTypes.Module_Begin || l_objInputGwMk.Type == Marks.MarkTypes.Module_End) 
				{
					if (l_objInputGwMk != null) 
					{
						m_cMkCmbBx.Items.Add(l_objInputGwMk.MarkName);
						if (l_objInputGwMk.MarkId == m_nMarkId)
							m_nSelIndex = m_cMkCmbBx.Items.Count - 1;

						l_objGwMark = new GwMark();
						l_objGwMark.Copy(ref l_objInputGwMk);
						m_aTempMarkList.Add(l_objGwMark);
					}
				}
			}
		}

		/// <summary>
		/// Same as AddSystemMarks, for Cursor marks.
		/// </summary>
		public void AddCursorMarks(int l_nMarkCount)
		{
			GwMark l_objGwMark = null;
			
			for (int i=0;i<l_nMarkCount;i++) 
			{
				GwMark l_objInputGwMk = m_objGwMarksManager.GetMark(i);
				
				if (l_objInputGwMk.Type == Marks.MarkTypes.Cursor && l_objInputGwMk != null) 
				{
					m_cMkCmbBx.Items.Add(l_objInputGwMk.MarkName);
					if (l_objInputGwMk.MarkId == m_nMarkId)
						m_nSelIndex = m_cMkCmbBx.Items.Count - 1;

					l_objGwMark = new GwMark();
					l_objGwMark.Copy(ref l_objInputGwMk);
					m_aTempMarkList.Add(l_objGwMark);
				}
			}
		}

		/// <summary>
		/// Same as AddSystemMarks, for user marks (MarkTypes.Mark).
		/// </summary>
		public void AddUserDefinedMarks(int l_nMarkCount)
		{
			GwMark l_objGwMark = null;
			
			for (int i=0;i<l_nMarkCount;i++) 
			{
				GwMark l_objInputGwMk = m_objGwMarksManager.GetMark(i);
				
				if (l_objInputGwMk.Type == Marks.MarkTypes.Mark && l_objInputGwMk != null) 
				{
					m_cMkCmbBx.Items.Add(l_objInputGwMk.MarkName);
					if (l_objInputGwMk.MarkId == m_nMarkId)
						m_nSelIndex = m_cMkCmbBx.Items.Count - 1;

					l_objGwMark = new GwMark();
					l_objGwMark.Copy(ref l_objInputGwMk);
					m_aTempMarkList.Add(l_objGwMark);
				}
			}
		}
		
		/// <summary>
		/// Makes five passes over all manager marks, one per type group, so the combo lists
		/// System_Trigger, then Module_Trigger, then Module_Begin/End, then Cursor, then user
		/// marks. Marks of other types are left out. Items are appended to whatever the combo and
		/// list already hold.
		/// </summary>
		public void InitControls() 
		{
			try
			{
				int l_nMarkCount = this.m_objGwMarksManager.GetMarkCount();
				
				AddSystemMarks(l_nMarkCount);
				AddModuleTriggerMarks(l_nMarkCount);
				AddModuleBeginEndMarks(l_nMarkCount);
				AddCursorMarks(l_nMarkCount);
				AddUserDefinedMarks(l_nMarkCount);
				if (m_cMkCmbBx.Items.Count >= 1)
				{
					// Falls back to the first item when no mark matched or no id was given. If the
					// matching mark was the fourth one listed, index 3 is selected. Setting
					// SelectedIndex raises SelectedValueChanged, which loads that mark into the
					// controls.
					if (m_nSelIndex == -1 || m_nMarkId == -1)
						this.m_cMkCmbBx.SelectedIndex = 0;
					else
						this.m_cMkCmbBx.SelectedIndex = m_nSelIndex;
				}
			}
			catch
			{
				Trace.WriteLine("GwMarkpage:InitControls");
			}
		}

		public void UpdateSelectedProperties()
		{
			try 
			{
				int l_nSelectedIndex = m_cMkCmbBx.SelectedIndex;
				GwMark l_objMark = null;

				// The bounds check covers -1 (nothing selected) and any index past the end of the
				// list.
				if (l_nSelectedIndex >=0 && l_nSelectedIndex <m_aTempMarkList.Count)
				{
					l_objMark = (GwMark)m_aTempMarkList[l_nSelectedIndex];
					if (l_objMark != null) 
					{
						this.m_cMkShowHairLine.Checked = l_objMark.ShowHairLine;
						this.m_cMkColorCmbBx.InnerRectColor = l_objMark.MarkColor;
						// Setting the text and the check box raises their change handlers, which
						// enable Apply.
						m_cMkTextBx.Text = l_objMark.MarkComment;
						// The text box is editable only for user-defined marks.
						this.m_cMkTextBx.Enabled = l_objMark.UserDefined;
					}
				}
			}
			catch 
			{
				Trace.WriteLine("GwMarkPage:UpdatedSelectedSeries");
			}
		}

		/// <summary>
		/// Writes the controls back into the selected copy. The text box carries both name and
		/// comment: text that differs from the combo entry renames the mark, and a blank text is
		/// refused.
		/// </summary>
		public void SaveSettings()
		{
			try 
			{
				int l_nSelectedIndex = m_cMkCmbBx.SelectedIndex;
				string l_sMarkText = "";

				if (l_nSelectedIndex >=0 && l_nSelectedIndex <m_aTempMarkList.Count)
				{
					GwMark l_objMark = null;

					l_objMark = (GwMark)m_aTempMarkList[l_nSelectedIndex];
					l_sMarkText = this.m_cMkTextBx.Text;
					if(string.CompareOrdinal(l_sMarkText, m_cMkCmbBx.SelectedItem.ToString())!=0)
					{
						if(string.CompareOrdinal(l_sMarkText, string.Empty)==0)
						{
							// A blank entry is refused and replaced by the mark's current name.
							CmErrorManager.Show(CmErrorManager.ErrorType.MSG_BLANK_COMMENT, TlaPlugInType.GRAPH_WINDOW, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
							this.m_cMkTextBx.Text = l_objMark.MarkName;
							l_sMarkText = l_objMark.MarkName;
						}
						else
						{
							this.m_bModifySelection = false;
							this.m_cMkCmbBx.Items.Remove(l_objMark.MarkName);
							// The new name is inserted at the old index, so the combo stays
							// aligned with m_aTempMarkList.
							this.m_cMkCmbBx.Items.Insert(l_nSelectedIndex, l_sMarkText);
							this.m_cMkCmbBx.SelectedIndex = l_nSelectedIndex;
							this.m_bModifySelection = true;
						}
					}
					// The text box is read again, so after a blank entry both the name and the
					// comment become the restored name. For example, clearing "M1" shows the
					// message, and then MarkName and MarkComment are both "M1".
					l_objMark.MarkName = this.m_cMkTextBx.Text;
					l_objMark.MarkComment = this.m_cMkTextBx.Text;
					l_objMark.MarkColor = this.m_cMkColorCmbBx.InnerRectColor;
					l_objMark.ShowHairLine = this.m_cMkShowHairLine.Checked;
					// Takes whatever last set the text box's Enabled, either
					// UpdateSelectedProperties or CheckRunEvent.
					l_objMark.UserDefined = this.m_cMkTextBx.Enabled;
				}
			}
			catch
			{
				Trace.WriteLine("Exception - GwMarkPage::SaveSettings");
			}
		}

		/// <summary>
		/// Commits the current edits, then copies each temporary mark into the manager mark of the
		/// same id. Always returns true.
		/// </summary>
		public bool SaveMarkPage()
		{
		
			bool p_bResult = true;
			GwMark l_objMarkChange = null;
			GwMark l_objMarkOriginal = null;

			try 
			{
				SaveSettings();

				// Each copy is matched back to its manager mark by MarkId and copied over it. An
				// exception ends the loop, leaving later marks uncopied, and is only traced.
				for (int i=0; i<m_aTempMarkList.Count; i++)
				{
					l_objMarkChange =	(GwMark)m_aTempMarkList[i];
					l_objMarkOriginal = m_objGwMarksManager.GetMarkById(l_objMarkChange.MarkId);					
					l_objMarkOriginal.Copy(ref l_objMarkChange);
				}
								
			}
			catch
			{
				Trace.WriteLine("Exception - GwMarkPage::SaveMarkPage");
			}
				 
			return p_bResult;
		}

		/// <summary>
		/// For each instrument that has acquisition data, enables every control when the data is
		/// valid and at least one series exists, and otherwise disables them and unchecks the
		/// hairline. Later instruments override the enabled state set by earlier ones, but
		/// m_bAcquition stays true once set. Instruments without acquisition data change nothing.
		/// </summary>
		public void CheckRunEvent()
		{
			try 
			{
				for(int i = 0 ; i < GwInstrumentManager.GetGwInstrumentManager().InstrumentCount ; i++)
				{
					CmInstrument l_objInst = null;
					IAcquisitionData l_objInstAcquisition = null;

					l_objInst = GwInstrumentManager.GetGwInstrumentManager().GetInstrument(i);
					l_objInstAcquisition = l_objInst.GetAcquisitionDataInterface();

					if (l_objInstAcquisition != null) 
					{
						if (!((IValidity)l_objInstAcquisition).IsValid || m_objGwSeriesManager.GetSeriesCount()==0)
						{
							this.m_cMkTextBx.Enabled = false;
							this.m_cMkCmbBx.Enabled = false;
							this.m_cMkColorCmbBx.Enabled = false;
							this.m_cMkShowHairLine.Enabled = false;
							m_cMkShowHairLine.Checked = false;
						}
						else
						{
							this.m_cMkTextBx.Enabled = true;
							this.m_cMkColorCmbBx.Enabled = true;
							this.m_cMkShowHairLine.Enabled = true;
							this.m_cMkShowHairLine.Checked = true;
							this.m_cMkCmbBx.Enabled = true;
							m_bAcquition = true;
						}
					}
				}			
			}
			catch 
			{
				Trace.WriteLine("Exception - GwMarkPage::CheckRunEvent");
			}
		}

		#endregion public methods

		#region private methods
		
		/// <summary>
		/// Expects the page to sit in a TabControl inside a GwPropertiesDlg. Returns null when
		/// there is no parent or when a cast fails, since that exception is caught.
		/// </summary>
		private GwPropertiesDlg GetParentDlg()
		{
			GwPropertiesDlg l_objGwPropertiesDlg = null;

			try 
			{
				TabControl l_objTabCtrl = null;
				l_objTabCtrl = ((TabControl) this.Parent);
				if (l_objTabCtrl != null)
				{
					l_objGwPropertiesDlg = (GwPropertiesDlg)l_objTabCtrl.Parent;
				}
			}
			catch 
			{
				Trace.WriteLine("GwMarkPage:GetParentDlg");
			}

			return l_objGwPropertiesDlg;
		}

		#endregion private methods

		#region event handlers

		private void m_cMkCmbBx_SelectedValueChanged(object sender, EventArgs e)
		{
			try 
			{
				// Skipped while SaveSettings swaps a combo entry.
				if (this.m_bModifySelection)
				{
					GwPropertiesDlg l_objDlg = null;
					l_objDlg = this.GetParentDlg();
					this.UpdateSelectedProperties();

					if (l_objDlg != null)
					{
						l_objDlg.SetApplyButton(true);
					}
				}
			}
			catch
			{
				Trace.WriteLine("Exception - GwMarkPage::m_cMkCmbBx_SelectedValueChanged");
			}
		}

		private void m_cMkCmbBx_Click(object sender, EventArgs e)
		{
			// Clicking happens before the selection changes, so pending edits are saved into the
			// mark that is still selected.
			this.SaveSettings();
		}
		
		private void m_cMkColorCmbBx_ColorChange(object sender, ColorPickCtrl.ColorButtonEventHandlerArgs e)
		{
			this.SetApplyButton();
		}

		private void m_cMkShowHairLine_CheckStateChanged(object sender, EventArgs e)
		{
			this.SetApplyButton();
		}

		private void m_cMkTextBx_TextChanged(object sender, EventArgs e)
		{
			this.SetApplyButton();
		}

		private void SetApplyButton()
		{
			GwPropertiesDlg l_objDlg = null;
			l_objDlg = this.GetParentDlg();

			if (l_objDlg != null)
			{
				l_objDlg.SetApplyButton(true);
			}
		}

		private void m_cMkTextBx_Leave(object sender, EventArgs e)
		{
			// Leaving the box commits the text, so edits are stored even if the combo isn't
			// touched again.
			this.SaveSettings();
		}

		private void m_cMkCmbBx_MouseHover(object sender, EventArgs e)
		{
			if(this.m_cMkCmbBx.SelectedItem != null)
			{
				string l_stSelText = this.m_cMkCmbBx.SelectedItem.ToString();
				this.DisplayToolTip(m_cMkCmbBx,l_stSelText);
			}
		}

		/// <summary>
		/// Replaces the previous ToolTip on every hover. Text is attached only when the measured
		/// string is wider than the combo minus 2 pixels: with a combo 224 wide, a name measuring
		/// 230 gets a tooltip and one measuring 200 does not.
		/// </summary>
		private void DisplayToolTip(ComboBox p_objCombo,string p_nDisplayStr)
		{
			ComboBox l_ObjCombo = p_objCombo;
			string l_nDisplayStr = p_nDisplayStr;
			SizeF l_objSize;
			l_objSize = new SizeF();
			Graphics l_objGwComboControl = base.CreateGraphics();

			if (l_ObjCombo.Items.Count > 0) 
			{
				if(this.m_objToolTip != null)
					this.m_objToolTip.Dispose();
				this.m_objToolTip = null;
				this.m_objToolTip = new ToolTip();
				l_objSize = l_objGwComboControl.MeasureString(l_nDisplayStr, l_ObjCombo.Font);
				if (l_objSize.Width > l_ObjCombo.Width - 2)
				{ 
					this.m_objToolTip.SetToolTip(l_ObjCombo, l_nDisplayStr);
				}
			}
		}

		#endregion event handlers

	}    
}
