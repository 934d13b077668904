/*
 * Presents a modal "Go To" chooser that lists either the graph's marks or its series and records
 * which one the user picked. Initialize must be called first: it stores the series and marks
 * managers and the acquisition-data flag, then InitControls builds one display string per series
 * and fills the list with marks. The two radio buttons swap the list between marks and series, and
 * every selection change runs GetSelection, which copies the choice into fields that the caller
 * reads through the public properties after the dialog closes. Go To and double-click only accept
 * a choice when acquisition data is available.
 */
using System; 
using System.Drawing; 
using System.Collections; 
using System.ComponentModel; 
using System.Windows.Forms; 
using CommLib; 
using GraphWindow.Model; 
namespace GraphWindow.Dialogs 
{ 
	/// <summary>
	/// Derives from CmImpalaDialog, so base dialog behaviour comes from CommLib; this class adds
	/// only the list logic.
	/// </summary>
	public class GwGotoDlg : CommLib.Dialogs.CmImpalaDialog 
	{ 
		private System.Windows.Forms.Label label1; 
		private System.Windows.Forms.Label label2; 
		private System.Windows.Forms.ListBox m_cGotoListBox; 
		private System.Windows.Forms.Button m_cGoToButton; 
		private System.Windows.Forms.Button m_cCancelButton; 
		private System.Windows.Forms.Button m_cHelpButton; 
		private System.Windows.Forms.RadioButton m_cMarkRadioButton; 
		private System.Windows.Forms.RadioButton m_cSeriesRadioButton; 
		private string m_strMarkName = ""; 
		/// <summary>
		/// Stays -1 until a mark row is selected, so a caller can tell that no mark was chosen.
		/// </summary>
		private int m_nSelectedMarkId = -1; 
		private int m_nSelectedSeriesIndex = -1; 
		private GwSeriesManager m_objGwSeriesManager = null; 
		private GwMarksManager m_objGwMarksManager = null; 
		/// <summary>
		/// Y coordinate of the last mouse press in the list, saved by MouseDown and read by
		/// DoubleClick.
		/// </summary>
		private int m_nMouseClickHeight = 0; 
		/// <summary>
		/// When false, Go To stays disabled and neither the button nor a double-click returns OK.
		/// </summary>
		private bool m_bIsAcqDataAvaialble = false; 
		/// <summary>
		/// Holds one display string per series, in the series manager's order, so a list row index
		/// equals the series index.
		/// </summary>
		private ArrayList m_SeriesList = new ArrayList(); 
		/// <summary>
		/// Parallel to the mark rows in the list box: element k holds the MarkId of row k, so
		/// GetSelection can map a row back to its mark.
		/// </summary>
		private int[] m_anMarkIds = null; 
       
