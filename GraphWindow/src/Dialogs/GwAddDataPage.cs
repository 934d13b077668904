/*
 * Builds the wizard page where the user picks a data source for a Graph window. The list shows
 * each instrument from the GwInstrumentManager singleton, with each filter of that instrument
 * right after it. The page lets the user add sources through an external dialog, then rebuilds the
 * list and selects the first new row. It turns the parent wizard's Next and Back buttons on or off
 * depending on whether a row is selected. A double-click on a filled row skips ahead: MouseDown
 * records the pointer's Y so the double-click handler can tell a real row from blank space under
 * the last one.
 */
namespace GraphWindow.Dialogs
{
    using System;
    using System.Drawing;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;

    using CommLib.Dialogs;
    using GraphWindow.Model;

  	/// <summary>
  	/// Parent must be a GwAxisTypeWizard or null, because both EnableDisableNextButton and the
  	/// double-click handler cast it directly.
  	/// </summary>
  	public class GwAddDataPage : CmWizardPage
	{
		private System.Windows.Forms.Label  m_cPwDataSrcPageLbl;
		private System.Windows.Forms.PictureBox m_cAddDataSourcePicBox;
		private System.Windows.Forms.RadioButton m_cNoDataRdBtn;
		private System.Windows.Forms.RadioButton m_cDataFromRdBtn;
		private System.Windows.Forms.ListBox m_cDataSourceListBox;
		private System.Windows.Forms.Button m_cAddDataSrcBtn;
		private System.Windows.Forms.Label m_cDisplayMsgLbl;
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Y position, in list box pixels, of the last mouse press in the list; the double-click
        /// handler compares it against the height of the filled rows.
        /// </summary>
        private int m_nMouseHeight = 0;		
        /// <summary>
        /// Written only through the SelectedDataSource setter; the page's own code never assigns
        /// it.
        /// </summary>
        private string m_sSelectedDataSource = null;
        /// <summary>
        /// Both counts hold list box rows, and an instrument adds one row plus one per filter, so
        /// they count rows, not instruments.
        /// </summary>
        private int l_nNewInstCount = 0; // # of insts that should be present
        private int l_nOldInstCount = 0; // # of insts that were present

