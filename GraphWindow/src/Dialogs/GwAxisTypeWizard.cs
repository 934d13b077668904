/*
 * Runs a two-page wizard that turns one chosen data source and an axis kind for X and Y into a new
 * graph series. The constructor adds a data page and an axis-type page to the form. Initialize
 * must hand in the series manager before Finish is used. Next maps the selected list text back to
 * an instrument and an optional filter, keeps both in fields, and fills the axis page's group
 * choices. Finish rejects groups wider than the limit, then derives each axis type and name and
 * has the series manager create and add the series, while m_cSelectedPage tracks the page number
 * for help.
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
using CommLib.Enums;
using Zalrotor.LogicAnalyzer;
using Zalrotor.LogicAnalyzer.TpiNet;
using GraphWindow.Model;
using static GraphWindow.Model.HelpTopic;
namespace GraphWindow.Dialogs
{
    /// <summary>
    /// Summary description for GwAxisTypeWizard.
    /// </summary>
    //PRQA S 2109,2107,2115 4
    //False Positive MISRA rule suppressed - for shared interface implementation in base class
    //PRQA S 4021 ++
    //False Positive MISRA rule 44 suppressed - initializations need to be done at declarations
    public class GwAxisTypeWizard : CmWizardForm
    {			
		/// <summary>
		/// Largest channel count a selected X or Y group may have; Finish sends the user back to
		/// the axis page when a group has more, e.g. 33 channels.
		/// </summary>
		const int MAX_BITS_SUPPORT_FOR_GROUP = 32;
		
        #region Properties

        /// <summary>
        /// Holds the X axis kind that Finish derives from the axis page's radio buttons; it keeps
        /// its earlier value whenever Finish stops at a group-width check.
        /// </summary>
        public AxisType XAxisInfo
        {
            get
            {
                return m_sXAxisType;
            }
            set
            {
                m_sXAxisType = value;
            }
        }

        /// <summary>
        /// Y counterpart of XAxisInfo, set by Finish from the Y radio buttons under the same rules.
        /// </summary>
        public AxisType YAxisInfo
        {
            get
            {
                return m_sYAxisType;
            }
            set
            {
                m_sYAxisType = value;
            }
        }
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
        /// Empty when Next matched a plain instrument row, otherwise the name of the filter whose
        /// row matched.
        /// </summary>
        public string GetFilterName()
        {
            return m_strReqFilterName;
        }

        public int SelectedDataSourceIndex
        {
            get
            {
                return m_sSelectedDataSourceIndex;
            }
            set
            {
                m_sSelectedDataSourceIndex = value;
            }
        }

        #endregion

        #region Class Members

        AxisType m_sXAxisType;
        AxisType m_sYAxisType;
        private System.ComponentModel.IContainer components = null;
        GwAddDataPage m_objGwAddDataPage = null;
        GwAddAxisTypePage m_objGwAddAxisTypePage = null;
        /// <summary>
        /// One-based number of the page shown: Next adds one, Back subtracts one, and Finish sets
        /// it to 2 when it returns to the axis page; the help button chooses its topic from it.
        /// </summary>
        short m_cSelectedPage = 1;
        /// <summary>
        /// An empty string means the series has no filter; Finish passes it for both axes and
        /// raises the filter flags only when it is not empty.
        /// </summary>
        public string m_strReqFilterName = "";
        int m_sSelectedDataSourceIndex = 0;
        /// <summary>
        /// Instrument found by the latest Next; Finish reads its name and file path for the
        /// group-width checks, so Next must have run first.
        /// </summary>
        GwInstrument m_objGwInstrument = null;
        string m_sSelectedDataSource = null;    
        string m_sXAxisInstrumentName = null;
        string m_sXAxisGroupName = null;
        string m_sYAxisInstrumentName = null;
        string m_sYAxisGroupName = null;
        /// <summary>
        /// Set by Initialize; Finish calls CreateSeries and AddSeries on it, so Initialize must run
        /// before Finish.
        /// </summary>
        GwSeriesManager m_objGwSeriesManager = null;
        #endregion
        #region Constructor and Destructor

        /// <summary>
        /// Constructor 
        /// </summary>
        /// 
        public GwAxisTypeWizard()
        {            
            InitializeComponent();
            m_objGwAddDataPage = new GwAddDataPage();
            // Both pages are created after InitializeComponent has set up the base buttons, then
            // added to the form together.
            m_objGwAddAxisTypePage = new GwAddAxisTypePage();
            // Add the wizard pages
            base.Controls.AddRange(new Control[] { m_objGwAddDataPage, m_objGwAddAxisTypePage });
        }

        /// <summary>
        /// Keeps the caller's manager for Finish; the ref parameter is only read.
        /// </summary>
        public void Initialize(ref GwSeriesManager p_objGwSeriesManager)
        {
            m_objGwSeriesManager = p_objGwSeriesManager;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// Hooks Finish, Help, Back and Next to this form's handlers and shows those buttons;
        /// Finish acts as the Enter-key button and Cancel as the Escape-key button.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // WizardForm property
            m_cFinishButton.Click += new EventHandler(this.m_cFinishButton_Click);
            m_cHelpButton.Visible = true;
            m_cHelpButton.Click += new EventHandler(this.m_cHelpButton_Click);
            m_cBackButton.Visible = true;
            m_cBackButton.Click += new EventHandler(this.m_cBackButton_Click);
            m_cNextButton.Visible = true;
            m_cNextButton.Click += new EventHandler(this.m_cNextButton_Click);
            m_cCancelButton.Visible = true;
            AcceptButton = m_cFinishButton;
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);            
            CancelButton = m_cCancelButton;            
            ClientSize = new System.Drawing.Size(498, 363);
            Controls.AddRange(new System.Windows.Forms.Control[] { m_cHelpButton, m_cBackButton, m_cNextButton, m_cCancelButton, m_cFinishButton });
            Name = "GwAxisTypeWizard";
            Text = "Axis Type Wizard";
            ResumeLayout(false);
        }

        /// <summary>
        ///  Event fired when user clicks on the Back button
        ///  It decrements the selected page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cBackButton_Click(object sender, System.EventArgs e)
        {
            // Only the page counter changes here; this handler activates no page.
            try
            {
                ///Back is labelled as previous in CLS, so its decremented
                m_cSelectedPage--;
            }
            catch
            {
                Trace.WriteLine("Error in Back Button Click of Axis Type Wizard");
            }
        }

        public void EnableNextButton()
        {
            this.m_cNextButton.Enabled = true;
        }

        public void DisableNextButton()
        {
            this.m_cNextButton.Enabled = false;
        }

        /// <summary>
        /// Disable Back Button
        /// </summary>
        /// 
        public void DisableBackButton()
        {
            this.m_cBackButton.Enabled = false;
        }

        /// <summary>
        /// Executed on clicking on Next Button. 
        /// Call to this method invokes InvokeNextButtonEvent in which all the operations required 
        /// for completion of active wizard page are performed. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cNextButton_Click(object sender, System.EventArgs e)
        {
            InvokeNextButtonEvent();			
        }
				
		/// <summary>
		/// Any exception, such as no list item being selected, is caught and traced, and the page
		/// counter then stays put because the increment is the last step inside the try.
		/// </summary>
		public void InvokeNextButtonEvent()
		{
			try
			{
				bool l_bIsFilter = false;	
				string l_sSource = "";
        
				// The list text is the only key: it is rebuilt below in the same form for each
				// instrument and filter and compared to this.
				string l_sSelectedDataSource = m_objGwAddDataPage.GetDataSourceListBox().SelectedItem.ToString();
			
				int l_nInstCount = GwInstrumentManager.GetGwInstrumentManager().InstrumentCount;
       
				ArrayList l_objDataSourcesDefList = PluginSupport.System.DataSources;

				bool flag = false;
       
				// Walks the instruments until a match, and flag stops the outer loop once the
				// inner filter loop has matched. When nothing matches, l_sSource and
				// m_objGwInstrument keep the last instrument visited.
				for(int l_nInstIndex = 0; l_nInstIndex < l_nInstCount; l_nInstIndex++)
				{            

					if(flag == true)
						break;

					CmInstrument l_objInstrument = GwInstrumentManager.GetGwInstrumentManager().GetInstrument(l_nInstIndex);
					l_sSource = l_objInstrument.InstrumentName;
					m_objGwInstrument = (GwInstrument) l_objInstrument;

					string l_sItemInListbox = "";

					// Read-only instruments are listed as file plus name, others by name alone,
					// e.g. instrument Lab from file run1 reads 'run1: Lab'.
					if(l_objInstrument.ReadOnly)
					{
						l_sItemInListbox = l_objInstrument.FileName + ": " + l_objInstrument.InstrumentName;
					}
					else
					{
						l_sItemInListbox = l_objInstrument.InstrumentName;
					}
					// An exact ordinal match on an instrument row means no filter, so any filter
					// name from an earlier Next is cleared.
					if(String.CompareOrdinal(l_sSelectedDataSource,l_sItemInListbox) == 0)
					{
						m_strReqFilterName = "";
						l_bIsFilter = false;
						flag = true;
						break;
					}
        
					ILAModule l_objModule = l_objInstrument.ModuleInterface;
					IFilters l_objFilters = l_objModule.GetFiltersObject();
					ArrayList l_objFilterList = l_objFilters.List;

					// Filter rows carry the file name whenever FileName is not empty, e.g. 'run1:
					// Lab: F1', otherwise 'Lab: F1'.
					for (int j=0; j < l_objFilterList.Count; j++)
					{
						IFilter l_objFilter = (IFilter)l_objFilterList[j];
          
						string sItemInListbox="";
						if(l_objInstrument.FileName != "")
						{
							sItemInListbox = l_objInstrument.FileName + ": " + l_objInstrument.InstrumentName + ": " + l_objFilter.Name;
						}
						else
						{
							sItemInListbox = l_objInstrument.InstrumentName + ": " + l_objFilter.Name;
						}
						if (sItemInListbox == l_sSelectedDataSource)
						{
							m_strReqFilterName = l_objFilter.Name;
							l_bIsFilter = true;
							flag = true;
							break;
						}
					}
				}
				// Both pages receive the instrument name rather than the full list text.
				m_objGwAddDataPage.SelectedDataSource = l_sSource;
				m_objGwAddAxisTypePage.SelectedDataSource = m_objGwAddDataPage.SelectedDataSource;

				// Group choices are loaded through the instrument's file path, narrowed to the
				// matched filter when one was found.
				if(l_bIsFilter == false)
				{
					m_objGwAddAxisTypePage.UpdateGroupsInCombo(m_objGwInstrument.FilePath);
				}
				else
				{
					m_objGwAddAxisTypePage.UpdateFilterGroupsInCombo(m_strReqFilterName, m_objGwInstrument.FilePath);
				}		

        string sTruncatedText = "";
        
        // Measures the full list text in the axis label's font to see whether it fits the label
        // width.
        ulong l_uiWidth = GetPixelsForText(m_objGwAddAxisTypePage.GetAxisLabel(), (m_objGwAddDataPage.GetDataSourceListBox().SelectedItem.ToString()));

        // The full text is kept here even when the visible label is shortened below.
        m_objGwAddAxisTypePage.GetDisplayLabelValue = m_objGwAddDataPage.GetDataSourceListBox().SelectedItem.ToString();

        // Text wider than the label is cut to its first 20 characters plus '...', e.g. 'run1: Lab:
        // LongFilterName' becomes 'run1: Lab: LongFilte...'.
        if(l_uiWidth > Convert.ToUInt32(m_objGwAddAxisTypePage.GetAxisLabel().Width))
        {
          string sAxisDataSource = m_objGwAddDataPage.GetDataSourceListBox().SelectedItem.ToString();
          
          sTruncatedText = sAxisDataSource.Substring(0,20) + "...";
          m_objGwAddAxisTypePage.GetAxisLabel().Text = sTruncatedText;
          
        }
			  else
			  {
			 	   m_objGwAddAxisTypePage.GetAxisLabel().Text = m_objGwAddDataPage.GetDataSourceListBox().SelectedItem.ToString();
				 }
				///Next moves to the following page, so its incremented
				m_cSelectedPage++;
			}
			catch
			{
				Trace.WriteLine("Error in Next Button CLick of Axis Type Wizard");
			}
		}

        /// <summary>
        /// Creates a Graphics object for the label, measures the text in the label's font and turns
        /// the width into a whole pixel count through Convert.ToUInt32 rounding.
        /// </summary>
        public ulong GetPixelsForText(Label p_cLabel, string p_sText)
        {
            Graphics g = p_cLabel.CreateGraphics(); 
            SizeF thelength = g.MeasureString(p_sText, p_cLabel.Font );
            ulong l_uiWidth = Convert.ToUInt32(thelength.Width);
            return l_uiWidth;
        }


        /// <summary>
        /// Event for Help Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cHelpButton_Click(object sender, System.EventArgs e)
        {
            // Help topic id follows the page counter: 406 on page 1, 407 on page 2; any other
            // counter value shows no help.
            if(m_cSelectedPage == 1)
            {
				PluginSupport.ShowHelpTopic(406, "");
            }
            if(m_cSelectedPage == 2)
            {
				PluginSupport.ShowHelpTopic(407, "");
            }
        }

        /// <summary>
        /// The width checks run before anything is written; on failure the axis page is shown again
        /// and the form stays open. Only after both pass is the dialog closed and the axis types,
        /// names and series built, all after Close. Any exception, including one from Next never
        /// having run, is traced and swallowed.
        /// </summary>
        private void m_cFinishButton_Click(object sender, System.EventArgs e)
        {
          try
          {
            ///checking for limit of listing 32 bits in groups
						ArrayList l_XGroupList = GwInstrumentManager.GetGwInstrumentManager().GetGroupList(m_objGwInstrument.InstrumentName,m_objGwInstrument.FilePath);
            // Finds the group named in the X combo among the instrument's groups and rejects it if
            // it holds more than MAX_BITS_SUPPORT_FOR_GROUP channels.
            if (l_XGroupList != null && l_XGroupList.Count > 0)
						{
							for (int l_nGroupIndex = 0; l_nGroupIndex < l_XGroupList.Count; l_nGroupIndex++)
							{
								CmChannelGroup channelGroup = (CmChannelGroup)l_XGroupList[l_nGroupIndex];

								if (String.CompareOrdinal(channelGroup.GroupName, m_objGwAddAxisTypePage.GetXAxisGrpComboBox().SelectedItem.ToString()) == 0)
								{
									if (channelGroup.GetChannelCount() > MAX_BITS_SUPPORT_FOR_GROUP)
									{
										ActivatePage(1);
										m_cSelectedPage = 2;
										CmErrorManager.Show(CmErrorManager.ErrorType.MSG_GW_SUPPORT,
											TlaPlugInType.GRAPH_WINDOW, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
										// None keeps the form open even though Finish is the
										// accept button.
										this.DialogResult = DialogResult.None;
										return;
									}
								}
							}
						}

            ///checking for limit of listing 32 bits in groups
						ArrayList l_YGroupList = GwInstrumentManager.GetGwInstrumentManager().GetGroupList(m_objGwInstrument.InstrumentName,m_objGwInstrument.FilePath);
            // Same check for the Y group; the list is fetched again for the same instrument and
            // file path.
            if (l_YGroupList != null && l_YGroupList.Count > 0)
						{
							for (int l_nGroupIndex = 0; l_nGroupIndex < l_YGroupList.Count; l_nGroupIndex++)
							{
								CmChannelGroup channelGroup = (CmChannelGroup)l_YGroupList[l_nGroupIndex];

								if (String.CompareOrdinal(channelGroup.GroupName, m_objGwAddAxisTypePage.GetYAxisGrpComboBox().SelectedItem.ToString()) == 0)
								{
									if (channelGroup.GetChannelCount() > MAX_BITS_SUPPORT_FOR_GROUP)
									{
										ActivatePage(1);
										m_cSelectedPage = 2;
										CmErrorManager.Show(CmErrorManager.ErrorType.MSG_GW_SUPPORT,
											TlaPlugInType.GRAPH_WINDOW, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
										this.DialogResult = DialogResult.None;
										return;
									}
								}
							}
						}
						 
					  this.DialogResult = DialogResult.OK;
						this.Close();
                    
						// Both axes use the one instrument chosen on the data page.
						m_sXAxisInstrumentName = m_objGwAddDataPage.SelectedDataSource.ToString();
						m_sYAxisInstrumentName = m_objGwAddDataPage.SelectedDataSource.ToString();
						// Sample-number axes map 'Begin' and 'Trigger' to their types and any
						// other choice to End; the stored name gets a prefix, e.g. Trigger gives
						// 'Sample Number - Trigger'.
						if( m_objGwAddAxisTypePage.GetXAxisSampleNumRdButton().Checked)
						{
							m_sXAxisGroupName = m_objGwAddAxisTypePage.SelectedXAxisSampleNumber;
							if(String.CompareOrdinal(m_sXAxisGroupName, "Begin") == 0)
							{
								m_sXAxisType = AxisType.SampleNumberBegin;

							}
							else if (String.CompareOrdinal(m_sXAxisGroupName, "Trigger") == 0)
							{
								m_sXAxisType = AxisType.SampleNumberTrigger;
							}
							else
							{
								m_sXAxisType = AxisType.SampleNumberEnd;
							}						
							m_sXAxisGroupName = "Sample Number - " + m_objGwAddAxisTypePage.SelectedXAxisSampleNumber;
						}
						else if(m_objGwAddAxisTypePage.GetXAxisRowLineRdButton().Checked)
						{
							m_sXAxisGroupName = "Row Number";
							m_sXAxisType = AxisType.RowLineNumber;
						}
						else if(m_objGwAddAxisTypePage.GetXAxisTimeStampRdButton().Checked)
						{
							// Only 'Previous' gives the previous-timestamp type and any other
							// choice is absolute; the name becomes 'Timestamp - ' followed by the
							// choice.
							m_sXAxisGroupName = m_objGwAddAxisTypePage.SelectedXAxisTimeStamp;
							if(String.CompareOrdinal(m_sXAxisGroupName, "Previous") == 0)
							{
								m_sXAxisType = AxisType.TimeStampPrevious;
							}
							else
							{
								m_sXAxisType = AxisType.TimeStampAbsolute;
							}
							m_sXAxisGroupName = "Timestamp - " + m_objGwAddAxisTypePage.SelectedXAxisTimeStamp;
						}
						else
						{
							// With none of the other radio buttons checked, the axis plots the
							// selected group under its own name.
							m_sXAxisGroupName = m_objGwAddAxisTypePage.SelectedXAxisGroup;
							m_sXAxisType = AxisType.Groups;
						}
         
						// The Y axis follows the same rules as X, using its own radio buttons and
						// selections.
						if( m_objGwAddAxisTypePage.GetYAxisSampleNumRdButton().Checked)
						{
							m_sYAxisGroupName = m_objGwAddAxisTypePage.SelectedYAxisSampleNumber;
							if(String.CompareOrdinal(m_sYAxisGroupName, "Begin") == 0)
							{
								m_sYAxisType = AxisType.SampleNumberBegin;
							}
							else if (String.CompareOrdinal(m_sYAxisGroupName, "Trigger") == 0)
							{
								m_sYAxisType = AxisType.SampleNumberTrigger;
							}
							else
							{
								m_sYAxisType = AxisType.SampleNumberEnd;
							}						
							m_sYAxisGroupName = "Sample Number - " + m_objGwAddAxisTypePage.SelectedYAxisSampleNumber;
						}
						else if(m_objGwAddAxisTypePage.GetYAxisRowLineRdButton().Checked)
						{
							m_sYAxisGroupName = "Row Number";
							m_sYAxisType = AxisType.RowLineNumber;
						}
						else if( m_objGwAddAxisTypePage.GetYAxisTimeStampRdButton().Checked)
						{
							m_sYAxisGroupName = m_objGwAddAxisTypePage.SelectedYAxisTimeStamp;
							if(String.CompareOrdinal(m_sYAxisGroupName, "Previous") == 0)
							{
								m_sYAxisType = AxisType.TimeStampPrevious;
							}
							else
							{
								m_sYAxisType = AxisType.TimeStampAbsolute;
							}
							m_sYAxisGroupName = "Timestamp - " + m_objGwAddAxisTypePage.SelectedYAxisTimeStamp;
						}
						else
						{
							m_sYAxisGroupName = m_objGwAddAxisTypePage.SelectedYAxisGroup;
							m_sYAxisType = AxisType.Groups;
						}

						// Both lookups use the same name, so the X and Y file names and paths
						// passed below are the same.
						CmInstrument l_XCcmInstrument = GwInstrumentManager.GetGwInstrumentManager().GetInstrument(m_sXAxisInstrumentName);
						CmInstrument l_YCcmInstrument = GwInstrumentManager.GetGwInstrumentManager().GetInstrument(m_sYAxisInstrumentName);

            GwSeries objGwSeries = null;

            // CreateSeries fills objGwSeries through the ref argument; the same filter name goes
            // to both axes.
            m_objGwSeriesManager.CreateSeries(m_sXAxisInstrumentName,
              m_sXAxisGroupName,
              m_sXAxisType,
              m_sYAxisInstrumentName,
              m_sYAxisGroupName,
              m_sYAxisType,
              m_strReqFilterName,m_strReqFilterName,l_XCcmInstrument.FileName, l_YCcmInstrument.FileName,l_XCcmInstrument.FilePath, l_YCcmInstrument.FilePath,ref objGwSeries);         

            m_objGwSeriesManager.AddSeries(ref objGwSeries);
						// Filter flags are raised only for a non-empty filter name, while the name
						// itself is copied in every case.
						if(m_strReqFilterName != "")
						{
							objGwSeries.XGwData.FilterFlag = true;
							objGwSeries.YGwData.FilterFlag = true;
						}
						objGwSeries.XGwData.FilterName = m_strReqFilterName;
            objGwSeries.YGwData.FilterName = m_strReqFilterName;
            
            // Stores the chosen axis types on the manager as the previous types.
            m_objGwSeriesManager.XpreviousType = m_sXAxisType;
            m_objGwSeriesManager.YpreviousType = m_sYAxisType;

        } 
        catch
          {
              Trace.WriteLine("Error in Finish Button Click of Axis Type wizard");
          }		
      }//Finish Click

        #endregion
  }
}