     private System.ComponentModel.Container components = null; 
    
      
      public GwGotoDlg() 
      { 
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent(); 
      } 
    
      
       /// <summary>
       /// Clean up any resources being used.
       /// </summary>
       protected override void Dispose( bool disposing )
       {
          // Designer components are released only on an explicit Dispose, not from finalization.
          if( disposing )
          {
             if(components != null)
             {
                components.Dispose();
             }
          }
          base.Dispose( disposing );
       }
    
      
       #region Windows Form Designer generated code
       /// <summary>
       /// Required method for Designer support - do not modify
       /// the contents of this method with the code editor.
       /// </summary>
       private void InitializeComponent()
       {
          this.m_cGotoListBox = new System.Windows.Forms.ListBox(); 
          this.m_cGoToButton = new System.Windows.Forms.Button(); 
          this.m_cCancelButton = new System.Windows.Forms.Button(); 
          this.m_cHelpButton = new System.Windows.Forms.Button(); 
          this.label1 = new System.Windows.Forms.Label(); 
          this.label2 = new System.Windows.Forms.Label(); 
          this.m_cMarkRadioButton = new System.Windows.Forms.RadioButton(); 
          this.m_cSeriesRadioButton = new System.Windows.Forms.RadioButton(); 
          this.SuspendLayout(); 
          // 
          // m_cGotoListBox 
          // 
          this.m_cGotoListBox.HorizontalScrollbar = true; 
          this.m_cGotoListBox.Location = new System.Drawing.Point(96, 32); 
          this.m_cGotoListBox.Name = "m_cGotoListBox"; 
          this.m_cGotoListBox.Size = new System.Drawing.Size(172, 121); 
          this.m_cGotoListBox.TabIndex = 0; 
          this.m_cGotoListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_cGotoListBox_MouseDown); 
          this.m_cGotoListBox.DoubleClick += new System.EventHandler(this.m_cGotoListBox_DoubleClick); 
          this.m_cGotoListBox.SelectedIndexChanged += new System.EventHandler(this.m_cGotoListBox_SelectedIndexChanged); 
          // 
          // m_cGoToButton 
          // 
          this.m_cGoToButton.DialogResult = System.Windows.Forms.DialogResult.OK; 
          this.m_cGoToButton.Location = new System.Drawing.Point(8, 168); 
          this.m_cGoToButton.Name = "m_cGoToButton"; 
          this.m_cGoToButton.TabIndex = 1; 
          this.m_cGoToButton.Text = "Go To"; 
          this.m_cGoToButton.Click += new System.EventHandler(this.m_cGoToButton_Click); 
          // 
          // m_cCancelButton 
          // 
          this.m_cCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel; 
          this.m_cCancelButton.Location = new System.Drawing.Point(96, 168); 
          this.m_cCancelButton.Name = "m_cCancelButton"; 
          this.m_cCancelButton.TabIndex = 2; 
          this.m_cCancelButton.Text = "Cancel"; 
          this.m_cCancelButton.Click += new System.EventHandler(this.m_cCancelButton_Click); 
          // 
          // m_cHelpButton 
          // 
          this.m_cHelpButton.Location = new System.Drawing.Point(192, 168); 
          this.m_cHelpButton.Name = "m_cHelpButton"; 
          this.m_cHelpButton.TabIndex = 3; 
          this.m_cHelpButton.Text = "Help"; 
          this.m_cHelpButton.Click += new System.EventHandler(this.m_cHelpButton_Click); 
          // 
          // label1 
          // 
          this.label1.Location = new System.Drawing.Point(8, 16); 
          this.label1.Name = "label1"; 
          this.label1.Size = new System.Drawing.Size(80, 16); 
          this.label1.TabIndex = 4; 
          this.label1.Text = "Go to What:"; 
          // 
          // label2 
          // 
          this.label2.Location = new System.Drawing.Point(94, 16); 
          this.label2.Name = "label2"; 
          this.label2.Size = new System.Drawing.Size(80, 16); 
          this.label2.TabIndex = 5; 
          this.label2.Text = "Select Mark:"; 
          // 
          // m_cMarkRadioButton 
          // 
          this.m_cMarkRadioButton.Checked = true; 
          this.m_cMarkRadioButton.Location = new System.Drawing.Point(16, 32); 
          this.m_cMarkRadioButton.Name = "m_cMarkRadioButton"; 
          this.m_cMarkRadioButton.Size = new System.Drawing.Size(48, 16); 
          this.m_cMarkRadioButton.TabIndex = 6; 
          this.m_cMarkRadioButton.TabStop = true; 
          this.m_cMarkRadioButton.Text = "Mark"; 
          this.m_cMarkRadioButton.CheckedChanged += new System.EventHandler(this.m_cMarkRadioButton_CheckedChanged); 
          // 
          // m_cSeriesRadioButton 
          // 
          this.m_cSeriesRadioButton.Location = new System.Drawing.Point(16, 48); 
          this.m_cSeriesRadioButton.Name = "m_cSeriesRadioButton"; 
          this.m_cSeriesRadioButton.Size = new System.Drawing.Size(56, 16); 
          this.m_cSeriesRadioButton.TabIndex = 7; 
          this.m_cSeriesRadioButton.Text = "Series"; 
          this.m_cSeriesRadioButton.Click += new System.EventHandler(this.m_cSeriesRadioButton_Click); 
          // 
          // GwGotoDlg 
          // 
          this.AcceptButton = this.m_cGoToButton; 
          this.AutoScaleBaseSize = new System.Drawing.Size(5, 13); 
          this.CancelButton = this.m_cCancelButton; 
          this.ClientSize = new System.Drawing.Size(281, 197); 
          this.Controls.AddRange(new System.Windows.Forms.Control[] { 
																		this.m_cSeriesRadioButton, 
																		this.m_cMarkRadioButton, 
																		this.label2, 
																		this.label1, 
																		this.m_cHelpButton, 
																		this.m_cCancelButton, 
																		this.m_cGoToButton, 
																		this.m_cGotoListBox}); 
          this.Name = "GwGotoDlg"; 
          this.Text = "Go To"; 
          this.ResumeLayout(false); 
       } 
       #endregion 
    
