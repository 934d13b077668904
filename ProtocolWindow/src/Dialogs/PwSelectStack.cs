/*
 * Shows the stack files found in the stack folder as a sorted list of names and lets the user pick
 * one, either from the list or by searching it. The constructor fills the list. The host should
 * call SetMainForm before the dialog loads: the Load handler then reselects the stack the main
 * window remembers. OK or a double-click writes the choice back to the main window before closing
 * with DialogResult.OK. GetStackName and GetNewStackName let the caller read the chosen name
 * afterwards. Every handler swallows its exceptions, so a failure leaves the dialog open and
 * unchanged rather than raising.
 */
namespace ProtocolWindow.Dialogs
{
    using CommLib;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for PwSelectStack.
    /// </summary>
    public class PwSelectStack : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button m_cNextStkBtn;
        private System.Windows.Forms.GroupBox m_cPwAvailableStkGrpBox;
        private System.Windows.Forms.ListBox m_cStacksListBox;
        private System.Windows.Forms.Button m_cPwSelStkOKBtn;
        private System.Windows.Forms.Button m_cPwSelStkHelpBtn;
        private System.Windows.Forms.Button m_cPwSelStkCancelBtn;
        private System.Windows.Forms.TextBox m_cPwSelectStackSearchTextBox;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private CommLib.Model.CmFolderManager m_objFolderManager = null;
		private string m_sStacksPath = null;
		/// <summary>
		/// Stack display names, meaning the file paths with the folder prefix and extension
		/// removed, in the order Directory.GetFiles returned them.
		/// </summary>
		private string[] m_sStacks = null;

        private ProtocolWindow.Model.PwDataManager m_objPwDataManager = null;
        /// <summary>
        /// Supplied through SetMainForm; DataToControl reads the remembered stack from it and
        /// ControlToData writes it back, so the selection survives after this dialog is closed.
        /// </summary>
        private ProtocolWindow.Forms.PwMainWindowForm m_objPwMainWindowForm = null;

		/// <summary>
		/// Last name read from the list by GetStackName or GetNewStackName.
		/// </summary>
		private string m_sName = null;
        #region Ctor
        public PwSelectStack()
		{
			// Required for Windows Form Designer support
			m_objFolderManager = new CommLib.Model.CmFolderManager();
			try
			{
				this.InitializeComponent();
			
				m_sStacksPath = m_objFolderManager.GetStacksPath();
				// Directory.GetFiles returns paths that begin with the folder path it was given,
				// so this length is the prefix to cut; e.g. folder "C:\Stacks\" (10 chars) and
				// "C:\Stacks\Tcp.stk" become "Tcp.stk".
				int position = m_sStacksPath.Length;
				string patterm = "*.stk";
				m_sStacks = Directory.GetFiles(m_sStacksPath,patterm);
				if(m_sStacks.Length != 0)
				{
					for(int i=0;i < m_sStacks.Length;i++)
					{
						m_sStacks[i] = m_sStacks[i].Remove(0, position);
						// Drops the last four characters, the ".stk" extension, so "Tcp.stk"
						// becomes "Tcp".
						m_sStacks[i] = m_sStacks[i].Remove(m_sStacks[i].Length-4, 4);
					}
					m_cStacksListBox.Items.AddRange(m_sStacks);
					// The list box is Sorted, so index 0 is the alphabetically first name, not the
					// first file found; DataToControl may replace this selection on Load.
					m_cStacksListBox.SelectedIndex = 0;
				}
			}
			catch
			{
			}
		}
#endregion //Ctor

        #region Methods

        /// <summary>
        /// Only clears the two references; it does not dispose the form or its controls, which the
        /// protected Dispose(bool) handles.
        /// </summary>
        public void Dispose()
        {
            m_sStacks = null;
            m_objFolderManager = null;
        }

