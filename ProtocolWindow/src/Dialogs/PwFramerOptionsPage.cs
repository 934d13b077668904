using System;
using System.Windows.Forms;
using System.Drawing;
using Zalrotor.LogicAnalyzer.Common;
using FramerOptions;
using ProtocolWindow.Model;

namespace ProtocolWindow.Dialogs
{
    /// <summary>
    /// Summary description for PwProtWndFramerOptionsPage.
    /// </summary>
    public class PwFramerOptionsPage : TabPage
    {
      #region Declarations
      const int MIN_NO_OF_SAMPLES = 1;
      /// <summary>
      /// Ten digits, the length of MAX_VALID_VALUE. Entries are truncated and padded to this width.
      /// It is also passed as the height of the text boxes.
      /// </summary>
      const int MIN_NO_OF_DIGITS = 10;
      /// <summary>
      /// UInt32.MaxValue. Any entry that compares above it is clamped to this value.
      /// </summary>
      const ulong MAX_VALID_VALUE = 4294967295; 

      public CheckBox m_cPwEnableGapsChkBox;
      private GroupBox m_cPwSPIControlsGrpBox;
      private GroupBox m_cSamplesGrpBox;
      private Label m_cStartSampleLbl;
      private Label m_cReadoutLbl;
      private TextBox m_cStartSampleTxtBox;
      private Label m_cEndSampleLbl;
      private TextBox m_cEndSampleTxtBox;

      public FramerCtrl m_objFramerCtrl = null;
      public bool m_bEnableAcrossGaps = true;
      public string m_sFramerOptions = null;
      private string m_sSupportPackageName = null;
      public long m_nStartCount = 0;
      public long m_nEndCount = 0;
      private PwData m_objPwData = null;
      public bool m_bDataSetChanged = false;
      public string m_sReadOutText = "";
      public string m_sReadOutTextForForm = "";
      private long m_nDepth = 0;
      private string m_sPrevStartValue = "";
      private string m_sPrevNoOfSamplesValue = "";
      string m_sValidString = "";
      public bool m_bFrameCtrlChanged = false;
      public bool m_bTextChanged = false;
      public bool m_bTextForStart = false;
      public bool m_bGapsChanged = false;

      //REFACTORED CODE: PROFORVIEW
      public PwProtWndProperties m_objPwProtWndProperties = null;


      #endregion

      #region Constructor

      public PwFramerOptionsPage()
      {
        Initialize();

        Controls.AddRange(new System.Windows.Forms.Control[] { m_cPwEnableGapsChkBox,
                                                                m_cSamplesGrpBox,
                                                                m_cPwSPIControlsGrpBox});

      }
      #endregion

      #region OTHER METHODS
      ///Function: Member Function to retreive the currently selected instrument     
      private PwInstrument GetInstrument()
      {
          if (m_objPwData != null)
          {
              return m_objPwData.GetCurInstrument();
          }
          return null;
      }

      ///Function: Member Function to pass the gap information to Data Manager    
      private void InitGapInfo()
      {
        m_objPwData.FramerGapSetting = m_cPwEnableGapsChkBox.Checked;
      }

