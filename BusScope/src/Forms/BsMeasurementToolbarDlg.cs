/*
 * A small popup form that shows seven toggle buttons for the measurement overlays. The caller sets
 * MainWindwForm and ToolBarLocation, then calls Initialize to enable the buttons and copy their
 * pushed states from BsComponentManager.CurrentMeasurementProperties, and then shows the form. On
 * load it sizes itself to fit the buttons and moves to the stored location. A button click asks
 * the main window to toggle the matching measurement and closes the form, and losing focus, Enter
 * or Escape also close it. Each close is reported back through MeasurementOptionsToolBarClosed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BusScope.Model;

namespace BusScope.Forms
{
	/// <summary>
	/// Summary description for BsMeasurementToolbarDlg.
	/// </summary>
	public class BsMeasurementToolbarDlg : System.Windows.Forms.Form
	{
		#region Class Member Declarations
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel m_cHeaderPanel;
		private System.Windows.Forms.ToolBar m_cMeasurementToolBar;
		private System.Windows.Forms.ImageList m_cMeasurementToolbarImageList;
		private System.Windows.Forms.ToolBarButton m_c4PointToolBtn;
		private System.Windows.Forms.ToolBarButton m_c6PointToolBtn;
		private System.Windows.Forms.ToolBarButton m_cEyeLimitCursorToolBtn;
		private System.Windows.Forms.ToolBarButton m_cUpperLowerMaskToolBtn;
		private System.Windows.Forms.ToolBarButton m_cSlopeToolBtn;
		private System.Windows.Forms.ToolBarButton m_cHorzHistToolBtn;
		private System.Windows.Forms.ToolBarButton m_cVertHistToolBtn;

		/// <summary>
		/// The form calls into this in the click and Closed handlers, so it must be set before the
		/// form is shown.
		/// </summary>
		private BsMainWindowForm m_cMainWindowForm;
		/// <summary>
		/// Only stored here; it is applied to Location in the Load handler.
		/// </summary>
		private System.Drawing.Point m_objLocation;
		#endregion	// Class Member Declarations

		#region Properties
		public BsMainWindowForm MainWindwForm
		{
			set 
			{
				m_cMainWindowForm = value;
			}
		}

		public System.Drawing.Point ToolBarLocation
		{
			set 
			{
				m_objLocation = value;
			}
		}

		#endregion	// Properties

		#region Constructors
		public BsMeasurementToolbarDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion	// Constructors

		#region Public Methods
		public void Initialize()
		{
			BsMeasurementProperties objMeasurementProperties = BsComponentManager.CurrentMeasurementProperties;
			// A null properties object means no measurement is available, so every button is
			// disabled.
			bool fAreMeasurementsAvailable = objMeasurementProperties != null;

			m_c4PointToolBtn.Enabled = fAreMeasurementsAvailable;
			m_c6PointToolBtn.Enabled = fAreMeasurementsAvailable;
			m_cEyeLimitCursorToolBtn.Enabled = fAreMeasurementsAvailable;
			m_cSlopeToolBtn.Enabled = fAreMeasurementsAvailable;
			m_cUpperLowerMaskToolBtn.Enabled = fAreMeasurementsAvailable;
			m_cHorzHistToolBtn.Enabled = fAreMeasurementsAvailable;
			m_cVertHistToolBtn.Enabled = fAreMeasurementsAvailable;
			
			// When nothing is available, the early return leaves the pushed states as they were.
			if (!fAreMeasurementsAvailable) return;

			// Each pushed state mirrors the current visibility of its measurement, so a pushed
			// button reads as "shown".
			m_c4PointToolBtn.Pushed = objMeasurementProperties.FourPointMeasurement.Visible;
			m_c6PointToolBtn.Pushed = objMeasurementProperties.SixPointMeasurement.Visible;
			m_cEyeLimitCursorToolBtn.Pushed = objMeasurementProperties.ELCursorMeasurement.Visible;
			m_cSlopeToolBtn.Pushed = objMeasurementProperties.SlopeMeasurement.Visible;
			m_cUpperLowerMaskToolBtn.Pushed = objMeasurementProperties.ULMaskMeasurement.Visible;
			m_cHorzHistToolBtn.Pushed = objMeasurementProperties.HorzHistogramMeasurement.Visible;
			m_cVertHistToolBtn.Pushed = objMeasurementProperties.VertHistogramMeasurement.Visible;
		}
		#endregion	// Public Methods

		#region Protected Methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BsMeasurementToolbarDlg));
			this.m_cHeaderPanel = new System.Windows.Forms.Panel();
			this.m_c4PointToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_c6PointToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cEyeLimitCursorToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cUpperLowerMaskToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cSlopeToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cHorzHistToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cVertHistToolBtn = new System.Windows.Forms.ToolBarButton();
			this.m_cMeasurementToolBar = new System.Windows.Forms.ToolBar();
			this.m_cMeasurementToolbarImageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// m_cHeaderPanel
			// 
			this.m_cHeaderPanel.BackColor = System.Drawing.SystemColors.ControlDark;
			this.m_cHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_cHeaderPanel.Name = "m_cHeaderPanel";
			this.m_cHeaderPanel.Size = new System.Drawing.Size(168, 8);
			this.m_cHeaderPanel.TabIndex = 1;
			// 
			// m_c4PointToolBtn
			// 
			this.m_c4PointToolBtn.ImageIndex = 0;
			this.m_c4PointToolBtn.ToolTipText = "4 Point Mask";
			// 
			// m_c6PointToolBtn
			// 
			this.m_c6PointToolBtn.ImageIndex = 1;
			this.m_c6PointToolBtn.ToolTipText = "6 Point Mask";
			// 
			// m_cEyeLimitCursorToolBtn
			// 
			this.m_cEyeLimitCursorToolBtn.ImageIndex = 2;
			this.m_cEyeLimitCursorToolBtn.ToolTipText = "Eye Limit Cursor";
			// 
			// m_cUpperLowerMaskToolBtn
			// 
			this.m_cUpperLowerMaskToolBtn.ImageIndex = 3;
			this.m_cUpperLowerMaskToolBtn.ToolTipText = "Upper/Lower Mask";
			// 
			// m_cSlopeToolBtn
			// 
			this.m_cSlopeToolBtn.ImageIndex = 4;
			this.m_cSlopeToolBtn.ToolTipText = "Slope";
			// 
			// m_cHorzHistToolBtn
			// 
			this.m_cHorzHistToolBtn.ImageIndex = 5;
			this.m_cHorzHistToolBtn.ToolTipText = "Horizontal Histogram";
			// 
			// m_cVertHistToolBtn
			// 
			this.m_cVertHistToolBtn.ImageIndex = 6;
			this.m_cVertHistToolBtn.ToolTipText = "Vertical Histogram";
			// 
			// m_cMeasurementToolBar
			// 
			this.m_cMeasurementToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																									  this.m_c4PointToolBtn,
																									  this.m_c6PointToolBtn,
																									  this.m_cEyeLimitCursorToolBtn,
																									  this.m_cUpperLowerMaskToolBtn,
																									  this.m_cSlopeToolBtn,
																									  this.m_cHorzHistToolBtn,
																									  this.m_cVertHistToolBtn});
			this.m_cMeasurementToolBar.ButtonSize = new System.Drawing.Size(23, 22);
			this.m_cMeasurementToolBar.Dock = System.Windows.Forms.DockStyle.None;
			this.m_cMeasurementToolBar.DropDownArrows = true;
			this.m_cMeasurementToolBar.ImageList = this.m_cMeasurementToolbarImageList;
			this.m_cMeasurementToolBar.Location = new System.Drawing.Point(4, 5);
			this.m_cMeasurementToolBar.Name = "m_cMeasurementToolBar";
			this.m_cMeasurementToolBar.ShowToolTips = true;
			this.m_cMeasurementToolBar.Size = new System.Drawing.Size(162, 25);
			this.m_cMeasurementToolBar.TabIndex = 0;
			this.m_cMeasurementToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.MeasurementToolBar_ButtonClick);
			// 
			// m_cMeasurementToolbarImageList
			// 
			this.m_cMeasurementToolbarImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.m_cMeasurementToolbarImageList.ImageSize = new System.Drawing.Size(16, 15);
			this.m_cMeasurementToolbarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_cMeasurementToolbarImageList.ImageStream")));
			this.m_cMeasurementToolbarImageList.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(214)), ((System.Byte)(206)));
			// 
			// BsMeasurementToolbarDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(168, 32);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_cHeaderPanel,
																		  this.m_cMeasurementToolBar});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "BsMeasurementToolbarDlg";
			this.ShowInTaskbar = false;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BsMeasurementToolbarDlg_KeyDown);
			this.Load += new System.EventHandler(this.BsMeasurementToolbarDlg_Load);
			this.Closed += new System.EventHandler(this.BsMeasurementToolbarDlg_Closed);
			this.Deactivate += new System.EventHandler(this.BsMeasurementToolbarDlg_Deactivate);
			this.ResumeLayout(false);

		}
		#endregion	// Windows Form Designer generated code
		#endregion	// Protected Methods

		#region Event Handlers
		/// <summary>
		/// Clicking anywhere outside the form dismisses it, as a popup menu would.
		/// </summary>
		private void BsMeasurementToolbarDlg_Deactivate(object sender, System.EventArgs e)
		{
			Close();
		}

		private void BsMeasurementToolbarDlg_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyData holds the modifier keys too, so Shift+Escape or Ctrl+Enter do not match
			// here.
			if(e.KeyData == Keys.Enter || e.KeyData == Keys.Escape)
			{
				// Terminate the dialog
				Close();
			}
		}

		private void BsMeasurementToolbarDlg_Load(object sender, System.EventArgs e)
		{
			// Seven is the button count. With a 23x22 button rectangle, the width is 23*7+15 = 176
			// and the height is 8 (header bottom) + 22 + 10 = 40.
			Width = (m_cMeasurementToolBar.Buttons[0].Rectangle.Width * 7) + 15;
			Height = m_cHeaderPanel.Bottom + m_cMeasurementToolBar.Buttons[0].Rectangle.Height + 10;

			Location = m_objLocation;
		}

		private void MeasurementToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (e.Button == m_c4PointToolBtn)
			{
				m_cMainWindowForm.Toggle4Point();
			}
			else if (e.Button == m_c6PointToolBtn)
			{
				m_cMainWindowForm.Toggle6Point();
			}
			else if (e.Button == m_cEyeLimitCursorToolBtn)
			{
				m_cMainWindowForm.ToggleEyeLimitCursor();
			}
			else if (e.Button == m_cUpperLowerMaskToolBtn)
			{
				m_cMainWindowForm.ToggleUpperLowerMask();
			}
			else if (e.Button == m_cSlopeToolBtn)
			{
				m_cMainWindowForm.ToggleSlope();
			}
			else if (e.Button == m_cHorzHistToolBtn)
			{
				m_cMainWindowForm.ToggleHorzHist();
			}
			else if (e.Button == m_cVertHistToolBtn)
			{
				m_cMainWindowForm.ToggleVertHist();
			}
			// Flips the button to match the toggled state before the form closes.
			e.Button.Pushed = !e.Button.Pushed;

			Close();
		}

		private void BsMeasurementToolbarDlg_Closed(object sender, System.EventArgs e)
		{
			// Runs after every kind of close, whether by deactivation, key or button click, so the
			// main window learns each time the toolbar goes away.
			m_cMainWindowForm.MeasurementOptionsToolBarClosed();
		}
		#endregion	// Event Handlers
	}
}