        /// <summary>
        /// Optional: GetStackName only pushes the name to the data manager when this has been
        /// called.
        /// </summary>
        public void Initialize(ref ProtocolWindow.Model.PwDataManager p_objPwDataManager)
        {
            m_objPwDataManager = p_objPwDataManager;
        }
        #endregion // Methods
        #region Window event handlers

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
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
            this.m_cPwSelectStackSearchTextBox = new System.Windows.Forms.TextBox();
            this.m_cNextStkBtn = new System.Windows.Forms.Button();
            this.m_cPwAvailableStkGrpBox = new System.Windows.Forms.GroupBox();
            this.m_cStacksListBox = new System.Windows.Forms.ListBox();
            this.m_cPwSelStkCancelBtn = new System.Windows.Forms.Button();
            this.m_cPwSelStkHelpBtn = new System.Windows.Forms.Button();
            this.m_cPwSelStkOKBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.m_cPwAvailableStkGrpBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cPwSelectStackSearchTextBox
            // 
            this.m_cPwSelectStackSearchTextBox.Location = new System.Drawing.Point(79, 215);
            this.m_cPwSelectStackSearchTextBox.MaxLength = 256;
            this.m_cPwSelectStackSearchTextBox.Name = "m_cPwSelectStackSearchTextBox";
            this.m_cPwSelectStackSearchTextBox.Size = new System.Drawing.Size(196, 20);
            this.m_cPwSelectStackSearchTextBox.TabIndex = 3;
            this.m_cPwSelectStackSearchTextBox.Text = "";
            this.m_cPwSelectStackSearchTextBox.WordWrap = false;
            this.m_cPwSelectStackSearchTextBox.TextChanged += new System.EventHandler(this.m_cPwSelectStackSearchTextBox_TextChanged);
            // 
            // m_cNextStkBtn
            // 
            this.m_cNextStkBtn.Enabled = false;
            this.m_cNextStkBtn.Location = new System.Drawing.Point(284, 214);
            this.m_cNextStkBtn.Name = "m_cNextStkBtn";
            this.m_cNextStkBtn.TabIndex = 4;
            this.m_cNextStkBtn.Text = "Next";
            this.m_cNextStkBtn.Click += new System.EventHandler(this.m_cNextStkBtn_Click);
            // 
            // m_cPwAvailableStkGrpBox
            // 
            this.m_cPwAvailableStkGrpBox.Controls.Add(this.label1);
            this.m_cPwAvailableStkGrpBox.Controls.Add(this.m_cStacksListBox);
            this.m_cPwAvailableStkGrpBox.Controls.Add(this.m_cPwSelectStackSearchTextBox);
            this.m_cPwAvailableStkGrpBox.Controls.Add(this.m_cNextStkBtn);
            this.m_cPwAvailableStkGrpBox.Location = new System.Drawing.Point(8, 10);
            this.m_cPwAvailableStkGrpBox.Name = "m_cPwAvailableStkGrpBox";
            this.m_cPwAvailableStkGrpBox.Size = new System.Drawing.Size(367, 249);
            this.m_cPwAvailableStkGrpBox.TabIndex = 0;
            this.m_cPwAvailableStkGrpBox.TabStop = false;
            this.m_cPwAvailableStkGrpBox.Text = "Available Stacks";
            // 
            // m_cStacksListBox
            // 
            this.m_cStacksListBox.Location = new System.Drawing.Point(11, 18);
            this.m_cStacksListBox.Name = "m_cStacksListBox";
            this.m_cStacksListBox.Size = new System.Drawing.Size(344, 186);
            this.m_cStacksListBox.Sorted = true;
            this.m_cStacksListBox.TabIndex = 1;
            this.m_cStacksListBox.DoubleClick += new System.EventHandler(this.m_cStacksListBox_DoubleClick);
            // 
            // m_cPwSelStkCancelBtn
            // 
            this.m_cPwSelStkCancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cPwSelStkCancelBtn.Location = new System.Drawing.Point(113, 268);
            this.m_cPwSelStkCancelBtn.Name = "m_cPwSelStkCancelBtn";
            this.m_cPwSelStkCancelBtn.TabIndex = 6;
            this.m_cPwSelStkCancelBtn.Text = "Cancel";
            this.m_cPwSelStkCancelBtn.Click += new System.EventHandler(this.m_cPwSelStkCancelBtn_Click);
            // 
            // m_cPwSelStkHelpBtn
            // 
            this.m_cPwSelStkHelpBtn.Location = new System.Drawing.Point(289, 268);
            this.m_cPwSelStkHelpBtn.Name = "m_cPwSelStkHelpBtn";
            this.m_cPwSelStkHelpBtn.TabIndex = 7;
            this.m_cPwSelStkHelpBtn.Text = "Help";
            this.m_cPwSelStkHelpBtn.Click += new System.EventHandler(this.m_cPwSelStkHelpBtn_Click);
            // 
            // m_cPwSelStkOKBtn
            // 
            this.m_cPwSelStkOKBtn.Location = new System.Drawing.Point(20, 268);
            this.m_cPwSelStkOKBtn.Name = "m_cPwSelStkOKBtn";
            this.m_cPwSelStkOKBtn.TabIndex = 5;
            this.m_cPwSelStkOKBtn.Text = "OK";
            this.m_cPwSelStkOKBtn.Click += new System.EventHandler(this.m_cPwSelStkOKBtn_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 215);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 20);
            this.label1.TabIndex = 5;
            this.label1.Text = "Search";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PwSelectStack
            // 
            this.AcceptButton = this.m_cPwSelStkOKBtn;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_cPwSelStkCancelBtn;
            this.ClientSize = new System.Drawing.Size(382, 297);
            this.Controls.Add(this.m_cPwAvailableStkGrpBox);
            this.Controls.Add(this.m_cPwSelStkCancelBtn);
            this.Controls.Add(this.m_cPwSelStkHelpBtn);
            this.Controls.Add(this.m_cPwSelStkOKBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PwSelectStack";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Stack ";
            this.Load += new System.EventHandler(this.PwSelectStack_Load);
            this.m_cPwAvailableStkGrpBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region List View events
        /// <summary>
        /// Copies the selected name into m_sName and, when a data manager is set, into its
        /// StackName; with no selection the null access throws and is swallowed, leaving both
        /// unchanged.
        /// </summary>
        public void GetStackName()
		{
			try
			{
				m_sName = m_cStacksListBox.SelectedItem.ToString();
                if (m_objPwDataManager != null)
                {
                    m_objPwDataManager.StackName = m_sName;
                }
			}
			catch
			{
			}
		}
		/// <summary>
		/// Returns the selected stack name, or null when nothing is selected, because the null
		/// SelectedItem throws and the catch returns null.
		/// </summary>
		public string GetNewStackName()
		{
			try
			{
				m_sName = m_cStacksListBox.SelectedItem.ToString();
				if(m_sName != null)
				{
					return(m_sName);
				}
				return(null);
			}
			catch
			{
				return(null);
			}
		}
        #endregion //List View events

        #region Data exchange

        public void DataToControl()
        {
            // If SetMainForm was never called the first access throws, the exception is swallowed,
            // and the constructor's first-item selection stays.
            try
            {
                // If the main form has a remembered stack use it.
                if (m_objPwMainWindowForm.PreviousSelectedStack != null)
                {
                    m_cStacksListBox.SelectedItem = m_objPwMainWindowForm.PreviousSelectedStack;
                }
                // If the main form does not have a remembered stack just select the first stack if valid.
                else if (m_cStacksListBox.Items.Count > 0)
                {
                    m_cStacksListBox.SelectedIndex = 0;
                }
                // Note: if nothing is selected no stack is chosen by default.
            }
            catch
            {
            }
        }
        #endregion // Data exchange

        /// <summary>
        /// To access PwMainWindoForm directly from this form
        /// </summary>
        /// <param name="p_objPwMainWindowForm"></param>
        public void SetMainForm(ProtocolWindow.Forms.PwMainWindowForm p_objPwMainWindowForm)
        {
            try
            {
                m_objPwMainWindowForm = p_objPwMainWindowForm;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Methode to set value to PwMainWindowForm object to ensure
        /// that the oject would not lose its previous setting due to the not
        /// properly disposed after this Form close
        /// </summary>
        public void ControlToData()
        {
            try
            {
                // Stores only when a real selection exists, so an empty list never overwrites the
                // stack the main window remembers.
                if (m_cStacksListBox.Items.Count > 0 && m_cStacksListBox.SelectedItem != null)
                {
                    m_objPwMainWindowForm.PreviousSelectedStack = m_cStacksListBox.SelectedItem.ToString();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Moves the selection to the next item, after the current one, whose name starts with the
        /// search text, ignoring case. It wraps to the top of the list when needed, and leaves the
        /// selection alone when nothing matches. E.g. items ALPHA, BETA, GAMMA with BETA selected
        /// and text "a": index 2 fails, then the wrap scan checks index 0, ALPHA matches and is
        /// selected.
        /// </summary>
        private void FindTextMatch()
        {
            int index = 0;
            int startIndex = 0;
            string temp = null;
            string tempListItem = null;
            try
            {
                temp = m_cPwSelectStackSearchTextBox.Text.ToLower();
                // The search text and each item are both upper-cased, which makes the StartsWith
                // test case-insensitive.
                temp = m_cPwSelectStackSearchTextBox.Text.ToUpper();
                // Starting one past the selection lets repeated Next clicks step through
                // successive matches; from the last item, or with no selection (index -1), the
                // scan starts at 0.
                if (m_cStacksListBox.SelectedIndex == m_cStacksListBox.Items.Count - 1)
                {
                    startIndex = 0;
                }
                else
                {
                    startIndex = m_cStacksListBox.SelectedIndex + 1;
                }
                for (index = startIndex; index < m_cStacksListBox.Items.Count; index++)
                {
                    tempListItem = m_cStacksListBox.Items[index].ToString().ToUpper();
                    if (tempListItem.StartsWith(temp))
                    {
                        m_cStacksListBox.SelectedIndex = index;
                        break;
                    }
                    // At the last item with no match yet, scan from the top up to, but excluding,
                    // the current selection so the search wraps round.
                    if (index == (m_cStacksListBox.Items.Count - 1))// is the index=total items then start the counter again
                    {
                        for (int i = 0; i < m_cStacksListBox.SelectedIndex; i++)
                        {
                            tempListItem = m_cStacksListBox.Items[i].ToString().ToUpper();
                            if (tempListItem.StartsWith(temp))
                            {
                                m_cStacksListBox.SelectedIndex = i;
                                break;
                            }
                        }

                    }
                }
            }
            catch
            {
            }
        }
        #endregion // Window event handlers
        #region Events

        #region Window Events

        /// <summary>
        /// Restores the remembered stack once the form loads, after SetMainForm has had the chance
        /// to run.
        /// </summary>
        private void PwSelectStack_Load(object sender, System.EventArgs e)
        {
            try
            {
                this.DataToControl();
            }
            catch
            {
            }
        }
        #endregion // Window Events

        #region Control Events
        private void m_cPwSelStkCancelBtn_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch
            {
            }
        }

        private void m_cPwSelStkOKBtn_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Closing with OK requires a selection; otherwise an information message asks the
                // user to choose one and the dialog stays open.
                if (m_cStacksListBox.SelectedItem != null)
                {
                    this.ControlToData();

                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    // Handle the case where nothing is selected because the Data has no stack selected.
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_SELECT_STACK, CommLib.Enums.TlaPlugInType.PROTOCOL_WINDOW,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
            catch
            {
            }
        }

        private void m_cPwSelStkHelpBtn_Click(object sender, System.EventArgs e)
        {
            try
            {
                ProtocolWindow.Model.PwHelpTopic.ShowHelpTopic(CommLib.Enums.HelpId.OVR_Select_Stack_dialog_box);
            }
            catch
            {
            }
        }
        #endregion // Control Events

        /// <summary>
        /// Same as OK but without the selection check; with nothing selected ControlToData stores
        /// nothing and the dialog still closes with OK.
        /// </summary>
        private void m_cStacksListBox_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                this.ControlToData();

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch
            {
            }
        }
        #endregion // Events

        /// <summary>
        /// Next is enabled only while the search box holds text, so FindTextMatch never runs with
        /// an empty prefix from the button.
        /// </summary>
        private void m_cPwSelectStackSearchTextBox_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.m_cNextStkBtn.Enabled = true;
                if (this.m_cPwSelectStackSearchTextBox.Text.Length == 0)
                {
                    this.m_cNextStkBtn.Enabled = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each click advances to the following match, wrapping at the end of the list.
        /// </summary>
        private void m_cNextStkBtn_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.FindTextMatch();
            }
            catch
            {
            }
        }
    }
}