       public string SelectedMarkName 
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
    
       public int SelectedSeriesIndex 
       { 
          get 
          { 
             return m_nSelectedSeriesIndex; 
          } 
          set 
          { 
             m_nSelectedSeriesIndex = value; 
          } 
       } 
    
       /// <summary>
       /// True means the Mark radio button is checked (mark mode); false means series mode.
       /// </summary>
       public bool MarkOrSeriesSelected 
       { 
          get 
          { 
             return m_cMarkRadioButton.Checked; 
          } 
       } 
    
       /// <summary>
       /// Reads both managers, so it throws if Initialize has not stored them.
       /// </summary>
       private void InitControls() 
       { 
          string strXaxisInstrumentName = ""; 
          string strXaxisFilterName = ""; 
          string strYaxisFilterName = ""; 
          string strYaxisInstrumentName = ""; 
          string strXaxisFileName = ""; 
          string strYAxisFileName = ""; 
       
          // Builds each label from file, instrument and filter names joined with colons, e.g. file
          // "F1", instrument "I", filter "T" gives "F1:I:T". That prefix is used only for an axis
          // of type Groups.
          for (int i = 0; i < m_objGwSeriesManager.GetSeriesCount(); i++) 
          { 
             GwSeries objSeries = m_objGwSeriesManager.GetSeries(i); 
             strXaxisInstrumentName = objSeries.XAxisInstrumentName; 
             strXaxisFilterName = objSeries.XaxisFilterName; 
             strYaxisFilterName = objSeries.YaxisFilterName; 
             strYaxisInstrumentName = objSeries.YAxisInstrumentName; 
             strXaxisFileName = objSeries.XAxisFileName; 
             strYAxisFileName = objSeries.YAxisFileName; 
          
             // The filter is appended after the instrument, and the file is then placed in front.
             // Either part is skipped when it is empty.
             if (strXaxisFilterName != "") 
             { 
                strXaxisInstrumentName = strXaxisInstrumentName + ":" + strXaxisFilterName; 
             } 
          
             if (strXaxisFileName != "") 
             { 
                strXaxisInstrumentName = strXaxisFileName + ":" + strXaxisInstrumentName; 
             } 
          
             if (strYaxisFilterName != "") 
             { 
                strYaxisInstrumentName = strYaxisInstrumentName + ":" + strYaxisFilterName; 
             } 
          
             if (strYAxisFileName != "") 
             { 
                strYaxisInstrumentName = strYAxisFileName + ":" + strYaxisInstrumentName; 
             } 
          
             // The four branches together cover every combination, so each series adds exactly one
             // entry. A Groups axis shows "prefix:group", any other axis shows only its group
             // name, e.g. "F1:I:T:GA vs.GB". There is no space after "vs.".
             if (objSeries.XAxisInfo == AxisType.Groups && objSeries.YAxisInfo == AxisType.Groups) 
             { 
                m_SeriesList.Add(strXaxisInstrumentName 
                   + ":" + objSeries.XAxisGroupName + " vs." 
                   + strYaxisInstrumentName 
                   + ":" + objSeries.YAxisGroupName); 
             } 
             else if (objSeries.XAxisInfo != AxisType.Groups && objSeries.YAxisInfo == AxisType.Groups) 
             { 
                m_SeriesList.Add(objSeries.XAxisGroupName + " vs." 
                   + strYaxisInstrumentName + ":" 
                   + objSeries.YAxisGroupName); 
             } 
             else if (objSeries.XAxisInfo == AxisType.Groups && objSeries.YAxisInfo != AxisType.Groups) 
             { 
                m_SeriesList.Add(strXaxisInstrumentName + ":" + objSeries.XAxisGroupName 
                   + " vs." + objSeries.YAxisGroupName); 
             } 
             else if (objSeries.XAxisInfo != AxisType.Groups && objSeries.YAxisInfo != AxisType.Groups) 
             { 
                m_SeriesList.Add(objSeries.XAxisGroupName + " vs." + objSeries.YAxisGroupName); 
             } 
          } 
       
          // This first setting can be overridden below. With 0 marks, 2 series and data available,
          // it turns Go To off, and then the series check turns it back on.
          if (m_objGwMarksManager.GetMarkCount() > 0 && true == m_bIsAcqDataAvaialble) 
             m_cGoToButton.Enabled = true; 
          else 
             m_cGoToButton.Enabled = false; 
       
          // Marks are loaded only when at least one series exists and data is available. With no
          // series, Go To ends up disabled whatever the mark count.
          if (m_objGwSeriesManager.GetSeriesCount() > 0) 
          { 
             m_cGotoListBox.Items.Clear(); 
             if (true == m_bIsAcqDataAvaialble) 
             { 
                UpdateMark(); 
                m_cGoToButton.Enabled = true; 
             } 
          } 
          else 
             m_cGoToButton.Enabled = false; 
       } 
    
