/*
 * Shows a graph window as an icon button above an editable title box, and keeps that title in step
 * with the window's name. The icon and the Open menu item bring the window forward, and a context
 * menu on the icon also offers Rename, Delete and Properties. Title edits go through
 * ValidateGraphTitle on Enter, on leave and on lost focus. That method rejects blank names and
 * names already used by a data window, restoring m_sPrevDataWindowName. The GwPlugInRef and
 * GraphWindowRef setters must run before these handlers fire, because the handlers dereference
 * both references.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using CommLib.Enums;

using Zalrotor.LogicAnalyzer.Common;
using GraphWindow.Model;
using static GraphWindow.Model.HelpTopic;
using GraphWindow.Dialogs;

#endregion

namespace GraphWindow.Forms
{
	/// <summary>
	/// Icon and editable title that represent a graph window.
	/// </summary>
	public class GraphWindowControl : System.Windows.Forms.UserControl
	{

		#region Constructors and Destructor

		public GraphWindowControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		    // The context menu is attached only to the icon button, so it opens from a right-click
		    // on the icon.
		    m_cGraphImagebutton.ContextMenu = m_cSysWindowCxtmenu;

		    // GotFocus and LostFocus are wired here; the designer code wires Enter and Leave. One
		    // focus change can therefore call ValidateGraphTitle more than once. After a name is
		    // accepted or restored, later calls find it equal to m_sPrevDataWindowName and skip
		    // the duplicate search.
		    m_cGraphTitleTxtBox.GotFocus += new EventHandler(m_cGraphTitleTxtBox_GotFocus);
            m_cGraphTitleTxtBox.LostFocus += new EventHandler(m_cGraphTitleTxtBox_LostFocus);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer components are released only on explicit disposal; the finalizer path
			// goes straight to the base class.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Write-only. ValidateGraphTitle sets this Graph's UserName when it accepts a changed name
		/// or rejects one as a duplicate.
		/// </summary>
		public Graph GwPlugInRef
		{
			set
			{
				m_objGwPlugIn = value;
			}
		}

		/// <summary>
		/// Write-only. This is the form that the icon, the menu items and the Enter key act on.
		/// </summary>
		public GwGraphWindowForm GraphWindowRef
		{
			set
			{
                m_objGwGraphWindowForm = value;
			}
		}

		#endregion

		#region Private Members

		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.TextBox m_cGraphTitleTxtBox;
		private System.Windows.Forms.Button m_cGraphImagebutton;

		private GwGraphWindowForm m_objGwGraphWindowForm = null;
		private Graph m_objGwPlugIn = null;
        /// <summary>
        /// Holds the last name accepted by ValidateGraphTitle, and rejected edits are put back to
        /// it. It starts empty, so there is nothing to restore until a name is accepted or this
        /// public field is set.
        /// </summary>
        public String m_sPrevDataWindowName = "";
        /// <summary>
        /// Read by the Enter and lost-focus handlers to decide whether to validate; only their else
        /// branches assign it.
        /// </summary>
        private bool m_bIsErrorMessageReq = false;
        private System.Windows.Forms.ContextMenu m_cSysWindowCxtmenu;
        private System.Windows.Forms.MenuItem m_cSysOpenMenuItem;
        private System.Windows.Forms.MenuItem m_cSysRenameMenuItem;
        private System.Windows.Forms.MenuItem m_cSysDeleteMenuItem;
        private System.Windows.Forms.MenuItem m_cSysPropertiesMenuItem;
        private System.Windows.Forms.MenuItem m_cSysSeparator;

		#endregion

		#region Non Constructor Methods

        /// <summary>
        /// returns reference to the Graph Title Textbox
        /// </summary>
        /// <returns>TextBox</returns>
        public TextBox GetGraphTitleTxtBox()
        {
            // Text set through this reference is checked and stored as the accepted name only when
            // ValidateGraphTitle next runs.
            return m_cGraphTitleTxtBox;
        }

		#endregion

		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GraphWindowControl));
            this.m_cGraphImagebutton = new System.Windows.Forms.Button();
            this.m_cGraphTitleTxtBox = new System.Windows.Forms.TextBox();
            this.m_cSysWindowCxtmenu = new System.Windows.Forms.ContextMenu();
            this.m_cSysOpenMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cSysSeparator = new System.Windows.Forms.MenuItem();
            this.m_cSysRenameMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cSysDeleteMenuItem = new System.Windows.Forms.MenuItem();
            this.m_cSysPropertiesMenuItem = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // m_cGraphImagebutton
            // 
            this.m_cGraphImagebutton.Image = (System.Drawing.Image)(resources.GetObject("m_cGraphImagebutton.Image"));
            this.m_cGraphImagebutton.Location = new System.Drawing.Point(18, 2);
            this.m_cGraphImagebutton.Name = "m_cGraphImagebutton";
            this.m_cGraphImagebutton.Size = new System.Drawing.Size(56, 40);
            this.m_cGraphImagebutton.TabIndex = 0;
            this.m_cGraphImagebutton.Click += new System.EventHandler(this.m_cGraphImageButton_Click);
            // 
            // m_cGraphTitleTxtBox
            // 
            this.m_cGraphTitleTxtBox.Location = new System.Drawing.Point(8, 48);
            this.m_cGraphTitleTxtBox.MaxLength = 12;
            this.m_cGraphTitleTxtBox.Name = "m_cGraphTitleTxtBox";
            this.m_cGraphTitleTxtBox.Size = new System.Drawing.Size(80, 20);
            this.m_cGraphTitleTxtBox.TabIndex = 1;
            this.m_cGraphTitleTxtBox.Text = "";
            this.m_cGraphTitleTxtBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_cGraphTitleTxtBox_KeyDown);
            this.m_cGraphTitleTxtBox.TextChanged += new System.EventHandler(this.m_cGraphTitleTxtBox_TextChanged);
            this.m_cGraphTitleTxtBox.Leave += new System.EventHandler(this.m_cGraphTitleTxtBox_Leave);
            this.m_cGraphTitleTxtBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_cGraphTitleTxtBox_KeyUp);
            this.m_cGraphTitleTxtBox.Enter += new System.EventHandler(this.m_cGraphTitleTxtBox_Enter);
            // 
            // m_cSysWindowCxtmenu
            // 
            this.m_cSysWindowCxtmenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_cSysOpenMenuItem,
            this.m_cSysSeparator,
            this.m_cSysRenameMenuItem,
            this.m_cSysDeleteMenuItem,
            this.m_cSysPropertiesMenuItem});
            // 
            // m_cSysOpenMenuItem
            // 
            this.m_cSysOpenMenuItem.Index = 0;
            this.m_cSysOpenMenuItem.Text = "Open";
            this.m_cSysOpenMenuItem.Click += new System.EventHandler(this.m_cSysOpenMenuItem_Click);
            // 
            // m_cSysSeparator
            // 
            this.m_cSysSeparator.Index = 1;
            this.m_cSysSeparator.Text = "-";
            // 
            // m_cSysRenameMenuItem
            // 
            this.m_cSysRenameMenuItem.Index = 2;
            this.m_cSysRenameMenuItem.Text = "Rename";
            this.m_cSysRenameMenuItem.Click += new System.EventHandler(this.m_cSysRenameMenuItem_Click);
            // 
            // m_cSysDeleteMenuItem
            // 
            this.m_cSysDeleteMenuItem.Index = 3;
            this.m_cSysDeleteMenuItem.Text = "Delete";
            this.m_cSysDeleteMenuItem.Click += new System.EventHandler(this.m_cSysDeleteMenuItem_Click);
            // 
            // m_cSysPropertiesMenuItem
            // 
            this.m_cSysPropertiesMenuItem.DefaultItem = true;
            this.m_cSysPropertiesMenuItem.Index = 4;
            this.m_cSysPropertiesMenuItem.Text = "Properties...";
            this.m_cSysPropertiesMenuItem.Click += new System.EventHandler(this.m_cSysPropertiesMenuItem_Click);
            // 
            // GraphWindowControl
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                           this.m_cGraphTitleTxtBox,
                                                                           this.m_cGraphImagebutton});
            this.Name = "GraphWindowControl";
            this.Size = new System.Drawing.Size(96, 72);
            this.Leave += new System.EventHandler(this.GraphWindowControl_Leave);
            this.ResumeLayout(false);

		}
		#endregion

        #region UserControl Events

        public void ValidateGraphTitle()
        {
            // Whitespace-only text such as three spaces trims to empty and counts as blank, so the
            // previous name comes back and a message is shown.
            String sTxtBoxText = m_cGraphTitleTxtBox.Text;

            // Check for Empty
            if ((m_cGraphTitleTxtBox.Text.Length == 0) || (m_cGraphTitleTxtBox.Text.Trim() == ""))
            {
                // Restore with Previous Updated Name
                m_cGraphTitleTxtBox.Text = m_sPrevDataWindowName;

                CmErrorManager.Show(CmErrorManager.ErrorType.MSG_INVALID_DATA_WINDOW_NAME, TlaPlugInType.GRAPH_WINDOW,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                // After a rejection the box is reset to white, the same colour the icon click sets
                // before it validates.
                m_cGraphTitleTxtBox.BackColor = System.Drawing.Color.White;
                return;
            }

            // If the Window Name is Changed
            if (m_sPrevDataWindowName != sTxtBoxText)
            {
                // Check for Existing Dwnd with Same Name
                ArrayList lDwndList = PluginSupport.System.DataWindows; 
                // CompareOrdinal is case-sensitive and culture-independent, so "Graph1" and
                // "graph1" are different names. This search runs only when the text differs from
                // the last accepted name, so re-validating an unchanged title never matches
                // against it.
                for (int lCounter = 0; lCounter < lDwndList.Count; lCounter++)
                {
                    IDataWindow objDwwInfo = (IDataWindow)lDwndList[ lCounter ];
                    if (String.CompareOrdinal(sTxtBoxText, objDwwInfo.UserName) == 0)
                    {
                        // On a duplicate, both the plug-in's UserName and the text box go back to
                        // the last accepted name, so the two stay equal.
                        m_objGwPlugIn.UserName = m_sPrevDataWindowName;

                        // Restore with Previous Updated Name
                        m_cGraphTitleTxtBox.Text = m_sPrevDataWindowName;
                        CmErrorManager.Show(CmErrorManager.ErrorType.MSG_DUPLICATE_DATA_WINDOW_NAME, TlaPlugInType.GRAPH_WINDOW,
                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                        m_cGraphTitleTxtBox.BackColor = System.Drawing.Color.White;
                        return;
                    }
                }

                // Accepting makes the text the new restore point and the plug-in's UserName; the
                // form caption is not changed here.
                m_sPrevDataWindowName = m_cGraphTitleTxtBox.Text;
                m_objGwPlugIn.UserName = m_sPrevDataWindowName;
            }
        }

        /// <summary>
        /// Any pending title edit is settled before the form is activated, and setting WindowState
        /// to Normal restores a minimized or maximized window.
        /// </summary>
        private void m_cGraphImageButton_Click(object sender, System.EventArgs e)
        {
            m_cGraphTitleTxtBox.BackColor = System.Drawing.Color.White;

            // Validate Graph Title
            ValidateGraphTitle();

			m_objGwGraphWindowForm.Activate();
			m_objGwGraphWindowForm.WindowState = FormWindowState.Normal;
        }
        
        private void m_cGraphTitleTxtBox_TextChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Handles another data window's UserNameChanged event, so sender must be an IDataWindow or
        /// the cast throws. The sender is skipped by reference, so its own list entry never
        /// matches. On a clash the message is shown and the form caption keeps its old text.
        /// </summary>
        public void l_iDataWindow_UserNameChanged(object sender, System.EventArgs e)
        {
            IDataWindow dwwToTest = (IDataWindow)sender;
            String sTemp = dwwToTest.UserName;

            ArrayList lDwndList = PluginSupport.System.DataWindows; 
            for (int lCounter = 0; lCounter < lDwndList.Count; lCounter++)
            {
                IDataWindow objDwwInfo = (IDataWindow)lDwndList[ lCounter ];
                if (objDwwInfo != dwwToTest && String.CompareOrdinal(sTemp, objDwwInfo.UserName) == 0)
                {
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_DUPLICATE_DATA_WINDOW_NAME, TlaPlugInType.GRAPH_WINDOW,
                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            this.m_objGwGraphWindowForm.Text = sTemp;
        }

        private void m_cSysOpenMenuItem_Click(object sender, EventArgs e)
        {
            m_objGwGraphWindowForm.Activate();
            m_objGwGraphWindowForm.WindowState = System.Windows.Forms.FormWindowState.Normal;
        }

        /// <summary>
        /// The GotFocus handler highlights the box. The new name is committed through
        /// ValidateGraphTitle on Enter, Leave or lost focus.
        /// </summary>
        private void m_cSysRenameMenuItem_Click(object sender, EventArgs e)
        {
            m_cGraphTitleTxtBox.Focus();
        }

        private void m_cSysDeleteMenuItem_Click(object sender, EventArgs e)
        {
            // Delete only closes the graph window form; nothing else in this control changes.
            m_objGwGraphWindowForm.Close();
        }

        private void m_cSysPropertiesMenuItem_Click(object sender, EventArgs e)
        {
			// The dialog gets the form's series, properties, marks and hit-frequency objects by
			// ref. The window caption is appended to the dialog title, so a caption of Graph1 adds
			// " - Graph1".
			GwSeriesManager objGwSeriesManager = m_objGwGraphWindowForm.GetGwSeriesManager();
			GwProperties objGwProperties = m_objGwGraphWindowForm.GetGwPropertiesReference();
			GwMarksManager objGwMarksManager = m_objGwGraphWindowForm.GetGwMarksManagerReference();
			GwHitFrequency objGwHitFrequency = m_objGwGraphWindowForm.GetGwHitFrequencyReference();

			GwPropertiesDlg objSettingsDlg = new GwPropertiesDlg();
			objSettingsDlg.Initialize(ref objGwSeriesManager, 
				                 ref objGwProperties, 
				                 ref objGwMarksManager,
								 ref objGwHitFrequency);
			objSettingsDlg.Text += " - " + m_objGwGraphWindowForm.Text;
			objSettingsDlg.SetGwGraphWindowForm(m_objGwGraphWindowForm);
			// ShowDialog blocks until the dialog is closed; OK applies the settings to the window.
			if (objSettingsDlg.ShowDialog() == DialogResult.OK)
				m_objGwGraphWindowForm.ApplyPropertiesDlgSettings(true, true);
        }

        /// <summary>
        /// The KeyUp handler validates again for the same Enter press. By then the name is stored
        /// or restored, so its duplicate search is skipped.
        /// </summary>
        private void m_cGraphTitleTxtBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Check for Enter
            if (e.KeyData == Keys.Enter)
            {
                if (m_bIsErrorMessageReq == false)
                {
                    // Enter on key down validates the text first, so the window caption only takes
                    // an accepted name or the restored previous one.
                    ValidateGraphTitle();
                    m_objGwGraphWindowForm.Text = m_cGraphTitleTxtBox.Text;
                }
                else
                {
                    m_bIsErrorMessageReq = true;
                }
            }
        }

        private void m_cGraphTitleTxtBox_Leave(object sender, EventArgs e)
        {
            // Validate Graph Title
            ValidateGraphTitle();
        }

        /// <summary>
        /// Leaving the whole control also commits or rejects the title, even when focus was on the
        /// icon.
        /// </summary>
        private void GraphWindowControl_Leave(object sender, EventArgs e)
        {
            // Validate Graph Title
            ValidateGraphTitle();
        }

        /// <summary>
        /// GotFocus sets the same highlight colour, so either event alone is enough to show it.
        /// </summary>
        private void m_cGraphTitleTxtBox_Enter(object sender, EventArgs e)
        {
            m_cGraphTitleTxtBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
        }

        /// <summary>
        /// Unlike Leave, this path dims the box to ControlLight after validating, replacing the
        /// ControlLightLight set on focus.
        /// </summary>
        private void m_cGraphTitleTxtBox_LostFocus(object sender, EventArgs e)
        {
            if (m_bIsErrorMessageReq == false)
            {
                // Validate Graph Title
                ValidateGraphTitle();
                m_cGraphTitleTxtBox.BackColor = System.Drawing.SystemColors.ControlLight;
            }
            else
            {
                m_bIsErrorMessageReq = true;
            }
        }

        #endregion

        private void m_cGraphTitleTxtBox_GotFocus(object sender, EventArgs e)
        {
            m_cGraphTitleTxtBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
        }

        /// <summary>
        /// Validates on Enter whatever the value of m_bIsErrorMessageReq.
        /// </summary>
        private void m_cGraphTitleTxtBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Check for Enter
            if (e.KeyData == Keys.Enter)
            {
                // Validate Graph Title
                ValidateGraphTitle();
            }
        }
    }
}
