using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using CommLib;
using CommLib.Enums;
using CommLib.Dialogs;
using CommLib.Model;
using GraphWindow.Model;
using Zalrotor.LogicAnalyzer.TpiNet;	


namespace GraphWindow.Dialogs
{
	/// <summary>
	/// Summary description for AddSeriesDlg.
	/// </summary>
	/// 
	
	public class GwAddSeriesDlg : CmImpalaDialog
	{
		#region Control variables

		private static int LISTBOXHEIGHT = 95;
		
		private static int LISTBOXWIDTH = 248;
		
		private static int LISTBOXX = 16;
		
		private static int LISTBOXY = 70;
		
		private static int COMBOBOXHEIGHT = 21;
		
		private static int COMBOBOXWIDTH = 248;
		
		private static int COMBOBOXX = 16;
		
		private static int COMBOBOXY = 20;
		
		private static int TEXTBOXHEIGHT = 24;
		
		private static int TEXTBOXWIDTH = 160;
		
		private static int TEXTBOXX = 16;
		
		private static int TEXTBOXY = 32;
		
		private static int LABELWIDTH = 58;
		
		private static int LABELX = 16;

		private static int LABELY = 48;

		private static int BUTTONHEIGHT = 22;

		private static int BUTTONWIDTH = 122;

		private static int BUTTONX = 144;

		private static int BUTTONY = 50;
		
		#endregion
  
		#region Control declarations
		
		private System.Windows.Forms.Button m_cAddSeriesOkBtn;

		private System.Windows.Forms.Button m_cAddSeriesCancelBtn;

		private System.Windows.Forms.Button m_cAddseriesHelpBtn;

		private System.Windows.Forms.Button m_cAddDataSourceBtn;

		private System.Windows.Forms.GroupBox m_cDataSourceGrpBx;
 
		private System.Windows.Forms.GroupBox m_cXaxisSourceGrpBx;
  
		private System.Windows.Forms.ComboBox m_cAddSeriesCmbBx_x = new ComboBox();

		private System.Windows.Forms.ListBox m_cAddSeriesLstBx_x = new ListBox();

		private System.Windows.Forms.Label m_cAddSeriesSloatNumberLbl_x = new Label();
		
		private System.Windows.Forms.Button m_cAddSeriesDataSourceBtn_x = new Button();
 
		private System.Windows.Forms.TextBox m_cAddSeriesTxtBx_x = new TextBox();

		private System.Windows.Forms.TextBox m_cXaxisTxtBx;
 
		private System.Windows.Forms.GroupBox m_cYaxisSourceGrpBx;
 
		private System.Windows.Forms.ComboBox m_cAddSeriesCmbBx_y = new ComboBox();

		private System.Windows.Forms.ListBox m_cAddSeriesLstBx_y = new ListBox();

		private System.Windows.Forms.Label m_cAddSeriesSloatNumberLbl_y = new Label();

		private System.Windows.Forms.Button m_cAddSeriesDataSourceBtn_y = new Button();
		
		private System.Windows.Forms.TextBox m_cAddSeriesTxtBx_y = new TextBox();
  
		private ArrayList m_objcombocolection = new ArrayList();

		private ArrayList m_aInstandFilterList_x = new ArrayList ( );

		private ArrayList m_aInstandFilterList_y = new ArrayList ( );

		private ArrayList m_SlotNumber = new ArrayList();
  
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Reference to the GwSeriesManager object
		/// </summary>
		private GwSeriesManager m_objGwSeriesManager = null;

        
		/// <summary>
		/// List holding the name of the Group
		/// </summary>
		private ArrayList m_groupList = null;

		/// <summary>
		/// List of Series objects added to the Series manager
		/// </summary>
		private ArrayList m_aAddedSeriesList = null;

		/// <summary>
		/// List of Series objects deleted from the Series manager
		/// </summary>
		private ArrayList m_aDeletedSeriesList = null;

		/// <summary>
		/// variable to store GwSeries object.
		/// </summary> 
		private GwSeries m_objSeriesname = null; 
		
		private ToolTip m_objToolTip = null;
		         
		private int m_nXMouseHeight = 0;
		
		private int m_nYMouseHeight = 0;

		private System.Windows.Forms.ColumnHeader m_cColoumnHeader1;

		private System.Windows.Forms.GroupBox m_cSeriesGrpBx;

		private System.Windows.Forms.Button m_cAddSeriesBtn;

		private System.Windows.Forms.ListBox m_cSeriesLstBox;

		private System.Windows.Forms.Button m_cRemoveSeriesBtn;

		private System.Windows.Forms.Button m_cRemoveAllBtn;

		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.ListBox listBox1;

		private System.Windows.Forms.ComboBox comboBox1;

		/// <summary>
		/// List of series name displayed in Series groupbox
		/// </summary>
		private ArrayList m_aobjTempSeriesList = new ArrayList();

		/// <summary>
		/// List of groups in X-Axis group box
		/// </summary>
		private ArrayList m_aobjXGroupList = new ArrayList();  

		/// <summary>
		/// List of Groups in Y-Axis group box
		/// </summary>
		private ArrayList m_aobjYGroupList = new ArrayList();

		/// <summary>
		/// Stores default instrument name
		/// </summary>
		private string m_sDefaultInstrumentName = String.Empty ;

		/// <summary>
		/// Max number of bits that can be supported by group 
		/// </summary>
		private const int MAX_BITS_SUPPORT_FOR_GROUP = 32;

		
		#endregion

		#region Constructor

		public GwAddSeriesDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_cAddSeriesCmbBx_x.SelectedValueChanged += new System.EventHandler(this.m_cAddSeriesCmbBx_x_SelectedValueChanged);
			m_cAddSeriesCmbBx_y.SelectedValueChanged += new System.EventHandler(this.m_cAddSeriesCmbBx_y_SelectedValueChanged);
			
			m_cAddSeriesCmbBx_x.MouseHover +=new EventHandler(this.m_cAddSeriesCmbBx_x_MouseHover);
			m_cAddSeriesCmbBx_y.MouseHover +=new EventHandler(this.m_cAddSeriesCmbBx_y_MouseHover);

			//Fix for OTTER DCA Page-10, the Add Series dialog will not display the correct
			//state if adding a series to an instrument that is already acquiring data.
			//To fix the problem, the default selected button will be the Add button instead of
			//the OK button.
			m_cAddSeriesBtn.Select();
		}
		#endregion

		#region overridden method

		/// <summary>
		///  This function used to set the Default Instrument Name
		/// </summary>
		/// <param name="p_sDefaultInstrumentName">Default Instrument Name</param> 
		public void SetDefaultInstrumentName (ref string p_sDefaultInstrumentName)
		{
			m_sDefaultInstrumentName = p_sDefaultInstrumentName;
		}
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
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_cAddDataSourceBtn = new System.Windows.Forms.Button();
			this.m_cAddSeriesOkBtn = new System.Windows.Forms.Button();
			this.m_cAddSeriesCancelBtn = new System.Windows.Forms.Button();
			this.m_cAddseriesHelpBtn = new System.Windows.Forms.Button();
			this.m_cDataSourceGrpBx = new System.Windows.Forms.GroupBox();
			this.m_cXaxisSourceGrpBx = new System.Windows.Forms.GroupBox();
			this.m_cXaxisTxtBx = new System.Windows.Forms.TextBox();
			this.m_cYaxisSourceGrpBx = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.m_cSeriesGrpBx = new System.Windows.Forms.GroupBox();
			this.m_cAddSeriesBtn = new System.Windows.Forms.Button();
			this.m_cSeriesLstBox = new System.Windows.Forms.ListBox();
			this.m_cRemoveSeriesBtn = new System.Windows.Forms.Button();
			this.m_cRemoveAllBtn = new System.Windows.Forms.Button();
			this.m_cColoumnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.m_cDataSourceGrpBx.SuspendLayout();
			this.m_cXaxisSourceGrpBx.SuspendLayout();
			this.m_cYaxisSourceGrpBx.SuspendLayout();
			this.m_cSeriesGrpBx.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_cAddDataSourceBtn
			// 
			this.m_cAddDataSourceBtn.Location = new System.Drawing.Point(24, 400);
			this.m_cAddDataSourceBtn.Name = "m_cAddDataSourceBtn";
			this.m_cAddDataSourceBtn.Size = new System.Drawing.Size(122, 23);
			this.m_cAddDataSourceBtn.TabIndex = 0;
			this.m_cAddDataSourceBtn.Text = "Add Data Source...";
			this.m_cAddDataSourceBtn.Click += new System.EventHandler(this.m_cAddDataSourceBtn_Click);
			// 
			// m_cAddSeriesOkBtn
			// 
			this.m_cAddSeriesOkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_cAddSeriesOkBtn.Location = new System.Drawing.Point(208, 400);
			this.m_cAddSeriesOkBtn.Name = "m_cAddSeriesOkBtn";
			this.m_cAddSeriesOkBtn.Size = new System.Drawing.Size(122, 23);
			this.m_cAddSeriesOkBtn.TabIndex = 9;
			this.m_cAddSeriesOkBtn.Text = "&OK";
			this.m_cAddSeriesOkBtn.Click += new System.EventHandler(this.AddSeriesOKButton_Click);
			