       /// <summary>
       /// To initialize GOTO dialog
       /// </summary>
       /// <param name="p_objGwSeriesManager">
       /// Series Manager containing current session's data
       /// </param>
       /// <param name="p_objGwMarksManager">
       /// Mark Manager containing current session's data
       /// </param>
       public void Initialize(ref GwSeriesManager p_objGwSeriesManager, 
          ref GwMarksManager p_objGwMarksManager,bool p_bIsAcqDataAvaialble) 
       { 
          m_objGwSeriesManager = p_objGwSeriesManager; 
          m_objGwMarksManager = p_objGwMarksManager; 
          m_bIsAcqDataAvaialble = p_bIsAcqDataAvaialble; 
          // Must run after the three fields are set, because InitControls reads them.
          InitControls(); 
       } 
    
       /// <summary>
       /// Runs whenever the Mark button's checked state changes, including when it becomes
       /// unchecked because Series was picked. In that case the Series Click handler clears and
       /// refills the list afterwards.
       /// </summary>
       private void m_cMarkRadioButton_CheckedChanged(object sender, System.EventArgs e) 
       { 
          m_cGotoListBox.Items.Clear(); 
          m_cGotoListBox.HorizontalExtent = 0; 
          label2.Text = "Select Mark:"; 
          // Guards against a state change before Initialize. Only the series manager is checked,
          // so the marks manager is assumed to be set alongside it.
          if (m_objGwSeriesManager != null) 
          { 
             if (m_objGwSeriesManager.GetSeriesCount() > 0) 
             { 
                UpdateMark(); 
             } 
             if (m_objGwMarksManager.GetMarkCount() > 0 && true == m_bIsAcqDataAvaialble) 
             { 
                m_cGoToButton.Enabled = true; 
             } 
             else 
                m_cGoToButton.Enabled = false; 
          
          } 
       } 
    