      /// <summary>
      /// Function: Member function to initialize the dialog with Framer options 
      /// </summary>
      /// <param name="sFramerOptions">reference Framer options from the revision</param>
      /// <param name="sSupportPackageName">support package name</param>
      /// <param name="objPwData">instance of pwdata used to get each instrument info</param> 
      public void InitializeFramer(ref string p_sFramerOptions, string p_sSupportPackageName, ref PwData p_objPwData)
      {
        if(p_objPwData!=null)
        {
          m_objPwData = p_objPwData;
        }
        // set Gap info to Data Manager
        InitGapInfo();

        //Get the currently selected instrument from Data Manager
        PwInstrumentManager objPwInstrMgr = PwInstrumentManager.GetPwInstrumentManager();
        PwInstrument objPwInstrument = GetInstrument();

        if(objPwInstrument != null)
        {
          if(!(objPwInstrument.GetDataSel))
          {
            // Get Max Memory Depth
            GetMemoryDepth();

            // read rev file and update dialog info and create instance of framer
            InitSampleValues();
            
            if(p_sFramerOptions != null)
            {
              m_sSupportPackageName = p_sSupportPackageName;
              if(m_sSupportPackageName != null)
              {
                if (0 != string.CompareOrdinal(m_sSupportPackageName, string.Empty))
                {
                  m_cPwSPIControlsGrpBox.Text = m_sSupportPackageName + " Controls";

                  m_sFramerOptions = p_sFramerOptions;
                  m_objFramerCtrl = new FramerCtrl();
                  // Sized with a 10 px margin on each side and 25 px at the top, so the control
                  // sits inside the group box below its caption.
                  m_objFramerCtrl.Size = new System.Drawing.Size(m_cPwSPIControlsGrpBox.Width - 20, m_cPwSPIControlsGrpBox.Height - 40);
                  m_objFramerCtrl.Location = new Point(10,25);
                  m_objFramerCtrl.AutoScroll = true;
                  m_objFramerCtrl.Config(m_sFramerOptions);
                  // Subscribed only after Config, so values applied during configuration do not
                  // raise the change handler.
                  m_objFramerCtrl.OnValueChanged += new EventHandler(FramerCtrl_Valuechanged);
                  m_cPwSPIControlsGrpBox.Controls.Add(m_objFramerCtrl);

                  
                }
                else
                {
                  m_cPwSPIControlsGrpBox.Hide();
                }
              }
              else
              {
                m_cPwSPIControlsGrpBox.Hide();
              }
            }
            else
            {
              m_cPwSPIControlsGrpBox.Hide();
            }
          }
          else if(objPwInstrument.GetDataSel)
          {
            // hide controls in case of "SDR only" mode
            m_cPwSPIControlsGrpBox.Hide();
          }
        }
      }

      ///Function: Function to Q the analyzer for max memory depth           
      void GetMemoryDepth()
      {
        // Get the Instrument Manager instance
        PwInstrumentManager objPwInstrMgr = PwInstrumentManager.GetPwInstrumentManager();

        // Get the current Instrument
        PwInstrument objPwInstrument = GetInstrument();

        if (objPwInstrument != null)
        {
          // Get the Acquisition Data Object
          IAcquisitionData objData = objPwInstrument.GetAcquisitionDataInterface();

          if(objData.IsValid)
          {
            IRecordAccess objIRecord = objData.CreateRecordAccessObject();
            DataSetValue objDataSet = objIRecord.DataSet;
            m_nDepth = objIRecord.NumberOfRecords(objDataSet); 
          } 
        }
      }     

      /// <summary>
      /// Returns true for printable characters that are not digits: code 58-126 (above '9') and
      /// 33-47 (below '0'). Characters above 255 also return true.
      /// </summary>
      bool IsKeyEnteredValid(char p_nChar)
      {

        int nKey = p_nChar;
        //Check whether the key entered is a character above '9'
        if((nKey >= 58 && nKey <= 126) || nKey > 255)
        {
          return true;
        }
        
        //Check whether the key entered is a symbol below '0'
        else if(nKey >= 33 && nKey <= 47)
        {
         return true;
        }
        return false;

      }

      /// Functionality: Function to initialize the dialog with start and end counts
      ///  or read out text
      void InitSampleValues()
      {
        if(m_objPwData != null)
        {
          int nStartCount = 0;
          long nEndCount = m_objPwData.m_nCount;
          m_nStartCount = m_objPwData.StartCount;        
          m_cStartSampleTxtBox.Text = Convert.ToString(m_nStartCount);
          // Convert.ToInt32 throws OverflowException if m_nCount is above Int32.MaxValue.
          m_nEndCount = Convert.ToInt32(nEndCount);
          m_cEndSampleTxtBox.Text = Convert.ToString(m_nEndCount);

          // The upper end of the range is start plus count, capped at memory depth. Example: start
          // 100, count 900 and depth 512 show "100-512".
          long nReadOutText = m_nEndCount + m_nStartCount;
          if (nReadOutText > m_nDepth)
          {
             nReadOutText = m_nDepth;
          }

          m_sReadOutText = Convert.ToString(nReadOutText);
          m_cReadoutLbl.Text = "Sample Range: " + m_cStartSampleTxtBox.Text + "-" + m_sReadOutText;

          if(0 != string.CompareOrdinal(m_cStartSampleTxtBox.Text,string.Empty))
          {
            m_sPrevStartValue = m_cStartSampleTxtBox.Text;
          }
          else
          {
            m_sPrevStartValue = nStartCount.ToString();
            m_cStartSampleTxtBox.Text = nStartCount.ToString();
          }

          if (0 != string.CompareOrdinal(m_cEndSampleTxtBox.Text,string.Empty))
          {
            m_sPrevNoOfSamplesValue = m_cEndSampleTxtBox.Text;
          }
          else
          {
            m_sPrevNoOfSamplesValue = m_objPwData.m_nCount.ToString();
            m_cEndSampleTxtBox.Text = m_objPwData.m_nCount.ToString();
          }

        }

      }

