/*
 * Builds a tabbed properties dialog for the protocol window and writes its settings back into
 * shared model objects. The caller sets things up in order: SetMainForm and IsDataValid first,
 * then Initialize with the packet and data managers, which reads the framer's options and gap flag
 * and picks the starting tab, then the Set... methods that hand each page the object it edits.
 * SetProtWndPropertiesManager reads the framer stored by Initialize, so it must come after it.
 * Pages report edits by enabling Apply. OK and Apply both run SetProperties, which applies the
 * timestamp choice, has every page save into its object, and restarts framing through the packet
 * manager when framer settings changed.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using CommLib;
using CommLib.Enums;
using CommLib.Dialogs;
using ColorControl;
using ProtocolWindow.Model;
using ProtocolWindow.Forms;
using System.ComponentModel;

namespace ProtocolWindow.Dialogs
{
    public class PwPropertiesDlg : CmImpalaDialog
    {
        /// <summary>
        /// Holds the six pages; the tab index is read by Initialize, the Apply and Help handlers
        /// and the SelectedIndexChanged handler to decide button layout and behaviour.
        /// </summary>
        public TabControl m_cPropertiesTbCtrl;
        private Button m_cPropertiesDlgHelpBtn;
        private Button m_cPropertiesDlgApplyBtn;
        private Button m_cPropertiesDlgCancelBtn;
        private Button m_cPropertiesDlgOKBtn;

        /// <summary>
        /// Pages call this when the user edits something. Enabling Apply also clears m_bApply, so
        /// the next OK saves again, because there are edits the last Apply did not cover; disabling
        /// leaves m_bApply as it is.
        /// </summary>
        public void SetApplyButton(Boolean state)
        {
            m_cPropertiesDlgApplyBtn.Enabled = state;
            if (state)
                m_bApply = false;
        }

        /// <summary>
        /// Write-only flag; Initialize copies it to the marks page, so it has to be set before
        /// Initialize runs.
        /// </summary>
        public Boolean IsDataValid
        {
            set { m_bDataPresent = value; }
        }

        #region Member Declarations... 

        /// <summary>
        /// These references are filled by Initialize and SetMainForm; most handlers dereference
        /// them without null checks, so the dialog only works after both have been called.
        /// </summary>
        private PwPacketManager m_objPwPacketManager = null;
        private PwMainWindowForm m_objPwMainWindowForm = null;
        private PwDataManager m_objPwDataManager = null;
        private PwData m_objPwData = null;
        public PwFramer m_objPwFramer = null;

        // we need these now for processing
        private string m_sFramerOptions = null;
        /// <summary>
        /// Starts true until Initialize reads the framer's EnableGaps; later updated from the
        /// framer options check box by SetGapInfo.
        /// </summary>
        private Boolean m_bFramerGaps = true;
        /// <summary>
        /// Written by GetTimeStampOption and passed to SetPreferredTimeStamp: true only for the
        /// absolute timestamp reference (option 0), false for options 1 to 4.
        /// </summary>
        private Boolean m_bTimeStampOption = false;
        /// <summary>
        /// Stays null unless Initialize finds framer options, in which case it takes the framer's
        /// support package name before FramerInit passes it to the framer page.
        /// </summary>
        private string m_sSupportPackageName = null;
        /// <summary>
        /// Set true by Apply and read by OK so that OK right after Apply does not save a second
        /// time; cleared by OK and whenever SetApplyButton(true) reports a new edit.
        /// </summary>
        private Boolean m_bApply = false;

        #region Class's variables

        public PwAboutDataPage m_objAboutDataPage = null;
        public PwProtWindowPage m_objProtWindowPage = null;
        public PwColorPage m_objColorPage = null;
        public PwMarksPage m_objMarksPage = null;
        public PwColumnPage m_objColumnPage = null;
        public PwFramerOptionsPage m_objFramerOptionsPage = null;

        #endregion
        
        /// <summary>
        /// Filled only through the IsDataValid setter.
        /// </summary>
        private Boolean m_bDataPresent = false;
        private System.ComponentModel.IContainer components = null;
        #endregion Member Declarations

        /// <summary>
        /// The pages are built before InitializeComponent, so they exist when the tab control takes
        /// them. The order of the AddRange list sets the tab indices: 0 about, 1 protocol window, 2
        /// columns, 3 colours, 4 marks, 5 framer options. The Help handler relies on these indices.
        /// </summary>
        public PwPropertiesDlg()
        {
            m_objAboutDataPage = new PwAboutDataPage();
            m_objMarksPage = new PwMarksPage();
            m_objColorPage = new PwColorPage();
            m_objProtWindowPage = new PwProtWindowPage();
            m_objColumnPage = new PwColumnPage();
            m_objFramerOptionsPage = new PwFramerOptionsPage();

            InitializeComponent();
            // Apply starts disabled; with state false, m_bApply is not touched.
            SetApplyButton(false);
            this.m_cPropertiesTbCtrl.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.m_objAboutDataPage,
            this.m_objProtWindowPage,
            this.m_objColumnPage,
            this.m_objColorPage,
            this.m_objMarksPage,
            this.m_objFramerOptionsPage});     
        }

        /// <summary>
        /// Releases only the column page.
        /// </summary>
        public void Dispose()
        {
            m_objColumnPage.Dispose();
        }

        #region FramerInit...() - Sets the properties for the Framer...

        /// <summary>
        /// Shows the current gap flag on the framer page, then lets the page set itself up from the
        /// options string, support package name and data. The options string and the data are
        /// passed by ref, so the page can replace the values this dialog holds.
        /// </summary>
        private void FramerInit()
        {
            m_objFramerOptionsPage.m_cPwEnableGapsChkBox.Checked = m_bFramerGaps;
            m_objFramerOptionsPage.InitializeFramer(ref m_sFramerOptions, m_sSupportPackageName, ref m_objPwData);
        }

#endregion

        #region CheckForNoData() - Checking for case of no framer com'ing in...

        /// <summary>
        /// Checking for case of no framer com'ing in...
        /// </summary>
        private void CheckForNoData()
        {
            // Skipped when either the data manager or its data object is null; otherwise an
            // invalid data state sets GetDataSel on the current instrument, if there is one.
            if ((m_objPwDataManager != null) && !m_objPwDataManager.DataValid)
            {
                if (m_objPwData != null)
                {
                    PwInstrument objInstrument = m_objPwData.GetCurInstrument();

                    if (objInstrument != null)
                        objInstrument.GetDataSel = true;
                }
            }
        }

        #endregion

        #region Initialize() - Initialize properties...

        /// <summary>
        /// Initialize properties...
        /// </summary>
        /// <param name="p_objPwPacketManager"></param>
        /// <param name="p_objPwDataManager"></param>
        /// <param name="p_nActivePage"></param>
        public void Initialize(ref PwPacketManager p_objPwPacketManager, ref PwDataManager p_objPwDataManager, int p_nActivePage)
        {
            // p_objPwDataManager must not be null: its Data and Framer are read at once, and
            // m_objPwFramer is dereferenced below without a check.
            m_objPwPacketManager = p_objPwPacketManager;
            m_objPwDataManager = p_objPwDataManager;
            m_objPwData = m_objPwDataManager.Data;
            m_objPwFramer = p_objPwDataManager.Framer;

            // set the data manager
            m_objAboutDataPage.SetDataManager(ref m_objPwDataManager);
                        
            // Passes whatever SetMainForm stored, so SetMainForm has to run before Initialize or
            // the colour page receives null.
            m_objColorPage.SetMainForm(m_objPwMainWindowForm);

            // While LoadFlag is set the framer's stored FramerOptions value is used; otherwise the
            // options are fetched with GetFramerOptions. The gap flag is read the same way in both
            // cases. LoadFlag is cleared later in SetProtWndPropertiesManager.
            if (m_objPwFramer.LoadFlag)
            {
                m_sFramerOptions   = m_objPwFramer.FramerOptions;
                m_bFramerGaps = m_objPwFramer.EnableGaps;
            }
            else
            {
                m_sFramerOptions = m_objPwFramer.GetFramerOptions();
                m_bFramerGaps = m_objPwFramer.EnableGaps;
            }

            // Check for no data...
            CheckForNoData();

            // we might also have gotten a framer Options...
            if (m_sFramerOptions == null)
            {
                // With no options the support package name keeps its earlier value, which is null
                // on the first call; FramerInit runs in either case.
                FramerInit();
            }
            else
            {
                m_sSupportPackageName = m_objPwFramer.m_sSupportPackageName;
                FramerInit();
            }

            // initialize properties Active Page...
            m_cPropertiesTbCtrl.SelectedIndex = p_nActivePage;

            // The button layout is set here as well as in the SelectedIndexChanged handler, so it
            // holds whether or not assigning SelectedIndex raised that event. Tab 0 shows only
            // Help and an Apply button relabelled Close.
            if (m_cPropertiesTbCtrl.SelectedIndex == 0)
            {
                m_cPropertiesDlgCancelBtn.Hide();
                m_cPropertiesDlgApplyBtn.Text = "Close";
                m_cPropertiesDlgOKBtn.Hide();
            }
            else
            {
                m_cPropertiesDlgCancelBtn.Show();
                m_cPropertiesDlgApplyBtn.Show();
                m_cPropertiesDlgHelpBtn.Show();
                m_cPropertiesDlgOKBtn.Show();
                // Other tabs open with Apply disabled until a page reports an edit.
                SetApplyButton(false);
            }          
            // Copies the flag set through IsDataValid into the marks page.
            if (m_bDataPresent)
                m_objMarksPage.IsDataValid = true;
            else
                m_objMarksPage.IsDataValid = false;
        }

        #endregion

        #region InitializeComponent() -
      
        private void InitializeComponent()
        {
            this.m_cPropertiesDlgHelpBtn = new System.Windows.Forms.Button();
            this.m_cPropertiesDlgApplyBtn = new System.Windows.Forms.Button();
            this.m_cPropertiesDlgCancelBtn = new System.Windows.Forms.Button();
            this.m_cPropertiesDlgOKBtn = new System.Windows.Forms.Button();
            this.m_cPropertiesTbCtrl = new System.Windows.Forms.TabControl();
            this.SuspendLayout();
            // 
            // m_cPropertiesDlgHelpBtn
            // 
            this.m_cPropertiesDlgHelpBtn.Location = new System.Drawing.Point(369, 338);
            this.m_cPropertiesDlgHelpBtn.Name = "m_cPropertiesDlgHelpBtn";
            this.m_cPropertiesDlgHelpBtn.TabIndex = 12;
            this.m_cPropertiesDlgHelpBtn.Text = "&Help";
            this.m_cPropertiesDlgHelpBtn.Click += new System.EventHandler(this.m_cPropertiesDlgHelpBtn_Click);
            // 
            // m_cPropertiesDlgApplyBtn
            // 
            this.m_cPropertiesDlgApplyBtn.Enabled = false;
            this.m_cPropertiesDlgApplyBtn.Location = new System.Drawing.Point(281, 338);
            this.m_cPropertiesDlgApplyBtn.Name = "m_cPropertiesDlgApplyBtn";
            this.m_cPropertiesDlgApplyBtn.TabIndex = 11;
            this.m_cPropertiesDlgApplyBtn.Text = "Apply";
            this.m_cPropertiesDlgApplyBtn.Click += new System.EventHandler(this.m_cPropertiesDlgApplyBtn_Click);
            // 
            // m_cPropertiesDlgCancelBtn
            // 
            this.m_cPropertiesDlgCancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cPropertiesDlgCancelBtn.Location = new System.Drawing.Point(193, 338);
            this.m_cPropertiesDlgCancelBtn.Name = "m_cPropertiesDlgCancelBtn";
            this.m_cPropertiesDlgCancelBtn.TabIndex = 10;
            this.m_cPropertiesDlgCancelBtn.Text = "&Cancel";
            this.m_cPropertiesDlgCancelBtn.Click += new System.EventHandler(this.m_cPropertiesDlgCancelBtn_Click);
            // 
            // m_cPropertiesDlgOKBtn
            // 
            this.m_cPropertiesDlgOKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_cPropertiesDlgOKBtn.Location = new System.Drawing.Point(105, 338);
            this.m_cPropertiesDlgOKBtn.Name = "m_cPropertiesDlgOKBtn";
            this.m_cPropertiesDlgOKBtn.TabIndex = 9;
            this.m_cPropertiesDlgOKBtn.Text = "OK";
            this.m_cPropertiesDlgOKBtn.Click += new System.EventHandler(this.m_cPropertiesDlgOKBtn_Click);
            // 
            // m_cPropertiesTbCtrl
            // 
            this.m_cPropertiesTbCtrl.Location = new System.Drawing.Point(11, 8);
            this.m_cPropertiesTbCtrl.Name = "m_cPropertiesTbCtrl";
            this.m_cPropertiesTbCtrl.SelectedIndex = 0;
            this.m_cPropertiesTbCtrl.Size = new System.Drawing.Size(432, 320);
            this.m_cPropertiesTbCtrl.TabIndex = 13;
            this.m_cPropertiesTbCtrl.SelectedIndexChanged += new System.EventHandler(this.m_cPropertiesTbCtrl_SelectedIndexChanged);
            // 
            // PwPropertiesDlg
            // 
            this.AcceptButton = this.m_cPropertiesDlgApplyBtn;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_cPropertiesDlgCancelBtn;
            this.ClientSize = new System.Drawing.Size(454, 370);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.m_cPropertiesTbCtrl,
            this.m_cPropertiesDlgHelpBtn,
            this.m_cPropertiesDlgApplyBtn,
            this.m_cPropertiesDlgCancelBtn,
            this.m_cPropertiesDlgOKBtn});
            this.Name = "PwPropertiesDlg";
            this.Text = "Properties ";
            this.ResumeLayout(false);

        }
        #endregion InitializeComponent()

        /// <summary>
        /// Must be called before Initialize; timestamp options 3 and 4 dereference this form
        /// without a null check, and Apply uses it to refresh the main window.
        /// </summary>
        public void SetMainForm(PwMainWindowForm p_objPwMainWindowForm)
        {
            m_objPwMainWindowForm = p_objPwMainWindowForm;
        }

        #region Dispose() - called by .NET Framework function...
    
        /// <summary>
        /// Releases the designer container before the base dialog.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region SetMarksManager() - Sets the object and initializes DataGrid to marks...
        /// <summary>
        /// Sets the object and initializes DataGrid to marks...
        /// </summary>
        /// <param name="p_objPwMarkManager"></param>
        public void SetMarksManager(ref PwMarkManager p_objPwMarkManager )
        {
            // The marks page keeps this object and writes into it in SaveMarkPage.
            m_objMarksPage.SetMarkManager(ref p_objPwMarkManager);            
        }
        #endregion
        #region SetColumnSetup() - Sets the object and initializes the data grid with the Column set up...
        /// <summary>
        /// Sets the object and initializes the data grid with the Column set up...
        /// </summary>
        /// <param name="p_objPwColumnSetup"></param>
        /// <param name="p_nSelectedColumn"></param>
        public void SetColumnSetup(ref PwColumnSetup p_objPwColumnSetup, int p_nSelectedColumn)
        {
            // The column page keeps this setup and writes into it in SaveColumnPage;
            // p_nSelectedColumn is handed straight to the page.
            m_objColumnPage.SetColumnSetup(ref p_objPwColumnSetup, p_nSelectedColumn);         
        }
        #endregion
        #region SetColorSetup() - Sets the object and initializes the color set up...
        /// <summary>
        /// Sets the object and initializes the color set up...
        /// </summary>
        /// <param name="p_objPwColorSetup"></param>
        public void SetColorSetup(ref PwColorSetup p_objPwColorSetup)
        {
            // The colour page keeps this setup and writes into it in SaveColorPage.
            m_objColorPage.SetColorSetup(ref p_objPwColorSetup);
        }
        #endregion
        #region SetProtWndPropertiesManager() - Sets the object and initializes the protocol window page...
        /// <summary>
        /// Sets the object and initializes the protocol window page...
        /// </summary>
        /// <param name="p_objPwProtWndProperties"></param>
        public void SetProtWndPropertiesManager(ref PwProtWndProperties p_objPwProtWndProperties)
        {
            // initialize the Protocol Window code
            m_objProtWindowPage.SetProtWndPropertiesManager(ref p_objPwProtWndProperties);

            // LoadFlag works once: the first call after a load copies the framer's gap flag into
            // FrameAcrossGaps and clears the flag, so later calls keep what the user set. This
            // reads m_objPwFramer, so Initialize must have run first.
            if (m_objPwFramer.LoadFlag)
            {
                p_objPwProtWndProperties.FrameAcrossGaps = m_bFramerGaps;
                m_objPwFramer.LoadFlag = false;
            }
        }
        #endregion
        #region SetFramerOptionsPropertiesManager() - Sets the framer options manager...
        /// <summary>
        /// Sets the framer options manager...
        /// </summary>
        /// <param name="p_objPwProtWndProperties"></param>
        public void SetFramerOptionsPropertiesManager(ref PwProtWndProperties p_objPwProtWndProperties)
        {
            // The framer options page keeps this object for its own save step.
            m_objFramerOptionsPage.SetFramerOptionsPropertiesManager(ref p_objPwProtWndProperties);            
        }
        #endregion
        #region SetDecodeManager() - Sets the Decode Manager
        /// <summary>
        /// Sets the Decode Manager
        /// </summary>
        /// <param name="p_objPwDecodeManager"></param>
        public void SetDecodeManager(ref PwDecodeManager p_objPwDecodeManager)
        {
            // Only the colour page takes the decode manager.
            m_objColorPage.SetDecodeManager(ref p_objPwDecodeManager);             
        }
        #endregion
        #region SetRightClickMarkId() - Sets the object and initializes the right click mark Id...
        /// <summary>
        /// Sets the object and initializes the right click mark Id...
        /// </summary>
        /// <param name="p_nMarkId"></param>
        public void SetRightClickMarkId(ref int p_nMarkId)
        {
            // The mark id is passed by ref, so the marks page may change the caller's variable.
            m_objMarksPage.SetRightClickMarkId(ref p_nMarkId);            
        }
        #endregion
        #region SaveAllPages() - Saves Mark, Protocol Window, Color page info in the Property Dialog Manager...
        /// <summary>
        /// Saves Mark, Protocol Window Color page info in the Property Dialog Manager...
        /// </summary>
        private void SaveAllPages()
        {
            // Each page writes its controls back into the object it got from the matching Set...
            // call, so all of those calls must have been made before OK or Apply is pressed.
            m_objMarksPage.SaveMarkPage();
            m_objProtWindowPage.SaveProtWndPage();
            m_objColorPage.SaveColorPage();
            m_objColumnPage.SaveColumnPage();
            m_objFramerOptionsPage.SaveFramerOptionsPage();
         }
        #endregion
        #region SetCount() - Sets the count info in the framer...
        /// <summary>
        /// Sets the count info in the framer...
        /// </summary>
        private void SetCount()
        {
            // Copies the counts the framer page computed into the data object, then has the page
            // restore its previous sample count and start sample.
            m_objPwData.StartCount = m_objFramerOptionsPage.m_nStartCount;
            m_objPwData.EndCount = m_objFramerOptionsPage.m_nEndCount;          

            m_objFramerOptionsPage.RestorePrevNoOfSamples();
            m_objFramerOptionsPage.RestoreStartSample();
        }
        #endregion
        #region CheckForDataSetChanged()... Checks and acts on the flag believe it or not...
        /// <summary>
        /// Checks and acts on the flag believe it or not...
        /// </summary>
        private void CheckForDataSetChanged()
        {
            // Both branches restart framing; only a changed data set first copies the start and
            // end counts, and only when there is a data object.
            Boolean bDataSetChange = m_objFramerOptionsPage.m_bDataSetChanged;

            if (bDataSetChange)
            {
                if (m_objPwData != null)
                {
                    SetCount();
                }
                RepeatFramingProcess(bDataSetChange);
            }
            else
            {   
                RepeatFramingProcess(bDataSetChange); // framing processing from the beginning...
            }
        }
        #endregion
        #region SetGapInfo() - Setting Framer Gap options...
        /// <summary>
        /// Setting Framer Gap options...
        /// </summary>
        private void SetGapInfo()
        {
            // The check box value goes to the framer by ref, so GetFramerAcrossGaps may change it
            // before it is stored as EnableGaps and kept in m_bFramerGaps.
            m_bFramerGaps = m_objFramerOptionsPage.m_cPwEnableGapsChkBox.Checked;

            m_objPwFramer.GetFramerAcrossGaps(ref m_bFramerGaps);
            m_objPwFramer.EnableGaps = m_bFramerGaps;
        }
        #endregion
        #region CallFramerOptionPage() - Handles the new or old views...
        /// <summary>
        /// Handles the new or old views...
        /// </summary>
        /// <param name="p_bFlag">oldView or new view whichever it is..</param>
        private void CallFramerOptionPage(Boolean p_bFlag)
        {
            // True when the framer page has a framer control: its options string is sent to the
            // framer before the gap and data-set steps; otherwise only those steps run.
            if (p_bFlag)
            {
                string sOptions;
                sOptions = m_objFramerOptionsPage.m_objFramerCtrl.GetFramerOptions();
                m_objPwFramer.SendFramerOptions(ref sOptions);

                SetGapInfo();
                CheckForDataSetChanged(); 
            }
            else
            {
                SetGapInfo();
                CheckForDataSetChanged();
            }
        }
        #endregion
        #region CheckForFramerOptions() - checks and acts on the changed view...
        /// <summary>
        /// checks and acts on the changed view...
        /// </summary>
        private void CheckForFramerOptions()
        {
            // check for changes in values in Start and End... if changed then you
            // get the new values...
            if (m_objFramerOptionsPage.m_bTextChanged)
            {
                // Pending Start and End text edits are turned into values first, so SetCount later
                // reads current counts.
                m_objFramerOptionsPage.GetChangedValueForEnd();
            }

            if (m_objFramerOptionsPage.m_bTextForStart)
            {
                m_objFramerOptionsPage.GetChangedValueStart();
            }

            // Framing is redone only when gaps, framer control or data set changed. The control
            // flag is cleared here, the data-set flag in RepeatFramingProcess. For example, if
            // only the gap check box changed: CallFramerOptionPage(false), then SetGapInfo, then
            // CheckForDataSetChanged sees no data-set change and calls
            // RepeatFramingProcess(false).
            if (m_objFramerOptionsPage.m_bGapsChanged || m_objFramerOptionsPage.m_bFrameCtrlChanged || m_objFramerOptionsPage.m_bDataSetChanged)
            {
                m_objFramerOptionsPage.m_bFrameCtrlChanged = false;
                if (m_objFramerOptionsPage.m_objFramerCtrl == null)
                {
                    CallFramerOptionPage(false);
                }
                else
                {
                    CallFramerOptionPage(true);
                }
            }
        }
        #endregion
        #region m_cPropertiesDlgOKBtn_Click() Event
        /// <summary>
        /// Example: edit, then Apply saves and sets m_bApply; OK then skips SetProperties. If the
        /// user edits again after Apply, the page calls SetApplyButton(true), which clears
        /// m_bApply, so OK saves. The OK DialogResult then closes the dialog.
        /// </summary>
        private void m_cPropertiesDlgOKBtn_Click(object sender, EventArgs e)
        {
            // If the user has just clicked Apply, no need
            // to make save call twice...
            if (!m_bApply)
            {
                SetProperties();
            }
            m_bApply = false;
            
            return;
        }
        #endregion
        #region  SetProperties() - Sets the TimeStamp Option...
        /// <summary>
        /// Sets the TimeStamp Option...
        /// </summary>
        private void SetProperties()
        { 
            // The order matters: the timestamp choice goes to the data manager first, then every
            // page saves, and only then are framer changes acted on, which may restart data
            // processing.
            if (m_objColumnPage.m_cPwColumnCmbBox.Text == "Timestamp")
            {
                GetTimeStampOption();
            }
            else
            {
                // When the column combo is not on Timestamp, the column page is reset to the
                // manager's current option, the same as Cancel does.
                m_objColumnPage.SetDefaultTimeStampOption = m_objPwDataManager.TimeStampOption;
            }

            SaveAllPages();
            CheckForFramerOptions(); 
        }
        #endregion
        #region m_cPropertiesDlgCancelBtn_Click() Event
        private void m_cPropertiesDlgCancelBtn_Click(object sender, EventArgs e)
        {
            // Cancel saves nothing; it only puts the column page back to the data manager's
            // current timestamp option.
            m_objColumnPage.SetDefaultTimeStampOption = m_objPwDataManager.TimeStampOption;
           return;
        }
        #endregion
        #region GetTimeStampOption() - This is a littel bit of control hanling...
        /// <summary>
        /// This is a littel bit of control hanling...
        /// </summary>
        private void GetTimeStampOption()
        {
            // SelectedItem has to be set here; the string is checked again with an ordinal
            // comparison, so the option only applies when the item is exactly "Timestamp".
            string sOption = m_objColumnPage.m_cPwColumnCmbBox.SelectedItem.ToString();
          
            if (String.CompareOrdinal(sOption, "Timestamp") == 0)
            {
                int nOption = m_objColumnPage.m_nTimeStampReference;
               
                // The option is stored even if it is outside 0 to 4; in that case no case matches
                // and no timestamp list is sent. In each case a null list is not sent either.
                m_objPwDataManager.TimeStampOption = nOption;
                switch (nOption)
                {

                    case 0:
                        // Option 0 uses the absolute timestamp list and is the only option that
                        // passes true to SetPreferredTimeStamp.
                        ArrayList objTimestampList = m_objPwDataManager.GetAbsTimestampList();
                        m_bTimeStampOption = true;
                        if (objTimestampList != null)
                        {
                            m_objPwPacketManager.SetPreferredTimeStamp(objTimestampList, m_bTimeStampOption);
                        }
                        break;

                    case 1:
                        ArrayList objPrevStamp = m_objPwDataManager.GetPrevTimestampList();
                        m_bTimeStampOption = false;
                        if (objPrevStamp != null)
                        {
                            m_objPwPacketManager.SetPreferredTimeStamp(objPrevStamp, m_bTimeStampOption);
                        }
                        break;

                    case 2:
                        // Options 2 to 4 reload the data object from the manager before reading
                        // from it.
                        m_objPwData = m_objPwDataManager.Data;
                        ArrayList objTrigStamp = m_objPwData.GetTriggerTimeStampList();
                        m_bTimeStampOption = false;
                        if (objTrigStamp != null)
                        {
                            m_objPwPacketManager.SetPreferredTimeStamp(objTrigStamp, m_bTimeStampOption);
                        }
                        break;

                    case 3:
              
                            // Option 3 turns marker Cursor1 into a packet index through the main
                            // form, then builds timestamps relative to that packet.
                            // Convert.ToInt64 throws OverflowException if the unsigned index is
                            // larger than Int64.MaxValue.
                            int nMarkerId = m_objPwMainWindowForm.m_objPwMarkManager.Cursor1;
                            UInt64 ulPackIndex = m_objPwMainWindowForm.GetPacketIndexByCursor(ref nMarkerId);
                            Int64 nPackIndex = Convert.ToInt64(ulPackIndex);
                            m_objPwData = m_objPwDataManager.Data;
                            ArrayList objCursor1 = m_objPwData.FormCursorTimeStampList(ref nPackIndex);
                            m_bTimeStampOption = false;
                            if (objCursor1 != null)
                            {
                                m_objPwPacketManager.SetPreferredTimeStamp(objCursor1, m_bTimeStampOption);
                            }
                        break;

                    case 4:

                        // Option 4 does the same as option 3 using Cursor2.
                        int nMarkerId2 = m_objPwMainWindowForm.m_objPwMarkManager.Cursor2;
                        UInt64 ulPackIndex2 = m_objPwMainWindowForm.GetPacketIndexByCursor(ref nMarkerId2);
                        Int64 nPackIndex2 = Convert.ToInt64(ulPackIndex2);
                        m_objPwData = m_objPwDataManager.Data;
                        ArrayList objCursor2 = m_objPwData.FormCursorTimeStampList(ref nPackIndex2);
                        m_bTimeStampOption = false;
                        if (objCursor2 != null)
                        {
                            m_objPwPacketManager.SetPreferredTimeStamp(objCursor2, m_bTimeStampOption);
                        }
                        break;

                }
            }
        }
        #endregion
        #region m_cPropertiesDlgApplyBtn_Click() Event
        
        private void m_cPropertiesDlgApplyBtn_Click(object sender, EventArgs e)
        {
            // Apply is disabled before saving, so it stays off until a page reports another edit.
            m_bApply = true;
            m_cPropertiesDlgApplyBtn.Enabled = false;

            SetProperties();

            // refresh the main window...
            if (m_objPwMainWindowForm != null)
                m_objPwMainWindowForm.RefreshMainForm();

            // On tab 0 this button is labelled Close, so after saving it closes the dialog.
            if (m_cPropertiesTbCtrl.SelectedIndex == 0)
                Close();
   
            return;
        }
        #endregion
        #region m_cPropertiesDlgHelpBtn_Click() Event

        private void m_cPropertiesDlgHelpBtn_Click(object sender, EventArgs e)
        {
            TabControl objTbControl = m_cPropertiesTbCtrl;

            // The indices follow the page order set in the constructor; any other index shows no
            // help.
            switch (objTbControl.SelectedIndex)
            {
                case 0:
                    PwHelpTopic.ShowHelpTopic(HelpId.OVR_Protocol_Properties);
                    break;
                case 1:
                    PwHelpTopic.ShowHelpTopic(HelpId.OVR_Protocol_Window_properties);
                    break;
                case 2:
                    PwHelpTopic.ShowHelpTopic(HelpId.OVR_Protocol_Column_dialog_box);
                    break;
                case 3:
                    PwHelpTopic.ShowHelpTopic(HelpId.OVR_Protocol_color_properties);
                    break;
                case 4:
                    PwHelpTopic.ShowHelpTopic(HelpId.OVR_Protocol_Marks);
                    break;
                case 5:
                    PwHelpTopic.ShowHelpTopic(HelpId.OVR_Protocol_framing_properties);
                    break;
            }
        }
        #endregion
        #region m_cPropertiesTbCtrl_SelectedIndexChanged() Event
        private void m_cPropertiesTbCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Apply is first disabled, then set by tab: on tab 0 it is enabled again as Close,
            // which also clears m_bApply; on other tabs it stays off until a page reports an edit.
            SetApplyButton(false);
            if (m_cPropertiesTbCtrl.SelectedIndex == 0)
            {
                m_cPropertiesDlgCancelBtn.Hide();
                m_cPropertiesDlgApplyBtn.Text = "Close";
                m_cPropertiesDlgOKBtn.Hide();
                SetApplyButton(true);
            }
            else
            {
                m_cPropertiesDlgCancelBtn.Show();
                m_cPropertiesDlgOKBtn.Show();
                m_cPropertiesDlgApplyBtn.Text = "Apply";
                SetApplyButton(false);
            }
        }
        #endregion
        #region RepeatFramingProcess() - Repeat data framing...
        /// <summary>
        /// Repeat data framing...
        /// </summary>
        /// <param name="p_bDataSetChanged"></param>
        public void RepeatFramingProcess(Boolean p_bDataSetChanged)
        {
            // Without a data-set change the existing data is framed again from the start
            // (RepeatFraming true). With a change, permanent marks are refreshed if the main form
            // holds no packets, the data-set flag is cleared, the manager's lists and the raw data
            // are dropped, and processing starts over with RepeatFraming false.
            if (!p_bDataSetChanged)
            {
                m_objPwDataManager.RepeatFraming = true;
                m_objPwPacketManager.BeginDataProcessing();
            }
            else
            {
                if (p_bDataSetChanged)
                {
                    // make a check whether you have a data loaded...
                    if (m_objPwMainWindowForm != null && m_objPwMainWindowForm.m_nPacketCnt == 0 )
                    {
                        // Update Permanent Marks...
                        m_objPwMainWindowForm.UpdatePermanentMarks();
                    }

                    // The data-set flag is cleared here, so a second OK or Apply does not rebuild
                    // the data again unless the user changes the data set again.
                    m_objPwDataManager.RepeatFraming = false;
                    m_objFramerOptionsPage.m_bDataSetChanged = false;
                    m_objPwDataManager.ClearAllLists();
                    m_objPwData.m_Data = null;                    
                    m_objPwPacketManager.BeginDataProcessing();
                }
            }
         }
        #endregion
    }

    #region PwProtWindowPage - class for Protocol Window Tab
    /// <summary>
    /// Protocol Window Tab
    /// </summary>
    public class PwProtWindowPage : TabPage
    {
        #region declaration...
        /// <summary>
        /// Tab page for the protocol window background colour and vertical grid lines; it edits a
        /// PwProtWndProperties given through SetProtWndPropertiesManager.
        /// </summary>
        private Label m_cPwBkGroundColorLbl;
        private CheckBox m_cPwShowVertGridLinesChkBx;

        /// <summary>
        /// Colour picker whose InnerRectColor holds the background colour that is loaded and saved.
        /// </summary>
        private ColorPickCtrl m_cColorPickctrl_BkgColor;

        /// <summary>
        /// Set by SetProtWndPropertiesManager; SaveProtWndPage writes into it without a null check,
        /// so that call must come first.
        /// </summary>
        public PwProtWndProperties m_objPwProtWndProperties = null;
        #endregion declaration...

        public PwProtWindowPage()
        {
            // The controls are created in Intialize, so it has to run before they are added to the
            // page.
            Intialize();
            base.Controls.AddRange(new System.Windows.Forms.Control[] {
                m_cPwBkGroundColorLbl,
                m_cColorPickctrl_BkgColor,
                m_cPwShowVertGridLinesChkBx});
        }

        #region Intialize() - Gets the form ready for showing up...
        /// <summary>
        /// Gets the form ready for showing up...
        /// </summary>
        public void Intialize()
        {
            this.Location = new System.Drawing.Point(4, 22);
            this.Name = "m_objProtWindowPage";
            this.Size = new System.Drawing.Size(488, 374);
            this.Text = "Protocol Window";

            // - Background color box...
            this.m_cColorPickctrl_BkgColor = new ColorPickCtrl();
            this.m_cColorPickctrl_BkgColor.Location = new System.Drawing.Point(95, 44);
            this.m_cColorPickctrl_BkgColor.Name = "colorPickctrl_BkgColor";
            this.m_cColorPickctrl_BkgColor.Size = new System.Drawing.Size(125, 21);
            this.m_cColorPickctrl_BkgColor.TabIndex = 0;
            this.m_cColorPickctrl_BkgColor.ColorChange += new ColorControl.ColorPickCtrl.ColorButtonEventHandler(this.m_cColorPickctrl_BkgColor_ColorChange);

            // - Background label...
            this.m_cPwBkGroundColorLbl = new System.Windows.Forms.Label();
            this.m_cPwBkGroundColorLbl.Location = new System.Drawing.Point(20, 46);
            this.m_cPwBkGroundColorLbl.Name = "m_cPwBkGroundColorLbl";
            this.m_cPwBkGroundColorLbl.Size = new System.Drawing.Size(70, 20);
            this.m_cPwBkGroundColorLbl.TabIndex = 4;
            this.m_cPwBkGroundColorLbl.Text = "Background:";

            //- Show Vertical Grid Lines check box...
            this.m_cPwShowVertGridLinesChkBx = new System.Windows.Forms.CheckBox();
            // Checked is only the default until SetProtWndPropertiesManager loads the stored
            // setting.
            this.m_cPwShowVertGridLinesChkBx.Checked = true;
            this.m_cPwShowVertGridLinesChkBx.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cPwShowVertGridLinesChkBx.Location = new System.Drawing.Point(20, 75);
            this.m_cPwShowVertGridLinesChkBx.Name = "m_cPwShowVertGridLinesChkBx";
            this.m_cPwShowVertGridLinesChkBx.Size = new System.Drawing.Size(160, 50);
            this.m_cPwShowVertGridLinesChkBx.TabIndex = 1;
            this.m_cPwShowVertGridLinesChkBx.Text = "Show Vertical Grid Lines";
            this.m_cPwShowVertGridLinesChkBx.CheckStateChanged +=new EventHandler(m_cPwShowVertGridLinesChkBx_CheckStateChanged);
        }
        #endregion

        #region GetParentDlg() : Returns the form pointer...
        /// <summary>
        /// Returns the form pointer...
        /// </summary>
        /// <returns></returns>
        private PwPropertiesDlg GetParentDlg()
        {
            // Expects this page to sit in a TabControl whose parent is the properties dialog; it
            // returns null before the page is added, and a different parent type makes the cast
            // throw InvalidCastException.
            PwPropertiesDlg objPwPropDlg = null;

            TabControl objTabctrl = null;
            objTabctrl = (TabControl)this.Parent;
            if (null != objTabctrl)
            {
                objPwPropDlg = (PwPropertiesDlg)objTabctrl.Parent;
            }
            return objPwPropDlg;
        }
        #endregion

        #region Changed Events...
        #region m_cColorPickctrl_BkgColor_ColorChange()
        /// <summary>
        /// For the inner color event...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cColorPickctrl_BkgColor_ColorChange(object sender, ColorPickCtrl.ColorButtonEventHandlerArgs e)
        {
            // Any colour change enables Apply on the owning dialog, which also marks the edit as
            // not yet applied.
            PwPropertiesDlg objPwDlg = null;
          
            objPwDlg = GetParentDlg();
            if (null != objPwDlg)
            {
                objPwDlg.SetApplyButton(true);
            }
        }
        #endregion

        #region m_cPwShowVertGridLinesChkBx_CheckStateChanged(() - Checkbox events...
        /// <summary>
        /// Checkbox Event Handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cPwShowVertGridLinesChkBx_CheckStateChanged(object sender, EventArgs e)
        {
            // Same as the colour handler: a change to the check box enables Apply on the owning
            // dialog.
            PwPropertiesDlg objPwDlg = null;
            
            objPwDlg = GetParentDlg();
            if (null != objPwDlg)
            {
                objPwDlg.SetApplyButton(true);
            }
        }
        #endregion
     #endregion

        #region SetProtWndPropertiesManager() - Sets the object and initializes the page controls...
        /// <summary>
        /// Sets the object and initializes the page controls...
        /// </summary>
        /// <param name="p_objPwProtWndProperties"></param>
        public void SetProtWndPropertiesManager(ref PwProtWndProperties p_objPwProtWndProperties)
        {
            // Loads the stored values into the controls and keeps the object so SaveProtWndPage
            // can write the edited values back into it.
            this.m_cColorPickctrl_BkgColor.InnerRectColor = p_objPwProtWndProperties.BackGroundColor;
            this.m_cPwShowVertGridLinesChkBx.Checked = p_objPwProtWndProperties.ShowVertGridLines;
            this.m_objPwProtWndProperties = p_objPwProtWndProperties;        
        }
        #endregion

        #region SaveProtWndPage() - Saves the page info...
        /// <summary>
        /// Saves the page info...
        /// </summary>
        public void SaveProtWndPage()
        {
            // Writes the colour and grid line setting back into the object given through
            // SetProtWndPropertiesManager.
            m_objPwProtWndProperties.BackGroundColor  =  this.m_cColorPickctrl_BkgColor.InnerRectColor;                                                
            m_objPwProtWndProperties.ShowVertGridLines = this.m_cPwShowVertGridLinesChkBx.Checked;
        }
        #endregion
    }
    #endregion
}