       /// <summary>
       /// To update the mark list
       /// </summary>
       public void UpdateMark() 
       { 
          // Fills the list with marks grouped by type in a fixed order: system triggers, module
          // triggers, module begin/end, cursor, then user marks. Each Add method rescans all marks
          // and takes only its own type. Both callers clear the list first, so row numbers start
          // at 0 and match the id array.
          int l_nMarkCount = 0; 
          if (m_objGwMarksManager != null) 
          { 
             l_nMarkCount = m_objGwMarksManager.GetMarkCount(); 
             if (l_nMarkCount != 0) 
             { 
                // With zero marks the array is not reallocated, but no Add method then writes to
                // it.
                m_anMarkIds = new int[l_nMarkCount]; 
             } 
             // system marks will go into list box first 
             AddSystemMarks(l_nMarkCount); 
          
             // module trigger marks neede to be go here 
             AddModuleTriggerMarks(l_nMarkCount); 
             // module begin end marks go after module marks 
             AddModuleBeginEndMarks(l_nMarkCount); 
             // cursor marks go in next 
             AddCursorMarks(l_nMarkCount); 
          
             // user defined marks go in last 
             AddUserDefinedMarks(l_nMarkCount); 
          
          } 
          // select the first mark item in m_cGotoListBox 
          if (m_cGotoListBox.Items.Count > 0) 
          { 
             // Setting the index raises SelectedIndexChanged, so GetSelection records the first
             // mark as the default choice.
             m_cGotoListBox.SelectedIndex = 0; 
          } 
       } 
    
       /// <summary>
       /// To update system marks
       /// </summary>
       public void AddSystemMarks(int l_nMarkCount) 
       { 
          // Each matching mark is added as a row. Its id is stored at that row's index (Count - 1
          // after the Add), which keeps m_anMarkIds aligned with the list rows.
          for (int j = 0; j < l_nMarkCount; j++) 
          { 
             GwMark objGwMark = m_objGwMarksManager.GetMark(j); 
             if (Marks.MarkTypes.System_Trigger == objGwMark.Type) 
             { 
                m_cGotoListBox.Items.Add(objGwMark.MarkName); 
                m_anMarkIds[m_cGotoListBox.Items.Count - 1] = objGwMark.MarkId; 
             } 
          } 
       } 
    
       /// <summary>
       /// To update module trigger marks
       /// </summary>
       public void AddModuleTriggerMarks(int l_nMarkCount) 
       { 
          for (int j = 0; j < l_nMarkCount; j++) 
          { 
             GwMark objGwMark = m_objGwMarksManager.GetMark(j); 
             if (Marks.MarkTypes.Module_Trigger == objGwMark.Type) 
             { 
                m_cGotoListBox.Items.Add(objGwMark.MarkName); 
                m_anMarkIds[m_cGotoListBox.Items.Count - 1] = objGwMark.MarkId; 
             } 
          } 
       } 
    
       /// <summary>
       /// To update module begin end marks
       /// </summary>
       public void AddModuleBeginEndMarks(int l_nMarkCount) 
       { 
          for (int j = 0; j < l_nMarkCount; j++) 
          { 
             GwMark objGwMark = m_objGwMarksManager.GetMark(j); 
             if (Marks.MarkTypes.Module_Begin == objGwMark.Type 
                || Marks.MarkTypes.Module_End == objGwMark.Type) 
             { 
                m_cGotoListBox.Items.Add(objGwMark.MarkName); 
                m_anMarkIds[m_cGotoListBox.Items.Count - 1] = objGwMark.MarkId; 
             } 
          } 
       } 
    
       /// <summary>
       /// To update cursort marks
       /// </summary>
       public void AddCursorMarks(int l_nMarkCount) 
       { 
          for (int j = 0; j < l_nMarkCount; j++) 
          { 
             GwMark objGwMark = m_objGwMarksManager.GetMark(j); 
             if (Marks.MarkTypes.Cursor == objGwMark.Type) 
             { 
                m_cGotoListBox.Items.Add(objGwMark.MarkName); 
                m_anMarkIds[m_cGotoListBox.Items.Count - 1] = objGwMark.MarkId; 
             } 
          } 
       } 
    
       /// <summary>
       /// To update user defined marks
       /// </summary>
       public void AddUserDefinedMarks(int l_nMarkCount) 
       { 
          for (int j = 0; j < l_nMarkCount; j++) 
          { 
             GwMark objGwMark = m_objGwMarksManager.GetMark(j); 
             if (Marks.MarkTypes.Mark == objGwMark.Type) 
             { 
                m_cGotoListBox.Items.Add(objGwMark.MarkName); 
                m_anMarkIds[m_cGotoListBox.Items.Count - 1] = objGwMark.MarkId; 
             } 
          } 
       } 
    
