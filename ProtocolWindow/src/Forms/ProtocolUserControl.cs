/*
 * Shows one protocol window as an icon button with an editable caption box, and a context menu
 * that opens, renames, deletes or shows the properties of that window. Initialize or MainWindow
 * must supply the main window form before any handler runs, because the handlers use it directly.
 * ValidateProtocolWindowTitle checks a caption when the box is left, loses focus or gets an Enter
 * key release, and when the icon is clicked. A blank caption or one already used by a data window
 * reverts to the stored previous name. Otherwise the caption becomes the new stored name and is
 * written to the plug-in. PwDefaultHandler keeps one shared instance and a static window counter.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ProtocolWindow.Model;

using TlaEnums         = CommLib.Enums;

namespace ProtocolWindow.Forms
{
	public class ProtocolUserControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Button UserControlButton;
		private System.Windows.Forms.TextBox m_cProtocolTextBox;
		private System.Windows.Forms.ContextMenu m_cProtUserCntrlCxtMenu;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem m_cPropertiesCxtMenu;
		private System.Windows.Forms.MenuItem m_cOpenMenu;
		private System.Windows.Forms.MenuItem m_cRenameMenu;
		private System.Windows.Forms.MenuItem m_cDeleteMenu;
		private System.ComponentModel.Container components = null;
		private PwMainWindowForm m_objPwMainWindowForm = null;
		/// <summary>
		/// When true, LostFocus skips validation and KeyDown skips copying the caption into the
		/// main window title.
		/// </summary>
		private bool m_bCheckForInvalidName = false;
		private Protocol PwPlugIn = null;
		/// <summary>
		/// Last accepted caption, restored whenever validation rejects an edit; seeded through
		/// SetPreviousDataWindowname and replaced after each accepted rename.
		/// </summary>
		private string m_sPrevDataWindowName = "";
		public ProtocolUserControl()
		{
			InitializeComponent();
		}

		public void Initialize(PwMainWindowForm p_objPwMainWindowForm)
		{
			m_objPwMainWindowForm = p_objPwMainWindowForm;
			// The caption uses ControlLightLight while the window is active and ControlLight once
			// it is inactive.
			m_cProtocolTextBox.BackColor = SystemColors.ControlLightLight;
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProtocolUserControl));
			this.UserControlButton = new System.Windows.Forms.Button();
			this.m_cProtUserCntrlCxtMenu = new System.Windows.Forms.ContextMenu();
			this.m_cOpenMenu = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.m_cRenameMenu = new System.Windows.Forms.MenuItem();
			this.m_cDeleteMenu = new System.Windows.Forms.MenuItem();
			this.m_cPropertiesCxtMenu = new System.Windows.Forms.MenuItem();
			this.m_cProtocolTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// UserControlButton
			// 
			this.UserControlButton.ContextMenu = this.m_cProtUserCntrlCxtMenu;
			this.UserControlButton.Image = ((System.Drawing.Bitmap)(resources.GetObject("UserControlButton.Image")));
			this.UserControlButton.Location = new System.Drawing.Point(16, 0);
			this.UserControlButton.Name = "UserControlButton";
			this.UserControlButton.Size = new System.Drawing.Size(56, 40);
			this.UserControlButton.TabIndex = 0;
			this.UserControlButton.Click += new System.EventHandler(this.UserControlButton_Click);
			this.UserControlButton.LostFocus += new System.EventHandler(this.UserControlButton_LostFocus);
			this.UserControlButton.GotFocus += new System.EventHandler(this.UserControlButton_GotFocus);
			// 
			// m_cProtUserCntrlCxtMenu
			// 
			this.m_cProtUserCntrlCxtMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									 this.m_cOpenMenu,
																									 this.menuItem2,
																									 this.m_cRenameMenu,
																									 this.m_cDeleteMenu,
																									 this.m_cPropertiesCxtMenu});
			// 
			// m_cOpenMenu
			// 
			this.m_cOpenMenu.Index = 0;
			this.m_cOpenMenu.Text = "Open";
			this.m_cOpenMenu.Click += new System.EventHandler(this.m_cOpenMenu_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.Text = "-";
			// 
			// m_cRenameMenu
			// 
			this.m_cRenameMenu.Index = 2;
			this.m_cRenameMenu.Text = "Rename";
			this.m_cRenameMenu.Click += new System.EventHandler(this.m_cRenameMenu_Click);
			// 
			// m_cDeleteMenu
			// 
			this.m_cDeleteMenu.Index = 3;
			this.m_cDeleteMenu.Text = "Delete";
			this.m_cDeleteMenu.Click += new System.EventHandler(this.m_cDeleteMenu_Click);
			// 
			// m_cPropertiesCxtMenu
			// 
			this.m_cPropertiesCxtMenu.DefaultItem = true;
			this.m_cPropertiesCxtMenu.Index = 4;
			this.m_cPropertiesCxtMenu.Text = "Properties...";
			this.m_cPropertiesCxtMenu.Click += new System.EventHandler(this.m_cPropertiesCxtMenu_Click);
			// 
			// m_cProtocolTextBox
			// 
			this.m_cProtocolTextBox.BackColor = System.Drawing.SystemColors.ControlLight;
			this.m_cProtocolTextBox.Location = new System.Drawing.Point(0, 48);
			this.m_cProtocolTextBox.MaxLength = 12;
			this.m_cProtocolTextBox.Name = "m_cProtocolTextBox";
			this.m_cProtocolTextBox.Size = new System.Drawing.Size(84, 20);
			this.m_cProtocolTextBox.TabIndex = 0;
			this.m_cProtocolTextBox.Text = "";
			this.m_cProtocolTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_cProtocolTextBox_KeyDown);
			this.m_cProtocolTextBox.LostFocus += new System.EventHandler(this.m_cProtocolTextBox_LostFocus);
			this.m_cProtocolTextBox.GotFocus += new System.EventHandler(this.m_cProtocolTextBox_GotFocus);
			this.m_cProtocolTextBox.Leave += new System.EventHandler(this.ProtocolTextBox_Leave);
			this.m_cProtocolTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_cProtocolTextBox_KeyUp);
			this.m_cProtocolTextBox.Enter += new System.EventHandler(this.ProtocolTextBox_Enter);
			// 
			// ProtocolUserControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_cProtocolTextBox,
																		  this.UserControlButton});
			this.Name = "ProtocolUserControl";
			this.Size = new System.Drawing.Size(88, 80);
			this.Load += new System.EventHandler(this.ProtocolUserControl_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{

			m_objPwMainWindowForm.WindowState = FormWindowState.Normal;
			m_objPwMainWindowForm.Activate();


		}

		private void ProtocolTextBox_Enter(object sender, System.EventArgs e)
		{
			m_cProtocolTextBox.BackColor = SystemColors.ControlLightLight;
		}

		public TextBox GetProtocolTitleTextBox()
		{
			return m_cProtocolTextBox;
		}

		private void UserControlButton_Click(object sender, System.EventArgs e)
		{
			// Any caption edit still pending is validated before the main window is brought
			// forward.
			this.m_cProtocolTextBox.BackColor = Color.White;
			this.ValidateProtocolWindowTitle();
			m_objPwMainWindowForm.Activate();
			m_objPwMainWindowForm.WindowState = FormWindowState.Normal;
			string sPWTitle = m_objPwMainWindowForm.Text;
		}

		private void m_cProtocolTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			if(e.KeyCode == Keys.Enter) // If user hits the 'Enter' key
			{
				// Pressing Enter copies the raw caption to the window title before KeyUp validates
				// it. If validation then rejects the caption, the title and the caption revert.
				if(m_bCheckForInvalidName == false)
				{
					m_objPwMainWindowForm.Text = m_cProtocolTextBox.Text;
				}
				else
				{
					m_bCheckForInvalidName = true;
				}
			}

		}

		private void m_cProtocolTextBox_LostFocus(object sender, System.EventArgs e)
		{
			if(m_bCheckForInvalidName == false) // If the invalid DataWindow name is not specified
			{
				ValidateProtocolWindowTitle();
				m_cProtocolTextBox.BackColor = SystemColors.ControlLight;
			}
			else
			{
				m_bCheckForInvalidName = true; // Set the flag for not checking the invalid name
			}
		}

		private void m_cProtocolTextBox_GotFocus(object sender, System.EventArgs e)
		{
			m_cProtocolTextBox.BackColor = SystemColors.ControlLightLight;
		}

		private void ProtocolTextBox_Leave(object sender, System.EventArgs e)
		{
			ValidateProtocolWindowTitle();
		}

		private void UserControlButton_LostFocus(object sender, System.EventArgs e)
		{
			// The caption is dimmed only while the main window is hidden; while that window is
			// visible the caption stays highlighted.
			if(!this.m_objPwMainWindowForm.Visible)
			{
				m_cProtocolTextBox.BackColor = SystemColors.ControlLight;
			}
		}

		private void UserControlButton_GotFocus(object sender, System.EventArgs e)
		{
			m_cProtocolTextBox.BackColor = SystemColors.ControlLightLight;
		}

		private void ProtocolUserControl_Load(object sender, System.EventArgs e)
		{
		
		}

		private void m_cPropertiesCxtMenu_Click(object sender, System.EventArgs e)
		{
			m_objPwMainWindowForm.InvokePropertiesDialog(0);
		}

		private void m_cOpenMenu_Click(object sender, System.EventArgs e)
		{
			m_objPwMainWindowForm.Activate();
			m_objPwMainWindowForm.WindowState = FormWindowState.Normal;
		}

		private void m_cRenameMenu_Click(object sender, System.EventArgs e)
		{
			// Rename only moves focus into the caption box; the new name is checked when focus
			// leaves or Enter is released.
			m_cProtocolTextBox.Focus();						
		}

		private void m_cDeleteMenu_Click(object sender, System.EventArgs e)
		{
			// Delete closes the main window form; any further cleanup is left to that form's close
			// handling.
			m_objPwMainWindowForm.Close();	
		}
		

		/// <summary>
		/// Uses the previous name as the fallback. PlugIn must be set before a changed, non-blank
		/// caption is validated, because the new name is written through it.
		/// </summary>
		public void ValidateProtocolWindowTitle()
		{	
			string sProtocolTextBoxTitle = m_cProtocolTextBox.Text;
			// The trim test also catches captions made only of spaces: "   " trims to empty, so
			// the caption and main window title revert to the previous name and a message asks for
			// a name.
			if((m_cProtocolTextBox.Text.Length == 0)||
			string.CompareOrdinal(m_cProtocolTextBox.Text.Trim(), string.Empty) == 0)
			{
				m_cProtocolTextBox.Text = m_sPrevDataWindowName;
				m_objPwMainWindowForm.Text = m_sPrevDataWindowName;
				m_cProtocolTextBox.BackColor = Color.White;
				CmErrorManager.Show(CmErrorManager.ErrorType.MSG_TYPE_A_NAME, TlaEnums.TlaPlugInType.PROTOCOL_WINDOW,
												MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				m_cProtocolTextBox.BackColor = Color.White;
				return;
			}

			// An unchanged caption skips the duplicate scan and the plug-in update entirely.
			if(m_sPrevDataWindowName != sProtocolTextBoxTitle)
			{
				ArrayList objPwArrayList = PwHelpTopic.PluginSupport.System.DataWindows;
				for(int i=0;i<objPwArrayList.Count;i++)
				{
					Zalrotor.LogicAnalyzer.Common.IDataWindow objDataWindow = (Zalrotor.LogicAnalyzer.Common.IDataWindow)objPwArrayList[i];
					// The comparison is exact and case-sensitive, so "Proto" and "proto" count as
					// different names.
					if(sProtocolTextBoxTitle == objDataWindow.UserName)
					{
						PwPlugIn.UserName = m_sPrevDataWindowName;
						m_cProtocolTextBox.Text = m_sPrevDataWindowName;
						
						CmErrorManager.Show(CmErrorManager.ErrorType.MSG_DUPLICATE_DATA_WINDOW_NAME, TlaEnums.TlaPlugInType.PROTOCOL_WINDOW,
							MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
						// The early return leaves m_sPrevDataWindowName unchanged, so the next
						// edit is again compared against the last accepted name.
						return;
					}
				}
				// The caption is accepted: it becomes the new fallback and the plug-in's user
				// name.
				m_sPrevDataWindowName = m_cProtocolTextBox.Text;
				PwPlugIn.UserName = m_sPrevDataWindowName;
			}
		}

		private void m_cProtocolTextBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
			{
				// Runs on KeyUp, so KeyDown has already copied the raw text into the window title.
				ValidateProtocolWindowTitle();
			}

		}
		public PwMainWindowForm MainWindow
		{
			set
			{
				m_objPwMainWindowForm = value;
			}
		}
		public string SetPreviousDataWindowname
		{
			set
			{
				m_sPrevDataWindowName = value;
			}
		}
		public Protocol PlugIn
		{
			set
			{
				PwPlugIn = value;
			}
		}		

	}




	#region Default Handler Class
	public class PwDefaultHandler
	{

		public Protocol PwPlugInRef
		{
			get
			{
				return m_objPwPlugIn;
			}
			set
			{
				m_objPwPlugIn = value;
			}
		}


		private Protocol m_objPwPlugIn = null;
		/// <summary>
		/// Static, so the count is shared across all handlers; ResetProtocolCounter puts it back to
		/// 1.
		/// </summary>
		public static int m_nProtWndCounter = 1; // to keep the track of the DataWindows

		private static PwDefaultHandler m_objPwDefaultEventHandler = null;


		public PwDefaultHandler()
		{
		}


		public void ResetProtocolCounter()
		{
			m_nProtWndCounter = 1;
		}

		/// <summary>
		/// Creates the shared handler on the first call and returns that same instance on every
		/// later call.
		/// </summary>
		public static PwDefaultHandler GetPwDefaultEventHandler()
		{
			if(m_objPwDefaultEventHandler == null)
			{
				m_objPwDefaultEventHandler = new PwDefaultHandler();
			}
			return m_objPwDefaultEventHandler;
		}
	}
	#endregion
}
