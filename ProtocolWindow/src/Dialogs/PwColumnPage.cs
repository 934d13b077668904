/*
 * Provides a "Column" tab page where each selected protocol column's colour, width, visibility and
 * timestamp reference can be edited. SetColumnSetup copies each column of the setup's selected
 * list into a working list, and choosing a column in the combo box loads its copy into the
 * controls. ControlToSettings writes the controls back into the copy of the current column, and
 * most handlers call it and enable the parent dialog's Apply button. SaveSettings or
 * SaveColumnPage then copies the working list back into the setup, so SetColumnSetup must run
 * before any of them.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

// User Defined Namespaces
using ProtocolWindow.Model;

namespace ProtocolWindow.Dialogs
{
	public class PwColumnPage : System.Windows.Forms.TabPage
	{
		/// <summary>
		/// Setup being edited; it stays untouched until SaveSettings or SaveColumnPage copies the
		/// working list into it.
		/// </summary>
		private ProtocolWindow.Model.PwColumnSetup	m_objPwColumnSetup		= null;
		public	ArrayList m_aTempColumnList		= null;			// Working column information list
		private System.Windows.Forms.Label m_cPwColumnLabel;
		public System.Windows.Forms.ComboBox m_cPwColumnCmbBox;
		private System.Windows.Forms.Label m_cPwWidthLbl;
		private System.Windows.Forms.NumericUpDown m_cPwWidthdomainUpDown;
		private System.Windows.Forms.GroupBox m_cColorGrpBox;
		private System.Windows.Forms.GroupBox m_cPwTimeStmpRefGrpBox ;
		private System.Windows.Forms.CheckBox m_cShowColumnChkBox;
		private System.Windows.Forms.RadioButton m_cPwFixedRdBtn;
		private System.Windows.Forms.RadioButton m_cPwSameAsRdBtn;
		private System.Windows.Forms.ComboBox m_cPwSameAsColorCmbBox;
		private System.Windows.Forms.ComboBox m_cPwTimestampCmbBox;
		private System.Windows.Forms.Label m_cPwFromLbl;
		private ColorControl.ColorPickCtrl m_cPwColumnColorCmbBox;
		public string m_sTimeStampReference = null;
		public int m_nTimeStampReference = 1;
		public string[] m_sColumnNameArray = null;
		public string[] m_sSameColArray = null;
	
		public PwColumnPage()
		{
			InitializeComponent();
			// Only top-level controls are added here; the radio buttons, colour pickers and
			// timestamp combo are already children of the two group boxes.
			Controls.AddRange ( new Control[] { m_cPwColumnLabel ,
				m_cPwColumnCmbBox ,m_cPwWidthLbl , m_cShowColumnChkBox , 
				m_cPwWidthdomainUpDown , m_cColorGrpBox , m_cPwTimeStmpRefGrpBox } );

			// Set default window
			m_cPwColumnCmbBox.SelectedItem = 1;
			
		}

		public void Dispose()
		{
			// Clears the working copies and drops the list so a later save cannot reuse them.
			if ( m_aTempColumnList != null )
			{
				m_aTempColumnList.Clear();
				m_aTempColumnList = null;
			}

		}

		private void InitializeComponent()
		{
			this.Location = new System.Drawing.Point(4, 22);
			this.Size = new System.Drawing.Size(488, 374);
			this.Text = "Column";
			this.m_cPwColumnLabel = new System.Windows.Forms.Label();
			this.m_cPwColumnCmbBox = new System.Windows.Forms.ComboBox();
			this.m_cPwWidthLbl = new System.Windows.Forms.Label();
			this.m_cPwWidthdomainUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_cColorGrpBox = new System.Windows.Forms.GroupBox();
			this.m_cPwTimeStmpRefGrpBox  = new System.Windows.Forms.GroupBox();
			this.m_cShowColumnChkBox = new System.Windows.Forms.CheckBox();
			this.m_cPwFixedRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cPwSameAsRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cPwSameAsColorCmbBox = new System.Windows.Forms.ComboBox();
			this.m_cPwFromLbl = new System.Windows.Forms.Label();
			this.m_cPwTimestampCmbBox = new System.Windows.Forms.ComboBox();
			this.m_cPwColumnColorCmbBox = new ColorControl.ColorPickCtrl();
			this.m_cColorGrpBox.SuspendLayout();
			this.m_cPwTimeStmpRefGrpBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_cPwColumnLabel
			// 
			this.m_cPwColumnLabel.Location = new System.Drawing.Point(32, 32);
			this.m_cPwColumnLabel.Name = "m_cPwColumnLabel";
			this.m_cPwColumnLabel.Size = new System.Drawing.Size(52, 16);
			this.m_cPwColumnLabel.TabIndex = 0;
			this.m_cPwColumnLabel.Text = "Column:";
			// 
			// m_cPwColumnCmbBox
			// 
			this.m_cPwColumnCmbBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cPwColumnCmbBox.Location = new System.Drawing.Point(85, 27);
			this.m_cPwColumnCmbBox.Name = "m_cPwColumnCmbBox";
			this.m_cPwColumnCmbBox.Size = new System.Drawing.Size(200, 21);
			this.m_cPwColumnCmbBox.Text = "Timestamp";
			this.m_cPwColumnCmbBox.TabIndex = 1;
			this.m_cPwColumnCmbBox.SelectedIndexChanged += new EventHandler(m_cPwColumnCmbBox_SelectedValueChanged);
			// 
			// m_cPwWidthLbl
			// 
			this.m_cPwWidthLbl.Location = new System.Drawing.Point(300, 32);
			this.m_cPwWidthLbl.Name = "m_cPwWidthLbl";
			this.m_cPwWidthLbl.Size = new System.Drawing.Size(40, 13);
			this.m_cPwWidthLbl.TabIndex = 2;
			this.m_cPwWidthLbl.Text = "Width:";
			// 
			// m_cPwWidthdomainUpDown
			// 
			this.m_cPwWidthdomainUpDown.Location = new System.Drawing.Point(344, 28);
			this.m_cPwWidthdomainUpDown.Name = "m_cPwWidthdomainUpDown";
			this.m_cPwWidthdomainUpDown.Size = new System.Drawing.Size(61, 20);
			this.m_cPwWidthdomainUpDown.TabIndex = 3;
			m_cPwWidthdomainUpDown.Minimum = new decimal(1);
			m_cPwWidthdomainUpDown.Maximum = new decimal( 256 );
			m_cPwWidthdomainUpDown.TextChanged += new EventHandler(m_cPwWidthdomainUpDown_TextChanged);
			// 
			// m_cColorGrpBox
			// 
			this.m_cColorGrpBox.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.m_cPwColumnColorCmbBox,
					this.m_cPwSameAsColorCmbBox,
					this.m_cPwSameAsRdBtn,
					this.m_cPwFixedRdBtn});
			this.m_cColorGrpBox.Location = new System.Drawing.Point(32, 86);
			this.m_cColorGrpBox.Name = "m_cColorGrpBox";
			this.m_cColorGrpBox.Size = new System.Drawing.Size(286, 89);
			this.m_cColorGrpBox.TabIndex = 5;
			this.m_cColorGrpBox.TabStop = false;
			this.m_cColorGrpBox.Text = "Color";

			// 
			// m_cPwTimeStmpRefGrpBox 
			// 
			this.m_cPwTimeStmpRefGrpBox .Controls.AddRange(new System.Windows.Forms.Control[] {
					this.m_cPwTimestampCmbBox,
					this.m_cPwFromLbl});
			this.m_cPwTimeStmpRefGrpBox.Location = new System.Drawing.Point(32, 190);
			this.m_cPwTimeStmpRefGrpBox.Name = "m_cPwTimeStmpRefGrpBox";
			this.m_cPwTimeStmpRefGrpBox.Size = new System.Drawing.Size(286, 89);
			this.m_cPwTimeStmpRefGrpBox.TabIndex = 10;
			this.m_cPwTimeStmpRefGrpBox.TabStop = false;
			this.m_cPwTimeStmpRefGrpBox.Text = "Timestamp Reference";
			
			// 
			// m_cShowColumnChkBox
			// 
			this.m_cShowColumnChkBox.Checked = true;
			this.m_cShowColumnChkBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_cShowColumnChkBox.Location = new System.Drawing.Point(300, 56);
			this.m_cShowColumnChkBox.Name = "m_cShowColumnChkBox";
			this.m_cShowColumnChkBox.TabIndex = 4;
			this.m_cShowColumnChkBox.Text = "Show Column";
			this.m_cShowColumnChkBox.CheckStateChanged += new EventHandler(m_cShowColumnChkBox_CheckStateChanged);
			// 
			// m_cPwFixedRdBtn
			// 
			this.m_cPwFixedRdBtn.Checked = true;
			this.m_cPwFixedRdBtn.Location = new System.Drawing.Point(20, 20);
			this.m_cPwFixedRdBtn.Name = "m_cPwFixedRdBtn";
			this.m_cPwFixedRdBtn.Size = new System.Drawing.Size(63, 24);
			this.m_cPwFixedRdBtn.TabIndex = 6;
			this.m_cPwFixedRdBtn.TabStop = true;
			this.m_cPwFixedRdBtn.Text = "Fixed";
			this.m_cPwFixedRdBtn.CheckedChanged += new EventHandler(m_cPwFixedRdBtn_CheckedChanged);
			// 
			// m_cPwColumnColorCmbBox
			// 
			this.m_cPwColumnColorCmbBox.Location = new System.Drawing.Point(95, 20);
			this.m_cPwColumnColorCmbBox.Name = "m_cPwColumnColorCmbBox";
			this.m_cPwColumnColorCmbBox.Size = new System.Drawing.Size(164, 21);
			this.m_cPwColumnColorCmbBox.TabIndex = 7;
			this.m_cPwColumnColorCmbBox.ColorChange += new ColorControl.ColorPickCtrl.ColorButtonEventHandler (m_cPwColumnColorCmbBox_ColorChange);
			// 
			// m_cPwSameAsRdBtn
			// 
			this.m_cPwSameAsRdBtn.Location = new System.Drawing.Point(20, 48);
			this.m_cPwSameAsRdBtn.Name = "m_cPwSameAsRdBtn";
			this.m_cPwSameAsRdBtn.Size = new System.Drawing.Size(76, 24);
			this.m_cPwSameAsRdBtn.TabIndex = 8;
			this.m_cPwSameAsRdBtn.Text = "Same As:";
			this.m_cPwSameAsRdBtn.CheckedChanged += new EventHandler(m_cPwSameAsRdBtn_CheckedChanged);
			// 
			// m_cPwSameAsColorCmbBox
			// 
			this.m_cPwSameAsColorCmbBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cPwSameAsColorCmbBox.Location = new System.Drawing.Point(95, 51);
			this.m_cPwSameAsColorCmbBox.Name = "m_cPwSameAsColorCmbBox";
			this.m_cPwSameAsColorCmbBox.Size = new System.Drawing.Size(164, 21);
			this.m_cPwSameAsColorCmbBox.TabIndex = 9;
			this.m_cPwSameAsColorCmbBox.Enabled = false;
			// 
			// m_cPwFromLbl
			// 
			this.m_cPwFromLbl.Location = new System.Drawing.Point(20, 37);
			this.m_cPwFromLbl.Name = "m_cPwFromLbl";
			this.m_cPwFromLbl.Size = new System.Drawing.Size(55, 23);
			this.m_cPwFromLbl.TabIndex = 11;
			this.m_cPwFromLbl.Text = "From:";
			// 
			// m_cPwTimestampCmbBox
			// 
			this.m_cPwTimestampCmbBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cPwTimestampCmbBox.Location = new System.Drawing.Point(95, 34);
			this.m_cPwTimestampCmbBox.Name = "m_cPwTimestampCmbBox";
			this.m_cPwTimestampCmbBox.Items.AddRange(new object[] {
																	  "Absolute",
																	  "Previous",
																	  "System Trigger",
																	  "Cursor 1 Current Position",
																	  "Cursor 2 Current Position",
																	  "No Change"});
			this.m_cPwTimestampCmbBox.Size = new System.Drawing.Size(164, 21);
			this.m_cPwTimestampCmbBox.TabIndex = 12;
			this.m_cPwTimestampCmbBox.SelectedIndexChanged += new EventHandler(m_cPwTimestampCmbBox_SelectedIndexChanged);
		}

		/// <summary>
		/// Walks up from the page to its TabControl and then to the properties dialog, returning
		/// null while the page is not yet parented.
		/// </summary>
		private PwPropertiesDlg GetParentDlg()
		{
			PwPropertiesDlg dlg = null;
			TabControl parent = null;
			
			parent = (TabControl)this.Parent;
			if ( parent != null)
				dlg = (PwPropertiesDlg)parent.Parent;

			return dlg;
			
		}
		public void SaveColumnPage()
		{
		
			// Pending edits in the controls are flushed into the current column's copy first, so
			// the loop writes them too.
			ControlToSettings();
			for ( int i = 0 ; i < m_aTempColumnList.Count ; i++ )
			{
				PwColumnInfo temp = null;
				temp = (PwColumnInfo)m_aTempColumnList[i];
				PwColumnInfo column = m_objPwColumnSetup.GetColumn(i);
				// Copies the working copy into the setup's column at the same position, matching
				// Copy's use in SetColumnSetup, where the receiver takes the argument's values.
				column.Copy (ref  temp );
			}	
		
		}		
		public void ControlToSettings()
		{
			PwColumnInfo temp  = null;
			int nIndex = 0;

			// Get the current selected  column
			nIndex = m_cPwColumnCmbBox.SelectedIndex;
			// Does nothing when no column is selected (index -1) or the index lies past the
			// working list.
			if ( nIndex >= 0 && nIndex < m_aTempColumnList.Count )
			{
				temp = (PwColumnInfo)m_aTempColumnList[nIndex];
				temp.ColumnColor = m_cPwColumnColorCmbBox.InnerRectColor   ; 
				temp.ColumnName= m_cPwColumnCmbBox.Text  ; 
				temp.SameAsColumn= m_cPwSameAsColorCmbBox.Text  ; 
				// The enum value is the combo position, e.g. "Previous" at index 1.
				temp.TimestampReference = ( PwColumnInfo.TimestampRef )
					m_cPwTimestampCmbBox.SelectedIndex;
				temp.ShowColumn= m_cShowColumnChkBox.Checked   ; 
				temp.FixedColor= m_cPwFixedRdBtn.Checked  ; 
				temp.SameColor= m_cPwSameAsRdBtn.Checked  ; 
				// Width is limited to 1..256 by the up-down control, so the cast to ulong never
				// sees a negative value.
				temp.ColumnWidth = ( ulong )m_cPwWidthdomainUpDown.Value;

			}
		}

		public void SaveSettings()
		{
			PwColumnInfo dest = null;  
			PwColumnInfo temp = null;
			// Uses the working list with the same index, which relies on both lists keeping the
			// length SetColumnSetup gave them.
			int nCount = m_objPwColumnSetup.m_aSelectedColumnInfoList.Count;

			for ( int i = 0  ; i < nCount ; i++ )
			{
				dest = (PwColumnInfo)m_objPwColumnSetup.m_aSelectedColumnInfoList[i];
				temp = (PwColumnInfo)m_aTempColumnList[i];

				// Only the column shown in the controls is refreshed from them; every other column
				// keeps the edits already saved in its copy.
				if ( i == m_cPwColumnCmbBox.SelectedIndex )
				{
				temp.ColumnName= m_cPwColumnCmbBox.Text  ; 
				temp.SameAsColumn= m_cPwSameAsColorCmbBox.Text  ; 
				temp.ColumnColor = m_cPwColumnColorCmbBox.InnerRectColor   ; 
				temp.TimestampReference= ( PwColumnInfo.TimestampRef )
					m_cPwTimestampCmbBox.SelectedIndex;
				temp.ShowColumn= m_cShowColumnChkBox.Checked   ; 
				temp.FixedColor= m_cPwFixedRdBtn.Checked  ; 
				temp.SameColor= m_cPwSameAsRdBtn.Checked  ; 
				temp.ColumnWidth = ( ulong )m_cPwWidthdomainUpDown.Value;
				}
				dest.Copy ( ref  temp );
			}
		}
		public void UserSettingsToControl()
		{
			int nSel = m_cPwColumnCmbBox.SelectedIndex;
			
			if ( nSel >= 0 && nSel < m_aTempColumnList.Count )
			{
				PwColumnInfo temp = null;
				temp = (PwColumnInfo)m_aTempColumnList[nSel];
				if ( temp != null )
				{
					
					m_cPwColumnColorCmbBox.InnerRectColor = temp.ColumnColor;
					// Setting these controls raises their change handlers, which enable the Apply
					// button even though nothing was edited.
					m_cPwTimestampCmbBox.SelectedIndex = (int)temp.TimestampReference;
					m_cShowColumnChkBox.Checked=temp.ShowColumn;
					// NumericUpDown rejects values outside 1..256 with an exception, so a stored
					// width must stay in that range.
					m_cPwWidthdomainUpDown.Value=temp.ColumnWidth;
					
					// The radio buttons are set last because their handlers call
					// ControlToSettings, which reads every control back into this same copy; the
					// same-as item is selected first so that read-back sees it.
					if (temp.FixedColor == true)
						m_cPwFixedRdBtn.Checked = true;
					else
					{
						m_cPwSameAsColorCmbBox.SelectedItem = temp.SameAsColumn;
						m_cPwSameAsRdBtn.Checked = true;
					}
				}
				
			}


		}
		public void SetColumnSetup( ref PwColumnSetup p_objPwColumnSetup ,
			int p_nSelectedIndex)
		{
			m_objPwColumnSetup = p_objPwColumnSetup;

			// Each selected column gets its own PwColumnInfo copy, so edits on this page do not
			// reach the setup until saved.
			m_aTempColumnList = new ArrayList();   
			// Put Selected column into the combo box
			int nCount = m_objPwColumnSetup.m_aSelectedColumnInfoList.Count;
			PwColumnInfo column = null;
			for ( int i = 0 ; i < nCount ; i++ )
			{
				column = (PwColumnInfo)m_objPwColumnSetup.m_aSelectedColumnInfoList[i];
				m_cPwColumnCmbBox.Items.Add(column.ColumnName);
				m_cPwSameAsColorCmbBox.Items.Add(column.SameAsColumn);
				
				PwColumnInfo temp = null;
				temp = new PwColumnInfo ();
				temp.Copy( ref column );
				m_aTempColumnList.Add( temp);
			}

			// Show selected column
			if ( m_objPwColumnSetup.m_aShownColumnInfoList.Count > 0 )
			{
				// p_nSelectedIndex indexes the shown list when it has entries and the selected
				// list otherwise.
				column = ( PwColumnInfo )
					m_objPwColumnSetup.m_aShownColumnInfoList[ p_nSelectedIndex ];
			}
			else if ( m_objPwColumnSetup.m_aSelectedColumnInfoList.Count > 0  )
			{
				column = ( PwColumnInfo )
				m_objPwColumnSetup.m_aSelectedColumnInfoList[ p_nSelectedIndex ];
			}
			
			if ( column != null && column.ColumnName != null)
			{
				// Selecting the item raises SelectedIndexChanged, which fills the same-as list and
				// loads this column into the controls.
				m_cPwColumnCmbBox.SelectedItem = column.ColumnName ;			
			}


		}


		private void UpdateColumnList()
		{
			int nCount = 0;

			nCount = m_aTempColumnList.Count;
			// Rebuilds the same-as choices from every other column; e.g. with columns Timestamp,
			// Data, Address and Data selected, the list becomes Timestamp, Address.
			if ( m_cPwSameAsColorCmbBox.Items.Count != 0 )
				m_cPwSameAsColorCmbBox.Items.Clear();

			
			for ( int i = 0 ; i < nCount; i++)
			{
				PwColumnInfo column = ( PwColumnInfo)
					m_aTempColumnList[i];

				if ( column != null )
				{
					// With a DropDownList style, Text is the currently selected column name.
					if ( m_cPwColumnCmbBox.Text  != column.ColumnName )
					{
						m_cPwSameAsColorCmbBox.Items.Add(
							column.ColumnName);
					}
				}

			}
			if ( nCount != 0 && m_cPwSameAsColorCmbBox.Items.Count != 0 )
			{
				// Make the first item as default
				m_cPwSameAsColorCmbBox.SelectedIndex = 0;
			}
				
		
		}
		// Used to convert back  color to uint32 format for color conversion
		private UInt64 ConverColorToUlong( System.Drawing.Color p_objBkColor)
		{
			byte r,g,b;
				
			r = p_objBkColor.R ;
			g = p_objBkColor.G ;
			b = p_objBkColor.B ;
				
			// Packs red into the low byte, green into the next and blue into bits 16-23; e.g.
			// R=0x12, G=0x34, B=0x56 gives 0x563412.
			int addr = r | ( g << 8 ) | ( b << 16 );
			UInt64 out2 = System.Convert.ToUInt64( addr);

			return out2 ;
		}

		private void m_cPwSameAsColorCmbBox_SelectedValueChanged(object sender, System.EventArgs e)
		{
			PwPropertiesDlg dlg = null;
			PwColumnInfo column = null;
			int nCount = 0;

			int i = 0;
			dlg = GetParentDlg();
			if ( dlg != null )
				dlg.SetApplyButton ( true );

			// Looks up the chosen name in the setup's list, not in the working copies, and shows
			// that column's colour in the colour picker.
			nCount = m_objPwColumnSetup.m_aSelectedColumnInfoList.Count;
			for ( i = 0 ; i < nCount  ; i++ )
			{
				if ( i < m_objPwColumnSetup.m_aSelectedColumnInfoList.Count )
				{
					if ( String.CompareOrdinal ( m_cPwSameAsColorCmbBox.SelectedItem.ToString (), 
						((PwColumnInfo)m_objPwColumnSetup.m_aSelectedColumnInfoList [i]).ColumnName) == 0 )
					{
						column = (PwColumnInfo)m_objPwColumnSetup.m_aSelectedColumnInfoList[i];
						this.m_cPwColumnColorCmbBox.InnerRectColor = column.ColumnColor ;
					}			
				}					
			}	

		}

		private void m_cPwFixedRdBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( m_cPwFixedRdBtn.Checked == true)
			{
				m_cPwColumnColorCmbBox.Enabled = true;
				m_cPwSameAsColorCmbBox.Enabled = false;
			}
			else
			{
				m_cPwColumnColorCmbBox.Enabled = false;				
				// The same-as handler is attached here and detached when Same As is unchecked, so
				// picking a same-as column copies its colour only while that choice is active.
				m_cPwSameAsColorCmbBox.SelectedIndexChanged += new System.EventHandler(this.m_cPwSameAsColorCmbBox_SelectedValueChanged);		
			}

			PwPropertiesDlg dlg = null;
			dlg = GetParentDlg();
			if ( dlg != null )
				dlg.SetApplyButton ( true );

			// Saves the new colour mode into the current column's copy.
			ControlToSettings();	

		}

		private void m_cPwTimestampCmbBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Check for any changes
			PwPropertiesDlg dlg = null;
			dlg = GetParentDlg();
			if ( dlg != null )
			{
				dlg.SetApplyButton ( true );
				// The stored index is updated only when the page sits in a dialog.
				m_nTimeStampReference = m_cPwTimestampCmbBox.SelectedIndex ;
			
			}
		
		}

		private void m_cPwSameAsRdBtn_CheckedChanged(object sender, System.EventArgs e)
		{

			PwPropertiesDlg dlg = null;
			dlg = GetParentDlg();
			if ( dlg != null )
				dlg.SetApplyButton ( true );


			if ( m_cPwSameAsRdBtn.Checked == true )
			{
				m_cPwColumnColorCmbBox.Enabled = false;
				m_cPwSameAsColorCmbBox.Enabled = true;	
			}
			else
			{
				m_cPwColumnColorCmbBox.Enabled = true;
				m_cPwSameAsColorCmbBox.SelectedIndexChanged -= new System.EventHandler(this.m_cPwSameAsColorCmbBox_SelectedValueChanged);	
			}
			
			ControlToSettings();
			
		}

		/// <summary>
		/// Only enables Apply; the new width reaches the working copy when ControlToSettings or
		/// SaveSettings next runs.
		/// </summary>
		private void m_cPwWidthdomainUpDown_TextChanged(object sender, System.EventArgs e)
		{
			// Check for any changes
			PwPropertiesDlg dlg = null;
			dlg = GetParentDlg();
			if ( dlg != null )
				dlg.SetApplyButton ( true );		
		}

		private void m_cPwColumnCmbBox_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// Check for any changes 
			PwPropertiesDlg dlg = null;
			
			dlg = GetParentDlg();
			// The same-as list is rebuilt before loading the column so that the column's saved
			// same-as name can be selected in it.
			UpdateColumnList ();
			UserSettingsToControl();
			if ( dlg != null )
				dlg.SetApplyButton ( true );

			// The timestamp reference group is shown only for the column named "Timestamp".
			if ( m_cPwColumnCmbBox.Text != "Timestamp")
				m_cPwTimeStmpRefGrpBox.Hide();
			else
				m_cPwTimeStmpRefGrpBox.Show();

		}

		private void m_cShowColumnChkBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Check for any changes
			PwPropertiesDlg dlg = null;
			dlg = GetParentDlg();
			if ( dlg != null )
				dlg.SetApplyButton ( true );
		}

		private void m_cPwColumnColorCmbBox_ColorChange(object sender, 
			ColorControl.ColorPickCtrl.ColorButtonEventHandlerArgs e)
		{
			// Check for any changes
			PwPropertiesDlg dlg = null;
			dlg = GetParentDlg();
			if ( dlg != null )
				dlg.SetApplyButton ( true );	
			ControlToSettings();	

		}

		public void m_cPwColumnCmbBox_Click(object sender, System.EventArgs e)
		{
			// Before the selection changes, the same-as combo is disabled and the current column's
			// edits are saved into its copy.
			m_cPwSameAsColorCmbBox.Enabled = false; 
			ControlToSettings ();
		}

		public void m_cPwSameAsColorCmbBox_Click(object sender, System.EventArgs e)
		{
			ControlToSettings ();
		}

		/// <summary>
		/// Write-only; sets the timestamp reference index kept by the page, which otherwise starts
		/// at 1.
		/// </summary>
		public int SetDefaultTimeStampOption
		{
			set{m_nTimeStampReference = value; }
		}
	}
}