      /// <summary>
      /// Keeps start below the count before building the readout. When start &gt;= count and the
      /// count is non-zero, start becomes count-1. When the count is 0, start is left as it is. The
      /// upper bound of the range is start+count, capped at depth. Example: start 10, count 50 and
      /// depth 1000 give "10-60"; start 990 and count 50 give "990-1000".
      /// </summary>
      void GetReadOutText()
      {
        if ((m_nStartCount > m_nEndCount))
        {
          // Refills an empty start box from the previous value before the box is overwritten with
          // the adjusted start.
          RestoreStartSample();
          if (m_nEndCount != 0)
          {
            m_nStartCount = m_nEndCount - 1;
          }
          m_cStartSampleTxtBox.Text = Convert.ToString(m_nStartCount);
          if (m_cStartSampleTxtBox.Text != null && 0 != string.CompareOrdinal(m_cStartSampleTxtBox.Text,string.Empty))
          {
            m_sPrevStartValue = m_cStartSampleTxtBox.Text;
          }

        }
        // This check runs after the block above, so a start just reduced to count-1 is not
        // adjusted a second time.
        if ((m_nStartCount == m_nEndCount))
        {
          
 
            if (m_nEndCount != 0)
            {
            m_nStartCount = m_nEndCount - 1;
            }
            m_cStartSampleTxtBox.Text = Convert.ToString(m_nStartCount);
            if (m_cStartSampleTxtBox.Text != null && 0 != string.CompareOrdinal(m_cStartSampleTxtBox.Text,string.Empty))
            {
              m_sPrevStartValue = m_cStartSampleTxtBox.Text;
            }
       

        }
        long nReadOutText = m_nEndCount + m_nStartCount;
        if (nReadOutText > m_nDepth)
        {
          
          nReadOutText = m_nDepth;
        }
        m_sReadOutText = Convert.ToString(nReadOutText);
        m_cReadoutLbl.Text = "Sample Range: " + m_cStartSampleTxtBox.Text + "-" + m_sReadOutText;
      
      }

      #endregion

      #region Controls

