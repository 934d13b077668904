/*
 * Wizard page where the user chooses what the X and Y axes of a graph show: sample number (Begin,
 * Trigger or End), row number, timestamp (Absolute or Previous), or the value of a channel group.
 * The caller sets SelectedDataSource and then calls UpdateGroupsInCombo or
 * UpdateFilterGroupsInCombo with a file path. Those methods fill both group combos from the
 * instrument manager's group list, keeping only groups that have channels, and reset each combo to
 * its first entry. Each combo's SelectedValueChanged handler copies the chosen text into the
 * matching Selected* property, which callers read back. Each radio handler enables its combo only
 * while that radio button is checked, and hovering over the header label shows the full display
 * text as a tooltip when it is too wide.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using CommLib.Dialogs;

namespace GraphWindow.Dialogs
{
	/// <summary>
	/// This is the Axis Page of Graph Wizard Control. User can select X-Axis and Y-Axis data
	/// </summary>
	public class GwAxisTypePage : CommLib.Dialogs.CmWizardPage
	{
		private System.Windows.Forms.Label m_cAxisTypeLbl;
		private System.Windows.Forms.GroupBox m_cXaxisGrpBx;
		private System.Windows.Forms.ComboBox m_cXvalueOfGrpCmbBx;
		private System.Windows.Forms.ComboBox m_cXtimeStampCmbBx;
		private System.Windows.Forms.RadioButton m_cXvalueOfGrpRdBtn;
		private System.Windows.Forms.RadioButton m_cXtimeStampRdBtn;
		private System.Windows.Forms.RadioButton m_cXrowLineRdBtn;
		private System.Windows.Forms.RadioButton m_cXsampleNumRdBtn;
		private System.Windows.Forms.GroupBox m_cYaxisGrpBx;
		private System.Windows.Forms.RadioButton m_cYvalueOfGrpRdBtn;
		private System.Windows.Forms.RadioButton m_cYtimeStampRdBtn;
		private System.Windows.Forms.RadioButton m_cYrowLineNumRdBtn;
		private System.Windows.Forms.RadioButton m_cYsampleNumRdBtn;
		private System.Windows.Forms.ComboBox m_cYtimeStampCmbBx;
		private System.Windows.Forms.ComboBox m_cYvalueOfGrpCmbBx;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// The sample number combos hold the designer items Begin, Trigger and End, in that order,
		/// so index 0 is Begin.
		/// </summary>
		private System.Windows.Forms.ComboBox m_cXSampleNumberCmbBx;
		private System.Windows.Forms.ComboBox m_cYSampleNumberCmbBx;
		
        /// <summary>
        /// Header label beside the axis type prompt; its hover tooltip shows m_sDisplayLabelValue
        /// rather than the label's own text.
        /// </summary>
        private System.Windows.Forms.Label m_cXAxisLabelValue;

		/// <summary>
		/// Designer component container, released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Group lists fetched from the instrument manager and cast item by item to CmChannelGroup;
        /// both update methods and both group handlers replace them on every call.
        /// </summary>
        private ArrayList m_aXGroupList = new ArrayList();
        private ArrayList m_aYGroupList = new ArrayList();

        /// <summary>
        /// Data source name passed to GetGroupList; set it before calling either update method,
        /// because they read it immediately.
        /// </summary>
        private string m_sSelectedDataSource = null;
        /// <summary>
        /// After a group selection this holds the bare group name, with any filter prefix removed;
        /// if no fetched group matches, it keeps the raw combo text.
        /// </summary>
        private string m_sSelectedXAxisGroup = null;
        private string m_sSelectedYAxisGroup = null;
		/// <summary>
		/// These four stay null until the matching combo raises SelectedValueChanged, and then hold
		/// that item's display text.
		/// </summary>
		private string m_sSelectedXAxisSampleNumber = null;
		private string m_sSelectedYAxisSampleNumber = null;
		private string m_sSelectedXAxisTimeStamp = null;
		private string m_sSelectedYAxisTimeStamp = null;


        /// <summary>
        /// Text shown in the header label's tooltip, set by callers through GetDisplayLabelValue.
        /// </summary>
        private string m_sDisplayLabelValue="";
		/// <summary>
		/// File path saved by the update methods so the group handlers can fetch the same group
		/// list again later.
		/// </summary>
		private string m_sFilePath="";
		/// <summary>
		/// Tooltip for the header label; DisplayToolTipForLabel disposes it and replaces it with a
		/// new one on every hover.
		/// </summary>
		System.Windows.Forms.ToolTip m_objToolTip = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public GwAxisTypePage()
		{
			// Controls must exist before the tooltip or any accessor is used, so the designer
			// setup runs first.
			InitializeComponent();
			m_objToolTip = new ToolTip();
		}

        /// <summary>
        /// Returns X-Axis combobox control
        /// </summary>
        /// <returns>X-Axis combobox control</returns>
        public ComboBox GetXAxisGrpComboBox()
        {
            // The accessors return the live controls, so callers that change items, text or
            // selection act directly on this page.
            return m_cXvalueOfGrpCmbBx;
        }
        
        /// <summary>
        /// Returns Y-Axis combobox control
        /// </summary>
        /// <returns>Y-Axis combobox control</returns>
        public ComboBox GetYAxisGrpComboBox()
        {
            return m_cYvalueOfGrpCmbBx;
        }

        /// <summary>
        /// Gets the lable of the currect selected value of group.
        /// </summary>
        public System.Windows.Forms.Label GetAxisLabel()
        {
            return m_cXAxisLabelValue;
        }


        /// <summary>
        /// Gets or sets the display label value.
        /// </summary>
        public string GetDisplayLabelValue
        {
            get 
            {
                return m_sDisplayLabelValue;
            }
            set 
            {
                m_sDisplayLabelValue = value;
            }
        }

		/// <summary>
		/// Gets or Sets the Dataouce is selected
		/// </summary>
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
		/// Gets or Sets the X-Axis Group Selected
		/// </summary>
		public string SelectedXAxisGroup
		{
			get
			{
				return m_sSelectedXAxisGroup;
			}
			set
			{
				m_sSelectedXAxisGroup = value;
			}
		}

		/// <summary>
		/// Gets or Sets the Y-Axis Group selected
		/// </summary>
		public string SelectedYAxisGroup
		{
			get
			{
				return m_sSelectedYAxisGroup;
			}
			set
			{
				m_sSelectedYAxisGroup = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets the X-Axis Sample selected
		/// </summary>
		public string SelectedXAxisSampleNumber
		{
			get
			{
				return m_sSelectedXAxisSampleNumber;
			}
			set
			{
				m_sSelectedXAxisSampleNumber = value;
			}
		}

		/// <summary>
		/// Gets or Sets the Y-Axis Sample Number selected
		/// </summary>
		public string SelectedYAxisSampleNumber
		{
			get
			{
				return m_sSelectedYAxisSampleNumber;
			}
			set
			{
				m_sSelectedYAxisSampleNumber = value;
			}
		}

		/// <summary>
		/// Gets or Sets the X-Axis TimeStamp selected
		/// </summary>
		public string SelectedXAxisTimeStamp
		{
			get
			{
				return m_sSelectedXAxisTimeStamp;
			}
			set
			{
				m_sSelectedXAxisTimeStamp = value;
			}
		}

		/// <summary>
		/// Gets or Sets the Y-Axis TimeStamp selected
		/// </summary>
		public string SelectedYAxisTimeStamp
		{
			get
			{
				return m_sSelectedYAxisTimeStamp;
			}
			set
			{
				m_sSelectedYAxisTimeStamp = value;
			}
		}

        /// <summary>
        /// Updates the Groups in X-Axis and Y-Axis combo boxes
        /// </summary>
        public void UpdateGroupsInCombo(string p_sFilePath)
        {
			// Store the path before anything else so later group selections fetch their list from
			// the same file.
			m_sFilePath = p_sFilePath;
            // Both combos are rebuilt from scratch; stale entries from an earlier data source or
            // file are dropped.
            m_cXvalueOfGrpCmbBx.Items.Clear();
            m_cYvalueOfGrpCmbBx.Items.Clear();

            // A null or empty list leaves the X combo empty, and the check at the end then
            // disables the group options.
            m_aXGroupList = GraphWindow.Model.GwInstrumentManager.GetGwInstrumentManager().GetGroupList(SelectedDataSource, p_sFilePath);
            if (null != m_aXGroupList)
            {
                if (m_aXGroupList.Count > 0)
                {
                    for (int intCnt = 0; intCnt < m_aXGroupList.Count; intCnt++)
                    {
                        CommLib.Model.CmChannelGroup objChannelGroup = (CommLib.Model.CmChannelGroup) m_aXGroupList[intCnt];
                        // Groups with zero channels are skipped, so a combo index need not equal
                        // the index of that group in the list.
                        if (0 != objChannelGroup.GetChannelCount())
                        {
                            m_cXvalueOfGrpCmbBx.Items.Add(objChannelGroup.GroupName);
                        }
                    }
                }
            }

            // The Y list comes from a second call with the same arguments and is filtered the same
            // way.
            m_aYGroupList = GraphWindow.Model.GwInstrumentManager.GetGwInstrumentManager().GetGroupList(SelectedDataSource, p_sFilePath);
            if (null != m_aYGroupList)
            {
                if (m_aYGroupList.Count > 0)
                {
                    for (int intCnt = 0; intCnt < m_aYGroupList.Count; intCnt++)
                    {
                        CommLib.Model.CmChannelGroup objChannelGroup = (CommLib.Model.CmChannelGroup) m_aYGroupList[intCnt];
                        if (0 != objChannelGroup.GetChannelCount())
                        {
                            m_cYvalueOfGrpCmbBx.Items.Add(objChannelGroup.GroupName);
                            // Index 0 is set only after at least one item has been added, so an
                            // empty combo never gets a selection; the assignment repeats for every
                            // added group but always lands on the first entry.
                            m_cXvalueOfGrpCmbBx.SelectedIndex = 0;
                            m_cYvalueOfGrpCmbBx.SelectedIndex = 0;
                        }
                    }
                }

                // These four combos have fixed designer items, so index 0 is always valid (Begin
                // for sample number, Absolute for timestamp); they are reset only when the Y list
                // is non-null.
                m_cXSampleNumberCmbBx.SelectedIndex = 0;
                m_cYSampleNumberCmbBx.SelectedIndex = 0;
                m_cXtimeStampCmbBx.SelectedIndex = 0;
                m_cYtimeStampCmbBx.SelectedIndex = 0;
            }

            // Example: two groups, both with zero channels, leave the Y combo with 0 items, so the
            // group choices are disabled even though the list count is 2.
            if (null == m_aXGroupList || m_aXGroupList.Count <= 0 || 0 >= m_cYvalueOfGrpCmbBx.Items.Count)
            {
                m_cXvalueOfGrpCmbBx.Enabled = false;
                m_cYvalueOfGrpCmbBx.Enabled = false;
                m_cXvalueOfGrpRdBtn.Enabled = false;
                m_cYvalueOfGrpRdBtn.Enabled = false;
                // Checking Y Timestamp unchecks the sibling Y radio buttons in the same group box,
                // and its handler then enables the Y timestamp combo.
                m_cYtimeStampRdBtn.Checked = true;
            }
            else
            {
                // The X group combo is not enabled here; its radio handler enables it when X Value
                // of Group is checked.
                m_cYvalueOfGrpCmbBx.Enabled = true;
                m_cXvalueOfGrpRdBtn.Enabled = true;
                m_cYvalueOfGrpRdBtn.Enabled = true;
            }
        }

        /// <summary>
        /// Updates the filter's Groups in X-Axis and Y-Axis combo boxes
        /// </summary>
        public void UpdateFilterGroupsInCombo(string p_strFilterName, string p_sFilePath)
        {
			// Same steps as UpdateGroupsInCombo, but each entry carries the filter name as a
			// prefix.
			m_sFilePath = p_sFilePath;
            m_cXvalueOfGrpCmbBx.Items.Clear();
            m_cYvalueOfGrpCmbBx.Items.Clear();

            m_aXGroupList = GraphWindow.Model.GwInstrumentManager.GetGwInstrumentManager().GetGroupList(SelectedDataSource, p_sFilePath);
            if (null != m_aXGroupList)
            {
                if (m_aXGroupList.Count > 0)
                {
                    for (int intCnt = 0; intCnt < m_aXGroupList.Count; intCnt++)
                    {
                        CommLib.Model.CmChannelGroup objChannelGroup = (CommLib.Model.CmChannelGroup)m_aXGroupList[intCnt];
                        if (0 != objChannelGroup.GetChannelCount())
                        {
                            // Example: filter "F1" and group "Temp" give the entry "F1: Temp"; the
                            // group handlers later strip this back to "Temp".
                            m_cXvalueOfGrpCmbBx.Items.Add(p_strFilterName + ": " + objChannelGroup.GroupName);
                        }
                    }
                }
            }

            m_aYGroupList = GraphWindow.Model.GwInstrumentManager.GetGwInstrumentManager().GetGroupList(SelectedDataSource, p_sFilePath);
            if (null != m_aYGroupList)
            {
                if (m_aYGroupList.Count > 0)
                {
                    for (int intCnt = 0; intCnt < m_aYGroupList.Count; intCnt++)
                    {
                        CommLib.Model.CmChannelGroup objChannelGroup = (CommLib.Model.CmChannelGroup)m_aYGroupList[intCnt];
                        if (0 != objChannelGroup.GetChannelCount())
                        {
                            m_cYvalueOfGrpCmbBx.Items.Add(p_strFilterName + ": " + objChannelGroup.GroupName);
                            // As in UpdateGroupsInCombo, the first entry is selected only after an
                            // item exists.
                            m_cXvalueOfGrpCmbBx.SelectedIndex = 0;
                            m_cYvalueOfGrpCmbBx.SelectedIndex = 0;
                        }
                    }
                }

                // Same fixed-item reset as in UpdateGroupsInCombo.
                m_cXSampleNumberCmbBx.SelectedIndex = 0;
                m_cYSampleNumberCmbBx.SelectedIndex = 0;
                m_cXtimeStampCmbBx.SelectedIndex = 0;
                m_cYtimeStampCmbBx.SelectedIndex = 0;
            }

            // Like UpdateGroupsInCombo, this test looks at the group list count and at how many
            // groups with channels reached the Y combo.
            if (null == m_aXGroupList || m_aXGroupList.Count <= 0 || 0 >= m_cYvalueOfGrpCmbBx.Items.Count)
            {
                m_cXvalueOfGrpCmbBx.Enabled = false;
                m_cYvalueOfGrpCmbBx.Enabled = false;
                m_cXvalueOfGrpRdBtn.Enabled = false;
                m_cYvalueOfGrpRdBtn.Enabled = false;
                m_cYtimeStampRdBtn.Checked = true;
            }
            else
            {
                m_cYvalueOfGrpCmbBx.Enabled = true;
                m_cXvalueOfGrpRdBtn.Enabled = true;
                m_cYvalueOfGrpRdBtn.Enabled = true;
            }
        }
	
		/// <summary>
		/// Releases the designer container when disposing, then lets the base page release its own
		/// resources.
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

        /// <summary>
        /// Set the current property tabpage as active
        /// </summary>
        protected override bool OnSetActive()
        {
            // If the base page refuses activation, the wizard buttons are left unchanged and false
            // is returned.
            if (!base.OnSetActive())
            {
                return false;
            }
            // Enables Back and Next for this page.
            base.Wizard.SetWizardButtons(CommLib.Dialogs.WizardButton.Back | CommLib.Dialogs.WizardButton.Next);

            return true;
        }
     

        /// <summary>
        /// Returns X-axis sample number Radio button control
        /// </summary>
        /// <returns> X-axis sample number radio button control</returns>
        public System.Windows.Forms.RadioButton GetXAxisSampleNumRdButton()
        {
            // Callers read Checked on these live radio buttons to learn which axis type was
            // chosen.
            return this.m_cXsampleNumRdBtn;
        }

        /// <summary>
        /// Returns X-axis row number Radio button control
        /// </summary>
        /// <returns> X-axis row number radio button control</returns>
        public System.Windows.Forms.RadioButton GetXAxisRowLineRdButton()
        {
            return this.m_cXrowLineRdBtn;
        }
        /// <summary>
        /// Returns X-axis Time stamp Radio button control
        /// </summary>
        /// <returns> X-axis time stamp radio button control</returns>
        public System.Windows.Forms.RadioButton GetXAxisTimeStampRdButton()
        {
            return this.m_cXtimeStampRdBtn;
        }

        /// <summary>
        /// Returns X-axis Value of Group Radio button control
        /// </summary>
        /// <returns> X-axis value of group radio button control</returns>
        public System.Windows.Forms.RadioButton GetXAxisValueOfGrpRdButton()
        {
            return this.m_cXvalueOfGrpRdBtn;
        }

        /// <summary>
        /// Returns Y-axis sample number Radio button control
        /// </summary>
        /// <returns> Y-axis sample number radio button control</returns>
        public System.Windows.Forms.RadioButton GetYAxisSampleNumRdButton()
        {
            return this.m_cYsampleNumRdBtn;
        }

        /// <summary>
        /// Returns Y-axis row number Radio button control
        /// </summary>
        /// <returns> Y-axis row number radio button control</returns>
        public System.Windows.Forms.RadioButton GetYAxisRowLineRdButton()
        {
            return this.m_cYrowLineNumRdBtn;
        }
        /// <summary>
        /// Returns Y-axis Time stamp Radio button control
        /// </summary>
        /// <returns> Y-axis time stamp radio button control</returns>
        public System.Windows.Forms.RadioButton GetYAxisTimeStampRdButton()
        {
            return this.m_cYtimeStampRdBtn;
        }

        /// <summary>
        /// Returns Y-axis Value of Group Radio button control
        /// </summary>
        /// <returns> Y-axis value of group radio button control</returns>
        public System.Windows.Forms.RadioButton GetYAxisValueOfGrpRdButton()
        {
            return this.m_cYvalueOfGrpRdBtn;
        }

		#region Event Handlers
		/// <summary>
		/// Enable ComboBox if Time Stamp is checked
		/// </summary>
		private void m_cXtimeStampRdBtn_CheckedChanged(object sender, EventArgs e)
		{
			// Radio buttons in one group box uncheck each other, so this handler runs for both the
			// old and the new choice and the combo follows the state.
			if( m_cXtimeStampRdBtn.Checked )
			{
				m_cXtimeStampCmbBx.Enabled = true;
			}
			else
			{
				m_cXtimeStampCmbBx.Enabled = false;
			}
		}

		/// <summary>
		/// Enable ComboBox if Group Value is checked
		/// </summary>
		private void m_cXvalueOfGrpRdBtn_CheckedChanged(object sender, EventArgs e)
		{
			// The X group combo is enabled only here; UpdateGroupsInCombo never enables it
			// directly.
			if( m_cXvalueOfGrpRdBtn.Checked )
			{
				m_cXvalueOfGrpCmbBx.Enabled = true;
			}
			else
			{
				m_cXvalueOfGrpCmbBx.Enabled = false;
			}
		}

		/// <summary>
		/// Enable ComboBox if Time Stamp is checked
		/// </summary>
		private void m_cYtimeStampRdBtn_CheckedChanged(object sender, EventArgs e)
		{
			// Also reached when an update method checks Y Timestamp because no groups are usable.
			if( m_cYtimeStampRdBtn.Checked )
			{
				m_cYtimeStampCmbBx.Enabled = true;
			}
			else
			{
				m_cYtimeStampCmbBx.Enabled = false;
			}
		}

		/// <summary>
		/// Enable ComboBox if Group Value is checked
		/// </summary>
		private void m_cYvalueOfGrpRdBtn_CheckedChanged(object sender, EventArgs e)
		{
			if( m_cYvalueOfGrpRdBtn.Checked )
			{
				m_cYvalueOfGrpCmbBx.Enabled = true;
			}
			else
			{
				m_cYvalueOfGrpCmbBx.Enabled = false;
			}
		}

		/// <summary>
		/// Enable ComboBox if Sample Number is checked
		/// </summary>
		private void m_cXsampleNumRdBtn_CheckedChanged(object sender, EventArgs e)
		{
			// Row Number has no handler and no combo; choosing it disables the sample number combo
			// through this handler.
			if( m_cXsampleNumRdBtn.Checked )
			{
				m_cXSampleNumberCmbBx.Enabled = true;
			}
			else
			{
				m_cXSampleNumberCmbBx.Enabled = false;
			}
		}

		/// <summary>
		/// Enable ComboBox if Sample Number is checked
		/// </summary>
		private void m_cYsampleNumRdBtn_CheckedChanged(object sender, EventArgs e)
		{
			if( m_cYsampleNumRdBtn.Checked )
			{
				m_cYSampleNumberCmbBx.Enabled = true;
			}
			else
			{
				m_cYSampleNumberCmbBx.Enabled = false;
			}
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GwAxisTypePage));
			this.m_cXaxisGrpBx = new System.Windows.Forms.GroupBox();
			this.m_cXSampleNumberCmbBx = new System.Windows.Forms.ComboBox();
			this.m_cXvalueOfGrpCmbBx = new System.Windows.Forms.ComboBox();
			this.m_cXtimeStampCmbBx = new System.Windows.Forms.ComboBox();
			this.m_cXvalueOfGrpRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cXtimeStampRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cXrowLineRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cXsampleNumRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cAxisTypeLbl = new System.Windows.Forms.Label();
			this.m_cYaxisGrpBx = new System.Windows.Forms.GroupBox();
			this.m_cYvalueOfGrpRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cYtimeStampRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cYrowLineNumRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cYsampleNumRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cYtimeStampCmbBx = new System.Windows.Forms.ComboBox();
			this.m_cYvalueOfGrpCmbBx = new System.Windows.Forms.ComboBox();
			this.m_cYSampleNumberCmbBx = new System.Windows.Forms.ComboBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_cXAxisLabelValue = new System.Windows.Forms.Label();
            this.m_cXaxisGrpBx.SuspendLayout();
			this.m_cYaxisGrpBx.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_cXaxisGrpBx
			// 
			this.m_cXaxisGrpBx.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.m_cXSampleNumberCmbBx,
																						this.m_cXvalueOfGrpCmbBx,
																						this.m_cXtimeStampCmbBx,
																						this.m_cXvalueOfGrpRdBtn,
																						this.m_cXtimeStampRdBtn,
																						this.m_cXrowLineRdBtn,
																						this.m_cXsampleNumRdBtn});
			this.m_cXaxisGrpBx.Location = new System.Drawing.Point(160, 35);
			this.m_cXaxisGrpBx.Name = "m_cXaxisGrpBx";
			this.m_cXaxisGrpBx.Size = new System.Drawing.Size(328, 128);
			this.m_cXaxisGrpBx.TabIndex = 2;
			this.m_cXaxisGrpBx.TabStop = false;
			this.m_cXaxisGrpBx.Text = " X-Axis Type";
			// 
			// m_cXSampleNumberCmbBx
			// 
			this.m_cXSampleNumberCmbBx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cXSampleNumberCmbBx.Items.AddRange(new object[] {
				"Begin",
				"Trigger",
				"End"});
			this.m_cXSampleNumberCmbBx.Location = new System.Drawing.Point(144, 13);
			this.m_cXSampleNumberCmbBx.Name = "m_cXSampleNumberCmbBx";
			this.m_cXSampleNumberCmbBx.Size = new System.Drawing.Size(176, 21);
			this.m_cXSampleNumberCmbBx.TabIndex = 4;
			this.m_cXSampleNumberCmbBx.SelectedValueChanged += new System.EventHandler(this.m_cXSampleNumberCmbBx_SelectedValueChanged);
			// 
			// m_cXvalueOfGrpCmbBx
			// 
			this.m_cXvalueOfGrpCmbBx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cXvalueOfGrpCmbBx.Enabled = false;
			this.m_cXvalueOfGrpCmbBx.Location = new System.Drawing.Point(144, 96);
			this.m_cXvalueOfGrpCmbBx.Name = "m_cXvalueOfGrpCmbBx";
			this.m_cXvalueOfGrpCmbBx.Size = new System.Drawing.Size(176, 21);
			this.m_cXvalueOfGrpCmbBx.TabIndex = 9;
			this.m_cXvalueOfGrpCmbBx.SelectedValueChanged += new System.EventHandler(this.m_cXvalueOfGrpCmbBx_SelectedValueChanged);
			// 
			// m_cXtimeStampCmbBx
			// 
			this.m_cXtimeStampCmbBx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cXtimeStampCmbBx.Enabled = false;
			this.m_cXtimeStampCmbBx.Items.AddRange(new object[] {
				"Absolute",
				"Previous"});
			this.m_cXtimeStampCmbBx.Location = new System.Drawing.Point(144, 64);
			this.m_cXtimeStampCmbBx.Name = "m_cXtimeStampCmbBx";
			this.m_cXtimeStampCmbBx.Size = new System.Drawing.Size(176, 21);
			this.m_cXtimeStampCmbBx.TabIndex = 7;
			this.m_cXtimeStampCmbBx.SelectedValueChanged += new System.EventHandler(this.m_cXtimeStampCmbBx_SelectedValueChanged);
			// 
			// m_cXvalueOfGrpRdBtn
			// 
			this.m_cXvalueOfGrpRdBtn.Location = new System.Drawing.Point(24, 96);
			this.m_cXvalueOfGrpRdBtn.Name = "m_cXvalueOfGrpRdBtn";
			this.m_cXvalueOfGrpRdBtn.Size = new System.Drawing.Size(104, 16);
			this.m_cXvalueOfGrpRdBtn.TabIndex = 8;
			this.m_cXvalueOfGrpRdBtn.Text = "Value of Group";
			this.m_cXvalueOfGrpRdBtn.CheckedChanged += new System.EventHandler(this.m_cXvalueOfGrpRdBtn_CheckedChanged);
			// 
			// m_cXtimeStampRdBtn
			// 
			this.m_cXtimeStampRdBtn.Location = new System.Drawing.Point(24, 67);
			this.m_cXtimeStampRdBtn.Name = "m_cXtimeStampRdBtn";
			this.m_cXtimeStampRdBtn.Size = new System.Drawing.Size(88, 16);
			this.m_cXtimeStampRdBtn.TabIndex = 6;
			this.m_cXtimeStampRdBtn.Text = "Timestamp";
			this.m_cXtimeStampRdBtn.CheckedChanged += new System.EventHandler(this.m_cXtimeStampRdBtn_CheckedChanged);
			// 
			// m_cXrowLineRdBtn
			// 
			this.m_cXrowLineRdBtn.Location = new System.Drawing.Point(24, 42);
			this.m_cXrowLineRdBtn.Name = "m_cXrowLineRdBtn";
			this.m_cXrowLineRdBtn.Size = new System.Drawing.Size(120, 16);
			this.m_cXrowLineRdBtn.TabIndex = 5;
			this.m_cXrowLineRdBtn.Text = "Row Number";
			// 
			// m_cXsampleNumRdBtn
			// 
			this.m_cXsampleNumRdBtn.Checked = true;
			this.m_cXsampleNumRdBtn.Location = new System.Drawing.Point(24, 16);
			this.m_cXsampleNumRdBtn.Name = "m_cXsampleNumRdBtn";
			this.m_cXsampleNumRdBtn.Size = new System.Drawing.Size(104, 16);
			this.m_cXsampleNumRdBtn.TabIndex = 3;
			this.m_cXsampleNumRdBtn.TabStop = true;
			this.m_cXsampleNumRdBtn.Text = "Sample Number";
			this.m_cXsampleNumRdBtn.CheckedChanged += new System.EventHandler(this.m_cXsampleNumRdBtn_CheckedChanged);
			// 
			// m_cAxisTypeLbl
			// 
			this.m_cAxisTypeLbl.Location = new System.Drawing.Point(158, 11);
			this.m_cAxisTypeLbl.Name = "m_cAxisTypeLbl";
			this.m_cAxisTypeLbl.Size = new System.Drawing.Size(199, 16);
			this.m_cAxisTypeLbl.TabIndex = 0;
			this.m_cAxisTypeLbl.Text = "Select both X-Axis and Y-Axis Type for ";
			this.m_cAxisTypeLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_cYaxisGrpBx
			// 
			this.m_cYaxisGrpBx.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.m_cYvalueOfGrpRdBtn,
																						this.m_cYtimeStampRdBtn,
																						this.m_cYrowLineNumRdBtn,
																						this.m_cYsampleNumRdBtn,
																						this.m_cYtimeStampCmbBx,
																						this.m_cYvalueOfGrpCmbBx,
																						this.m_cYSampleNumberCmbBx});
			this.m_cYaxisGrpBx.Location = new System.Drawing.Point(160, 171);
			this.m_cYaxisGrpBx.Name = "m_cYaxisGrpBx";
			this.m_cYaxisGrpBx.Size = new System.Drawing.Size(328, 128);
			this.m_cYaxisGrpBx.TabIndex = 10;
			this.m_cYaxisGrpBx.TabStop = false;
			this.m_cYaxisGrpBx.Text = " Y-Axis Type";
			// 
			// m_cYvalueOfGrpRdBtn
			// 
			this.m_cYvalueOfGrpRdBtn.Checked = true;
			this.m_cYvalueOfGrpRdBtn.Location = new System.Drawing.Point(24, 96);
			this.m_cYvalueOfGrpRdBtn.Name = "m_cYvalueOfGrpRdBtn";
			this.m_cYvalueOfGrpRdBtn.Size = new System.Drawing.Size(104, 16);
			this.m_cYvalueOfGrpRdBtn.TabIndex = 16;
			this.m_cYvalueOfGrpRdBtn.TabStop = true;
			this.m_cYvalueOfGrpRdBtn.Text = "Value of Group";
			this.m_cYvalueOfGrpRdBtn.CheckedChanged += new System.EventHandler(this.m_cYvalueOfGrpRdBtn_CheckedChanged);
			// 
			// m_cYtimeStampRdBtn
			// 
			this.m_cYtimeStampRdBtn.Location = new System.Drawing.Point(24, 68);
			this.m_cYtimeStampRdBtn.Name = "m_cYtimeStampRdBtn";
			this.m_cYtimeStampRdBtn.Size = new System.Drawing.Size(88, 16);
			this.m_cYtimeStampRdBtn.TabIndex = 14;
			this.m_cYtimeStampRdBtn.Text = "Timestamp";
			this.m_cYtimeStampRdBtn.CheckedChanged += new System.EventHandler(this.m_cYtimeStampRdBtn_CheckedChanged);
			// 
			// m_cYrowLineNumRdBtn
			// 
			this.m_cYrowLineNumRdBtn.Location = new System.Drawing.Point(24, 43);
			this.m_cYrowLineNumRdBtn.Name = "m_cYrowLineNumRdBtn";
			this.m_cYrowLineNumRdBtn.Size = new System.Drawing.Size(120, 16);
			this.m_cYrowLineNumRdBtn.TabIndex = 13;
			this.m_cYrowLineNumRdBtn.Text = "Row Number";
			// 
			// m_cYsampleNumRdBtn
			// 
			this.m_cYsampleNumRdBtn.Location = new System.Drawing.Point(24, 18);
			this.m_cYsampleNumRdBtn.Name = "m_cYsampleNumRdBtn";
			this.m_cYsampleNumRdBtn.Size = new System.Drawing.Size(104, 16);
			this.m_cYsampleNumRdBtn.TabIndex = 11;
			this.m_cYsampleNumRdBtn.Text = "Sample Number";
			this.m_cYsampleNumRdBtn.CheckedChanged += new System.EventHandler(this.m_cYsampleNumRdBtn_CheckedChanged);
			// 
			// m_cYtimeStampCmbBx
			// 
			this.m_cYtimeStampCmbBx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cYtimeStampCmbBx.Enabled = false;
			this.m_cYtimeStampCmbBx.Items.AddRange(new object[] {
				"Absolute",
				"Previous"});
			this.m_cYtimeStampCmbBx.Location = new System.Drawing.Point(144, 64);
			this.m_cYtimeStampCmbBx.Name = "m_cYtimeStampCmbBx";
			this.m_cYtimeStampCmbBx.Size = new System.Drawing.Size(176, 21);
			this.m_cYtimeStampCmbBx.TabIndex = 15;
			this.m_cYtimeStampCmbBx.SelectedValueChanged += new System.EventHandler(this.m_cYtimeStampCmbBx_SelectedValueChanged);
			// 
			// m_cYvalueOfGrpCmbBx
			// 
			this.m_cYvalueOfGrpCmbBx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cYvalueOfGrpCmbBx.Location = new System.Drawing.Point(144, 96);
			this.m_cYvalueOfGrpCmbBx.Name = "m_cYvalueOfGrpCmbBx";
			this.m_cYvalueOfGrpCmbBx.Size = new System.Drawing.Size(176, 21);
			this.m_cYvalueOfGrpCmbBx.TabIndex = 17;
			this.m_cYvalueOfGrpCmbBx.SelectedValueChanged += new System.EventHandler(this.m_cYvalueOfGrpCmbBx_SelectedValueChanged);
			// 
			// m_cYSampleNumberCmbBx
			// 
			this.m_cYSampleNumberCmbBx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cYSampleNumberCmbBx.Enabled = false;
			this.m_cYSampleNumberCmbBx.Items.AddRange(new object[] {
				"Begin",
				"Trigger",
				"End"});
			this.m_cYSampleNumberCmbBx.Location = new System.Drawing.Point(144, 16);
			this.m_cYSampleNumberCmbBx.Name = "m_cYSampleNumberCmbBx";
			this.m_cYSampleNumberCmbBx.Size = new System.Drawing.Size(176, 21);
			this.m_cYSampleNumberCmbBx.TabIndex = 12;
			this.m_cYSampleNumberCmbBx.SelectedValueChanged += new System.EventHandler(this.m_cYSampleNumberCmbBx_SelectedValueChanged);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(128, 290);
			this.pictureBox1.TabIndex = 14;
			this.pictureBox1.TabStop = false;
            // 
            // m_cXAxisLabelValue
            // 
            this.m_cXAxisLabelValue.Location = new System.Drawing.Point(359, 11);
            this.m_cXAxisLabelValue.Name = "m_cXAxisLabelValue";
            this.m_cXAxisLabelValue.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_cXAxisLabelValue.Size = new System.Drawing.Size(132, 16);
            this.m_cXAxisLabelValue.TabIndex = 1;
            this.m_cXAxisLabelValue.Text = "label";
            this.m_cXAxisLabelValue.MouseHover += new System.EventHandler(this.m_cXAxisLabelValue_MouseHover);
            // 
			// GwAxisTypePage
			// 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.m_cXAxisLabelValue,
                                                                          this.pictureBox1,
																		  this.m_cXaxisGrpBx,
																		  this.m_cAxisTypeLbl,
																		  this.m_cYaxisGrpBx});
			this.Name = "GwAxisTypePage";
			this.m_cXaxisGrpBx.ResumeLayout(false);
			this.m_cYaxisGrpBx.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void m_cXvalueOfGrpCmbBx_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// Takes the combo text as shown, which may include a filter prefix such as "F1: ".
			this.SelectedXAxisGroup = m_cXvalueOfGrpCmbBx.SelectedItem.ToString();
			// Fetches the group list again using the stored file path, so an update method must
			// have run first.
			m_aXGroupList = GraphWindow.Model.GwInstrumentManager.GetGwInstrumentManager().GetGroupList(SelectedDataSource, m_sFilePath);
			if (null != m_aXGroupList)
			{
				if (m_aXGroupList.Count > 0)
				{
					for (int intCnt = 0; intCnt < m_aXGroupList.Count; intCnt++)
					{
						CommLib.Model.CmChannelGroup objChannelGroup = (CommLib.Model.CmChannelGroup)m_aXGroupList[intCnt];
						// Example: "F1: Temp" ends with ": Temp", so SelectedXAxisGroup becomes
						// "Temp"; an unprefixed "Temp" matches directly. Later iterations compare
						// against the already stripped name.
						if (SelectedXAxisGroup == objChannelGroup.GroupName || SelectedXAxisGroup.EndsWith(": " + objChannelGroup.GroupName))
							SelectedXAxisGroup = objChannelGroup.GroupName;
					}
				}
			}

		}

		private void m_cYvalueOfGrpCmbBx_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// Same prefix stripping as the X handler, using the Y list and property.
			this.SelectedYAxisGroup = m_cYvalueOfGrpCmbBx.SelectedItem.ToString();
			m_aYGroupList = GraphWindow.Model.GwInstrumentManager.GetGwInstrumentManager().GetGroupList(SelectedDataSource, m_sFilePath);
			if (null != m_aYGroupList)
			{
				if (m_aYGroupList.Count > 0)
				{
					for (int intCnt = 0; intCnt < m_aYGroupList.Count; intCnt++)
					{
						CommLib.Model.CmChannelGroup objChannelGroup = (CommLib.Model.CmChannelGroup)m_aYGroupList[intCnt];
						if (SelectedYAxisGroup == objChannelGroup.GroupName || SelectedYAxisGroup.EndsWith(": " + objChannelGroup.GroupName))
							SelectedYAxisGroup = objChannelGroup.GroupName;
					}
				}
			}
		}

		/// <summary>
		/// Stores Begin, Trigger or End as text.
		/// </summary>
		private void m_cXSampleNumberCmbBx_SelectedValueChanged(object sender, System.EventArgs e)
		{
			this.SelectedXAxisSampleNumber = m_cXSampleNumberCmbBx.SelectedItem.ToString();
		}

		private void m_cYSampleNumberCmbBx_SelectedValueChanged(object sender, System.EventArgs e)
		{
			this.SelectedYAxisSampleNumber = m_cYSampleNumberCmbBx.SelectedItem.ToString();
		}

		/// <summary>
		/// Stores Absolute or Previous as text.
		/// </summary>
		private void m_cXtimeStampCmbBx_SelectedValueChanged(object sender, System.EventArgs e)
		{
			this.SelectedXAxisTimeStamp = m_cXtimeStampCmbBx.SelectedItem.ToString();
		}

		private void m_cYtimeStampCmbBx_SelectedValueChanged(object sender, System.EventArgs e)
		{
			this.SelectedYAxisTimeStamp = m_cYtimeStampCmbBx.SelectedItem.ToString();
		}

        private void m_cXAxisLabelValue_MouseHover(object sender, EventArgs e)
        {
			// Passes the stored display string rather than the label text, so the tooltip can show
			// text longer than the label displays.
			DisplayToolTipForLabel(m_cXAxisLabelValue, m_sDisplayLabelValue);

		}

		///<summary> menthod to Display ToolTip.
		///<para>
		///The Method get the size of the string and checkes if the string
		///can be contained in the label if not it displayy tooltip for it.
		///</para>
		///</summary>
		private void DisplayToolTipForLabel(System.Windows.Forms.Label p_objLabel, string p_nDisplayStr)
		{
			System.Windows.Forms.Label cLable=p_objLabel;
			string strDisplayString=p_nDisplayStr;
			SizeF objSize = new SizeF();
            Graphics formGraphics;
			// The form's graphics are used only to measure the string in the label's font.
			// Example: the designer width of 132 gives a tooltip only when the text is wider than
			// 130 pixels.
			formGraphics = this.CreateGraphics();

			// The null test is made on the label's text, but the string that gets measured and
			// shown is the display string.
			if(null!=cLable.Text) 
			{ 
				// A fresh tooltip on every hover means that text which now fits no longer keeps an
				// old tooltip from an earlier, longer string.
				if(null!=this.m_objToolTip)
					m_objToolTip.Dispose();
				m_objToolTip=null;
				m_objToolTip = new ToolTip();
				//Get Lenght of the Current string using measure string 
				objSize = formGraphics.MeasureString(strDisplayString, cLable.Font); 

				//Display the tooltip only if the string does not fit into the label
				if(objSize.Width > cLable.Width - 2) 
				{ 
                    //set the tool tip for the Label control. 
					m_objToolTip.SetToolTip(cLable, strDisplayString); 
				} 
			} 
		}
	}
}
