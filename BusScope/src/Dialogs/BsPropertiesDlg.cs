/*
 * Shows a three-tab properties dialog whose window page holds measurement settings, and checks
 * those settings against the current eye data before they are applied. A caller builds the dialog,
 * calls Initialize to create the about, window and eye coloration pages with Apply disabled, may
 * then set OptionType, and shows it; the Load handler restores the tab last left with OK and can
 * preselect a measurement option. OK and Apply both run CheckForConditions, which stops at the
 * first setting outside the eye's offset-adjusted time or voltage range, shows a message, switches
 * to the window page, selects the failing option and returns false. When the check passes,
 * ApplyChanges has both settings pages apply their values and then calls the main window's
 * ApplyProperties. The last tab index is kept in a static field, so it carries over from one
 * dialog instance to the next.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CommLib;

using BusScope.Model;
using BusScope.Enums;
using BusScope.Forms;

namespace BusScope.Dialogs
{
	/// <summary>
	/// Initialize must run before the dialog is shown, because the page fields and the main window
	/// reference stay null until then and both the Load handler and CheckForConditions read the
	/// window page.
	/// </summary>
	public class BsPropertiesDlg : CommLib.Dialogs.CmImpalaDialog
	{
		/// <summary>
		/// The pages are added in the order Initialize creates them, which fixes their indexes:
		/// about page 0, window page 1, eye coloration page 2.
		/// </summary>
		private System.Windows.Forms.TabControl m_cTabControl;

		/// <summary>
		/// Static, so one value is shared by every instance for the life of the process. It starts
		/// at 1, the window page under the add order in Initialize, and only OK_Click updates it;
		/// Cancel and closing the window leave the previous value in place.
		/// </summary>
		private static int m_nTabSelectedIndex = 1;
		/// <summary>
		/// These three pages are built in Initialize rather than in InitializeComponent, so they
		/// are null until Initialize has run.
		/// </summary>
		private BsAboutDataPage		m_cAboutDataPage;
		private BsBusScopeWindowPage	m_cBusScopeWindowPage;
		private BsEyeColorationPage	m_cEyeColorationPage;
		/// <summary>
		/// Created by InitializeComponent. OK and Cancel carry DialogResult values and are set as
		/// the form's AcceptButton and CancelButton, so Enter and Esc act on them.
		/// </summary>
		private System.Windows.Forms.Button m_cHelp;
		/// <summary>
		/// Its Enabled state doubles as the marker for changes not yet applied: Initialize clears
		/// it, EnableApply sets it, a successful Apply clears it again, and OK_Click applies only
		/// while it is set.
		/// </summary>
		private System.Windows.Forms.Button m_cApply;
		private System.Windows.Forms.Button m_cCancel;
		private System.Windows.Forms.Button m_cOK;

		/// <summary>
		/// Kept from Initialize so that ApplyChanges can call ApplyProperties on it after the pages
		/// have applied their values.
		/// </summary>
		private BsMainWindowForm m_objMainWindow;
		/// <summary>
		/// GENERAL means "leave the combo alone"; any other value is cast to an int and used as the
		/// combo index when the dialog loads.
		/// </summary>
		private MeasurementOptionType m_nOptionType;

		/// <summary>
		/// Stays null unless designer components are added; Dispose checks for null before
		/// disposing it.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		//--------------------------------------------------------------------------------
		public BsPropertiesDlg()
		{
			// Only the designer controls exist after this; the pages, the title and the Apply
			// state are set up by Initialize.
			InitializeComponent();
		}

		//-------------------------------------------------------------------------
		/// <summary>
		/// Sets the measurement option that is selected on the window page when the
		/// dialog loads.  Initialize resets it to GENERAL, which leaves the current
		/// selection unchanged.
		/// </summary>
		public MeasurementOptionType OptionType
		{
			// Initialize resets this field, so it must be set after Initialize and before the
			// dialog is shown, or the value is lost before Load reads it.
			set{m_nOptionType = value;}
		}
		//--------------------------------------------------------------------------------
		public void Initialize(BsMainWindowForm p_objMainWindow)
		{
			// Stored for ApplyChanges; it is not used anywhere else in this class.
			m_objMainWindow = p_objMainWindow;

			// Replaces the designer title "Properties" with one that includes the component name.
			this.Text = "Properties - " + BsComponentManager.BsComponentName;

			// Each page is created, added to the tab control and then initialized, in this order
			// for all three pages; the add order sets the tab indexes that m_nTabSelectedIndex
			// relies on.
			m_cAboutDataPage = new BsAboutDataPage();
			m_cTabControl.Controls.Add(m_cAboutDataPage);
			m_cAboutDataPage.Initialize();
			
			// This is the page that CheckForConditions reads and that the Load handler and the
			// error paths switch to.
			m_cBusScopeWindowPage = new BsBusScopeWindowPage();
			m_cTabControl.Controls.Add(m_cBusScopeWindowPage);
			m_cBusScopeWindowPage.Initialize();

			m_cEyeColorationPage = new BsEyeColorationPage();
			m_cTabControl.Controls.Add(m_cEyeColorationPage);
			m_cEyeColorationPage.Inititalize();

			// Resets any option set earlier, so a value given through OptionType before Initialize
			// has no effect.
			m_nOptionType = MeasurementOptionType.GENERAL;

			// A fresh dialog has nothing pending, so OK alone does not call ApplyChanges until
			// EnableApply has been called.
			m_cApply.Enabled = false;
		}

		//--------------------------------------------------------------------------------
		public void EnableApply()
		{
			// Public so code outside this class can mark that there are changes to apply; once
			// set, both Apply and OK will run ApplyChanges after a passing check.
			m_cApply.Enabled = true;
		}

		//--------------------------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			// Standard Windows Forms dispose pattern: the components container is disposed only on
			// an explicit Dispose, not from a finalizer, and the base class always runs.
			if( disposing )
				if (components != null) 
					components.Dispose();
			
			// The pages are children of the tab control, which is in this form's Controls, so they
			// are disposed along with the form by the base class.
			base.Dispose( disposing );
		}

		//-------------------------------------------------------------------------------
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_cTabControl = new System.Windows.Forms.TabControl();
			this.m_cHelp = new System.Windows.Forms.Button();
			this.m_cApply = new System.Windows.Forms.Button();
			this.m_cCancel = new System.Windows.Forms.Button();
			this.m_cOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_cTabControl
			// 
			this.m_cTabControl.Location = new System.Drawing.Point(9, 8);
			this.m_cTabControl.Name = "m_cTabControl";
			this.m_cTabControl.SelectedIndex = 0;
			this.m_cTabControl.Size = new System.Drawing.Size(431, 375);
			this.m_cTabControl.TabIndex = 0;
			// 
			// m_cHelp
			// 
			this.m_cHelp.Location = new System.Drawing.Point(363, 400);
			this.m_cHelp.Name = "m_cHelp";
			this.m_cHelp.TabIndex = 8;
			this.m_cHelp.Text = "&Help";
			this.m_cHelp.Click += new System.EventHandler(this.m_cHelp_Click);
			// 
			// m_cApply
			// 
			this.m_cApply.Location = new System.Drawing.Point(266, 400);
			this.m_cApply.Name = "m_cApply";
			this.m_cApply.TabIndex = 7;
			this.m_cApply.Text = "Apply";
			this.m_cApply.Click += new System.EventHandler(this.Apply_Click);
			// 
			// m_cCancel
			// 
			this.m_cCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cCancel.Location = new System.Drawing.Point(169, 400);
			this.m_cCancel.Name = "m_cCancel";
			this.m_cCancel.TabIndex = 6;
			this.m_cCancel.Text = "&Cancel";
			// 
			// m_cOK
			// 
			this.m_cOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_cOK.Location = new System.Drawing.Point(72, 400);
			this.m_cOK.Name = "m_cOK";
			this.m_cOK.TabIndex = 5;
			this.m_cOK.Text = "OK";
			this.m_cOK.Click += new System.EventHandler(this.OK_Click);
			// 
			// BsPropertiesDlg
			// 
			this.AcceptButton = this.m_cOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_cCancel;
			this.ClientSize = new System.Drawing.Size(450, 435);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_cHelp,
																		  this.m_cApply,
																		  this.m_cCancel,
																		  this.m_cOK,
																		  this.m_cTabControl});
			this.Name = "BsPropertiesDlg";
			this.Text = "Properties";
			this.Load += new System.EventHandler(this.BsProperties_Load);
			this.ResumeLayout(false);

		}
		#endregion
		//-------------------------------------------------------------------------------
		private void BsProperties_Load(object sender, EventArgs e)
		{
			// Restores the tab left by the last OK; the first dialog in a process opens on index
			// 1, the window page.
			m_cTabControl.SelectedIndex = m_nTabSelectedIndex;

			// The enum value is used directly as the combo index, so the order of the enum members
			// other than GENERAL has to match the order of the combo's items.
			if( m_nOptionType != MeasurementOptionType.GENERAL )
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedIndex = (int)m_nOptionType;
		}
		//-------------------------------------------------------------------------------
		private void OK_Click(object sender, EventArgs e)
		{
			// Focusing the button takes focus away from whatever edit control held it, so the
			// values are read only after that control has lost focus.
			m_cOK.Focus();

			// On failure CheckForConditions has already shown a message and switched to the
			// failing option, so this handler only needs to decide whether the dialog closes.
			if(CheckForConditions()==true)
			{
				// Applies only when there are pending changes; if Apply was pressed and no further
				// change was made, OK closes without applying again.
				if(m_cApply.Enabled)
					ApplyChanges();

				// The OK button's own DialogResult is assigned to the form before Click is raised,
				// so setting None in the else branch overrides it and keeps the modal dialog open
				// for the user to correct the value.
				this.DialogResult = DialogResult.OK;
			}
			else
				this.DialogResult = DialogResult.None;

			// Runs whether or not the check passed, so the tab showing after a failed OK, which is
			// the window page, is remembered as well.
			m_nTabSelectedIndex = m_cTabControl.SelectedIndex;
		}
		//-------------------------------------------------------------------------------
		private void Apply_Click(object sender, EventArgs e)
		{
			// Apply uses the same check as OK but never closes the dialog; it always applies on
			// success, regardless of whether Apply was enabled before.
			if(CheckForConditions()==true)
			{
				// The pages apply their values first and the main window is told afterwards, in
				// ApplyChanges.
				ApplyChanges();
				// Nothing is pending after a successful apply, so OK will not apply a second time
				// unless EnableApply is called again.
				m_cApply.Enabled = false;
			}
			else
				m_cApply.Enabled = true;

		}
		//-------------------------------------------------------------------------------
		private void m_cHelp_Click(object sender, EventArgs e)
		{
			// Shows the help topic for this dialog through the plug-in support object, passing the
			// help id as an int and an empty second argument.
			BsComponentManager.BsPlugInSupport.ShowHelpTopic((int)CommLib.Enums.HelpId.OVR_BusScope_Properties_dialog_box, "");
		}
		//-------------------------------------------------------------------------------
		private bool CheckForConditions()
		{
			/* ------------------------------------------------------
			 * The modes are:
			 * 1) Eye limit cursors
			 * 2) Upper/Lower mask
			 * 3) Slope
			 * 4) 4 Point mask
			 * 5) 6 Point mask
			 * --------------------------------------------------- */
			// eye data object
			BsEyeData objCurrentEyeData = BsComponentManager.CurrentEyeData;
			
			// Bounds used by every check below; they start at zero and are filled with the eye's
			// limits shifted by the current time and voltage offsets. Each group of settings is
			// skipped when all its fields are zero, otherwise checked in a fixed order: four point
			// mask, six point mask, eye limit cursors, upper/lower mask, slope, then histograms.
			// The first failure decides the message and the option shown.
			decimal fMinTime;
			decimal fMaxTime;
			decimal fMinVolt;
			decimal fMaxVolt; 

			fMinTime = 0.0m;
			fMaxTime = 0.0m;
			fMinVolt = 0.0m;
			fMaxVolt = 0.0m;

			// Without eye data there is nothing to compare with, so both OK and Apply refuse; OK
			// stays open and Apply is left enabled.
			if(objCurrentEyeData == null)
				return false;

			// get offset applied min/max values
			fMinTime = objCurrentEyeData.MinTime + BsComponentManager.CurrentEyeProperties.TimeSettings.SettingsOffset;
			// The offset is added to both ends of each range, so the range keeps its width and
			// only moves: with MinTime 2, MaxTime 10 and a time offset of 0.5, settings must lie
			// between 2.5 and 10.5.
			fMaxTime = objCurrentEyeData.MaxTime + BsComponentManager.CurrentEyeProperties.TimeSettings.SettingsOffset;
			fMinVolt = objCurrentEyeData.MinVolt + BsComponentManager.CurrentEyeProperties.VoltSettings.SettingsOffset;
			// The offsets are read even when HasData is false below, so CurrentEyeProperties is
			// used whenever eye data exists.
			fMaxVolt = objCurrentEyeData.MaxVolt + BsComponentManager.CurrentEyeProperties.VoltSettings.SettingsOffset;

			// no data case for all plug ins
			if(objCurrentEyeData.HasData==false)
				return true;

			/*
			 * Check for 4 Point Mask
			 */
			if( (m_cBusScopeWindowPage.m_c4ULTUpDown.DecimalActualValue==0) 
				&& (m_cBusScopeWindowPage.m_c4ULVUpDown.DecimalActualValue==0) 
				&& (m_cBusScopeWindowPage.m_c4URTUpDown.DecimalActualValue==0)
				&& (m_cBusScopeWindowPage.m_c4URVUpDown.DecimalActualValue==0)
				&& (m_cBusScopeWindowPage.m_c4LLTUpDown.DecimalActualValue==0)
				&& (m_cBusScopeWindowPage.m_c4LLVUpDown.DecimalActualValue==0)
				&& (m_cBusScopeWindowPage.m_c4LRTUpDown.DecimalActualValue==0)
				&& (m_cBusScopeWindowPage.m_c4LRVUpDown.DecimalActualValue==0) )
				goto SixPointCheck;

			// ulx< urx, through max errors
			if( m_cBusScopeWindowPage.m_c4ULTUpDown.DecimalActualValue > m_cBusScopeWindowPage.m_c4URTUpDown.DecimalActualValue )
			{
				// Every failing check below follows this same pattern: show the message with an OK
				// button and an information icon, switch to the window page, select the option the
				// value belongs to, and return false without running any later check.
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_4P_ULT_LESS_THAN_URT, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				// SelectedItem is matched against the combo's items, so this text must equal one
				// of them for the option to change.
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "4 Point Mask";
				return false;
			}
			// Left times must not pass right times, and only the outer ends are compared with the
			// range; together the pair keeps all four times in range. Example with fMinTime 2.5
			// and fMaxTime 10.5: ULT 3 and URT 9 pass, while ULT 9 and URT 3 fail at the first
			// check.
			if( m_cBusScopeWindowPage.m_c4ULTUpDown.DecimalActualValue < fMinTime )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_4P_ULT_LESS_THAN_MIN_TIME, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "4 Point Mask";
				return false;
			}
			// llx< lrx, through max errors
			if( m_cBusScopeWindowPage.m_c4LLTUpDown.DecimalActualValue > m_cBusScopeWindowPage.m_c4LRTUpDown.DecimalActualValue )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_4P_LLT_LESS_THAN_LRT, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "4 Point Mask";
				return false;
			}
			// Same rule for the lower pair: LLT at most LRT, LLT at least the minimum and LRT at
			// most the maximum (checked just below), which places both lower times inside the
			// range.
			if( m_cBusScopeWindowPage.m_c4LLTUpDown.DecimalActualValue < fMinTime )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_4P_LLT_GREAT_THAN_MIN_TIME, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "4 Point Mask";
				return false;
			}
			// urx > eye max, through max errors
			if( m_cBusScopeWindowPage.m_c4URTUpDown.DecimalActualValue > fMaxTime )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_4P_URT_LES_THAN_MAX_TIME, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "4 Point Mask";
				return false;
			}
			// lrx > eye max, through max errors
			if( m_cBusScopeWindowPage.m_c4LRTUpDown.DecimalActualValue > fMaxTime )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_4P_LRT_LESS_THAN_MAX_TIME, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "4 Point Mask";
				return false;
			}
			// uly > lly, through max errors
			if( m_cBusScopeWindowPage.m_c4ULVUpDown.DecimalActualValue < m_cBusScopeWindowPage.m_c4LLVUpDown.DecimalActualValue )
			{
				// Voltages are ordered from top to bottom: the upper point must not be below the
				// lower point on the same side, the upper one must not exceed the maximum and the
				// lower one must not go below the minimum. Equal values pass every check here.
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_4P_ULV_GREAT_THAN_LLV, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "4 Point Mask";
				return false;
			}
			// uly < eye max, through max errors
			if( m_cBusScopeWindowPage.m_c4ULVUpDown.DecimalActualValue > fMaxVolt )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_4P_ULV_LESS_THAN_MAX_VOLT, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "4 Point Mask";
				return false;
			}
			// lly > eye min, through max errors
			if( m_cBusScopeWindowPage.m_c4LLVUpDown.DecimalActualValue < fMinVolt )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_4P_LLV_GREAT_THAN_MIN_VOLT, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "4 Point Mask";
				return false;
			}
			// ury > lry, through max errors
			if( m_cBusScopeWindowPage.m_c4URVUpDown.DecimalActualValue < m_cBusScopeWindowPage.m_c4LRVUpDown.DecimalActualValue )
			{
				// The right side repeats the left-side voltage rules with URV, LRV and the same
				// bounds.
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_4P_URV_GREAT_THAN_LRV, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "4 Point Mask";
				return false;
			}
			// ury < eye max, through max errors
			if( m_cBusScopeWindowPage.m_c4URVUpDown.DecimalActualValue > fMaxVolt )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_4P_URV_LESS_THAN_MAX_VOLT, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "4 Point Mask";
				return false;
			}
			// lry > eye min, through max errors
			if( m_cBusScopeWindowPage.m_c4LRVUpDown.DecimalActualValue < fMinVolt )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_4P_LRV_GREAT_THAN_MIN_VOLT, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "4 Point Mask";
				return false;
			}
		// Reached after all four point checks pass, or directly when every four point field is
		// zero. A single nonzero field is enough to make the whole group be checked, zeros
		// included.
		SixPointCheck:
			/*
			 * Check for 6 Point Mask
			 */
			if( (m_cBusScopeWindowPage.m_c6ULTUpDown.DecimalActualValue==0) 
				&& (m_cBusScopeWindowPage.m_c6ULVUpDown.DecimalActualValue==0) 
				&& (m_cBusScopeWindowPage.m_c6URTUpDown.DecimalActualValue==0)
				&& (m_cBusScopeWindowPage.m_c6URVUpDown.DecimalActualValue==0)
				&& (m_cBusScopeWindowPage.m_c6MLTUpDown.DecimalActualValue==0)
				&& (m_cBusScopeWindowPage.m_c6MLVUpDown.DecimalActualValue==0)
				&& (m_cBusScopeWindowPage.m_c6MRTUpDown.DecimalActualValue==0)
				&& (m_cBusScopeWindowPage.m_c6MRVUpDown.DecimalActualValue==0)
				&& (m_cBusScopeWindowPage.m_c6LLTUpDown.DecimalActualValue==0)
				&& (m_cBusScopeWindowPage.m_c6LLVUpDown.DecimalActualValue==0)
				&& (m_cBusScopeWindowPage.m_c6LRTUpDown.DecimalActualValue==0)
				&& (m_cBusScopeWindowPage.m_c6LRVUpDown.DecimalActualValue==0) )
				goto ELCursorCheck;

			// ulx< urx, through max errors
			if( m_cBusScopeWindowPage.m_c6ULTUpDown.DecimalActualValue > m_cBusScopeWindowPage.m_c6URTUpDown.DecimalActualValue )
			{
				// The six point mask has upper, middle and lower pairs. For each pair the left
				// time must not exceed the right time, the left must be at least the minimum and
				// the right at most the maximum, which keeps all six times in range.
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_6P_ULT_LESS_THAN_URT, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "6 Point Mask";
				return false;
			}
			if( m_cBusScopeWindowPage.m_c6ULTUpDown.DecimalActualValue < fMinTime )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_6P_ULT_GREAT_THAN_MIN_TIME, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "6 Point Mask";
				return false;
			}
			// urx > eye max, through max errors
			if( m_cBusScopeWindowPage.m_c6URTUpDown.DecimalActualValue > fMaxTime )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_6P_URT_LESS_THAN_MAX_TIME, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "6 Point Mask";
				return false;
			}
			// mlx<mrx, through max errors
			if( m_cBusScopeWindowPage.m_c6MLTUpDown.DecimalActualValue > m_cBusScopeWindowPage.m_c6MRTUpDown.DecimalActualValue )
			{
				// Middle pair: with fMinTime 2.5 and fMaxTime 10.5, MLT 4 and MRT 8 pass; MLT 8
				// and MRT 4 fail here, before either is compared with the range.
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_6P_MLT_LESS_THAN_MRT, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "6 Point Mask";
				return false;
			}
			// mlx > eye min, trhough max errors
			if( m_cBusScopeWindowPage.m_c6MLTUpDown.DecimalActualValue < fMinTime )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_6P_MLT_GREAT_THAN_MIN_TIME, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "6 Point Mask";
				return false;
			}
			// mrx> eye max, through max errors
			if( m_cBusScopeWindowPage.m_c6MRTUpDown.DecimalActualValue > fMaxTime )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_6P_MRT_LESS_THAN_MAX_TIME, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "6 Point Mask";
				return false;
			}
			// llx< lrx, through max errors
			if( m_cBusScopeWindowPage.m_c6LLTUpDown.DecimalActualValue > m_cBusScopeWindowPage.m_c6LRTUpDown.DecimalActualValue )
			{
				// Lower pair, with the same rules as the upper and middle pairs.
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_6P_LLT_LESS_THAN_LRT, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "6 Point Mask";
				return false;
			}
			// llx > eye min, through max errors
			if( m_cBusScopeWindowPage.m_c6LLTUpDown.DecimalActualValue < fMinTime )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_6P_LLT_GREAT_THAN_MIN_TIME, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "6 Point Mask";
				return false;
			}
			// lrx < eye max, through max errors
			if( m_cBusScopeWindowPage.m_c6LRTUpDown.DecimalActualValue > fMaxTime )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_6P_LRT_LESS_THAN_MAX_TIME, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "6 Point Mask";
				return false;
			}
			// Voltages
			// uly > mly, through max errors
			if( m_cBusScopeWindowPage.m_c6ULVUpDown.DecimalActualValue < m_cBusScopeWindowPage.m_c6MLVUpDown.DecimalActualValue )
			{
				// Each side's voltages must not rise going down: UL at least ML, ML at least LL,
				// and the same for the right side. Only the top is compared with the maximum and
				// only the bottom with the minimum, which keeps every point in range.
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_6P_ULV_GREAT_THAN_MLV, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "6 Point Mask";
				return false;
			}
			// uly < eye max, through max errors
			if( m_cBusScopeWindowPage.m_c6ULVUpDown.DecimalActualValue > fMaxVolt )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_6P_ULV_LESS_THAN_MAX_VOLT, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "6 Point Mask";
				return false;
			}
			// ury > mry, through max errors
			if( m_cBusScopeWindowPage.m_c6URVUpDown.DecimalActualValue < m_cBusScopeWindowPage.m_c6MRVUpDown.DecimalActualValue )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_6P_URV_GREAT_THAN_MRV, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "6 Point Mask";
				return false;
			}
			// ury < eye max, through max errors
			if( m_cBusScopeWindowPage.m_c6URVUpDown.DecimalActualValue > fMaxVolt )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_6P_URV_LESS_THAN_MAX_VOLT, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "6 Point Mask";
				return false;
			}
			// mly > lly, through max errors
			if( m_cBusScopeWindowPage.m_c6MLVUpDown.DecimalActualValue < m_cBusScopeWindowPage.m_c6LLVUpDown.DecimalActualValue )
			{
				// Both middle-to-lower comparisons come before the minimum checks, so an
				// out-of-order side is reported as an ordering problem even if its lower point is
				// also below the minimum.
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_6P_MLV_GREAT_THAN_LLV, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "6 Point Mask";
				return false;
			}
			// mry > lry, through max errors
			if( m_cBusScopeWindowPage.m_c6MRVUpDown.DecimalActualValue < m_cBusScopeWindowPage.m_c6LRVUpDown.DecimalActualValue )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_6P_MRV_GREAT_THAN_LRV, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "6 Point Mask";
				return false;
			}
			// lly > eye min, through max errors
			if( m_cBusScopeWindowPage.m_c6LLVUpDown.DecimalActualValue < fMinVolt )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_6P_LLV_GREAT_THAN_MIN_VOLT, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "6 Point Mask";
				return false;
			}
			// lry > eye min, through max errors
			if( m_cBusScopeWindowPage.m_c6LRVUpDown.DecimalActualValue < fMinVolt )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_6P_LRV_GREAT_THAN_MIN_VOLT, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "6 Point Mask";
				return false;
			}
		// The cursor group is skipped only when both values are zero; if just one is set, the
		// other is still checked as zero. For example, a voltage of 0 with fMinVolt 0.2 fails the
		// first check below.
		ELCursorCheck:
			/*
			 * Check for EYE limit cursors
			 */
			if( (m_cBusScopeWindowPage.m_cELCVoltageUpDown.DecimalActualValue==0) 
				&& (m_cBusScopeWindowPage.m_cELCTimeUpDown.DecimalActualValue==0) )
				goto ULMaskCheck;

			// Voltage is checked against both ends before time is, so a cursor outside both ranges
			// reports the voltage message.
			if( m_cBusScopeWindowPage.m_cELCVoltageUpDown.DecimalActualValue < fMinVolt )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_ELC_VOLT_MIN, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "Eye Limit Cursor";
				return false;
			}
			if( m_cBusScopeWindowPage.m_cELCVoltageUpDown.DecimalActualValue > fMaxVolt )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_ELC_VOLT_MAX, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "Eye Limit Cursor";
				return false;
			}
			// Time is checked against the offset-adjusted time range, the same bounds the mask
			// time checks use.
			if( m_cBusScopeWindowPage.m_cELCTimeUpDown.DecimalActualValue < fMinTime )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_ELC_TIME_MIN, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "Eye Limit Cursor";
				return false;
			}
			if( m_cBusScopeWindowPage.m_cELCTimeUpDown.DecimalActualValue > fMaxTime )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_ELC_TIME_MAX, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "Eye Limit Cursor";
				return false;
			}
		// Upper/lower mask positions are voltages only; the group is skipped when both are zero.
		ULMaskCheck:
			/*
			 * Check for Upper/Lower Mask
			 */
			if( (m_cBusScopeWindowPage.m_cUMPosUpDown.DecimalActualValue==0) 
				&& (m_cBusScopeWindowPage.m_cLMPosUpDown.DecimalActualValue==0) )
				goto SlopeCheck;

			// uppper mask < lower mask
			if( m_cBusScopeWindowPage.m_cUMPosUpDown.DecimalActualValue < m_cBusScopeWindowPage.m_cLMPosUpDown.DecimalActualValue )
			{
				// The upper position may equal the lower one but not be below it; with that order
				// in place, the two checks below keep both positions inside the voltage range.
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_INVALID_ULM_POS, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "Upper/Lower Mask";
				return false;
			}
			// upper mask < eye max
			if( m_cBusScopeWindowPage.m_cUMPosUpDown.DecimalActualValue > fMaxVolt )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_ULM_UM_VOLT_MAX, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "Upper/Lower Mask";
				return false;
			}
			// lowermask > eye min
			if( m_cBusScopeWindowPage.m_cLMPosUpDown.DecimalActualValue < fMinVolt )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_ULM_LM_VOLT_MIN, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "Upper/Lower Mask";
				return false;
			}
		// The slope group is skipped only when all four point values are zero.
		SlopeCheck:
			/*
			 * Check for Slope Pt 1 and Pt 2
			 */
			if( (m_cBusScopeWindowPage.m_cSlopePt1TimeUpDown.DecimalActualValue==0) 
				&& (m_cBusScopeWindowPage.m_cSlopePt2TimeUpDown.DecimalActualValue==0) 
				&& (m_cBusScopeWindowPage.m_cSlopePt1VoltUpDown.DecimalActualValue==0) 
				&& (m_cBusScopeWindowPage.m_cSlopePt2VoltUpDown.DecimalActualValue==0) )
				goto HistogramCheck;

			// inform user, could have a single isolated point
			if( m_cBusScopeWindowPage.m_cSlopePt1TimeUpDown.DecimalActualValue == m_cBusScopeWindowPage.m_cSlopePt2TimeUpDown.DecimalActualValue )
			{
				// Two points with the same time and the same nonzero voltage are one point and
				// define no slope. Example: point 1 at (3, 1.2) and point 2 at (3, 1.2) stop here
				// with the slope message.
				if( ( (m_cBusScopeWindowPage.m_cSlopePt1VoltUpDown.DecimalActualValue == m_cBusScopeWindowPage.m_cSlopePt2VoltUpDown.DecimalActualValue) )
					&& (m_cBusScopeWindowPage.m_cSlopePt2VoltUpDown.DecimalActualValue!=0)
					&& (m_cBusScopeWindowPage.m_cSlopePt1VoltUpDown.DecimalActualValue!=0) )
				{
					CmErrorManager.Show( CmErrorManager.ErrorType.MSG_VALID_SLOPE_POINTS, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
					m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
					m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "Slope";
					return false;
				}
			}
			// inform user, could have a single isolated point
			else if( m_cBusScopeWindowPage.m_cSlopePt1VoltUpDown.DecimalActualValue == m_cBusScopeWindowPage.m_cSlopePt2VoltUpDown.DecimalActualValue )
			{
				if( ( (m_cBusScopeWindowPage.m_cSlopePt1TimeUpDown.DecimalActualValue == m_cBusScopeWindowPage.m_cSlopePt2TimeUpDown.DecimalActualValue) )
					&& (m_cBusScopeWindowPage.m_cSlopePt2TimeUpDown.DecimalActualValue!=0)
					&& (m_cBusScopeWindowPage.m_cSlopePt1TimeUpDown.DecimalActualValue!=0) )
				{
					CmErrorManager.Show( CmErrorManager.ErrorType.MSG_VALID_SLOPE_POINTS, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
					m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
					m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "Slope";
					return false;
				}
			}
			// points sharing a time or a voltage too, full error checking
			{
				// pt1 time < eye min
				if( m_cBusScopeWindowPage.m_cSlopePt1TimeUpDown.DecimalActualValue < fMinTime )
				{
					// This block runs after the two branches above in every case, so any slope
					// points that get this far, whether they share a coordinate or not, are each
					// checked against both ends of the time and voltage ranges.
					CmErrorManager.Show( CmErrorManager.ErrorType.MSG_SLOPE_POINT1_TIME_MIN, 
                                  CommLib.Enums.TlaPlugInType.IVERIFY,
                                  MessageBoxButtons.OK, 
								  MessageBoxIcon.Information,
                                  MessageBoxDefaultButton.Button1 );
					m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
					m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "Slope";
					return false;
				}
				// pt1 time > eye max
				if( m_cBusScopeWindowPage.m_cSlopePt1TimeUpDown.DecimalActualValue > fMaxTime )
				{
					CmErrorManager.Show( CmErrorManager.ErrorType.MSG_SLOPE_POINT1_TIME_MAX, 
                                  CommLib.Enums.TlaPlugInType.IVERIFY,
                                  MessageBoxButtons.OK, 
								  MessageBoxIcon.Information,
                                  MessageBoxDefaultButton.Button1 );
					m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
					m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "Slope";
					return false;
				}
				// pt2 time < eye min
				if( m_cBusScopeWindowPage.m_cSlopePt2TimeUpDown.DecimalActualValue < fMinTime )
				{
					CmErrorManager.Show( CmErrorManager.ErrorType.MSG_SLOPE_POINT2_TIME_MIN, 
                                  CommLib.Enums.TlaPlugInType.IVERIFY,
                                  MessageBoxButtons.OK, 
								  MessageBoxIcon.Information,
                                  MessageBoxDefaultButton.Button1 );
					m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
					m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "Slope";
					return false;
				}
				// pt2 time > eye max
				if( m_cBusScopeWindowPage.m_cSlopePt2TimeUpDown.DecimalActualValue > fMaxTime )
				{
					CmErrorManager.Show( CmErrorManager.ErrorType.MSG_SLOPE_POINT2_TIME_MAX, 
                                  CommLib.Enums.TlaPlugInType.IVERIFY,
                                  MessageBoxButtons.OK, 
								  MessageBoxIcon.Information,
                                  MessageBoxDefaultButton.Button1 );
					m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
					m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "Slope";
					return false;
				}
				// pt1 voltage < eye min
				if( m_cBusScopeWindowPage.m_cSlopePt1VoltUpDown.DecimalActualValue < fMinVolt )
				{
					// Voltage checks run only after both points' times have passed, so a time
					// problem is reported first.
					CmErrorManager.Show( CmErrorManager.ErrorType.MSG_SLOPE_POINT1_VOLT_MIN, 
                                  CommLib.Enums.TlaPlugInType.IVERIFY,
                                  MessageBoxButtons.OK, 
								  MessageBoxIcon.Information,
                                  MessageBoxDefaultButton.Button1 );
					m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
					m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "Slope";
					return false;
				}
				// pt1 voltage > eye max
				if( m_cBusScopeWindowPage.m_cSlopePt1VoltUpDown.DecimalActualValue > fMaxVolt )
				{
					CmErrorManager.Show( CmErrorManager.ErrorType.MSG_SLOPE_POINT1_VOLT_MAX, 
                                  CommLib.Enums.TlaPlugInType.IVERIFY,
                                  MessageBoxButtons.OK, 
								  MessageBoxIcon.Information,
                                  MessageBoxDefaultButton.Button1 );
					m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
					m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "Slope";
					return false;
				}
				// pt2 voltage < eye min
				if( m_cBusScopeWindowPage.m_cSlopePt2VoltUpDown.DecimalActualValue < fMinVolt )
				{
					CmErrorManager.Show( CmErrorManager.ErrorType.MSG_SLOPE_POINT2_VOLT_MIN, 
                                  CommLib.Enums.TlaPlugInType.IVERIFY,
                                  MessageBoxButtons.OK, 
								  MessageBoxIcon.Information,
                                  MessageBoxDefaultButton.Button1 );
					m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
					m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "Slope";
					return false;
				}
				// pt2 voltage > eye max
				if( m_cBusScopeWindowPage.m_cSlopePt2VoltUpDown.DecimalActualValue > fMaxVolt )
				{
					CmErrorManager.Show( CmErrorManager.ErrorType.MSG_SLOPE_POINT2_VOLT_MAX, 
                                  CommLib.Enums.TlaPlugInType.IVERIFY,
                                  MessageBoxButtons.OK, 
								  MessageBoxIcon.Information,
                                  MessageBoxDefaultButton.Button1 );
					m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
					m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "Slope";
					return false;
				}
			} // full error checking
		// Reached after the slope checks or directly when the slope group is all zero. The
		// histogram limits have no all-zero skip, so a zero here is compared with the range like
		// any other value and fails whenever zero lies outside it.
		HistogramCheck:
			/*
			 * Check for Horizontal Histogram Limit
			 */
			if( m_cBusScopeWindowPage.m_cHorzVoltageUpDown.DecimalActualValue < fMinVolt )
			{
				// With fMinVolt 0.2, a horizontal histogram voltage of 0 returns false here and
				// selects the horizontal histogram option.
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_HORZ_HIST_MIN_VOLTAGE, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "Horizontal Histogram";
				return false;
			}
			if( m_cBusScopeWindowPage.m_cHorzVoltageUpDown.DecimalActualValue > fMaxVolt )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_HORZ_HIST_MAX_VOLTAGE, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "Horizontal Histogram";
				return false;
			}
			/*
			 * Check for Vertical Histogram Limit
			 */
			if( m_cBusScopeWindowPage.m_cVertTimeUpDown.DecimalActualValue < fMinTime )
			{
				// The vertical histogram limit is a time and is checked last; passing it means
				// every group either passed or was skipped.
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_VERT_HIST_MIN_TIME, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "Vertical Histogram";
				return false;
			}
			if( m_cBusScopeWindowPage.m_cVertTimeUpDown.DecimalActualValue > fMaxTime )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_VERT_HIST_MAX_TIME, 
                               CommLib.Enums.TlaPlugInType.IVERIFY,
                               MessageBoxButtons.OK, 
							   MessageBoxIcon.Information,
                               MessageBoxDefaultButton.Button1 );
				m_cTabControl.SelectedTab = m_cBusScopeWindowPage;
				m_cBusScopeWindowPage.m_cMeasurementOptionCombo.SelectedItem = "Vertical Histogram";
				return false;
			}
			// Groups whose values are all zero are not in use and were skipped.
			return true;
		}
		//--------------------------------------------------------------------------------
		private void ApplyChanges()
		{
			// Called only after CheckForConditions has returned true. Both pages apply their
			// values before the main window is told, so ApplyProperties runs after both page
			// ApplyChanges calls have returned.
			m_cBusScopeWindowPage.ApplyChanges();
			m_cEyeColorationPage.ApplyChanges();

			// Uses the main window passed to Initialize.
			m_objMainWindow.ApplyProperties();
		}
	}
}