      /// <summary>
      /// Funtion to initialize the controls for Options page
      /// </summary>    
      public void Initialize()
      { 
        // 
        // This object (FramerOptionsPage)
        // 
        Location = new System.Drawing.Point(4, 22);
        Name = "m_objFramerOptionsPage";
        Size = new System.Drawing.Size(488,374);
        // set control parameters
        this.Text = "Framing Options";

        //
        // m_cPwEnableGapsChkBox
        //
        this.m_cPwEnableGapsChkBox = new System.Windows.Forms.CheckBox();
        this.m_cPwEnableGapsChkBox.Checked = true;
        this.m_cPwEnableGapsChkBox.Location = new System.Drawing.Point(20,20);
        this.m_cPwEnableGapsChkBox.Size = new System.Drawing.Size(136,24);
        this.m_cPwEnableGapsChkBox.Name = "m_cPwEnableGapsChkBox";
        this.m_cPwEnableGapsChkBox.Text = "Frame Across Gaps";
        this.m_cPwEnableGapsChkBox.CheckedChanged += new System.EventHandler(this.m_cPwEnableGapsChkBox_CheckedChanged);

        m_cStartSampleLbl = new System.Windows.Forms.Label();
        m_cStartSampleLbl.Location = new System.Drawing.Point(10,22);
        m_cStartSampleLbl.Size = new System.Drawing.Size(40,20);
        m_cStartSampleLbl.Name = "m_cStartSampleLbl";
        m_cStartSampleLbl.Text = "Start:";
        m_cReadoutLbl = new System.Windows.Forms.Label();
        m_cReadoutLbl.Location = new System.Drawing.Point(10,50);
        m_cReadoutLbl.Size = new System.Drawing.Size(250,20);
        m_cReadoutLbl.Name = "m_cReadoutLbl";
       
        //Start Sample text Box
        m_cStartSampleTxtBox = new System.Windows.Forms.TextBox();
        m_cStartSampleTxtBox.Location = new System.Drawing.Point(50,20);
        m_cStartSampleTxtBox.Size = new System.Drawing.Size(75,MIN_NO_OF_DIGITS);
        m_cStartSampleTxtBox.Name = "m_cStartSampleTxtBox";
        m_cStartSampleTxtBox.Text = "";    
        m_cStartSampleTxtBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(m_cStartSampleTxtBox_KeyPress);
        m_cStartSampleTxtBox.KeyDown += new System.Windows.Forms.KeyEventHandler(m_cStartSampleTxtBox_KeyDown);
        m_cStartSampleTxtBox.Leave += new System.EventHandler(m_cStartSampleTxtBox_Leave);
        m_cStartSampleTxtBox.TextChanged += new System.EventHandler(m_cStartSampleTxtBox_TextChanged);

        m_cEndSampleLbl = new System.Windows.Forms.Label();
        m_cEndSampleLbl.Location = new System.Drawing.Point(150,22);
        m_cEndSampleLbl.Size = new System.Drawing.Size(110,20);
        m_cEndSampleLbl.Name = "m_cEndSampleLbl";
        m_cEndSampleLbl.Text = "Number of Samples:";

        //End Sample Text 
        m_cEndSampleTxtBox = new System.Windows.Forms.TextBox();
        m_cEndSampleTxtBox.Location = new System.Drawing.Point(260,20);
        m_cEndSampleTxtBox.Size = new System.Drawing.Size(75,MIN_NO_OF_DIGITS);
        // This box reuses the start box's Name; code that looks controls up by Name will find the
        // start box first.
        m_cEndSampleTxtBox.Name = "m_cStartSampleTxtBox";
        m_cEndSampleTxtBox.Text = "";
        m_cEndSampleTxtBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(m_cEndSampleTxtBox_KeyPress);
        m_cEndSampleTxtBox.TextChanged += new System.EventHandler(m_cEndSampleTxtBox_TextChanged);
        m_cEndSampleTxtBox.KeyDown += new System.Windows.Forms.KeyEventHandler(m_cEndSampleTxtBox_KeyDown);
        m_cEndSampleTxtBox.Leave += new System.EventHandler(m_cEndSampleTxtBox_Leave);
              
        // groupBox m_cSamplesGrpBox for Samples to Analyze
        m_cSamplesGrpBox = new System.Windows.Forms.GroupBox();      
        m_cSamplesGrpBox.Location       = new System.Drawing.Point(20,52); 
        m_cSamplesGrpBox.Size           = new System.Drawing.Size(388,80);
        m_cSamplesGrpBox.Name           = "m_cSamplesGrpBox";
        m_cSamplesGrpBox.Text           = "Samples To Analyze";
        // Add controls to m_cSamplesGrpBox
        m_cSamplesGrpBox.Controls.AddRange(new System.Windows.Forms.Control[] { m_cEndSampleLbl,
                                                                                  m_cStartSampleLbl,
                                                                                  m_cStartSampleTxtBox,
                                                                                  m_cEndSampleTxtBox,
                                                                                  m_cReadoutLbl}); 
        
        // 
        // m_cPwSPIControlsGrpBox
        // 
        this.m_cPwSPIControlsGrpBox = new System.Windows.Forms.GroupBox();
        this.m_cPwSPIControlsGrpBox.Location = new System.Drawing.Point(20, 150);
        this.m_cPwSPIControlsGrpBox.Name = "m_cPwSPIControlsGrpBox";
        this.m_cPwSPIControlsGrpBox.Size = new System.Drawing.Size(388, 128);
        this.m_cPwSPIControlsGrpBox.TabIndex = 0;
        this.m_cPwSPIControlsGrpBox.TabStop = false;
      }