		public GwAddDataPage()
  		{      		
    		InitializeComponent();
            
            // Right after InitializeComponent the list is empty, so the old count is 0 and the
            // check below selects row 0 whenever the refresh produced any rows.
            l_nOldInstCount = m_cDataSourceListBox.Items.Count;
            UpdateDataSources();
            l_nNewInstCount = m_cDataSourceListBox.Items.Count;
        
			// Selects the first row added by the refresh. For example, an old count of 3 and a new
			// count of 5 selects index 3.
			if( l_nOldInstCount >= 0 && l_nOldInstCount < l_nNewInstCount )
			{
				m_cDataSourceListBox.SelectedIndex = l_nOldInstCount;
			}
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void UpdateDataSources()
        {
            // The list is rebuilt from scratch, so earlier rows and the selection are lost on each
            // call.
            m_cDataSourceListBox.Items.Clear();
            
            // With zero instruments the list stays empty and no row is selected.
            int l_nInstCount = (GwInstrumentManager.GetGwInstrumentManager()).InstrumentCount;
            
            // Fetched only so its count can be written to the trace output.
            System.Collections.ArrayList l_objList = GraphWindow.Model.HelpTopic.PluginSupport.System.DataSources;

            System.Diagnostics.Trace.WriteLine("Data Source List Count:" + l_objList.Count);
            // Iterate through the list of instruments and add each instrument name to the data source 
            // list box, followed by an entry for each filter instantiated in its module interface.
            if (l_nInstCount > 0)
            {
                for (int l_nInstanceIndex = 0; l_nInstanceIndex < l_nInstCount; l_nInstanceIndex++)
                {
                    CommLib.Model.CmInstrument l_cInstrument = (GwInstrumentManager.GetGwInstrumentManager()).GetInstrument(l_nInstanceIndex);
                    // Read-only instruments carry their file name as a prefix, as in "file:
                    // instrument", so same-named instruments from different files can be told
                    // apart.
                    if (l_cInstrument.ReadOnly)
                    {
                        m_cDataSourceListBox.Items.Add(l_cInstrument.FileName + ": " + l_cInstrument.InstrumentName);
                    }
                    else
                    {
                        m_cDataSourceListBox.Items.Add(l_cInstrument.InstrumentName);
                    }

                    System.Diagnostics.Trace.WriteLine("Instrument Name:" + l_cInstrument.InstrumentName);
                                
                    Zalrotor.LogicAnalyzer.TpiNet.ILAModule l_cModuleInterface = l_cInstrument.ModuleInterface;
                    Zalrotor.LogicAnalyzer.TpiNet.IFilters l_objFilters  = l_cModuleInterface.GetFiltersObject();
                    ArrayList l_objFilterList = l_objFilters.List;

                    // Adds one row per filter under its instrument. An instrument with two filters
                    // therefore yields three rows: the instrument, "instrument: filterA" and
                    // "instrument: filterB".
                    for (int l_nFilterIndex = 0; l_nFilterIndex < l_objFilterList.Count; l_nFilterIndex++)
                    {
                        Zalrotor.LogicAnalyzer.TpiNet.IFilter l_objFilter = (Zalrotor.LogicAnalyzer.TpiNet.IFilter)l_objFilterList[l_nFilterIndex];
                        if (l_cInstrument.ReadOnly)
                        {
                            m_cDataSourceListBox.Items.Add(l_cInstrument.FileName + ": " + l_cInstrument.InstrumentName + ": " + l_objFilter.Name);
                        }
                        else
                        {
                            m_cDataSourceListBox.Items.Add(l_cInstrument.InstrumentName + ": " + l_objFilter.Name);
                        }
                        
                        System.Diagnostics.Trace.WriteLine("Instrument Name with Filter: " + l_cInstrument.InstrumentName);

                    }
                }
                // Defaults the selection to the first row; callers may then move it to a newly
                // added row.
                m_cDataSourceListBox.SelectedIndex = 0;
            }
        }

        protected override bool OnSetActive()
        {
            if (!base.OnSetActive())
            {
                return false;
            }

            // An empty list has no selection, so EnableDisableNextButton ends up disabling both
            // Next and Back. Otherwise only Next is offered.
            if (m_cDataSourceListBox.Items.Count <= 0)
            {
                EnableDisableNextButton();
            }
            else
            {
                Wizard.SetWizardButtons(WizardButton.Next);
            }
            return true;
        }

        //
        // DESCRIPTION: Enables the Next button only if a data source is selected
        //              in the source box; otherwise disables the Next and Back buttons.
        //
        public void EnableDisableNextButton()
        {
			// A Parent that is not a GwAxisTypeWizard makes this cast throw; a null Parent yields
			// null, and every button call is then skipped.
			GwAxisTypeWizard l_objWizard = (GwAxisTypeWizard ) Parent;

            if ( null != l_objWizard )
            {
				// Next is disabled first so that it ends up enabled only when a row is selected.
				l_objWizard.DisableNextButton(); 
			}
 
            // The list box is re-enabled on every call, whatever the selection.
            m_cDataSourceListBox.Enabled = true;

            if ( null != l_objWizard && (null != m_cDataSourceListBox.SelectedItem))
            {
                l_objWizard.EnableNextButton();
            }
            else if ( null != l_objWizard )
            {     
				l_objWizard.DisableNextButton(); 
				l_objWizard.DisableBackButton();  // back button must be disabled too since we are going forward
            }
        }

        public string SelectedDataSource
        {
            get
            {
                return this.m_sSelectedDataSource;
            }
            set
            {
                m_sSelectedDataSource = value;
            }

        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {            
			System.Resources.ResourceManager rm =
				new System.Resources.ResourceManager(typeof(GwAddDataPage));                    

           	this.m_cPwDataSrcPageLbl = new System.Windows.Forms.Label();
           	this.m_cAddDataSourcePicBox = new System.Windows.Forms.PictureBox();
            this.m_cNoDataRdBtn 		 = new System.Windows.Forms.RadioButton();
			this.m_cDataFromRdBtn		= new System.Windows.Forms.RadioButton();
			this.m_cDataSourceListBox    = new System.Windows.Forms.ListBox();
			this.m_cAddDataSrcBtn        = new System.Windows.Forms.Button();
			this.m_cDisplayMsgLbl         = new System.Windows.Forms.Label();
			this.SuspendLayout();

			this.m_cPwDataSrcPageLbl.Location = new System.Drawing.Point(359, 105);
            this.m_cPwDataSrcPageLbl.Name = "m_cPwDataSrcPageLbl";
            this.m_cPwDataSrcPageLbl.Size = new System.Drawing.Size(121, 50);
            this.m_cPwDataSrcPageLbl.TabIndex = 15;
            this.m_cPwDataSrcPageLbl.Text = "Select the data source to be included in the data window.";

			this.m_cAddDataSourcePicBox.Image = ((System.Drawing.Bitmap)(rm.GetObject("m_cAddDataSourcePicBox.Image")));
            this.m_cAddDataSourcePicBox.Location = new System.Drawing.Point(8, 8);
            this.m_cAddDataSourcePicBox.Name = "m_cAddDataSourcePicBox";
            this.m_cAddDataSourcePicBox.Size = new System.Drawing.Size(128, 290);
            this.m_cAddDataSourcePicBox.TabIndex = 18;
            this.m_cAddDataSourcePicBox.TabStop = false;

			this.m_cNoDataRdBtn.Enabled = false;
            this.m_cNoDataRdBtn.Location = new System.Drawing.Point(151, 261);
            this.m_cNoDataRdBtn.Name = "m_cNoDataRdBtn";
            this.m_cNoDataRdBtn.TabIndex = 17;
            this.m_cNoDataRdBtn.Text = "No data";

			this.m_cDataFromRdBtn.Checked = true;
            this.m_cDataFromRdBtn.Location = new System.Drawing.Point(151, 42);
            this.m_cDataFromRdBtn.Name = "m_cDataFromRdBtn";
            this.m_cDataFromRdBtn.TabIndex = 13;
            this.m_cDataFromRdBtn.TabStop = true;
            this.m_cDataFromRdBtn.Text = "Data from:";

			this.m_cDataSourceListBox.HorizontalScrollbar = true;
            this.m_cDataSourceListBox.Location = new System.Drawing.Point(167, 67);
            this.m_cDataSourceListBox.Name = "m_cDataSourceListBox";
            this.m_cDataSourceListBox.Size = new System.Drawing.Size(184, 134);
            this.m_cDataSourceListBox.TabIndex = 14;
            this.m_cDataSourceListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_cDataSourceListBox_MouseDown);
            this.m_cDataSourceListBox.DoubleClick += new System.EventHandler(this.m_cDataSourceListBox_DoubleClick);                                
           
			this.m_cAddDataSrcBtn.Location = new System.Drawing.Point(167, 221);
            this.m_cAddDataSrcBtn.Name = "m_cAddDataSrcBtn";
            this.m_cAddDataSrcBtn.Size = new System.Drawing.Size(144, 24);
            this.m_cAddDataSrcBtn.TabIndex = 16;
            this.m_cAddDataSrcBtn.Text = "Add Data Source...";
            this.m_cAddDataSrcBtn.Click += new System.EventHandler(this.m_cAddDataSrcBtn_Click);

			this.m_cDisplayMsgLbl.Location = new System.Drawing.Point(151, 10);
            this.m_cDisplayMsgLbl.Name = "m_cDisplayMsgLbl";
            this.m_cDisplayMsgLbl.Size = new System.Drawing.Size(240, 32);
            this.m_cDisplayMsgLbl.TabIndex = 12;
            this.m_cDisplayMsgLbl.Text = "What data would you like to display in the Graph window?";

			this.Controls.AddRange(new System.Windows.Forms.Control[] 
  			{							
  				this.m_cPwDataSrcPageLbl,
				this.m_cAddDataSourcePicBox,
				this.m_cNoDataRdBtn,
		  		this.m_cDataFromRdBtn,
		  		this.m_cDataSourceListBox,
		  		this.m_cAddDataSrcBtn,
		  		this.m_cDisplayMsgLbl
	    	});

			this.Name = "GwAddDataPage";
			this.ResumeLayout(false);
                
 		}

        /// <summary>
        /// Opens the add-source dialog, then rebuilds the list and refreshes the buttons. It then
        /// moves the selection from row 0, which UpdateDataSources set, to the first newly added
        /// row.
        /// </summary>
        private void m_cAddDataSrcBtn_Click(object sender, System.EventArgs e)
        {
            GraphWindow.Model.HelpTopic.PluginSupport.ShowAddDataSourceDialog();
            l_nOldInstCount = m_cDataSourceListBox.Items.Count;
            UpdateDataSources();
            EnableDisableNextButton();
            l_nNewInstCount = m_cDataSourceListBox.Items.Count;
            if (l_nOldInstCount >= 0 && l_nOldInstCount < l_nNewInstCount)
            {
                m_cDataSourceListBox.SelectedIndex = l_nOldInstCount;
            }                     
        }

        /// <summary>
        /// This is a handler for doubleclick event to quickly finish the wizard 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cDataSourceListBox_DoubleClick(object sender, System.EventArgs e)
        {
            int l_nItemCount = m_cDataSourceListBox.Items.Count;
            // Total pixel height of the filled rows. For example, 4 rows at 13 pixels each give
            // 52, so only a press with Y below 52 counts as a hit on a row.
            int l_nListBoxHeight = m_cDataSourceListBox.ItemHeight * l_nItemCount;
            GwAxisTypeWizard l_Wizard = (GwAxisTypeWizard)(this.Parent);
            if ((null != m_cDataSourceListBox.SelectedItem) && (m_nMouseHeight < l_nListBoxHeight))//To ensure if the selection is dblclk and the source not blank
            {
                // Moves to the wizard's page at index 1, then fires its Next handling, so the
                // double-click finishes the wizard without further input.
                l_Wizard.ActivatePage(1);//Next page
                l_Wizard.InvokeNextButtonEvent();//Execute the Set Active Code on the next page and finish the wizard
            }
        }

        /// <summary>
        /// This is a handler for Mousedown to calculate the portion of the listboc occupied by strings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cDataSourceListBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Y is relative to the list box's top edge, which matches the row-height product used
            // in the double-click handler.
            m_nMouseHeight = e.Y;
        }

        /// <summary>
        /// Provides the listbox displayed in this page of the wizard
        /// </summary>
        /// <returns>data source listbox </returns>
        public System.Windows.Forms.ListBox GetDataSourceListBox()
        {
            // Returns the live control rather than a copy, so callers read its current selection
            // and items directly.
            return m_cDataSourceListBox;
        }

		#endregion
   	}

    /// <summary>
    /// Contains the Instrument name and the filtername. Filtername is added just as 
    /// an additional information
    /// </summary>
    internal class InstandFilterName
    {
        /// <summary>
        /// Every field starts as an empty string rather than null.
        /// </summary>
        public string m_strInstname = "";
        public string m_strFiltername = "";
        public string m_strFileName = "";
        public string m_strFileandPathName = "";

        public InstandFilterName()
        {

        }
    }
}