       /// <summary>
       /// Switches to series mode. The list is filled from the labels cached in m_SeriesList, so
       /// the managers are not read again apart from the series count.
       /// </summary>
       private void m_cSeriesRadioButton_Click(object sender, System.EventArgs e) 
       { 
          m_cGotoListBox.Items.Clear(); 
          // Resetting HorizontalExtent stops the horizontal scrollbar range from carrying over
          // from the previous contents.
          m_cGotoListBox.HorizontalExtent = 0; 
          label2.Text = "Select Series:"; 
          if (m_objGwSeriesManager.GetSeriesCount() > 0 && true == m_bIsAcqDataAvaialble) 
             m_cGoToButton.Enabled = true; 
          else 
             m_cGoToButton.Enabled = false; 
       
          IEnumerator myEnumerator = m_SeriesList.GetEnumerator(); 
          while (myEnumerator.MoveNext()) 
             m_cGotoListBox.Items.Add(myEnumerator.Current); 
       
          // Right after refilling, no row is selected, so this call changes nothing. The choice is
          // recorded when SelectedIndex is set to 0 below, which raises SelectedIndexChanged.
          GetSelection(); 
          if (m_cGotoListBox.Items.Count > 0) 
          { 
             m_cGotoListBox.SelectedIndex = 0; 
          } 
       } 
    
       private void m_cCancelButton_Click(object sender, System.EventArgs e) 
       { 
          Close(); 
       } 
    
       private void m_cHelpButton_Click(object sender, System.EventArgs e) 
       { 
          // Opens the help topic for this dialog through the model's help helper.
          GraphWindow.Model.HelpTopic.ShowHelpTopic(CommLib.Enums.HelpId.OVR_Graph_window_Go_To_dialog_box); 
       } 
    
       /// <summary>
       /// The designer also gives this button DialogResult OK. The handler sets OK and closes only
       /// when data is available.
       /// </summary>
       private void m_cGoToButton_Click(object sender, System.EventArgs e) 
       { 
          if (true == m_bIsAcqDataAvaialble) 
          { 
             DialogResult = DialogResult.OK; 
             Close(); 
          } 
       } 
    
       private void m_cGotoListBox_SelectedIndexChanged(object sender, System.EventArgs e) 
       { 
          GetSelection(); 
       } 
    
       private void GetSelection() 
       { 
          // SelectedIndex is -1 when no row is selected, and nothing is recorded in that case.
          int nIndex = m_cGotoListBox.SelectedIndex; 
          if (-1 != nIndex) 
          { 
             if (true == MarkOrSeriesSelected) 
             { 
                m_strMarkName = m_cGotoListBox.SelectedItem.ToString(); 
                // Mark mode relies on m_anMarkIds being aligned with the rows, which UpdateMark
                // sets up.
                m_nSelectedMarkId = m_anMarkIds[nIndex]; 
             } 
             else 
             { 
                // In series mode, row index equals series index because m_SeriesList holds one
                // label per series, in order.
                SelectedSeriesIndex = nIndex; 
             } 
          } 
       } 
    
       private void m_cGotoListBox_DoubleClick(object sender, System.EventArgs e) 
       { 
          int nListBoxItemsCount = m_cGotoListBox.Items.Count; 
       
          // Items fill the list from the top, so their combined height marks where the last row
          // ends. With ItemHeight 13 and 3 items, a double-click with the press at Y=50 (not below
          // 39) is treated as a click on blank space and ignored.
          int nactualLBHeight = m_cGotoListBox.ItemHeight * nListBoxItemsCount; 
          if (m_nMouseClickHeight < nactualLBHeight && true == m_bIsAcqDataAvaialble && 
             null != m_cGotoListBox.SelectedItem && m_cGotoListBox.Items.Count > 0) 
          { 
             GetSelection(); 
             DialogResult = DialogResult.OK; 
             Close(); 
          } 
       } 
    
       private void m_cGotoListBox_MouseDown(object sender,
          System.Windows.Forms.MouseEventArgs e) 
       { 
          // Saved so DoubleClick can tell whether the press landed on an item or on empty space
          // below the items.
          m_nMouseClickHeight = e.Y; 
       } 

    } 
} 