      PwPropertiesDlg GetParentDlg()
      {
        PwPropertiesDlg m_cPwPropertiesDlg = null;
        TabControl m_cPwPropertiesTabCtrl = null;          
        // The cast throws InvalidCastException if the page is parented to anything other than a
        // TabControl, or if the tab control's parent is not a PwPropertiesDlg. Before the page is
        // attached, Parent is null and this returns null.
        m_cPwPropertiesTabCtrl = (TabControl)Parent;
        if (m_cPwPropertiesTabCtrl != null)
          {
            m_cPwPropertiesDlg = (PwPropertiesDlg) m_cPwPropertiesTabCtrl.Parent;         
          }
        return m_cPwPropertiesDlg;

      }

      void FramerCtrl_Valuechanged(Object sender, EventArgs e)
      {
        m_bFrameCtrlChanged = true;
        PwPropertiesDlg m_cPwPropertiesDlg = null;
        m_cPwPropertiesDlg = GetParentDlg();
        if (m_cPwPropertiesDlg != null)
          {
            m_cPwPropertiesDlg.SetApplyButton(true);
          }
      }

      /// function to handle m_cPwEnableGapsChkBox_CheckedChanged event
      void m_cPwEnableGapsChkBox_CheckedChanged(object sender, EventArgs e)
      {
        // set Gap info for all instruments in Data Manager
        if(m_objPwData != null)
        {
          // m_bGapsChanged records whether the checkbox differs from the setting already stored in
          // PwData, and the new value is then written through at once.
          if(m_objPwData.FramerGapSetting == m_cPwEnableGapsChkBox.Checked)
          {
            m_bGapsChanged = false;
          }
          else
          {
            m_bGapsChanged = true;
          }
          m_objPwData.FramerGapSetting = m_cPwEnableGapsChkBox.Checked;
          
        }

        PwPropertiesDlg m_cPwPropertiesDlg = null;
        m_cPwPropertiesDlg = GetParentDlg();
        if (m_cPwPropertiesDlg != null)
          {
            m_cPwPropertiesDlg.SetApplyButton(true);
          }

      }

      /// <summary>
      /// Event handler to handle the Text Box KeyPress Event
      /// </summary>
      private void m_cEndSampleTxtBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
      { 
        // Handled = true swallows the key, so only digits, space and control keys such as
        // Backspace reach the box. Pasted text bypasses this filter, which is why
        // ValidateBeforeCalc still checks the text.
        if(!IsKeyEnteredValid(e.KeyChar))
        {
          e.Handled = false;
        }
        else
        {
          e.Handled = true;
        }       
      }

      ///Event Handler to handle  the Enter Event on m_cEndSampleTxtBox
      private void m_cEndSampleTxtBox_Enter(object sender, System.EventArgs e)
      {
      } 

      /// <summary>
      /// Handles the leave event of the m_cEndSampleTxtBox 
      /// </summary>
      public void GetChangedValueForEnd()
      {
        //this flag is set, when text changed event is occurred
        //clear the flag to indicate we are handling the data change
        if ( m_bTextChanged)
          m_bTextChanged = false;

      
        
        string sTextEntered = "";
        sTextEntered                    = m_cEndSampleTxtBox.Text;
        // Unlike the start path, ValidateNoOfSamples re-reads the ref string that
        // ValidateBeforeCalc normalised. The box is read back afterwards because the validators
        // write their result into it.
        ValidateBeforeCalc(ref sTextEntered);
        ValidateNoOfSamples(ref sTextEntered);
              
            if (m_cEndSampleTxtBox.Text != null && 0 != string.CompareOrdinal(m_cEndSampleTxtBox.Text, string.Empty))
            {
              // The end box can still be empty here if the previous value was empty; the guard
              // keeps Convert.ToInt64 from throwing in that case.
              m_nEndCount = Convert.ToInt64(m_cEndSampleTxtBox.Text);
            }
            
            //set the state of m_bDataSetChanged variable to determine application of framer options in 
            //the close event to refresh data
            if (0 != string.CompareOrdinal(m_sPrevNoOfSamplesValue,m_cEndSampleTxtBox.Text))
            {
              m_bDataSetChanged = true;
            }
            
            m_sPrevNoOfSamplesValue = m_cEndSampleTxtBox.Text;
           
      } 
      /// <summary>
      /// Event Handler to handle the Leave Event on the Ending Sample Text Box
      /// </summary>
      private void m_cEndSampleTxtBox_Leave(object sender, System.EventArgs e)
      {
        GetChangedValueForEnd();
       

      }      

