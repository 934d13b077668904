/*
 * Shows the first page of a graph-window wizard: a list of data sources built from the instrument
 * manager, plus 'Data from' and 'No data' radio buttons. The page turns the parent wizard's Next
 * button on or off to match the radio choice and the selection. It remembers the last selected
 * row, so switching back to 'Data from' restores it. Adding a data source rebuilds the list and
 * selects the row at the old item count, and a double click on a filled row goes straight to the
 * next step.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using CommLib;
using CommLib.Model;
using CommLib.Dialogs;
using Zalrotor.LogicAnalyzer;
using Zalrotor.LogicAnalyzer.TpiNet;
using GraphWindow.Model;
using static GraphWindow.Model.HelpTopic;
namespace GraphWindow.Dialogs
{
    /// <summary>
    /// Summary description for GwDataSourcePage.
    /// </summary>
    /// 

    public class GwDataSourcePage : CmWizardPage
    {
        public string SelectedDataSource
        {
            get
            {
                return m_sSelectedDataSource;
            }
            set
            {
                m_sSelectedDataSource = value;
            }
        }

        /// <summary>
        /// Y position of the last mouse press in the list, used by the double-click handler to
        /// ignore clicks below the last row.
        /// </summary>
        private int m_nMouseHeight = 0;
        private System.Windows.Forms.ListBox m_cDataSourceListBox;
        private System.Windows.Forms.Button m_cAddDataSrcBtn;
        private System.Windows.Forms.Label m_cDisplayMsgLbl;
        private System.Windows.Forms.RadioButton m_cNoDataRdBtn;
        private System.Windows.Forms.RadioButton m_cDataFromRdBtn;
        private System.Windows.Forms.Label m_cPwDataSrcPageLbl;
        private System.Windows.Forms.PictureBox m_cAddDataSourcePicBox;
        private System.ComponentModel.IContainer components = null;
        private string m_sSelectedDataSource = null;    
        /// <summary>
        /// Row to restore when 'Data from' is checked again; SelectedIndexChanged updates it except
        /// while 'No data' is checked.
        /// </summary>
        private int m_bPrevSelectedDataSourceIndex = 0;   
        /// <summary>
        /// Item counts before and after a rebuild; when the new count is larger, the row at the old
        /// count is selected.
        /// </summary>
        int l_nNewInstCount = 0;
        int l_nOldInstCount = 0;
        public GwDataSourcePage()
        {
            InitializeComponent();
		    
            //get the no of instruments in the box before 
		    l_nOldInstCount = m_cDataSourceListBox.Items.Count;

            // The list is new and empty here, so the old count is 0 and a non-empty rebuilt list
            // gets row 0 selected.
            UpdateDataSources();

		    l_nNewInstCount = m_cDataSourceListBox.Items.Count;

            //default select the new instrument
		    if(l_nOldInstCount >= 0 && l_nOldInstCount < l_nNewInstCount) 
		    {
                this.m_cDataSourceListBox.SelectedIndex = l_nOldInstCount;
		    }
        }

        /// <summary>
        /// Update the dataSource Listbox
        /// </summary>
        /// 
        private void UpdateDataSources()
        {
            //Clear the default values
            this.m_cDataSourceListBox.Items.Clear();

            // Rebuilds from scratch: each instrument row is followed by its filter rows, e.g.
            // 'Lab', 'Lab: F1', 'Lab: F2', each prefixed with 'file: ' for a read-only instrument.
            // The axis wizard's Next step rebuilds this text to find the instrument, so both
            // formats must stay in step.
            int m_nInstrumentCount = GwInstrumentManager.GetGwInstrumentManager().InstrumentCount;

            // Only the count of this list is used, for the trace.
            ArrayList l_objDataSourcesDefList = PluginSupport.System.DataSources;

            
            Trace.WriteLine("Data Source List Count:" + l_objDataSourcesDefList.Count);


            // Row 0 is selected and the saved index reset only when at least one instrument
            // exists; otherwise the list is left empty with no selection.
            if (m_nInstrumentCount > 0)
            {
                for (int l_nInstIndex = 0; l_nInstIndex < m_nInstrumentCount; l_nInstIndex++)
                {
                    CmInstrument l_objInstrument = GwInstrumentManager.GetGwInstrumentManager().GetInstrument(l_nInstIndex);
                    
                    if (l_objInstrument.ReadOnly)
                    {
                        m_cDataSourceListBox.Items.Add(l_objInstrument.FileName + ": " + l_objInstrument.InstrumentName);
                    }
                    else
                    {
                        m_cDataSourceListBox.Items.Add(l_objInstrument.InstrumentName);
                    }

                    Trace.WriteLine("Instrument Name:" + l_objInstrument.InstrumentName);

                    ILAModule l_objModule = l_objInstrument.ModuleInterface;
                    IFilters l_objFilters = l_objModule.GetFiltersObject();
                    ArrayList l_objFilterList = l_objFilters.List;

                    for (int j = 0; j < l_objFilterList.Count; j++)
                    {
                        IFilter l_objFilter = (IFilter)l_objFilterList[j];
                        if (l_objInstrument.ReadOnly)
                        {
                            m_cDataSourceListBox.Items.Add(l_objInstrument.FileName + ": " + l_objInstrument.InstrumentName + ": " + l_objFilter.Name);
                        }
                        else
                        {
                            m_cDataSourceListBox.Items.Add(l_objInstrument.InstrumentName + ": " + l_objFilter.Name);
                        }

                        Trace.WriteLine("Instrument Name with Filter: " + l_objInstrument.InstrumentName);
                }
            }

              //Default select the first element in Datasource 
              m_cDataSourceListBox.SelectedIndex = 0;
              m_bPrevSelectedDataSourceIndex = 0;
        }
        }

        /// <summary>
        /// Get the DataSourceListBox
        /// </summary>
        /// 
        public ListBox GetDataSourceListBox()
        {
            return m_cDataSourceListBox;
        }

        /// <summary>
        /// Dispose the resources
        /// </summary>
        /// 
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns false without touching the buttons if the base refuses activation; otherwise
        /// only Next is offered, then narrowed by the current radio choice and selection.
        /// </summary>
        protected override bool OnSetActive()
        {
            if (!base.OnSetActive())
            {
                return false;
            }

            Wizard.SetWizardButtons(WizardButton.Next);
            this.EnableDisableNextButton();

            return true;
        }

        public RadioButton GetNoDataRadioBtn()
        {
            return m_cNoDataRdBtn;
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GwDataSourcePage));

            this.m_cNoDataRdBtn = new System.Windows.Forms.RadioButton();
            this.m_cDataFromRdBtn = new System.Windows.Forms.RadioButton();
            this.m_cDataSourceListBox = new System.Windows.Forms.ListBox();
            this.m_cAddDataSrcBtn = new System.Windows.Forms.Button();
            this.m_cDisplayMsgLbl = new System.Windows.Forms.Label();
            this.m_cPwDataSrcPageLbl = new System.Windows.Forms.Label();
            this.m_cAddDataSourcePicBox = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();

            // m_cNoDataRdBtn
            this.m_cNoDataRdBtn.Location = new System.Drawing.Point(152, 259);
            this.m_cNoDataRdBtn.Name = "m_cNoDataRdBtn";
            this.m_cNoDataRdBtn.TabIndex = 5;
            this.m_cNoDataRdBtn.Text = "No data";
            this.m_cNoDataRdBtn.CheckedChanged += new System.EventHandler(this.m_cNoDataRdBtn_CheckedChanged);

            // m_cDataFromRdBtn
            this.m_cDataFromRdBtn.Checked = true;
            this.m_cDataFromRdBtn.Location = new System.Drawing.Point(152, 40);
            this.m_cDataFromRdBtn.Name = "m_cDataFromRdBtn";
            this.m_cDataFromRdBtn.TabIndex = 1;
            this.m_cDataFromRdBtn.TabStop = true;
            this.m_cDataFromRdBtn.Text = "Data from:";
            this.m_cDataFromRdBtn.CheckedChanged += new System.EventHandler(this.m_cDataFromRdBtn_CheckedChanged);

            // m_cDataSourceListBox
            this.m_cDataSourceListBox.HorizontalScrollbar = true;
            this.m_cDataSourceListBox.Location = new System.Drawing.Point(168, 65);
            this.m_cDataSourceListBox.Name = "m_cDataSourceListBox";
            this.m_cDataSourceListBox.Size = new System.Drawing.Size(184, 134);
            this.m_cDataSourceListBox.TabIndex = 2;   
            this.m_cDataSourceListBox.MouseDown += new MouseEventHandler(m_cDataSourceListBox_MouseDown); 
            this.m_cDataSourceListBox.DoubleClick += new System.EventHandler(this.m_cDataSourceListBox_DoubleClick);
            this.m_cDataSourceListBox.SelectedIndexChanged += new System.EventHandler(this.m_cDataSourceListBox_SelectedIndexChanged);
            // m_cAddDataSrcBtn
            this.m_cAddDataSrcBtn.Location = new System.Drawing.Point(168, 219);
            this.m_cAddDataSrcBtn.Name = "m_cAddDataSrcBtn";
            this.m_cAddDataSrcBtn.Size = new System.Drawing.Size(144, 24);
            this.m_cAddDataSrcBtn.TabIndex = 4;
            this.m_cAddDataSrcBtn.Text = "Add Data Source...";
            this.m_cAddDataSrcBtn.Click += new System.EventHandler(this.m_cAddDataSrcBtn_Click);

            // m_cDisplayMsgLbl
            this.m_cDisplayMsgLbl.Location = new System.Drawing.Point(152, 8);
            this.m_cDisplayMsgLbl.Name = "m_cDisplayMsgLbl";
            this.m_cDisplayMsgLbl.Size = new System.Drawing.Size(240, 32);
            this.m_cDisplayMsgLbl.TabIndex = 0;
            this.m_cDisplayMsgLbl.Text = "What data would you like to display in the new Graph window?";

            // m_cPwDataSrcPageLbl
            this.m_cPwDataSrcPageLbl.Location = new System.Drawing.Point(360, 103);
            this.m_cPwDataSrcPageLbl.Name = "m_cPwDataSrcPageLbl";
            this.m_cPwDataSrcPageLbl.Size = new System.Drawing.Size(134, 50);
            this.m_cPwDataSrcPageLbl.TabIndex = 3;
            this.m_cPwDataSrcPageLbl.Text = "Select the data source to be included in the new data window.";

            // m_cAddDataSourcePicBox
            this.m_cAddDataSourcePicBox.Image = ((System.Drawing.Bitmap)(resources.GetObject("m_cAddDataSourcePicBox.Image")));
            this.m_cAddDataSourcePicBox.Location = new System.Drawing.Point(8, 8);
            this.m_cAddDataSourcePicBox.Name = "m_cAddDataSourcePicBox";
            this.m_cAddDataSourcePicBox.Size = new System.Drawing.Size(128, 290);
            this.m_cAddDataSourcePicBox.TabIndex = 11;
            this.m_cAddDataSourcePicBox.TabStop = false;

            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.m_cPwDataSrcPageLbl, this.m_cAddDataSourcePicBox,
                                                                        this.m_cNoDataRdBtn, this.m_cDataFromRdBtn, this.m_cDataSourceListBox,
                                                                        this.m_cAddDataSrcBtn, this.m_cDisplayMsgLbl});
            this.Name = "GwDataSourcePage";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Event executed on clicking on Add Data Source button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 

        private void m_cAddDataSrcBtn_Click(object sender, System.EventArgs e)
        {
            ///if data source is added or removed update the list
			PluginSupport.ShowAddDataSourceDialog();
			
              //get the no of instruments in the box before 
			  l_nOldInstCount = m_cDataSourceListBox.Items.Count;

              // The old count comes from the list shown before the rebuild, e.g. 3 rows before and
              // 5 after selects row 3.
              UpdateDataSources();

			  // Runs before the new row is selected and restores the saved index, which the
			  // rebuild reset to 0; the selection below then replaces it.
			  EnableDisableNextButton();           
            
              l_nNewInstCount = m_cDataSourceListBox.Items.Count;

            //default select the new instrument
			  if(l_nOldInstCount >= 0 && l_nOldInstCount < l_nNewInstCount) 
			  {
                  this.m_cDataSourceListBox.SelectedIndex = l_nOldInstCount;
			  }
        }
        /// <summary>
        /// Event executed on clicking on "No Data" radio button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>        
        /// <seealso cref="m_cNoDataRdBtn"/>
        /// 
        private void m_cNoDataRdBtn_CheckedChanged(object sender, System.EventArgs e)
        {
            this.EnableDisableNextButton();
        }
        /// <summary>
        /// Event executed on clicking on "Data" radio button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <seealso cref="m_cDataFromRdBtn"/>
        /// 
        private void m_cDataFromRdBtn_CheckedChanged(object sender, System.EventArgs e)
        {
            EnableDisableNextButton();
        }
        /// <summary>
        /// Event controlling the behavior of Next button
        /// </summary>
        /// 
        public void EnableDisableNextButton()
        {
            // The parent must be the new-graph-window wizard; with no parent the method does
            // nothing.
            GwNewGraphWindowWizard l_object = (GwNewGraphWindowWizard)Parent;

            // Without a wizard there are no buttons to set.
            if (l_object == null)//PRQA S 3355
            {
                return;
            }
            if (m_cDataFromRdBtn.Checked)
            {
                this.m_cDataSourceListBox.Enabled = true;
                this.m_cAddDataSrcBtn.Enabled = true;                
                if(m_cDataSourceListBox.Items.Count > 0)
                {   
                    // Restores the last row chosen under 'Data from', since 'No data' clears the
                    // selection.
                    this.m_cDataSourceListBox.SelectedIndex = this.m_bPrevSelectedDataSourceIndex;
                }
                // Next is allowed only with a row selected, so an empty list keeps it disabled.
                if (l_object != null && this.m_cDataSourceListBox.SelectedItem != null)//PRQA S 3355
                {
                    l_object.EnableNextButton();
                }
                else
                {
                    l_object.DisableNextButton();
                }
            }

            else if(m_cNoDataRdBtn.Checked)
            {
                this.m_cAddDataSrcBtn.Enabled = false;				
                l_object.EnableNextButton();
                this.m_cDataSourceListBox.Enabled = false;
                // Clearing the selection leaves m_bPrevSelectedDataSourceIndex unchanged, because
                // the change handler skips updates while 'No data' is checked.
                this.m_cDataSourceListBox.SelectedIndex = -1;
            }

            else
            {
                l_object.DisableNextButton();
            }
        }//end of EnableDisableNextButton

        /// <summary>
        /// Event executed on double clicking a item in DataSource listbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <seealso cref="m_cDataSourceListBox"/>
        private void m_cDataSourceListBox_DoubleClick(object sender, System.EventArgs e)
        {
            int l_nTotalNumOfItemsInListBox = m_cDataSourceListBox.Items.Count; 
            // Height of the filled rows, e.g. 4 rows of 13 pixels give 52, so a double click at Y
            // 60 in the blank area below is ignored.
            int l_nHeightOfListbox = m_cDataSourceListBox.ItemHeight * l_nTotalNumOfItemsInListBox;
            GwNewGraphWindowWizard l_objWizardForm = (GwNewGraphWindowWizard)(this.Parent);
            if(m_cDataSourceListBox.SelectedItem != null && m_nMouseHeight < l_nHeightOfListbox )
            {
                // Activates page 1 and runs the wizard's Next logic, as if Next had been pressed.
                l_objWizardForm.ActivatePage(1);
                l_objWizardForm.InvokeNextButtonEvent();
            }
        }

        private void m_cDataSourceListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(!this.m_cNoDataRdBtn.Checked)
        {   
                m_bPrevSelectedDataSourceIndex = this.m_cDataSourceListBox.SelectedIndex;
        }
        }

        private void m_cDataSourceListBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Recorded on every press so the double click that follows can check where it landed.
            m_nMouseHeight = e.Y;
        }
        
    }//end of GwDataSourcePage
}