			// 
			// m_cAddSeriesCancelBtn
			// 
			this.m_cAddSeriesCancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cAddSeriesCancelBtn.Location = new System.Drawing.Point(344, 400);
			this.m_cAddSeriesCancelBtn.Name = "m_cAddSeriesCancelBtn";
			this.m_cAddSeriesCancelBtn.Size = new System.Drawing.Size(122, 23);
			this.m_cAddSeriesCancelBtn.TabIndex = 10;
			this.m_cAddSeriesCancelBtn.Text = "&Cancel";
			this.m_cAddSeriesCancelBtn.Click += new System.EventHandler(this.m_cAddSeriesCancelBtn_Click);
			// 
			// m_cAddseriesHelpBtn
			// 
			this.m_cAddseriesHelpBtn.Location = new System.Drawing.Point(480, 400);
			this.m_cAddseriesHelpBtn.Name = "m_cAddseriesHelpBtn";
			this.m_cAddseriesHelpBtn.Size = new System.Drawing.Size(122, 23);
			this.m_cAddseriesHelpBtn.TabIndex = 11;
			this.m_cAddseriesHelpBtn.Text = "&Help";
			this.m_cAddseriesHelpBtn.Click += new System.EventHandler(this.m_cAddseriesHelpBtn_Click);
			// 
			// m_cDataSourceGrpBx
			// 
			this.m_cDataSourceGrpBx.Controls.AddRange(new System.Windows.Forms.Control[] {
									this.m_cXaxisSourceGrpBx});
			this.m_cDataSourceGrpBx.Location = new System.Drawing.Point(9, 8);
			this.m_cDataSourceGrpBx.Name = "m_cDataSourceGrpBx";
			this.m_cDataSourceGrpBx.Size = new System.Drawing.Size(608, 208);
			this.m_cDataSourceGrpBx.TabIndex = 15;
			this.m_cDataSourceGrpBx.TabStop = false;
			this.m_cDataSourceGrpBx.Text = "Data Source";
			// 
			// m_cXaxisSourceGrpBx
			// 
			this.m_cXaxisSourceGrpBx.Controls.AddRange(new System.Windows.Forms.Control[] {
									this.m_cXaxisTxtBx});
			this.m_cXaxisSourceGrpBx.Location = new System.Drawing.Point(14, 16);
			this.m_cXaxisSourceGrpBx.Name = "m_cXaxisSourceGrpBx";
			this.m_cXaxisSourceGrpBx.Size = new System.Drawing.Size(280, 176);
			this.m_cXaxisSourceGrpBx.TabIndex = 16;
			this.m_cXaxisSourceGrpBx.TabStop = false;
			this.m_cXaxisSourceGrpBx.Text = " X-Axis Data Source";
			// 
			// m_cXaxisTxtBx
			// 
			this.m_cXaxisTxtBx.Location = new System.Drawing.Point(16, 32);
			this.m_cXaxisTxtBx.Multiline = true;
			this.m_cXaxisTxtBx.Name = "m_cXaxisTxtBx";
			this.m_cXaxisTxtBx.ReadOnly = true;
			this.m_cXaxisTxtBx.Size = new System.Drawing.Size(160, 24);
			this.m_cXaxisTxtBx.TabIndex = 0;
			this.m_cXaxisTxtBx.Text = "";
			this.m_cXaxisTxtBx.Visible = false;
			// 
			// m_cYaxisSourceGrpBx
			// 
			this.m_cYaxisSourceGrpBx.Controls.AddRange(new System.Windows.Forms.Control[] {
									this.label1,
									this.listBox1,
									this.comboBox1});
			this.m_cYaxisSourceGrpBx.Location = new System.Drawing.Point(322, 24);
			this.m_cYaxisSourceGrpBx.Name = "m_cYaxisSourceGrpBx";
			this.m_cYaxisSourceGrpBx.Size = new System.Drawing.Size(280, 176);
			this.m_cYaxisSourceGrpBx.TabIndex = 16;
			this.m_cYaxisSourceGrpBx.TabStop = false;
			this.m_cYaxisSourceGrpBx.Tag = "U";
			this.m_cYaxisSourceGrpBx.Text = " Y-Axis Data Source";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 45);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 1;
			// 
			// listBox1
			// 
			this.listBox1.Location = new System.Drawing.Point(16, 72);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(248, 95);
			this.listBox1.TabIndex = 1;
			this.listBox1.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
			this.listBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listBox1_MouseMove);
			// 
			// comboBox1
			// 
			this.comboBox1.DisplayMember = "t";
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point(16, 16);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(248, 21);
			this.comboBox1.TabIndex = 0;
			// 
			// m_cSeriesGrpBx
			// 
			this.m_cSeriesGrpBx.Controls.AddRange(new System.Windows.Forms.Control[] {
									this.m_cAddSeriesBtn,
									this.m_cSeriesLstBox,
									this.m_cRemoveSeriesBtn,
									this.m_cRemoveAllBtn});
			this.m_cSeriesGrpBx.Location = new System.Drawing.Point(8, 224);
			this.m_cSeriesGrpBx.Name = "m_cSeriesGrpBx";
			this.m_cSeriesGrpBx.Size = new System.Drawing.Size(608, 160);
			this.m_cSeriesGrpBx.TabIndex = 17;
			this.m_cSeriesGrpBx.TabStop = false;
			this.m_cSeriesGrpBx.Text = "Series";
			// 
			// m_cAddSeriesBtn
			// 
			this.m_cAddSeriesBtn.Location = new System.Drawing.Point(490, 24);
			this.m_cAddSeriesBtn.Name = "m_cAddSeriesBtn";
			this.m_cAddSeriesBtn.Size = new System.Drawing.Size(104, 24);
			this.m_cAddSeriesBtn.TabIndex = 14;
			this.m_cAddSeriesBtn.Text = "Add ";
			this.m_cAddSeriesBtn.Click += new System.EventHandler(this.m_cAddSeriesBtn_Click);
			// 
			// m_cSeriesLstBox
			// 
			this.m_cSeriesLstBox.HorizontalScrollbar = true;
			this.m_cSeriesLstBox.Location = new System.Drawing.Point(17, 24);
			this.m_cSeriesLstBox.Name = "m_cSeriesLstBox";
			this.m_cSeriesLstBox.Size = new System.Drawing.Size(456, 121);
			this.m_cSeriesLstBox.TabIndex = 13;
			this.m_cSeriesLstBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_cSeriesLstBox_MouseMove);
			this.m_cSeriesLstBox.SelectedIndexChanged += new System.EventHandler(this.m_cSeriesLstBox_SelectedIndexChanged);
			// 
			// m_cRemoveSeriesBtn
			// 
			this.m_cRemoveSeriesBtn.Enabled = false;
			this.m_cRemoveSeriesBtn.Location = new System.Drawing.Point(490, 72);
			this.m_cRemoveSeriesBtn.Name = "m_cRemoveSeriesBtn";
			this.m_cRemoveSeriesBtn.Size = new System.Drawing.Size(104, 24);
			this.m_cRemoveSeriesBtn.TabIndex = 15;
			this.m_cRemoveSeriesBtn.Text = "Remove ";
			this.m_cRemoveSeriesBtn.Click += new System.EventHandler(this.m_cRemoveSeriesBtn_Click);
			// 
			// m_cRemoveAllBtn
			// 
			this.m_cRemoveAllBtn.Enabled = false;
			this.m_cRemoveAllBtn.Location = new System.Drawing.Point(490, 120);
			this.m_cRemoveAllBtn.Name = "m_cRemoveAllBtn";
			this.m_cRemoveAllBtn.Size = new System.Drawing.Size(104, 24);
			this.m_cRemoveAllBtn.TabIndex = 15;
			this.m_cRemoveAllBtn.Text = "Remove All";
			this.m_cRemoveAllBtn.Click += new System.EventHandler(this.m_cRemoveAllBtn_Click);
			// 
			// m_cColoumnHeader1
			// 
			this.m_cColoumnHeader1.Width = 50;
			// 
			// GwAddSeriesDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_cAddSeriesCancelBtn;
			this.ClientSize = new System.Drawing.Size(626, 431);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				  this.m_cSeriesGrpBx,
				  this.m_cYaxisSourceGrpBx,
				  this.m_cAddseriesHelpBtn,
				  this.m_cAddSeriesCancelBtn,
				  this.m_cAddSeriesOkBtn,
				  this.m_cAddDataSourceBtn,
				  this.m_cDataSourceGrpBx});
			this.Name = "GwAddSeriesDlg";
			this.Text = "Add Series";
			this.Load += new System.EventHandler(this.GwAddSeriesDlg_Load);
			this.m_cDataSourceGrpBx.ResumeLayout(false);
			this.m_cXaxisSourceGrpBx.ResumeLayout(false);
			this.m_cYaxisSourceGrpBx.ResumeLayout(false);
			this.m_cSeriesGrpBx.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region main

		/// <summary>
		/// main
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new GwAddSeriesDlg());
		}
		#endregion

		#region public functions

		/// <summary>
		/// This method takes the SeriesManager object and stores the group list and slot arrays.
		/// </summary>
		/// <param name="p_objGwSeriesManager">SeriesManager object</param> 
		public void Initialize(ref GwSeriesManager p_objGwSeriesManager)
		{
			try
			{
				// Fresh added and deleted lists are made for each Initialize, so the changes from
				// an earlier showing are not carried over.
				m_objGwSeriesManager = p_objGwSeriesManager;
				m_aDeletedSeriesList = new ArrayList();
				m_aAddedSeriesList = new ArrayList();

				// Without a manager the series list stays empty. The Load handler, however, reads
				// the manager's previous types.
				if (m_objGwSeriesManager != null)
				{
					InitializeSeriesListBox();
				}
			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:Initialize");
			}
		}

		/// <summary>
		/// This method is used to initialize the Series list box
		/// </summary>
		public void InitializeSeriesListBox()
		{
			try
			{
				for (int index=0; index<m_objGwSeriesManager.GetSeriesCount(); index++)
				{
					// m_objSeriesname keeps the last series in the loop. The Load handler uses its
					// axis types to choose which controls are shown.
					m_objSeriesname = m_objGwSeriesManager.GetSeries(index);
					// The previous axis types are overwritten on each pass, so the last series
					// decides them.
					m_objGwSeriesManager.XpreviousType = m_objSeriesname.XAxisInfo;
					m_objGwSeriesManager.YpreviousType = m_objSeriesname.YAxisInfo;
					m_aobjTempSeriesList.Add(m_objSeriesname);
					m_cSeriesLstBox.Items.Add(m_objSeriesname.GetFormattedSeriesName());
					// Selecting index 0 on each pass leaves the first series selected, which
					// enables the Remove buttons through SelectedIndexChanged.
					m_cSeriesLstBox.SelectedIndex = 0;
				}
			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:InitializeSeriesListBox");
			}
		}

		/// <summary>
		/// This method used add the  controls to X-Axis data source group box
		/// </summary>
		public void AddControlsToXaxisGrpBx()
		{
			try
			{
			
				// The layout constants give the same geometry to the X and Y controls, so both
				// group boxes look the same.
				m_cAddSeriesLstBx_x.Size = new System.Drawing.Size(LISTBOXWIDTH,LISTBOXHEIGHT);
				m_cAddSeriesLstBx_x.Location = new System.Drawing.Point(LISTBOXX,LISTBOXY);
				m_cAddSeriesLstBx_x.HorizontalScrollbar = true;
				m_cAddSeriesLstBx_x.DoubleClick +=new EventHandler(this.m_cAddSeriesLstBx_x_DoubleClick);
				m_cAddSeriesLstBx_x.MouseDown +=new MouseEventHandler(this.m_cAddSeriesLstBx_x_MouseDown);
				
				m_cAddSeriesCmbBx_x.Size = new Size(COMBOBOXWIDTH,COMBOBOXHEIGHT);
                
				m_cAddSeriesCmbBx_x.Location = new Point(COMBOBOXX,COMBOBOXY);
				//combobox property
				m_cAddSeriesCmbBx_x.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				m_cAddSeriesCmbBx_x.SelectedValueChanged += new EventHandler(this.m_cAddSeriesCmbBx_x_SelectedValueChanged);
				
				//to Fill X axis combo
				FillXaxisCombo();
                
				//Label property
				m_cAddSeriesSloatNumberLbl_x.Location = new Point(LABELX,LABELY);
				// The label width is fixed. A long slot string may be clipped.
				m_cAddSeriesSloatNumberLbl_x.Width = LABELWIDTH;

				//button property
				m_cAddSeriesDataSourceBtn_x.Size = new Size(BUTTONWIDTH,BUTTONHEIGHT);
				m_cAddSeriesDataSourceBtn_x.Location = new Point(BUTTONX,BUTTONY);
				m_cAddSeriesDataSourceBtn_x.Text = "Add Data &Source...";
			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:AddControlsToXaxisGrpBx");
			}
  
		}

		/// <summary>
		/// This method is used to Fill the values to X-Axis Combo box 
		/// </summary>
		public void FillXaxisCombo()
		{
			try
			{
				// AddElementsForXaxis refills the shared m_objcombocolection. The combo is copied
				// from it immediately, before the Y fill reuses it.
				AddElementsForXaxis();
				m_cAddSeriesCmbBx_x.Items.Clear();
				IEnumerator theEnumerator = m_objcombocolection.GetEnumerator();
				while (theEnumerator.MoveNext()) 
					m_cAddSeriesCmbBx_x.Items.Add(theEnumerator.Current);

				if (m_cAddSeriesCmbBx_x.Items.Count > 0)
				{
					// Setting index 0 raises SelectedValueChanged, which fills the group list box
					// for the first source.
					m_cAddSeriesCmbBx_x.SelectedIndex = 0; 
				}
			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:FillXaxisCombo");
			}

		}

		/// <summary>
		/// This method is used to add the  controls to Y-Axis data source group box
		/// </summary>
		public void AddControlsToYaxisGrpBx()
		{
			try
			{
				//y axis  control properties
				m_cAddSeriesLstBx_y.Size = new System.Drawing.Size(LISTBOXWIDTH,LISTBOXHEIGHT);
				m_cAddSeriesLstBx_y.Location = new System.Drawing.Point(LISTBOXX,LISTBOXY);
				m_cAddSeriesLstBx_y.HorizontalScrollbar = true;
				m_cAddSeriesLstBx_y.DoubleClick +=new EventHandler(this.m_cAddSeriesLstBx_y_DoubleClick);
				m_cAddSeriesLstBx_y.MouseDown +=new MouseEventHandler(this.m_cAddSeriesLstBx_y_MouseDown);
				
				
				//combo box property
				m_cAddSeriesCmbBx_y.Size = new Size(COMBOBOXWIDTH,COMBOBOXHEIGHT);
				

				m_cAddSeriesCmbBx_y.Location = new Point(COMBOBOXX,COMBOBOXY);
				m_cAddSeriesCmbBx_y.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				m_cAddSeriesCmbBx_y.SelectedValueChanged += new EventHandler(this.m_cAddSeriesCmbBx_y_SelectedValueChanged);
				//Clear the combo box
				m_cAddSeriesCmbBx_y.Items.Clear();
				// The shared collection is cleared here. X and Y fill one after the other through
				// m_objcombocolection, and each Add*Elements call rebuilds it.
				m_objcombocolection.Clear();
				//Populate the combo box
				FillYaxisCombo();

				//Label property
				m_cAddSeriesSloatNumberLbl_y.Location = new Point(LABELX,LABELY);
				m_cAddSeriesSloatNumberLbl_y.Width = LABELWIDTH;

				//button property
				m_cAddSeriesDataSourceBtn_y.Size = new Size(BUTTONWIDTH,BUTTONHEIGHT);
				
				m_cAddSeriesDataSourceBtn_y.Location = new Point(BUTTONX,BUTTONY);
				m_cAddSeriesDataSourceBtn_y.Text = "Add Data &Source...";
			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:AddControlsToYaxisGrpBx");
			}

		}

		/// <summary>
		/// This method is used to Fill the values to Y-Axis Combo box 
		/// </summary>
		public void FillYaxisCombo()
		{
			try
			{
				AddElementsForYaxis();
				m_cAddSeriesCmbBx_y.Items.Clear();
				IEnumerator theEnumerator = m_objcombocolection.GetEnumerator();
				while (theEnumerator.MoveNext()) 
					m_cAddSeriesCmbBx_y.Items.Add(theEnumerator.Current);

				if (m_cAddSeriesCmbBx_y.Items.Count > 0)
				{
					m_cAddSeriesCmbBx_y.SelectedIndex = 0; 
				}
			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:FillYaxisCombo");
			}

		}

		/// <summary>
		/// This method is used to add the X-Axis textbox properties
		/// </summary>
		public void AddTxtBxPropertiesToXaxisGrpBx()
		{
			try
			{
				m_cAddSeriesTxtBx_x.ReadOnly = true;
				m_cAddSeriesTxtBx_x.Location = new Point(TEXTBOXX,TEXTBOXY);
				m_cAddSeriesTxtBx_x.Size = new Size(TEXTBOXWIDTH,TEXTBOXHEIGHT);
				// This placeholder text is replaced by the caller with the actual axis label.
				m_cAddSeriesTxtBx_x.Text = "SampleNumber";
			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:AddTxtBxPropertiesToXaxisGrpBx");
			}
		}

		/// <summary>
		/// This method is used to add the Y-Axis textbox properties
		/// </summary>
		public void AddTxtBxPropertiesToYaxisGrpBx()
		{
			try
			{
				m_cAddSeriesTxtBx_y.ReadOnly = true;
				m_cAddSeriesTxtBx_y.Location = new Point(TEXTBOXX,TEXTBOXY);
				m_cAddSeriesTxtBx_y.Size = new Size(TEXTBOXWIDTH,TEXTBOXHEIGHT);
				// This placeholder text is replaced by the caller with the actual axis label.
				m_cAddSeriesTxtBx_y.Text = "SampleNumber";
			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:AddTxtBxPropertiesToXaxisGrpBx");
			}
		}

		/// <summary>
		/// This function checks the Xaxis and Yaxis Types are changed
		/// </summary>
		/// <param name="p_sXaxisType">
		/// X axis type
		/// </param>
		/// <param name="p_sYaxisType">
		/// Y axis type
		/// </param>
		public void CheckXandYaxisType(String p_sXaxisType, String p_sYaxisType)
		{
			try
			{
				
				// Each branch clears the group box and then puts in either the combo, list and
				// slot label set, or a single read-only text box. FormSelectedSeriesandStore later
				// reads which of these is present.
				if (p_sXaxisType == "Groups")
				{
					m_cXaxisSourceGrpBx.Controls.Clear();
					AddControlsToXaxisGrpBx();
					m_cXaxisSourceGrpBx.Controls.AddRange(new System.Windows.Forms.Control[] {
						this.m_cAddSeriesCmbBx_x,
						this.m_cAddSeriesLstBx_x,
						this.m_cAddSeriesSloatNumberLbl_x});
				}
				else if (p_sXaxisType == "Sample Number - Begin" ||
					p_sXaxisType == "Sample Number - Trigger" ||
					p_sXaxisType == "Sample Number - End")
				{
					m_cXaxisSourceGrpBx.Controls.Clear();
					AddTxtBxPropertiesToXaxisGrpBx();
					m_cAddSeriesTxtBx_x.Text = p_sXaxisType;
					m_cXaxisSourceGrpBx.Controls.AddRange(new System.Windows.Forms.Control[] {
						this.m_cAddSeriesTxtBx_x});
				}
				else if (p_sXaxisType == "Row Number")
				{
					m_cXaxisSourceGrpBx.Controls.Clear();
					AddTxtBxPropertiesToXaxisGrpBx();
					m_cAddSeriesTxtBx_x.Text = p_sXaxisType;
					m_cXaxisSourceGrpBx.Controls.AddRange(new System.Windows.Forms.Control[] {
						this.m_cAddSeriesTxtBx_x});
				} 
				else if (p_sXaxisType == "Timestamp - Absolute" ||
					p_sXaxisType == "Timestamp - Previous")
				{
					m_cXaxisSourceGrpBx.Controls.Clear();
					AddTxtBxPropertiesToXaxisGrpBx();
					m_cAddSeriesTxtBx_x.Text = p_sXaxisType;
					m_cXaxisSourceGrpBx.Controls.AddRange(new System.Windows.Forms.Control[] {
						this.m_cAddSeriesTxtBx_x});
				} 

				// The Y checks come after the X checks, and both use the same labels. A string
				// that matches none of them leaves that group box as it was.
				if (p_sYaxisType == "Sample Number - Begin" ||
					p_sYaxisType == "Sample Number - Trigger" ||
					p_sYaxisType == "Sample Number - End")
				{
					m_cYaxisSourceGrpBx.Controls.Clear();
					AddTxtBxPropertiesToYaxisGrpBx();
					m_cAddSeriesTxtBx_y.Text = p_sYaxisType;
					m_cYaxisSourceGrpBx.Controls.AddRange(new System.Windows.Forms.Control[] {
						this.m_cAddSeriesTxtBx_y});
				}
				else if (p_sYaxisType == "Row Number")
				{
					m_cYaxisSourceGrpBx.Controls.Clear();
					AddTxtBxPropertiesToYaxisGrpBx();
					m_cAddSeriesTxtBx_y.Text = p_sYaxisType;
					m_cYaxisSourceGrpBx.Controls.AddRange(new System.Windows.Forms.Control[] {
						this.m_cAddSeriesTxtBx_y});
				} 
				else if (p_sYaxisType == "Timestamp - Absolute" ||
					p_sYaxisType == "Timestamp - Previous")
				{
					m_cYaxisSourceGrpBx.Controls.Clear();
					AddTxtBxPropertiesToYaxisGrpBx();
					m_cAddSeriesTxtBx_y.Text = p_sYaxisType;
					m_cYaxisSourceGrpBx.Controls.AddRange(new System.Windows.Forms.Control[] {
						this.m_cAddSeriesTxtBx_y});
				}

				else if (p_sYaxisType == "Groups")
				{
					m_cYaxisSourceGrpBx.Controls.Clear();
					AddControlsToYaxisGrpBx();
					m_cYaxisSourceGrpBx.Controls.AddRange(new System.Windows.Forms.Control[] {
						this.m_cAddSeriesCmbBx_y,
						this.m_cAddSeriesLstBx_y,
						this.m_cAddSeriesSloatNumberLbl_y});
				}

			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:CheckXandYaxisType");
			}

		}
		#endregion

		#region private functions

		/// <summary> 
		/// This method adds combination of instrument name and filter name 
		/// to the add series X-Axis combo box.
		/// </summary> 
		private void AddElementsForXaxis()
		{
			try
			{
				//creating instance for Instrument, filter name class
				InstandFilterName objinstand_x = null; 
				//get the total instrument name count
				int nTotalInstNo = GwInstrumentManager.GetGwInstrumentManager().InstrumentCount;

				//get the user data source
				var htTempDS = HelpTopic.PluginSupport.System.DataSources;

				m_objcombocolection.Clear();
				m_aInstandFilterList_x.Clear();
				//for each instrument take instrument name in to the temporary array
				//get the instrument names one by one and display                    
				for (int index = 0; index < nTotalInstNo; index++)
				{
					//create a instrument instance
					CmInstrument objInstrument = GwInstrumentManager.GetGwInstrumentManager().GetInstrument(index);
 
					// Instruments with no name are skipped in both the combo text and
					// m_aInstandFilterList_x, so the two lists stay index-aligned.
					if ((objInstrument != null) && 
						(objInstrument.InstrumentName != null) && 
						(objInstrument.InstrumentName != ""))
					{
           
						if (objInstrument.ReadOnly)
						{
							// Instruments opened from a file are shown with a "file:" prefix. The
							// instrument name is still stored on its own in the parallel list.
							m_objcombocolection.Add(objInstrument.FileName + ":" + objInstrument.InstrumentName);
						}
						else
						{
							m_objcombocolection.Add(objInstrument.InstrumentName);
						}           
						ILAModule moduleInterface = objInstrument.ModuleInterface;
						IFilters filtersList = moduleInterface.GetFiltersObject();
		
						objinstand_x = new InstandFilterName();
						objinstand_x.m_strInstname = objInstrument.InstrumentName;
						// The instrument entry itself has an empty filter name. Later code treats
						// an empty filter as "no filter".
						objinstand_x.m_strFiltername = "";
						objinstand_x.m_strFileName = objInstrument.FileName;
						objinstand_x.m_strFileandPathName = objInstrument.FilePath;

						m_aInstandFilterList_x.Add(objinstand_x);

						//get count of filters for current instrument
						ArrayList m_aTempFilterList = filtersList.List;
						for (int nIndex = 0; nIndex < m_aTempFilterList.Count; nIndex++)
						{
							//get the reference to the filter 
							IFilter filterObj = (IFilter)m_aTempFilterList[nIndex];
							objinstand_x = new InstandFilterName();
							objinstand_x.m_strInstname = objInstrument.InstrumentName;

							objinstand_x.m_strFiltername = filterObj.Name;
							objinstand_x.m_strFileName = objInstrument.FileName;
							objinstand_x.m_strFileandPathName = objInstrument.FilePath;

							if (objInstrument.ReadOnly)
							{
								m_objcombocolection.Add(objInstrument.FileName + ":" + objInstrument.InstrumentName + ": " + filterObj.Name);
							}
							else
							{
								m_objcombocolection.Add(objInstrument.InstrumentName + ": " + filterObj.Name);
							}

							m_aInstandFilterList_x.Add(objinstand_x);
						}
					}
				}
			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:AddElementsForXaxis");
			}
		}

		/// <summary>
		/// This method adds combination of instrument name and filter name 
		/// to the add series Y-Axis combo box.
		/// </summary>
		private void AddElementsForYaxis()
		{
			try
			{
				//creating instance for Instrument, filter name class
				InstandFilterName objinstand_y = null;
				//get the total instrument name count
				int nTotalInstNo = GwInstrumentManager.GetGwInstrumentManager().InstrumentCount;

				//get the user data source
				var htTempDS = HelpTopic.PluginSupport.System.DataSources;

				m_objcombocolection.Clear();
				m_aInstandFilterList_y.Clear();
				//for each instrument take instrument name in to the temporary array
				//get the instrument names one by one and display                    
				for (int index = 0; index < nTotalInstNo; index++)
				{
					//create a instrument instance
					CmInstrument objInstrument = GwInstrumentManager.GetGwInstrumentManager().GetInstrument(index);
					
					// This uses the same skip rule as the X side so that the Y combo and
					// m_aInstandFilterList_y stay aligned.
					if ((objInstrument != null) && 
						(objInstrument.InstrumentName != null) && 
						(objInstrument.InstrumentName != ""))
					{
						
						if (objInstrument.ReadOnly)
						{
							m_objcombocolection.Add(objInstrument.FileName + ":" + objInstrument.InstrumentName);
						}
						else
						{
							m_objcombocolection.Add(objInstrument.InstrumentName);
						}           
						ILAModule moduleInterface = objInstrument.ModuleInterface;
 
						IFilters filtersList = moduleInterface.GetFiltersObject();
		
						objinstand_y = new InstandFilterName();
						objinstand_y.m_strInstname = objInstrument.InstrumentName;
						objinstand_y.m_strFiltername = "";
						objinstand_y.m_strFileName = objInstrument.FileName;
						objinstand_y.m_strFileandPathName = objInstrument.FilePath;

						m_aInstandFilterList_y.Add(objinstand_y);

						//get count of filters for current instrument
						ArrayList m_aTempFilterList = filtersList.List;
						for (int nIndex = 0; nIndex < m_aTempFilterList.Count; nIndex++)
						{
							//get the reference to the filter 
							IFilter filterObj = (IFilter)m_aTempFilterList[nIndex];
							objinstand_y = new InstandFilterName();
							objinstand_y.m_strInstname = objInstrument.InstrumentName;

							objinstand_y.m_strFiltername = filterObj.Name;
							objinstand_y.m_strFileName = objInstrument.FileName;
							objinstand_y.m_strFileandPathName = objInstrument.FilePath;

						
							if (objInstrument.ReadOnly)
							{
								m_objcombocolection.Add(objInstrument.FileName + ":" + objInstrument.InstrumentName + ": " + filterObj.Name);
							}
							else
							{
								m_objcombocolection.Add(objInstrument.InstrumentName + ": " + filterObj.Name);
							}

							m_aInstandFilterList_y.Add(objinstand_y);
						}
					}
				}
			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:AddElementsForYaxis");
			}
		}

		/// <summary>
		/// This method is used to add Groups and Slotnumber 
		/// to the X-Axis list box
		/// </summary>
		public void AddGroupsAndSlotnumberToXaxisLstBx()
		{
			try
			{
				string strFilterName = "";
				string strinstrument_x = "";
				string strPath = "";
				//delete the previous list box items
				m_cAddSeriesLstBx_x.Items.Clear();
                
				InstandFilterName structinstand_x = null;
                //clear for previously selected items;
				m_aobjXGroupList.Clear();

				//get the filtername and instrument name from Structure
				if (m_cAddSeriesCmbBx_x.SelectedIndex >= 0 && m_cAddSeriesCmbBx_x.SelectedIndex < m_aInstandFilterList_x.Count)
				{
					structinstand_x = (InstandFilterName)(m_aInstandFilterList_x[m_cAddSeriesCmbBx_x.SelectedIndex]);
					strinstrument_x = structinstand_x.m_strInstname;
					strFilterName = structinstand_x.m_strFiltername;
					strPath = structinstand_x.m_strFileandPathName;
				
				}


				// Ordinal comparison is used, so an instrument name made only of whitespace still
				// counts as present.
				if (String.CompareOrdinal(strinstrument_x,String.Empty) != 0)
				{
					//get the instrument object
					m_groupList = GwInstrumentManager.GetGwInstrumentManager().GetGroupList(strinstrument_x,strPath);

					// A null or empty group list leaves the list box empty, and Add is then
					// disabled below.
					if (m_groupList != null && m_groupList.Count > 0)
					{
						//for each group in the list add the group to the groupbox
						for(int group=0; group<m_groupList.Count; group++)
						{
							CmChannelGroup objtempGroup = (CmChannelGroup)((CmChannelGroup)m_groupList[group]);
                            
							// Groups with no channels are not offered, and they are left out of
							// m_aobjXGroupList as well.
							if (objtempGroup.GetChannelCount() == 0) continue;
							// An empty filter gives the bare group name. Otherwise the entry is
							// "filter:group", matching the Y list.
							if(strFilterName =="")
							{
								m_cAddSeriesLstBx_x.Items.Add(strFilterName+objtempGroup.GroupName);
							}
							else
							{
								m_cAddSeriesLstBx_x.Items.Add(strFilterName +":"+objtempGroup.GroupName);
							}

							// Each addition resets the selection to the first group, so the first
							// group ends up selected.
							m_cAddSeriesLstBx_x.SelectedIndex = 0;
							//for each group selected add them to Group List
							m_aobjXGroupList.Add(objtempGroup);
						}
					}
					//display the slot number
					m_cAddSeriesSloatNumberLbl_x.Text = "Slots " + GwInstrumentManager.GetGwInstrumentManager().GetSlotNumberString(strinstrument_x,strPath);
				
					// With no groups to offer, Add is disabled. It is enabled again only by a
					// combo change that yields at least one group.
					if (m_cAddSeriesLstBx_x.Items.Count < 1)
					{
						m_cAddSeriesBtn.Enabled = false;
					}
               

				}

			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:AddGroupsAndSlotnumberToXaxisLstBx");
			}
		}

		/// <summary>
		/// This method is used to add Groups and Slotnumber 
		/// to the Y-Axis list box
		/// </summary>
		public void AddGroupsAndSlotnumberToYaxisLstBx()
		{
			try
			{
				string strFilterName = "";
				string strinstrument_y = "";
				string strPath = "";
				//delete the previous list box items
				m_cAddSeriesLstBx_y.Items.Clear();

				//clear for the previously selected items
				m_aobjYGroupList.Clear();
 
				InstandFilterName structinstand_y = null;
				//get the filtername and instrument name from Structure
				if (m_cAddSeriesCmbBx_y.SelectedIndex >= 0 && m_cAddSeriesCmbBx_y.SelectedIndex < m_aInstandFilterList_y.Count)
				{
					structinstand_y = (InstandFilterName)(m_aInstandFilterList_y[m_cAddSeriesCmbBx_y.SelectedIndex]);
					strinstrument_y = structinstand_y.m_strInstname;
					strFilterName = structinstand_y.m_strFiltername;
					strPath = structinstand_y.m_strFileandPathName;
				}

				if (String.CompareOrdinal(strinstrument_y,String.Empty) != 0)
				{
					//get the instrument object
					m_groupList = GwInstrumentManager.GetGwInstrumentManager().GetGroupList(strinstrument_y, strPath);

					if (m_groupList != null && m_groupList.Count > 0)
					{
						//for each group in the list add the group to the groupbox
						for(int group=0; group<m_groupList.Count; group++)
						{
							CmChannelGroup objtempGroup = (CmChannelGroup)((CmChannelGroup)m_groupList[group]);
                            
							// Groups with no channels are skipped to keep the list box and
							// m_aobjYGroupList aligned.
							if (objtempGroup.GetChannelCount() == 0) continue;
							// An empty filter name gives the bare group name. Otherwise the entry
							// is shown as "filter:group".
							if(String.CompareOrdinal(strFilterName,String.Empty) == 0)
							{
								m_cAddSeriesLstBx_y.Items.Add(strFilterName+objtempGroup.GroupName);
							}
							else
							{
								m_cAddSeriesLstBx_y.Items.Add(strFilterName +":"+objtempGroup.GroupName);
							}
							//for each group selected add them to Group List
							m_cAddSeriesLstBx_y.SelectedIndex = 0;
							m_aobjYGroupList.Add(objtempGroup);
						}
					}
					//display the slot number
					m_cAddSeriesSloatNumberLbl_y.Text = "Slots " + GwInstrumentManager.GetGwInstrumentManager().GetSlotNumberString(strinstrument_y,strPath);
				
					// Add stays disabled until a Y source with at least one group is chosen.
					if (m_cAddSeriesLstBx_y.Items.Count < 1)
					{
						m_cAddSeriesBtn.Enabled = false;
					}               
				}
			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:AddGroupsAndSlotnumberToYaxisLstBx");
			}

		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// This event called when Dialog is loaded
		/// </summary>
		/// <param name="sender"> sender is the object that triggered this event.</param> 
		/// <param name="e"> e contains the event data.</param> 
		private void GwAddSeriesDlg_Load(object sender, System.EventArgs e)
		{
			try
			{
 
		  
				// These default to the manager's previous types and are overridden when series
				// were loaded.
				GraphWindow.Model.AxisType axisValueX = m_objGwSeriesManager.XpreviousType;
				GraphWindow.Model.AxisType axisValueY = m_objGwSeriesManager.YpreviousType;
				string xAxislbl = "";
				string yAxislbl = "";

				// When existing series are present, the axis types of the last loaded series
				// override the manager's previous types.
				if ( m_objSeriesname != null )
				{
					axisValueX = m_objSeriesname.XAxisInfo;
					axisValueY = m_objSeriesname.YAxisInfo;
				}
		
				switch(axisValueX)
				{
					case AxisType.SampleNumberBegin:
						xAxislbl = "Sample Number - Begin";
						break;
					case AxisType.SampleNumberTrigger:
						xAxislbl = "Sample Number - Trigger";
						break;
					case AxisType.SampleNumberEnd:
						xAxislbl = "Sample Number - End";
						break;
					case AxisType.RowLineNumber:
						xAxislbl = "Row Number";
						break;
					case AxisType.TimeStampAbsolute:
						xAxislbl = "Timestamp - Absolute";
						break;
					case AxisType.TimeStampPrevious:
						xAxislbl = "Timestamp - Previous";
						break;
					case AxisType.Groups:
						xAxislbl = "Groups";
						break;                   
				}
		
				switch(axisValueY)
				{
					case AxisType.SampleNumberBegin:
						yAxislbl = "Sample Number - Begin";
						break;
					case AxisType.SampleNumberTrigger:
						yAxislbl = "Sample Number - Trigger";
						break;
					case AxisType.SampleNumberEnd:
						yAxislbl = "Sample Number - End";
						break;
					case AxisType.RowLineNumber:
						yAxislbl = "Row Number";
						break;
					case AxisType.TimeStampAbsolute:
						yAxislbl = "Timestamp - Absolute";
						break;
					case AxisType.TimeStampPrevious:
						yAxislbl = "Timestamp - Previous";
						break;
					case AxisType.Groups:
						yAxislbl = "Groups";
						break;                   
				}

				// The data source button is useful only when at least one axis uses instrument
				// groups.
				if (axisValueX == AxisType.Groups || axisValueY == AxisType.Groups)
				{
					m_cAddDataSourceBtn.Enabled = true;				
				}
				else
				{
					m_cAddDataSourceBtn.Enabled = false;
				}
				// The labels built above must match exactly the strings tested in
				// CheckXandYaxisType. An axis type that is not listed leaves an empty label and
				// its group box unchanged.
				CheckXandYaxisType(xAxislbl,yAxislbl);
				int count = m_cSeriesLstBox.SelectedItems.Count;
				if (count > 0)
				{
					m_cSeriesLstBox.SelectedIndex = 0;

				}

			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:GwAddSeriesDlg_Load");
			}
		}

		/// <summary>
		/// This method forms a series from the selected X-Axis and Y-Axis sources
		/// and stores it in the series list.
		/// </summary>
		/// <returns>false if the selected Y-Axis group has too many channels or the group/group series could not be formed, otherwise true</returns>
		private bool FormSelectedSeriesandStore()
		{
			try
			{
				string strInstrumentx="";
				string strGroupx="";
				string strFilterx="";
				string strFilterPathx="";
				string strFileNamex="";
				string strInstrumenty="";
				string strGroupy="";
				string strFiltery="";
				string strFilterPathy="";
				string strFileNamey="";
				string strFormattedName = "";
				GraphWindow.Model.AxisType xaxisString=GraphWindow.Model.AxisType.SampleNumberBegin;
				// These defaults stay in effect if no branch below matches the current controls in
				// the group boxes.
				GraphWindow.Model.AxisType yaxisString=GraphWindow.Model.AxisType.Groups;
				
				//handling series based on instrument and Group
				if (m_cXaxisSourceGrpBx.Controls.Contains(m_cAddSeriesCmbBx_x) && 
					m_cYaxisSourceGrpBx.Controls.Contains(m_cAddSeriesCmbBx_y))
				{
					try
					{
						InstandFilterName objInandFilX = null ;
						// The X combo index is also used as an index into m_aInstandFilterList_x.
						// This works because AddElementsForXaxis appends to both lists in the same
						// order and skips the same instruments. If the two lists are not rebuilt
						// together, the index points at the wrong instrument or filter.
						objInandFilX = (InstandFilterName)(m_aInstandFilterList_x[m_cAddSeriesCmbBx_x.SelectedIndex]);
						strFilterx = objInandFilX.m_strFiltername;
						strInstrumentx = objInandFilX.m_strInstname;

						// The cast assumes that the instrument manager returns a GwInstrument for
						// this name and path. A failure is caught and traced, and no series is
						// then built.
						GwInstrument objInstX =  (GwInstrument)GwInstrumentManager.GetGwInstrumentManager().GetInstrument(objInandFilX.m_strInstname, objInandFilX.m_strFileandPathName);

						if (objInstX.ReadOnly)
						{
							strFileNamex = objInandFilX.m_strFileName;
						}
						strFilterPathx = objInandFilX.m_strFileandPathName;
						if (m_cAddSeriesLstBx_x.SelectedIndex >= 0 && m_cAddSeriesLstBx_x.SelectedIndex < m_cAddSeriesLstBx_x.Items.Count)
						{
							// The list box index also indexes m_aobjXGroupList. Groups with no
							// channels are left out of both, so the positions stay matched.
							CmChannelGroup Xtempgroup = (CmChannelGroup)m_aobjXGroupList[m_cAddSeriesLstBx_x.SelectedIndex];
							strGroupx = Xtempgroup.GroupName;
						}

						objInandFilX = null ;
						objInandFilX =  (InstandFilterName)(m_aInstandFilterList_y[m_cAddSeriesCmbBx_y.SelectedIndex]);
						strFiltery = objInandFilX.m_strFiltername;
						strInstrumenty = objInandFilX.m_strInstname;

						GwInstrument objInstY =  (GwInstrument)GwInstrumentManager.GetGwInstrumentManager().GetInstrument(objInandFilX.m_strInstname, objInandFilX.m_strFileandPathName);

						if (objInstY.ReadOnly)
						{
							strFileNamey = objInandFilX.m_strFileName;
						}
						strFilterPathy = objInandFilX.m_strFileandPathName;
						if (m_cAddSeriesLstBx_y.SelectedIndex >= 0&& m_cAddSeriesLstBx_y.SelectedIndex < m_cAddSeriesLstBx_y.Items.Count)
						{
							CmChannelGroup Ytempgroup = (CmChannelGroup)m_aobjYGroupList[m_cAddSeriesLstBx_y.SelectedIndex];
							// A Y group wider than MAX_BITS_SUPPORT_FOR_GROUP channels makes the
							// method return false, and nothing is created. With a limit of 32, a
							// 33-channel group is refused and a 32-channel group is accepted. The
							// X group is not checked against this limit.
							if ( Ytempgroup.GetChannelCount() > MAX_BITS_SUPPORT_FOR_GROUP) return false;
							strGroupy = Ytempgroup.GroupName;
						}
						xaxisString = AxisType.Groups;
						yaxisString = AxisType.Groups;
					}
					catch
					{
						Trace.WriteLine("GwAddSeriesDlg:m_cAddSeriesBtn_Click");
						return false;
					}
				}
				//handling series based on instrument and samplenumber
				else if (m_cXaxisSourceGrpBx.Controls.Contains(m_cAddSeriesCmbBx_x) && 
					m_cYaxisSourceGrpBx.Controls.Contains(m_cAddSeriesTxtBx_y))
				{
					try
					{
						InstandFilterName objInandFilX = null ;
						objInandFilX = (InstandFilterName)(m_aInstandFilterList_x[m_cAddSeriesCmbBx_x.SelectedIndex]);
						strFilterx = objInandFilX.m_strFiltername;
						strInstrumentx = objInandFilX.m_strInstname;

						GwInstrument objInstX =  (GwInstrument)GwInstrumentManager.GetGwInstrumentManager().GetInstrument(objInandFilX.m_strInstname, objInandFilX.m_strFileandPathName);

						if (objInstX.ReadOnly)
						{
							strFileNamex = objInandFilX.m_strFileName;
						}
						strFilterPathx = objInandFilX.m_strFileandPathName;

						if (m_cAddSeriesLstBx_x.SelectedIndex >= 0 && m_cAddSeriesLstBx_x.SelectedIndex < m_cAddSeriesLstBx_x.Items.Count)
						{
							CmChannelGroup Xtempgroup = (CmChannelGroup)m_aobjXGroupList[m_cAddSeriesLstBx_x.SelectedIndex];
							strGroupx = Xtempgroup.GroupName;
						}

						// The Y axis is not tied to an instrument here. The instrument is filled
						// in later from the X side or from the default.
						strInstrumenty = "";
						strFiltery = "";
						strFileNamey = "";

						strGroupy = m_cAddSeriesTxtBx_y.Text;
						xaxisString = AxisType.Groups;
						// The text box holds one of the fixed labels written by
						// CheckXandYaxisType. Any other text leaves the Y axis type at its Groups
						// default.
						if (strGroupy == "Sample Number - Begin")
						{
							yaxisString = AxisType.SampleNumberBegin;
						}
						else if(strGroupy == "Sample Number - Trigger")
						{
							yaxisString = AxisType.SampleNumberTrigger;
						}
						else if(strGroupy == "Sample Number - End")
						{
							yaxisString = AxisType.SampleNumberEnd;
						}
						else if(strGroupy == "Timestamp - Absolute")
						{
							yaxisString = AxisType.TimeStampAbsolute;
						}
						else if(strGroupy == "Timestamp - Previous")
						{
							yaxisString = AxisType.TimeStampPrevious;
						}
						else if(strGroupy == "Row Number")
						{
							yaxisString = AxisType.RowLineNumber;
						}
					
					}
					catch
					{
						Trace.WriteLine("GwAddSeriesDlg:m_cAddSeriesBtn_Click");
					}
				}
				//handling series based on samplenumber and instrument
				else if (m_cXaxisSourceGrpBx.Controls.Contains(m_cAddSeriesTxtBx_x) && 
					m_cYaxisSourceGrpBx.Controls.Contains(m_cAddSeriesCmbBx_y))
				{
					try
					{
						InstandFilterName objInandFilX = null ;
						strInstrumentx = "";
						strFilterx = "";
						strFileNamex = "";
						// The X text box holds a fixed axis label, which serves as the X group
						// name.
						strGroupx = m_cAddSeriesTxtBx_x.Text;
						objInandFilX =  (InstandFilterName)(m_aInstandFilterList_y[m_cAddSeriesCmbBx_y.SelectedIndex]);
						strFiltery = objInandFilX.m_strFiltername;
						strInstrumenty = objInandFilX.m_strInstname;

						GwInstrument objInstY =  (GwInstrument)GwInstrumentManager.GetGwInstrumentManager().GetInstrument(objInandFilX.m_strInstname, objInandFilX.m_strFileandPathName);

						if (objInstY.ReadOnly)
						{
							strFileNamey = objInandFilX.m_strFileName;
						}
						strFilterPathy = objInandFilX.m_strFileandPathName;
						if (m_cAddSeriesLstBx_y.SelectedIndex >= 0 && m_cAddSeriesLstBx_y.SelectedIndex < m_cAddSeriesLstBx_y.Items.Count)
						{
							CmChannelGroup Ytempgroup = (CmChannelGroup)m_aobjYGroupList[m_cAddSeriesLstBx_y.SelectedIndex];
							// This applies the same channel limit as the group/group case. A false
							// return makes the caller show the MSG_GW_SUPPORT message.
							if ( Ytempgroup.GetChannelCount() > MAX_BITS_SUPPORT_FOR_GROUP) return false;
							strGroupy = Ytempgroup.GroupName;
						}
						
						yaxisString = AxisType.Groups;
						if (strGroupx == "Sample Number - Begin")
						{
							xaxisString = AxisType.SampleNumberBegin;
						}
						else if(strGroupx == "Sample Number - Trigger")
						{
							xaxisString = AxisType.SampleNumberTrigger;
						}
						else if(strGroupx == "Sample Number - End")
						{
							xaxisString = AxisType.SampleNumberEnd;
						}
						else if(strGroupx == "Timestamp - Absolute")
						{
							xaxisString = AxisType.TimeStampAbsolute;
						}
						else if(strGroupx == "Timestamp - Previous")
						{
							xaxisString = AxisType.TimeStampPrevious;
						}
						else if(strGroupx == "Row Number")
						{
							xaxisString = AxisType.RowLineNumber;
						}

					}
					catch
					{
						Trace.WriteLine("GwAddSeriesDlg:m_cAddSeriesBtn_Click");
					}
				}

				else if (m_cXaxisSourceGrpBx.Controls.Contains(m_cAddSeriesTxtBx_x) && 
					m_cYaxisSourceGrpBx.Controls.Contains(m_cAddSeriesTxtBx_y))
				{
					try
					{
						// Neither axis has an instrument, so both later take the default
						// instrument name.
						strInstrumentx = "";
						strGroupx = m_cAddSeriesTxtBx_x.Text;
						strFilterx = "";
						
						strInstrumenty = "";
						strGroupy = m_cAddSeriesTxtBx_y.Text;
						strFiltery = "";
						if (strGroupx == "Sample Number - Begin")
						{
							xaxisString = AxisType.SampleNumberBegin;
						}
						else if(strGroupx == "Sample Number - Trigger")
						{
							xaxisString = AxisType.SampleNumberTrigger;
						}
						else if(strGroupx == "Sample Number - End")
						{
							xaxisString = AxisType.SampleNumberEnd;
						}
						else if(strGroupx == "Timestamp - Absolute")
						{
							xaxisString = AxisType.TimeStampAbsolute;
						}
						else if(strGroupx == "Timestamp - Previous")
						{
							xaxisString = AxisType.TimeStampPrevious;
						}
						else if(strGroupx == "Row Number")
						{
							xaxisString = AxisType.RowLineNumber;
						}
						if (strGroupy == "Sample Number - Begin")
						{
							yaxisString = AxisType.SampleNumberBegin;
						}
						else if(strGroupy == "Sample Number - Trigger")
						{
							yaxisString = AxisType.SampleNumberTrigger;
						}
						else if(strGroupy == "Sample Number - End")
						{
							yaxisString = AxisType.SampleNumberEnd;
						}
						else if(strGroupy == "Timestamp - Absolute")
						{
							yaxisString = AxisType.TimeStampAbsolute;
						}
						else if(strGroupy == "Timestamp - Previous")
						{
							yaxisString = AxisType.TimeStampPrevious;
						}
						else if(strGroupy == "Row Number")
						{
							yaxisString = AxisType.RowLineNumber;
						}
					}
					catch
					{
						Trace.WriteLine("GwAddSeriesDlg:m_cAddSeriesBtn_Click");
					}
				}
				// The displayed name depends on which axes carry an instrument. With none, it is
				// plain "X vs. Y". Otherwise each side with an instrument is prefixed with file,
				// instrument and filter. For example, file "f", instrument "LA1" and filter "F1"
				// give "f:LA1:F1:Grp vs. Sample Number - Begin".
				if ((String.CompareOrdinal(strInstrumentx,String.Empty) == 0) && (String.CompareOrdinal(strInstrumenty,String.Empty) == 0))
				{
					strFormattedName = strInstrumentx + strGroupx + " vs. " + strInstrumenty + strGroupy;
				}
				else if ((String.CompareOrdinal(strInstrumentx,String.Empty) != 0) && (String.CompareOrdinal(strInstrumenty,String.Empty) == 0))
				{
					String strTempxaxis = strInstrumentx;
					if(String.CompareOrdinal(strFilterx,String.Empty) != 0)
					{
						strTempxaxis = strTempxaxis + ":" + strFilterx;
					}
					if(String.CompareOrdinal(strFileNamex,String.Empty) != 0)
					{
						strTempxaxis = strFileNamex + ":" + strTempxaxis;
					}
					strFormattedName = strTempxaxis + ":" + strGroupx + " vs. " + strGroupy;
				}
				else if ((String.CompareOrdinal(strInstrumentx,String.Empty) == 0) && (String.CompareOrdinal(strInstrumenty,String.Empty) != 0))
				{
					String strTempyaxis = strInstrumenty;
					if(String.CompareOrdinal(strFiltery,String.Empty) != 0)
					{
						strTempyaxis = strTempyaxis + ":" + strFiltery;
					}
					if(String.CompareOrdinal(strFileNamey,String.Empty) != 0)
					{
						strTempyaxis = strFileNamey + ":" + strTempyaxis;
					}
					strFormattedName = strGroupx + " vs. " + strTempyaxis + ":" + strGroupy;
				}
				else if ((String.CompareOrdinal(strInstrumentx,String.Empty) != 0) && (String.CompareOrdinal(strInstrumenty,String.Empty) != 0))
				{
					String strTempxaxis = strInstrumentx;
					String strTempyaxis = strInstrumenty;
					if(String.CompareOrdinal(strFilterx,String.Empty) != 0)
					{
						strTempxaxis = strTempxaxis + ":" + strFilterx;
					}
					if(String.CompareOrdinal(strFileNamex,String.Empty) != 0)
					{
						strTempxaxis = strFileNamex + ":" + strTempxaxis;
					}
					if(String.CompareOrdinal(strFiltery,String.Empty) != 0)
					{
						strTempyaxis = strTempyaxis + ":" + strFiltery;
					}
					if(String.CompareOrdinal(strFileNamey,String.Empty) != 0)
					{
						strTempyaxis = strFileNamey + ":" + strTempyaxis;
					}
					strFormattedName = strTempxaxis + ":" + strGroupx + " vs. " + strTempyaxis + ":" + strGroupy;
				}

				// When only one side has a file name, it is copied to the other side together with
				// its path. This happens only while XpreviousType is not Groups.
				if (String.Empty == strFileNamex && String.Empty != strFileNamey && ((AxisType)m_objGwSeriesManager.XpreviousType).ToString() != "Groups")
				{
					strFileNamex = strFileNamey;
					strFilterPathx = strFilterPathy;
				}
				else if (String.Empty == strFileNamey && String.Empty != strFileNamex && ((AxisType)m_objGwSeriesManager.XpreviousType).ToString() != "Groups")
				{
					strFileNamey = strFileNamex;
					strFilterPathy = strFilterPathx;
				}
				// A side with no instrument takes the other side's instrument. If both are empty,
				// both take the default instrument name, so CreateSeries always gets an instrument
				// on both sides unless that default is itself empty.
				if (String.Empty == strInstrumentx && String.Empty != strInstrumenty)
				{
					strInstrumentx = strInstrumenty;
				}
				else if (String.Empty == strInstrumenty && String.Empty != strInstrumentx)
				{
					strInstrumenty = strInstrumentx;
				}
				else if (String.Empty == strInstrumentx && String.Empty == strInstrumenty)
				{
					strInstrumentx = m_sDefaultInstrumentName;
					strInstrumenty = m_sDefaultInstrumentName;
				} 
				// The filter name is mirrored the same way. It is not defaulted when both sides
				// are empty.
				if (String.Empty == strFilterx && String.Empty != strFiltery)
				{
					strFilterx = strFiltery;
				}
				else if (String.Empty == strFiltery && String.Empty != strFilterx)
				{
					strFiltery = strFilterx;
				}
				GwSeries objSeries = null;
                
				//Do Not add the Series to Manager , as the user may care to remove it later on.
				m_objGwSeriesManager.CreateSeries
					(
					strInstrumentx,
					strGroupx,
					xaxisString,
					strInstrumenty,
					strGroupy,
					yaxisString,
					strFilterx,
					strFiltery,
					strFileNamex,
					strFileNamey,
					strFilterPathx,
					strFilterPathy,
					ref objSeries);


				//Displays Series Created in list
				m_cSeriesLstBox.Items.Add(strFormattedName);
				// store in the array list for further add into the manager
				m_aAddedSeriesList.Add(objSeries);
				// The series is appended here to stay index-aligned with the new list box row
				// added above.
				m_aobjTempSeriesList.Add(objSeries);

			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:AddSeriesButton_Click");
			}
			// This returns true even when the series could not be formed and the exception was
			// only traced. Only the Y channel-limit check and a failure in the group/group case
			// return false.
			return true;
		}

		/// <summary>
		/// This event called when Add Series button is clicked
		/// </summary>
		/// <param name="sender"> sender is the object that triggered this event.</param> 
		/// <param name="e"> e contains the event data.</param> 
		private void m_cAddSeriesBtn_Click(object sender, System.EventArgs e)
		{
			bool bGoodGroup = false;
			try
			{
				bGoodGroup = FormSelectedSeriesandStore();
                if ( ! bGoodGroup  )
				{
					// The series is not created, so the Remove button states are left unchanged.
					CmErrorManager.Show(CmErrorManager.ErrorType.MSG_GW_SUPPORT,CommLib.Enums.TlaPlugInType.GRAPH_WINDOW,MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
                    return;

				}
                
				if (m_cSeriesLstBox.SelectedItems.Count >0)
				{
					// Remove buttons are enabled only when a non-null row is selected.
					if (m_cSeriesLstBox.SelectedItems[0] == null)
					{
						m_cRemoveSeriesBtn.Enabled = false ;
						m_cRemoveAllBtn.Enabled = false ;
					}
					else
					{
						m_cRemoveSeriesBtn.Enabled = true;
						m_cRemoveAllBtn.Enabled = true;
					}
				}	
				
			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:m_cAddSeriesBtn_Click");
			}

		}

		/// <summary>
		/// This event called when Remove Series button is clicked
		/// </summary>
		/// <param name="sender"> sender is the object that triggered this event.</param> 
		/// <param name="e"> e contains the event data.</param> 
		private void m_cRemoveSeriesBtn_Click(object sender, System.EventArgs e)
		{
			try
			{   //Identify the Index of the Series item selected 
				// The value -1 stands for "nothing selected". Removal and reselection then happen
				// only when there is a valid index.
				int n = -1;
				GwSeries objseries = null;
                
				//store all the series objects into delete array  
				if (m_cSeriesLstBox.SelectedIndices.Count >0)
				{

                   n = (m_cSeriesLstBox.SelectedIndices[0]);
				  if(n >=0 && n < m_cSeriesLstBox.Items.Count)
						{
                        
							// The series list box and m_aobjTempSeriesList are kept in step. The
							// list box row n is the series at index n.
							objseries = (GwSeries)m_aobjTempSeriesList[n];
							m_aDeletedSeriesList.Add(objseries);
							// A series that was added during this dialog session is also dropped
							// from the added list. OK will therefore not add it and then delete it
							// again.
							m_aAddedSeriesList.Remove(objseries);
							m_aobjTempSeriesList.RemoveAt(n);
							 m_cSeriesLstBox.Items.RemoveAt(n);
						}
					// After a removal the selection moves to the previous row. Removing row 0
					// keeps index 0, which is then the next series, if there is one.
					if (n!=0)
						n = n-1;
					if (n>=0 && n < m_cSeriesLstBox.Items.Count)
					{
					m_cSeriesLstBox.SelectedIndex =n;
					}
					// Focus is returned to the list so that the user can keep removing with the
					// keyboard.
					m_cSeriesLstBox.Focus();	
				}
				//If there are no more series left dissable the remove button
				if (m_cSeriesLstBox.Items.Count < 1)
				{
					m_cRemoveSeriesBtn.Enabled = false ;
					m_cRemoveAllBtn.Enabled = false ;
				}
           
			}
			catch
			{
 				Trace.WriteLine("GwAddSeriesDlg:m_cRemoveSeriesBtn_Click");
			}
		}

		/// <summary>
		/// This event called when OK button is clicked
		/// </summary>
		/// <param name="sender"> sender is the object that triggered this event.</param> 
		/// <param name="e"> e contains the event data.</param> 
		private void AddSeriesOKButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				GwSeries objSeries = null;
				//Add all the series created to the seriesmanager
				if (m_objGwSeriesManager != null)
				{


                    // Additions are applied before deletions. Series queued in both lists are
                    // therefore added and then deleted.
                    for (int count=0; count<m_aAddedSeriesList.Count;count++)
					{
						objSeries =(GwSeries) m_aAddedSeriesList[count];
						m_objGwSeriesManager.AddSeries(ref objSeries);                        
					}
					//Delete the removed series from the series manager
					for (int count =0; count <m_aDeletedSeriesList.Count; count ++)
					{
						objSeries = (GwSeries)m_aDeletedSeriesList[count];
						m_objGwSeriesManager.DeleteSeries(ref objSeries);

					}

				}
				// The OK result is set explicitly, because the dialog is closed in code.
				this.DialogResult = DialogResult.OK;

				this.Close();
            
			}
			catch
			{
				Trace.WriteLine("AddSeriesOKButton_Click");
			} 		
   
		}

		/// <summary>
		/// This event called when the selected series is changed
		/// </summary>
		/// <param name="sender"> sender is the object that triggered this event.</param> 
		/// <param name="e"> e contains the event data.</param> 
		private void m_cSeriesLstBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
   
			//disable the delete button if no series are present in the Series Group Box
  
			try 
			{ 
				// This applies the same rule as after Add, with a non-null selected row enabling
				// both Remove buttons.
				if (m_cSeriesLstBox.SelectedItems.Count >0)
				{
					if (m_cSeriesLstBox.SelectedItems[0] == null)
					{
						m_cRemoveSeriesBtn.Enabled = false ;
						m_cRemoveAllBtn.Enabled = false ;
					}
					else
					{
						m_cRemoveSeriesBtn.Enabled = true;
						m_cRemoveAllBtn.Enabled = true;

					}
				}
			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:m_cSeriesLstBox_SelectedIndexChanged");
			}

		}

		/// <summary>
		/// This event is called when Cancel button is clicked
		/// </summary>
		/// <param name="sender"> sender is the object that triggered this event.</param> 
		/// <param name="e"> e contains the event data.</param> 
		private void m_cAddSeriesCancelBtn_Click(object sender, System.EventArgs e)
		{           
			// The Cancel button also carries DialogResult.Cancel, so the pending added and deleted
			// lists are never applied to the manager.
			this.Close();
		}

		/// <summary>
		/// This event is called when Value in Y-Axis Dropdown changes
		/// </summary>
		/// <param name="sender"> sender is the object that triggered this event.</param> 
		/// <param name="e"> e contains the event data.</param> 
		private void m_cAddSeriesCmbBx_y_SelectedValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				AddGroupsAndSlotnumberToYaxisLstBx();
				// Add is enabled only when the Y combo has sources and the chosen source has
				// groups.
				if (m_cAddSeriesCmbBx_y.Items.Count > 0 && m_cAddSeriesLstBx_y.Items.Count > 0)
					m_cAddSeriesBtn.Enabled = true;
			}
			catch 
			{
				Trace.WriteLine("GwAddSeriesDlg:m_cAddSeriesCmbBx_y_SelectedValueChanged");
			}
		}

		/// <summary>
		/// This event is triggered when the  selected value in X-Axis Dropdown is chabged
		/// </summary>
		/// <param name="sender"> sender is the object that triggered this event.</param> 
		/// <param name="e"> e contains the event data.</param> 
		private void m_cAddSeriesCmbBx_x_SelectedValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				AddGroupsAndSlotnumberToXaxisLstBx();
				// This applies the same rule as the Y combo for enabling Add.
				if (m_cAddSeriesCmbBx_x.Items.Count > 0 && m_cAddSeriesLstBx_x.Items.Count > 0)
					m_cAddSeriesBtn.Enabled = true; 
 
			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:m_cAddSeriesCmbBx_x_SelectedValueChanged");
			}
		}

		/// <summary>
		/// This is triggered when help button is clicked
		/// </summary>
		/// <param name="sender"> sender is the object that triggered this event.</param> 
		/// <param name="e"> e contains the event data.</param> 
		private void m_cAddseriesHelpBtn_Click(object sender, System.EventArgs e)
		{
			try
			{
                HelpTopic.ShowHelpTopic(HelpId.OVR_Add_Series_dialog_box);
			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:m_cAddseriesHelpBtn_Click");
			}		
		}
         
		/// <summary>
		/// This event called when the add data source button is clicked
		/// </summary>
		/// <param name="sender"> sender is the object that triggered this event.</param> 
		/// <param name="e"> e contains the event data.</param> 
		private void m_cAddDataSourceBtn_Click(object sender, System.EventArgs e)
		{
			try
			{
				int nCombouppercount=0;
				int nCombolowercount=0;

				HelpTopic.PluginSupport.ShowAddDataSourceDialog();                               
				// Save the item count before refilling. New data sources are appended after the
				// existing entries, so the old count is the index of the first new entry. For
				// example, 3 items before and 5 after selects index 3.
				nCombouppercount = m_cAddSeriesCmbBx_x.Items.Count;

				FillXaxisCombo();

				nCombolowercount = m_cAddSeriesCmbBx_x.Items.Count;
				
				// If no entries were added, the selection set by FillXaxisCombo is kept, which is
				// index 0.
				if (nCombouppercount >= 0 && nCombouppercount < nCombolowercount)
				{
					m_cAddSeriesCmbBx_x.SelectedIndex = nCombouppercount;
				}

				nCombouppercount = m_cAddSeriesCmbBx_y.Items.Count;

				FillYaxisCombo();

				nCombolowercount = m_cAddSeriesCmbBx_y.Items.Count;
				if (nCombouppercount >= 0 && nCombouppercount < nCombolowercount)
				{
					m_cAddSeriesCmbBx_y.SelectedIndex = nCombouppercount;
				}

				// The group lists are rebuilt explicitly so that they match the combo selections
				// after the refill.
				AddGroupsAndSlotnumberToXaxisLstBx();
				AddGroupsAndSlotnumberToYaxisLstBx();
			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:m_cAddDataSourceBtn_Click");
			}

		}

		/// <summary>
		/// This event called when Remove All button is clicked
		/// </summary>
		/// <param name="sender"> sender is the object that triggered this event.</param> 
		/// <param name="e"> e contains the event data.</param> 
		private void m_cRemoveAllBtn_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Every displayed series is queued for deletion before the lists are cleared. This
				// loop depends on the list box and m_aobjTempSeriesList having the same length.
				for (int j=0; j<m_cSeriesLstBox.Items.Count; j++)
				{
					m_aDeletedSeriesList.Add(m_aobjTempSeriesList[j]);
				}
				//The series created are cleared all at once 
				m_aAddedSeriesList.Clear();
				m_aobjTempSeriesList.Clear();
				//list box gets cleared
				m_cSeriesLstBox.Items.Clear();
				m_cRemoveSeriesBtn.Enabled = false ;
				m_cRemoveAllBtn.Enabled = false ;
			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:m_cRemoveAllBtn_Click");
			}
		}

		/// <summary>
		/// This event called when the user double clicks on any of the X-Axis list box item
		/// </summary>
		/// <param name="sender"> sender is the object that triggered this event.</param> 
		/// <param name="e"> e contains the event data.</param> 
		private void m_cAddSeriesLstBx_x_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				// The product below is the pixel height taken by the items. A double-click below
				// the last item is ignored. For example, 5 items of height 13 cover 65 pixels, so
				// a click at Y = 80 adds nothing.
				int nColumns=m_cAddSeriesLstBx_x.Items.Count;
				int nTotalheight=m_cAddSeriesLstBx_x.ItemHeight*nColumns;
				// m_nXMouseHeight is recorded by the MouseDown handler. That handler runs before
				// the double-click, so this compares against the position of the click itself.
				if (m_nXMouseHeight < nTotalheight)
				{
					if (!FormSelectedSeriesandStore()) {
						CmErrorManager.Show(CmErrorManager.ErrorType.MSG_GW_SUPPORT,CommLib.Enums.TlaPlugInType.GRAPH_WINDOW,MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
						return;
					}
				}
			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:m_cAddSeriesLstBx_x_DoubleClick");
			}		
      
		}

		/// <summary>
		/// This event called when the user double clicks on any of the Y-Axis list box item
		/// </summary>
		/// <param name="sender"> sender is the object that triggered this event.</param> 
		/// <param name="e"> e contains the event data.</param> 
		private void m_cAddSeriesLstBx_y_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				int nColumns=m_cAddSeriesLstBx_y.Items.Count;
				int nTotalheight=m_cAddSeriesLstBx_y.ItemHeight*nColumns;

				// This uses the same item-area check as the X list, with the position taken from
				// the Y list's MouseDown.
				if (m_nYMouseHeight < nTotalheight)
				{
					if (!FormSelectedSeriesandStore()) {
						CmErrorManager.Show(CmErrorManager.ErrorType.MSG_GW_SUPPORT,CommLib.Enums.TlaPlugInType.GRAPH_WINDOW,MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
						return;
					}
				}
			}
			catch
			{
				Trace.WriteLine("GwAddSeriesDlg:m_cAddSeriesLstBx_y_DoubleClick");
			}
		}

		/// <summary>
		/// This event called when the user takes the mouse pointer on X-Axis combo box
		/// </summary>
		/// <param name="sender"> sender is the object that triggered this event.</param> 
		/// <param name="e"> e contains the event data.</param> 
		private void m_cAddSeriesCmbBx_x_MouseHover(object sender, System.EventArgs e)
		{
			// Convert.ToString gives an empty string when nothing is selected, so the text can
			// still be measured.
			string xComboString = Convert.ToString(m_cAddSeriesCmbBx_x.SelectedItem);
			DisplayToolTip(m_cAddSeriesCmbBx_x,xComboString);
		}
    
		/// <summary>
		/// This event called when the user takes the mouse pointer on Y-Axis combo box
		/// </summary>
		/// <param name="sender"> sender is the object that triggered this event.</param> 
		/// <param name="e"> e contains the event data.</param> 
		private void m_cAddSeriesCmbBx_y_MouseHover(object sender, System.EventArgs e)
		{
			string yComboString = Convert.ToString(m_cAddSeriesCmbBx_y.SelectedItem);
			DisplayToolTip(m_cAddSeriesCmbBx_y,yComboString);
		}
  
		/// <summary>
		/// This event called to display the tool tip object
		/// </summary>
		/// <param name="p_objCombo"> Xaxis or Yaxis dropdown</param>
		/// <param name="p_nDisplayStr">String to be displayed</param>
		/// <returns>None</returns>
		private void DisplayToolTip(ComboBox p_objCombo, string p_nDisplayStr)
		{
			ComboBox objComboBx = p_objCombo;
			string strSelectedText = p_nDisplayStr;
			SizeF stringSizeF ;
			stringSizeF = new SizeF();
			// The Graphics object is used only to measure the text width against the combo.
			Graphics g = this.CreateGraphics();
			// The tooltip is recreated on each hover. It is set only when the text is wider than
			// the combo minus 2 pixels, so text that fits gets no tooltip.
			if (objComboBx.Items.Count > 0) 
			{
				if (m_objToolTip != null) 
					m_objToolTip.Dispose ();

				m_objToolTip = null;
				m_objToolTip = new ToolTip();

				stringSizeF = g.MeasureString(strSelectedText, objComboBx.Font);
				if (stringSizeF.Width > objComboBx.Width - 2)
				{
					m_objToolTip.SetToolTip(objComboBx,strSelectedText);
				}
			}

		}

		/// <summary>
		/// This event is called when the user double clicks on any of the items in the list box.
		/// </summary>
		/// <param name="sender"> sender is the object that triggered this event.</param> 
		/// <param name="e"> e contains the event data.</param> 
		private void listBox1_DoubleClick(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// This event called when the user presses the mouse button in the list box
		/// </summary>
		/// <param name="sender"> sender is the object that triggered this event.</param> 
		/// <param name="e"> e contains the event data.</param> 
		private void m_cAddSeriesLstBx_x_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The Y position is stored so that the double-click handler can tell a click on an
			// item from a click below the items.
			m_nXMouseHeight = e.Y;
		}

		/// <summary>
		/// This event called when the user presses the mouse button in the list box
		/// </summary>
		/// <param name="sender"> sender is the object that triggered this event.</param> 
		/// <param name="e"> e contains the event data.</param> 
		private void m_cAddSeriesLstBx_y_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// This stores the position for the Y list's double-click check.
			m_nYMouseHeight = e.Y;
		}

		/// <summary>
		/// This event called when the user moves the mouse the items in the list box
		/// </summary>
		/// <param name="sender"> sender is the object that triggered this event.</param> 
		/// <param name="e"> e contains the event data.</param> 
		private void m_cSeriesLstBox_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Focus follows the mouse so that the list takes wheel and key input without a click.
			m_cSeriesLstBox.Focus();
		}

		/// <summary>
		/// This event called when the user moves the mouse the items in the list box
		/// </summary>
		/// <param name="sender"> sender is the object that triggered this event.</param> 
		/// <param name="e"> e contains the event data.</param> 
		private void listBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			listBox1.Focus();
		}
        
		#endregion

	}
}