      /// <summary>
      /// Event Handler to handle the m_cStartSampleTxtBox KeyDown Event      
      /// </summary>
      private void m_cStartSampleTxtBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
      {
      }

      /// <summary>
      /// Event Handler to handle the m_cEndSampleTxtBox KeyDown Event      
      /// </summary>
      private void m_cEndSampleTxtBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
      {
      }


      /// <summary>
      /// Event Handler to handle the m_cStartSampleTxtBox KeyPress Event
      /// </summary>
      private void m_cStartSampleTxtBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
      {
        if(!IsKeyEnteredValid(e.KeyChar))
        {
          e.Handled = false;
        }
        else
        {
          e.Handled = true;
        }       
      }

      /// <summary>
      /// changes the state of the m_bTextForStart variable
      /// </summary>
      private void m_cStartSampleTxtBox_TextChanged(object sender, System.EventArgs e)
      {
        m_bTextForStart = true;
        PwPropertiesDlg m_cPwPropertiesDlg = null;
        m_cPwPropertiesDlg = GetParentDlg();
        if (m_cPwPropertiesDlg != null)
          {
            m_cPwPropertiesDlg.SetApplyButton(true);
          }

      }
      /// <summary>
      /// changes the state of the m_bTextChanged variable
      /// </summary>
      private void m_cEndSampleTxtBox_TextChanged(object sender, System.EventArgs e)
      {
        m_bTextChanged = true;
        PwPropertiesDlg m_cPwPropertiesDlg = null;
        m_cPwPropertiesDlg = GetParentDlg();
        if (m_cPwPropertiesDlg != null)
          {
            m_cPwPropertiesDlg.SetApplyButton(true);
          }
      }
      /// <summary>
      /// Handles the leave event of the m_cStartSampleTxtBox, called from leave event handler as well as from parent dialog
      /// </summary>
      public void GetChangedValueStart()
      {
        //this flag is set, when text changed event is occurred
        //clear the flag to indicate we are handling the data change
        //Similar to m_bDataSetChanged
        if ( m_bTextForStart)
          m_bTextForStart = false;

        string sTextEntered = "";
        sTextEntered                    = m_cStartSampleTxtBox.Text;

        ValidateBeforeCalc(ref sTextEntered);
        ValidateStartSample(ref sTextEntered);


        //Make sure that text is not empty and get the value in m_cStartSampleTxtBox
        if (m_cStartSampleTxtBox.Text != null && 0 != string.CompareOrdinal(m_cStartSampleTxtBox.Text,string.Empty))
        {
          m_nStartCount = Convert.ToInt64(m_cStartSampleTxtBox.Text);
        }
        //Get the new readout text and update it in readout label 
        GetReadOutText();

        //set the state of m_bDataSetChanged variable to determine application of framer options in 
        //the close event to refresh data
        if (0 != string.CompareOrdinal(m_sPrevStartValue,m_cStartSampleTxtBox.Text))
        {
          m_bDataSetChanged = true;
        }

        //Remember what the user entered
        m_sPrevStartValue = m_cStartSampleTxtBox.Text;
      }

      /// <summary>
      /// Handles the leave event of the m_cStartSampleTxtBox 
      /// </summary>
      public void m_cStartSampleTxtBox_Leave(object sender, System.EventArgs e)
      {
          GetChangedValueStart();

      }      
      #endregion  //controls

      #region FramerOptionsPropertiesManager addition

      /// Function to update the framer options from refactored manager - PROFORVIEW
      public void SetFramerOptionsPropertiesManager (ref PwProtWndProperties p_objPwProtWndProperties)
      {
        // Setting Checked raises CheckedChanged, which can update PwData and enable Apply.
        m_cPwEnableGapsChkBox.Checked = p_objPwProtWndProperties.FrameAcrossGaps;

        //Framer options - This change is required for Refactored code on PE - Profo View
        m_objPwProtWndProperties = p_objPwProtWndProperties;
      }

      /// Function to save the contents of Framer options page on manager
      public void SaveFramerOptionsPage()
      {
        //This change is required for Refactored code on PE - Profo View
        m_objPwProtWndProperties.FrameAcrossGaps = m_cPwEnableGapsChkBox.Checked;
      }

      #endregion FramerOptionsPropertiesManager addition

      #region other methods

      /// <summary>
      /// Clamps the start sample into 0..depth-1 and writes the result into the start box. Example:
      /// depth 1000 and entry 1000 or 5000 both become 999. Empty or null text restores the
      /// previous start value. Convert.ToInt64 throws if the text is not a number.
      /// </summary>
      void ValidateStartSample(ref string l_sTextEntered)
      {
        //No input text from UI
        if (l_sTextEntered == null)
        {
          m_cStartSampleTxtBox.Text = m_sPrevStartValue;
        }  
        //Input text is not empty       
        else if (0 != string.CompareOrdinal(l_sTextEntered,string.Empty))
        {   
          //Convert it to a int64 type           
          long nTextNumeric = Convert.ToInt64(l_sTextEntered);
          
          //Validations for start sample                        
          if (nTextNumeric < m_nDepth )
          {
            m_cStartSampleTxtBox.Text = nTextNumeric.ToString();

          }       
          else 
            if (nTextNumeric > m_nDepth)
            {
                
                m_cStartSampleTxtBox.Text = (m_nDepth-1).ToString();
            }           
            else 
              if (nTextNumeric == m_nDepth )
              {
               
                m_cStartSampleTxtBox.Text = (m_nDepth-1).ToString();
                
              }
        }
        else
        {
            m_cStartSampleTxtBox.Text = m_sPrevStartValue;
        }
      }

      /// <summary>
      /// Clamps the sample count to at most depth. Unlike the start sample, depth itself is
      /// allowed. Example: depth 1000 and entry 5000 becomes 1000. Empty or null text restores the
      /// previous count.
      /// </summary>
      void ValidateNoOfSamples(ref string l_sTextEntered)
      {
        if (l_sTextEntered == null)
        {
          m_cEndSampleTxtBox.Text = m_sPrevNoOfSamplesValue;
        }
        else 
        if (0 != string.CompareOrdinal(l_sTextEntered,string.Empty))
        {
          long nTextNumeric = Convert.ToInt64(l_sTextEntered);
                    
          
          if (nTextNumeric < m_nDepth )
          {  
            m_cEndSampleTxtBox.Text = nTextNumeric.ToString();

          }       
          else 
            if (nTextNumeric > m_nDepth )
            {
                
                m_cEndSampleTxtBox.Text = m_nDepth.ToString();
            }

            else 
              if (nTextNumeric == m_nDepth )
              {
                
                m_cEndSampleTxtBox.Text = m_nDepth.ToString();
                
              }
        }
        else
              {
             
                m_cEndSampleTxtBox.Text = m_sPrevNoOfSamplesValue;
              }


      }

       public void RestorePrevNoOfSamples()
       {
         if (0 == string.CompareOrdinal(m_cEndSampleTxtBox.Text,string.Empty))
            {
              m_cEndSampleTxtBox.Text = m_sPrevNoOfSamplesValue;
             }
      
       }

       public void RestoreStartSample()
       {
         if (0 == string.CompareOrdinal(m_cStartSampleTxtBox.Text,string.Empty))
         {
           m_cStartSampleTxtBox.Text = m_sPrevStartValue;
         }
         else
         {
           // String.Remove returns a new string and its result is discarded here, so the box text
           // is not changed.
           if (m_cStartSampleTxtBox.Text.Length > MIN_NO_OF_DIGITS)
           {
             m_cStartSampleTxtBox.Text.Remove(0, m_cStartSampleTxtBox.Text.Length - MIN_NO_OF_DIGITS);
           }

         }
       }

      /// <summary>
      /// Normalises typed text before the range checks: strips spaces, truncates at the first
      /// non-digit, keeps at most the last 10 digits, and clamps to MAX_VALID_VALUE. The result
      /// goes back only through the ref parameter; the text boxes are not rewritten here, except
      /// the start box when the text ends up empty.
      /// </summary>
      void ValidateBeforeCalc(ref string l_sTextEntered)
      {
        string sNumbersOnly = "";

        if (l_sTextEntered != null)
        {
          RemoveGaps(ref l_sTextEntered);
        }
       
     

       
        //Check text for no valid characters and pad starting with 0's.
        if ((l_sTextEntered != null) && (!IsValidText(l_sTextEntered)))
        {
        //Back to last good state.
        l_sTextEntered = m_sValidString;
        }
   

      //Check for the validity of the text entered
      if (l_sTextEntered != null)
      {
        // Empty text restores the start box even when the caller is validating the
        // number-of-samples box.
        if ( 0== string.CompareOrdinal(l_sTextEntered,string.Empty))
          {
          m_cStartSampleTxtBox.Text = m_sPrevStartValue;
          }
        else 
          if (l_sTextEntered.Length > MIN_NO_OF_DIGITS)
          {
            // Keeps the rightmost 10 characters. Example: "123456789012" becomes "3456789012".
            l_sTextEntered = l_sTextEntered.Remove(0, l_sTextEntered.Length - MIN_NO_OF_DIGITS);
          }

        sNumbersOnly = l_sTextEntered;  
        // Zero padding is only for the comparison below; unless the value is clamped, the unpadded
        // digits in sNumbersOnly are what is handed back.
        l_sTextEntered = l_sTextEntered.PadLeft(MIN_NO_OF_DIGITS, '0');

        // Both strings are 10 characters of digits here, so an ordinal comparison orders them the
        // same way as their numeric values. Example: "9999999999" sorts after "4294967295", so it
        // is clamped to 4294967295.
        if (0 < string.CompareOrdinal(l_sTextEntered,MAX_VALID_VALUE.ToString()))
        {
          l_sTextEntered = MAX_VALID_VALUE.ToString();
        }
        else
        {
        l_sTextEntered = sNumbersOnly;
        }
      }
      }      

      /// <summary>
      /// Removes only ASCII spaces; tabs and other whitespace pass through to IsValidText. An empty
      /// input comes back as null, because sGapLessText starts as null and is never appended to.
      /// </summary>
      void RemoveGaps(ref string p_sText)
      {
        string sText = p_sText;
        string sGapLessText = null;
        char cChar = ' ';
         for (int nCnt = 0; nCnt < sText.Length; nCnt++)
         {
            cChar = sText[nCnt];

                if (cChar != ' ')
                {
                    sGapLessText += cChar;
                }
         }
         p_sText = sGapLessText;
      }

      /// <summary>
      /// Returns true only if every character is '0'-'9'. As a side effect it rebuilds
      /// m_sValidString from the leading digits, which ValidateBeforeCalc then uses as the fallback
      /// text.
      /// </summary>
      bool IsValidText(string p_nText)
      {
        string sText = "";
        char cChar = ' ';
      
        int nTextLength = 0;
        ulong nKey = 0;
                
        sText = p_nText;
        nTextLength = sText.Length;

        m_sValidString = "";
        
        for(int nCnt = 0; nCnt < nTextLength; nCnt ++)
        {
          cChar = sText[nCnt];
          // The character code is read directly, so any char value is accepted.
          nKey = cChar;
         
         // the char is a number
          if (cChar >=48 && cChar <= 57)
          {
            m_sValidString +=cChar;
            
          }
          else 
          {  // first char especially is not a number
            if (nCnt == 0)
            {
              m_sValidString = "0";
            }
            // the char is "_"
            else if (nKey == 95)
            {
              m_sValidString = "0";
            }
            return false;
          }
        }
        return true;
      }

        

      #endregion


    }
}
