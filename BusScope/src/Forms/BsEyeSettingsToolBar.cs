/*
 * A toolbar that edits one axis, time or volt, of the current eye display through four up-down
 * controls for minimum, maximum, per-division and offset, each with a label. After construction
 * the caller sets ToolBar and then calls Initialize, which creates the zoom history list that
 * IsEnabled, PerDivIndex and the per-div handler rely on. Enabling copies the axis settings from
 * BsComponentManager.CurrentEyeProperties into m_objCurrentSettings and loads control ranges and
 * texts from BsComponentManager.CurrentEyeData. Each user edit is written back into
 * m_objCurrentSettings and reported through ControlValueChanged, using one reused argument object
 * tagged with the control that changed. Per-div changes push the old value onto a history that
 * SetPreviousZoom pops to undo a zoom.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using BusScope.Model;
using CommLib.Utils; 
using BusScope.Enums;
using BusScope.Events;


namespace BusScope.Forms
{
	/// <summary>
	/// Summary description for BsEyeSettingsToolBar.
	/// </summary>
	public class BsEyeSettingsToolBar : ToolBar
	{
		#region EventHandler Declarations
		
		/// <summary>
		/// Raised with the shared m_objEyeSettingsEventArgs. ControlDefinition names the control
		/// that changed, OffsetChange is set only for offset edits and ZoomCondition only for
		/// per-div changes, so the other fields keep whatever an earlier raise left in them.
		/// </summary>
		public event EventHandler ControlValueChanged = null;

		#endregion

		#region Constants

		/// <summary>
		/// Count of per-div steps built into the per-div control; PerDivChanged treats index 0 and
		/// index NUMBER_OF_ZOOM-1 as the two ends of the zoom range.
		/// </summary>
		private const int NUMBER_OF_ZOOM=4;
		
		#endregion

		#region Members
        
		private System.Windows.Forms.Label m_cSettingsLbl;
		private BsMinMaxUpDownControl m_cMinDmUpDwn;
		private BsMinMaxUpDownControl m_cMaxDmUpDwn;
		private BsPerDivUpDownControl m_cPerDivDmUpDwn;
		private BsMinMaxUpDownControl m_cOffsetDmUpDwn;
		private System.Windows.Forms.Label m_cMinLbl;
		private System.Windows.Forms.Label m_cMaxLbl;
		private System.Windows.Forms.Label m_cPerDivLbl;
		private System.Windows.Forms.Label m_cOffsetLbl;
		/// <summary>
		/// Selects which axis the toolbar edits; it must be set before Initialize, because
		/// Initialize, CreateToolBar and every handler branch on it.
		/// </summary>
		private ToolBarType m_nToolBarType = ToolBarType.TIME;
        /// <summary>
        /// Settings for the selected axis, taken from CurrentEyeProperties each time IsEnabled is
        /// set; the handlers compare control values with it to skip unchanged values and store each
        /// accepted edit in it.
        /// </summary>
        private VisualSettings m_objCurrentSettings;
		/// <summary>
		/// History of earlier per-div values held as boxed decimals, newest last; it is null until
		/// Initialize runs.
		/// </summary>
		private ArrayList m_aPreviousZooms = null;
        /// <summary>
        /// Created once and reused for every ControlValueChanged raise.
        /// </summary>
        private EyeSettingsEventArgs m_objEyeSettingsEventArgs = null;

		#endregion

		#region Constructors

		public BsEyeSettingsToolBar()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
            this.m_objEyeSettingsEventArgs = new EyeSettingsEventArgs();
		
		}
		#endregion

		#region properties
        /// <summary>
        /// Axis selector; reading or setting it has no side effects, so a new value only takes
        /// effect on the next Initialize or IsEnabled.
        /// </summary>
        public ToolBarType ToolBar
        {
            get
            {
                return m_nToolBarType;
            }
            set
            {
                m_nToolBarType = value;
            }
        }

        /// <summary>
        /// Setting it refreshes m_objCurrentSettings for the axis, enables or disables all four
        /// up-downs, then either loads ranges and values and raises a per-div event, or resets the
        /// controls to zero. The zoom history is cleared in both cases.
        /// </summary>
        public bool IsEnabled
        {
            set
            {
                // With no current eye properties, m_objCurrentSettings keeps the object from an
                // earlier call, which is still null if none was ever loaded.
                if( BsComponentManager.CurrentEyeProperties != null )
                {
                    if( m_nToolBarType == ToolBarType.TIME )
                    {
                        m_objCurrentSettings = BsComponentManager.CurrentEyeProperties.TimeSettings; 
                    }
                    else if( m_nToolBarType == ToolBarType.VOLT )
                    {
                        m_objCurrentSettings = BsComponentManager.CurrentEyeProperties.VoltSettings;
                    }
                }
                m_cMinDmUpDwn.Enabled = value;
                m_cMaxDmUpDwn.Enabled = value;
                m_cPerDivDmUpDwn.Enabled = value;
                m_cOffsetDmUpDwn.Enabled = value;
                if( value )
                {
                    SetDataForControls();
                    // Raised after loading so listeners learn which zoom directions are possible
                    // for the per-div index just restored.
                    PerDivChanged();
                }
                if( !value )
                {
                    ClearData();
                }
                // Clearing here keeps an undo from restoring a per-div value that belonged to data
                // shown before this enable or disable.
                this.m_aPreviousZooms.Clear();
            }

        }

        /// <summary>
        /// Clamps the index into 0..3, so -2 becomes 0 and 7 becomes 3, selects it, and records the
        /// change only if the resulting per-div value differs from the stored one.
        /// </summary>
        public int PerDivIndex
        {
            set
            {
                //recompute volt or time... but only if the value is different from that on the control
                if( value < 0 )
                {
                    this.m_cPerDivDmUpDwn.ItemsIndex=0;
                }
                else if( value > 3 )
                {
                    this.m_cPerDivDmUpDwn.ItemsIndex=3;
                }
                else
                {
                    this.m_cPerDivDmUpDwn.ItemsIndex=value;
                }

                // An unchanged value pushes nothing and raises nothing, so selecting the same
                // index again does not grow the history.
                if( this.m_objCurrentSettings.SettingsPerDiv != this.m_cPerDivDmUpDwn.DecimalActualValue )
                {
                    this.m_aPreviousZooms.Add( m_objCurrentSettings.SettingsPerDiv);
                    this.m_objCurrentSettings.SettingsPerDiv = this.m_cPerDivDmUpDwn.DecimalActualValue;
                    PerDivChanged();
                }
            }
        }
		#endregion


		#region methods

        /// <summary>
        /// Loads ranges, step sizes and displayed values for the selected axis. CurrentEyeData must
        /// be non-null because its fields are read without a check. The min control stops one
        /// resolution step below the data maximum and the max control starts one step above the
        /// data minimum, which keeps the two at least one step apart.
        /// </summary>
        public void SetDataForControls()
        {
            //assumption -the eye data will contain the required information
            BsEyeData EyeData = BsComponentManager.CurrentEyeData;
            if( m_nToolBarType == ToolBarType.TIME )
            {
                m_cMinDmUpDwn.Minimum = EyeData.MinTime;
                m_cMinDmUpDwn.Maximum = EyeData.MaxTime - EyeData.HorzResolution;
                m_cMinDmUpDwn.Resolution = EyeData.HorzResolution;
                m_cMaxDmUpDwn.Minimum = EyeData.MinTime + EyeData.HorzResolution;
                m_cMaxDmUpDwn.Maximum = EyeData.MaxTime;
                m_cMaxDmUpDwn.Resolution = EyeData.HorzResolution;
                m_cPerDivDmUpDwn.Maximum = EyeData.HorzResolution * 50;
                // Derived from the maximum just set, so the order matters: a horizontal resolution
                // of 2 gives a maximum of 100 and a minimum of 12.5.
                m_cPerDivDmUpDwn.Minimum = m_cPerDivDmUpDwn.Maximum / 8;
                this.m_cPerDivDmUpDwn.NumberofZoom = NUMBER_OF_ZOOM;
                // Items are built only after the range and zoom count are set, and FindString
                // below relies on them.
                this.m_cPerDivDmUpDwn.SetItems();
                // Offset may move a full row either way: 100 samples per row at a resolution of
                // 0.01 gives a range of -1 to 1.
                m_cOffsetDmUpDwn.Maximum = (decimal) EyeData.SamplesPerRow * EyeData.HorzResolution;
                m_cOffsetDmUpDwn.Minimum = -(decimal) EyeData.SamplesPerRow * EyeData.HorzResolution;
                m_cOffsetDmUpDwn.Resolution = EyeData.HorzResolution;
                m_cMinDmUpDwn.Text = (HelperFunctions.ConvertToDisplayString( m_objCurrentSettings.SettingsMin))+"s";
                m_cMaxDmUpDwn.Text = (HelperFunctions.ConvertToDisplayString( m_objCurrentSettings.SettingsMax))+"s";
                // The stored per-div value is looked up among the freshly built items to choose
                // the index to show.
                m_cPerDivDmUpDwn.ItemsIndex = m_cPerDivDmUpDwn.FindString(m_objCurrentSettings.SettingsPerDiv);
                m_cOffsetDmUpDwn.Text = (HelperFunctions.ConvertToDisplayString( m_objCurrentSettings.SettingsOffset))+"s";

                // Done after all Text assignments so each control's PreviousData holds the text it
                // now shows.
                m_cMinDmUpDwn.PreviousData = m_cMinDmUpDwn.Text;
                m_cMaxDmUpDwn.PreviousData = m_cMaxDmUpDwn.Text;
                m_cPerDivDmUpDwn.PreviousData = m_cPerDivDmUpDwn.Text;
                m_cOffsetDmUpDwn.PreviousData = m_cOffsetDmUpDwn.Text;
            }

            // Mirrors the time branch, using the vertical resolution, SamplesPerCol for the offset
            // range and a "V" suffix.
            if( m_nToolBarType == ToolBarType.VOLT )
            {

                m_cMinDmUpDwn.Maximum = EyeData.MaxVolt - EyeData.VertResolution;
                m_cMinDmUpDwn.Minimum = EyeData.MinVolt;
                m_cMinDmUpDwn.Resolution = EyeData.VertResolution;
                m_cMaxDmUpDwn.Maximum = EyeData.MaxVolt;
                m_cMaxDmUpDwn.Minimum = EyeData.MinVolt + EyeData.VertResolution;
                m_cMaxDmUpDwn.Resolution = EyeData.VertResolution;
                m_cPerDivDmUpDwn.Maximum = EyeData.VertResolution * 50;
                m_cPerDivDmUpDwn.Minimum = m_cPerDivDmUpDwn.Maximum / 8;
                this.m_cPerDivDmUpDwn.NumberofZoom = NUMBER_OF_ZOOM;
                this.m_cPerDivDmUpDwn.SetItems();
                m_cOffsetDmUpDwn.Maximum = (decimal) EyeData.SamplesPerCol * EyeData.VertResolution;
                m_cOffsetDmUpDwn.Minimum = -(decimal) EyeData.SamplesPerCol * EyeData.VertResolution;
                m_cOffsetDmUpDwn.Resolution = EyeData.VertResolution;
                m_cMinDmUpDwn.Text = (HelperFunctions.ConvertToDisplayString( m_objCurrentSettings.SettingsMin))+"V";
                m_cMaxDmUpDwn.Text = (HelperFunctions.ConvertToDisplayString( m_objCurrentSettings.SettingsMax))+"V";
                m_cPerDivDmUpDwn.ItemsIndex = m_cPerDivDmUpDwn.FindString(m_objCurrentSettings.SettingsPerDiv);
                m_cOffsetDmUpDwn.Text = (HelperFunctions.ConvertToDisplayString( m_objCurrentSettings.SettingsOffset))+"V";

                m_cMinDmUpDwn.PreviousData = m_cMinDmUpDwn.Text;
                m_cMaxDmUpDwn.PreviousData = m_cMaxDmUpDwn.Text;
                m_cPerDivDmUpDwn.PreviousData = m_cPerDivDmUpDwn.Text;
                m_cOffsetDmUpDwn.PreviousData = m_cOffsetDmUpDwn.Text;
                
            }

        }
		/// <summary>
		/// Disposes only the four up-down controls; the labels and the toolbar itself are left
		/// alone.
		/// </summary>
		public void DisposeToolBar()
		{
			this.m_cMinDmUpDwn.Dispose();
			this.m_cMaxDmUpDwn.Dispose();
			this.m_cOffsetDmUpDwn.Dispose();
            this.m_cPerDivDmUpDwn.Dispose();
		}

        /// <summary>
        /// Order matters: the label text is set first, then the history list is created, then the
        /// control types, and last the enabled state, whose setter uses the history list.
        /// </summary>
        public void Initialize()
        {
            CreateToolBar();
            this.m_aPreviousZooms = new ArrayList();
            // ControlType is copied into the up-downs only for TIME or VOLT; any other toolbar
            // type leaves them unset.
            if( m_nToolBarType == ToolBarType.TIME )
            {
                m_cMinDmUpDwn.ControlType = m_nToolBarType;
                m_cMaxDmUpDwn.ControlType = m_nToolBarType;
                m_cPerDivDmUpDwn.ControlType = m_nToolBarType;
                m_cOffsetDmUpDwn.ControlType = m_nToolBarType;
            }
            else if( m_nToolBarType == ToolBarType.VOLT )
            {
                m_cMinDmUpDwn.ControlType = m_nToolBarType;
                m_cMaxDmUpDwn.ControlType = m_nToolBarType;
                m_cPerDivDmUpDwn.ControlType = m_nToolBarType;
                m_cOffsetDmUpDwn.ControlType = m_nToolBarType;
            }
            // The toolbar is enabled only when eye data exists and reports HasData; otherwise the
            // controls are cleared.
            if( BsComponentManager.CurrentEyeData == null )
            {
                IsEnabled = false;
            }
            else
            {
                IsEnabled = BsComponentManager.CurrentEyeData.HasData;
            }
            m_aPreviousZooms.Clear();
        }
        
		/// <summary>
		/// Handle focus problem with MinMaxUpDown control
		/// </summary>
		public void IncrementPerDiv( bool p_bIncrement )
		{
			// True steps the per-div control up and false steps it down, as if its arrow button
			// had been pressed.
			if( p_bIncrement )
			{
				m_cPerDivDmUpDwn.UpButton();
				return;
			}
			m_cPerDivDmUpDwn.DownButton();
		}


		/// <summary>
		/// Check if one of the control has focus
		/// Checks the flag of each controls - focus flag of child controls always display false
		/// </summary>
		/// <returns>TRUE - in focus</returns>
		public bool IsInFocus
		{
			get
			{
				// The existing summary notes why each control's flag is read on its own; the
				// result is true if any of the four reports focus.
				bool l_bMinDmUpDown = m_cMinDmUpDwn.Focused;
				bool l_bMaxDmUpDown = m_cMaxDmUpDwn.Focused;
				bool l_bPerDivDmUpDown = m_cPerDivDmUpDwn.Focused;
				bool l_bOffsetDmUpDown = m_cOffsetDmUpDwn.Focused;

				return l_bMinDmUpDown || l_bMaxDmUpDown || l_bPerDivDmUpDown|| l_bOffsetDmUpDown ;
			}
		}
		#endregion

		#region Private Methods
        
		/// <summary>
		/// Resets each control's minimum to 0 and shows a zero value with the axis unit; maximums,
		/// resolutions and per-div items are left as they were.
		/// </summary>
		private void ClearData()
		{
			if( m_nToolBarType == ToolBarType.TIME )
			{
				m_cMinDmUpDwn.Minimum = 0;
				m_cMinDmUpDwn.Text = "0s";
				m_cMaxDmUpDwn.Minimum = 0;
				m_cMaxDmUpDwn.Text = "0s";
				m_cPerDivDmUpDwn.Minimum = 0;
				m_cPerDivDmUpDwn.Text = "0s";
				m_cOffsetDmUpDwn.Minimum = 0;
				m_cOffsetDmUpDwn.Text = "0s";
			}		
			if( m_nToolBarType == ToolBarType.VOLT )
			{
				m_cMinDmUpDwn.Minimum = 0;
				m_cMinDmUpDwn.Text = "0V";
				m_cMaxDmUpDwn.Minimum = 0;
				m_cMaxDmUpDwn.Text = "0V";
				m_cPerDivDmUpDwn.Minimum = 0;
				m_cPerDivDmUpDwn.Text = "0V";
				m_cOffsetDmUpDwn.Minimum = 0;
				m_cOffsetDmUpDwn.Text = "0V";
			}		
		}

        /// <summary>
        /// Undoes the most recent per-div change. Returns false when the history is empty or the
        /// saved value is not among the current items; in that case the entry stays and nothing
        /// changes. Otherwise it restores and removes the entry, stores the value, raises the
        /// per-div event, and returns true only if more entries remain. With history [2, 5], the
        /// first call restores 5 and returns true, and the second restores 2 and returns false.
        /// </summary>
        public bool SetPreviousZoom()
        {            
            int PY_SetIndex=-1;
            if( this.m_aPreviousZooms.Count == 0 )
            {
                return false;
            }
            // The newest entry is unboxed and looked up among the current items; a negative index
            // is treated as not found.
            PY_SetIndex=this.m_cPerDivDmUpDwn.GetItemsIndex((decimal)this.m_aPreviousZooms[this.m_aPreviousZooms.Count-1]);
            if( PY_SetIndex < 0 )
            {
                return false;
            }
            this.m_cPerDivDmUpDwn.ItemsIndex = PY_SetIndex;
            this.m_aPreviousZooms.RemoveAt(this.m_aPreviousZooms.Count-1);
            this.m_objCurrentSettings.SettingsPerDiv=this.m_cPerDivDmUpDwn.DecimalActualValue;
            PerDivChanged();
            if( this.m_aPreviousZooms.Count == 0 )
            {
                return false;
            }
            return true;
        }

		/// <summary>
		/// Sets the heading label for the axis; any other type keeps the designer text.
		/// </summary>
		public void CreateToolBar()
		{
			switch( m_nToolBarType )
			{
				case ToolBarType.TIME:
					m_cSettingsLbl.Text = " Display Time Range:";
					break;
				case ToolBarType.VOLT:
					m_cSettingsLbl.Text = " Display Volt Range:";
					break;
			}
		}
		#endregion

		#region WindowsFormDesigner generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.CreateToolBarControls();
		}

		/// <summary>
		/// Builds the labels and up-downs at fixed pixel positions in one row and hooks each
		/// up-down's change and KeyDown events to the handlers below.
		/// </summary>
		private void CreateToolBarControls()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BsMainWindowForm));

			m_cSettingsLbl = new System.Windows.Forms.Label();
			m_cMinDmUpDwn = new BusScope.Forms.BsMinMaxUpDownControl();
			m_cMaxDmUpDwn = new BusScope.Forms.BsMinMaxUpDownControl();
			m_cPerDivDmUpDwn = new BusScope.Forms.BsPerDivUpDownControl();
			m_cOffsetDmUpDwn = new BusScope.Forms.BsMinMaxUpDownControl();
			m_cMinLbl = new System.Windows.Forms.Label();
			m_cMaxLbl = new System.Windows.Forms.Label();
			m_cPerDivLbl = new System.Windows.Forms.Label();
			m_cOffsetLbl = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			// m_cSettingsLbl
			//
			m_cSettingsLbl.Location = new System.Drawing.Point(0, 0);
			m_cSettingsLbl.Name = "m_cSettingsLbl";
			m_cSettingsLbl.Size = new System.Drawing.Size(120, 16);
			m_cSettingsLbl.Text = "Time Settings:";
			//
			// m_cMinDmUpDwn
			//
			m_cMinDmUpDwn.Location = new System.Drawing.Point(152, 8);
			m_cMinDmUpDwn.Name = "m_cMinDmUpDwn";
			m_cMinDmUpDwn.Size = new System.Drawing.Size(70, 20);
			m_cMinDmUpDwn.TabIndex = 4;
			m_cMinDmUpDwn.Wrap=false;
			m_cMinDmUpDwn.BsMinMaxUpDownChanged += new EventHandler(this.MinDmUpDwn_Changed);
			m_cMinDmUpDwn.KeyDown += new KeyEventHandler(this.MinDmUpDown_KeyDown);
			//
			// m_cMaxDmUpDwn
			//
			m_cMaxDmUpDwn.Location = new System.Drawing.Point(270, 8);
			m_cMaxDmUpDwn.Name = "m_cMaxDmUpDwn";
			m_cMaxDmUpDwn.Size = new System.Drawing.Size(70, 20);
			m_cMaxDmUpDwn.TabIndex = 5;
			m_cMaxDmUpDwn.Wrap=false;
			m_cMaxDmUpDwn.BsMinMaxUpDownChanged += new EventHandler(this.MaxDmUpDwn_Changed);
			m_cMaxDmUpDwn.KeyDown += new KeyEventHandler(this.MaxDmUpDown_KeyDown);
			//
			// m_cPerDivDmUpDwn
			//
			m_cPerDivDmUpDwn.Location = new System.Drawing.Point(408, 8);
			m_cPerDivDmUpDwn.Name = "m_cPerDivDmUpDwn";
			m_cPerDivDmUpDwn.Size = new System.Drawing.Size(70, 20);
			m_cPerDivDmUpDwn.TabIndex = 6;
			m_cPerDivDmUpDwn.Wrap=false;
			m_cPerDivDmUpDwn.BsPerDivUpDownChanged += new EventHandler(this.PerDivDmUpDwn_Changed);
			m_cPerDivDmUpDwn.KeyDown += new KeyEventHandler(this.PerDivDmUpDown_KeyDown);
			//
			// m_cOffsetDmUpDwn
			//
			m_cOffsetDmUpDwn.Location = new System.Drawing.Point(538, 8);
			m_cOffsetDmUpDwn.Name = "m_cOffsetDmUpDwn";
			m_cOffsetDmUpDwn.Size = new System.Drawing.Size(70, 20);
			m_cOffsetDmUpDwn.TabIndex = 7;
			m_cOffsetDmUpDwn.Wrap=false;
			m_cOffsetDmUpDwn.BsMinMaxUpDownChanged += new EventHandler(this.OffsetDmUpDwn_Changed);
			m_cOffsetDmUpDwn.KeyDown += new KeyEventHandler(this.OffsetDmUpDown_KeyDown);
			//
			// m_cMinLbl
			//
			m_cMinLbl.Location = new System.Drawing.Point(120, 10);
			m_cMinLbl.Name = "m_cMinLbl";
			m_cMinLbl.Size = new System.Drawing.Size(32, 16);
			m_cMinLbl.Text = "Min:";
			//
			// m_cMaxLbl
			//
			m_cMaxLbl.Location = new System.Drawing.Point(236, 10);
			m_cMaxLbl.Name = "m_cMaxLbl";
			m_cMaxLbl.Size = new System.Drawing.Size(32, 16);
			m_cMaxLbl.Text = "Max:";
			//
			// m_cPerDivLbl
			//
			m_cPerDivLbl.Location = new System.Drawing.Point(354, 10);
			m_cPerDivLbl.Name = "m_cPerDivLbl";
			m_cPerDivLbl.Size = new System.Drawing.Size(48, 16);
			m_cPerDivLbl.Text = "Per Div:";
			//
			// m_cOffsetLbl
			//
			m_cOffsetLbl.Location = new System.Drawing.Point(492, 10);
			m_cOffsetLbl.Name = "m_cOffsetLbl";
			m_cOffsetLbl.Size = new System.Drawing.Size(40, 16);
			m_cOffsetLbl.Text = "Offset:";
			// Add controls to the toolbar. Controls are added from left to right, top to bottom.
			this.Controls.Add(m_cSettingsLbl);
			this.Controls.Add(m_cMinLbl);
			this.Controls.Add(m_cMinDmUpDwn);
			this.Controls.Add(m_cMaxLbl);
			this.Controls.Add(m_cMaxDmUpDwn);
			this.Controls.Add(m_cPerDivLbl);
			this.Controls.Add(m_cPerDivDmUpDwn);
			this.Controls.Add(m_cOffsetLbl);
			this.Controls.Add(m_cOffsetDmUpDwn);
			this.ResumeLayout();
		}
		/// <summary>
		/// Acts only when eye data exists and the value really changed. It stores the new minimum
		/// and raises the max control's floor one resolution step above it, so with a minimum of
		/// 1.0 and a resolution of 0.1 the maximum cannot go below 1.1.
		/// </summary>
		private void MinDmUpDwn_Changed(object sender, EventArgs e)
		{
            BsEyeData EyeData = BsComponentManager.CurrentEyeData;
			if( EyeData != null && m_objCurrentSettings.SettingsMin != m_cMinDmUpDwn.DecimalActualValue )
			{	
				m_objCurrentSettings.SettingsMin = m_cMinDmUpDwn.DecimalActualValue;
				if( m_nToolBarType == ToolBarType.TIME )
				{
					m_cMaxDmUpDwn.Minimum = m_objCurrentSettings.SettingsMin + EyeData.HorzResolution;
				}
				else 
				{
					m_cMaxDmUpDwn.Minimum = m_objCurrentSettings.SettingsMin + EyeData.VertResolution;
				}
                // The event is raised only after the settings and the opposite bound are updated,
                // so listeners see consistent values.
                if( ControlValueChanged != null )
                {
                    this.m_objEyeSettingsEventArgs.ControlDefinition = ControlType.MIN;
                    ControlValueChanged(this, this.m_objEyeSettingsEventArgs);
                }
			}
		}

		/// <summary>
		/// The counterpart of the minimum handler: it lowers the min control's ceiling to one
		/// resolution step below the new maximum, so a maximum of 2.0 at a resolution of 0.1 caps
		/// the minimum at 1.9.
		/// </summary>
		private void MaxDmUpDwn_Changed(object sender, EventArgs e)
		{
            BsEyeData EyeData = BsComponentManager.CurrentEyeData;
            if( EyeData != null && m_objCurrentSettings.SettingsMax != m_cMaxDmUpDwn.DecimalActualValue )
			{
				m_objCurrentSettings.SettingsMax = m_cMaxDmUpDwn.DecimalActualValue;
				if( m_nToolBarType == ToolBarType.TIME )
				{
					m_cMinDmUpDwn.Maximum = m_objCurrentSettings.SettingsMax - EyeData.HorzResolution;
				}
				else 
				{
					m_cMinDmUpDwn.Maximum = m_objCurrentSettings.SettingsMax - EyeData.VertResolution;
				}
                if( ControlValueChanged != null )
                {
                    this.m_objEyeSettingsEventArgs.ControlDefinition = ControlType.MAX;
                    ControlValueChanged(this, this.m_objEyeSettingsEventArgs);
                }
			}
		}

		/// <summary>
		/// Pushes the old per-div value onto the history before storing the new one, which lets
		/// SetPreviousZoom step back; unlike the min and max handlers it does not check for eye
		/// data.
		/// </summary>
		private void PerDivDmUpDwn_Changed(object sender, EventArgs e)
		{
			if( m_objCurrentSettings.SettingsPerDiv != m_cPerDivDmUpDwn.DecimalActualValue )
			{
                this.m_aPreviousZooms.Add(m_objCurrentSettings.SettingsPerDiv);
                this.m_objCurrentSettings.SettingsPerDiv=this.m_cPerDivDmUpDwn.DecimalActualValue;
                PerDivChanged();
			}
		}


		/// <summary>
		/// Reports the signed change as well as storing the new offset: going from 0.2 to 0.5 sends
		/// an OffsetChange of 0.3.
		/// </summary>
		private void OffsetDmUpDwn_Changed(object sender, EventArgs e)
		{
            if( this.m_objCurrentSettings.SettingsOffset != this.m_cOffsetDmUpDwn.DecimalActualValue )
            {
			    // The difference must be taken before the stored offset is overwritten on the next
			    // line.
			    decimal OffsetChanged = m_cOffsetDmUpDwn.DecimalActualValue - m_objCurrentSettings.SettingsOffset;
			    m_objCurrentSettings.SettingsOffset = m_cOffsetDmUpDwn.DecimalActualValue;
                if( ControlValueChanged != null )
                {
                    this.m_objEyeSettingsEventArgs.ControlDefinition = ControlType.OFFSET;
                    this.m_objEyeSettingsEventArgs.OffsetChange=OffsetChanged;
                    ControlValueChanged(this, this.m_objEyeSettingsEventArgs);
                }
            }
		}


        private void MinDmUpDown_KeyDown(object sender, KeyEventArgs e)
        {
            
            KeyFunctionalities(e,ControlType.MIN);            
        }

        private void MaxDmUpDown_KeyDown(object sender, KeyEventArgs e)
        {
             KeyFunctionalities(e,ControlType.MAX);
        }

        private void PerDivDmUpDown_KeyDown(object sender, KeyEventArgs e)
        {            
            KeyFunctionalities(e,ControlType.PERDIV);
        }


        private void OffsetDmUpDown_KeyDown(object sender, KeyEventArgs e)
        {
            KeyFunctionalities(e,ControlType.OFFSET);
        }

        /// <summary>
        /// A plain Tab moves focus forward in a loop: min, max, per-div, offset and back to min.
        /// KeyData includes modifiers, so Shift+Tab does not match Keys.Tab and is not handled
        /// here.
        /// </summary>
        private void KeyFunctionalities(KeyEventArgs p_obje,ControlType p_objControlType)
        {
            if( p_objControlType==ControlType.MIN)
            {
                if(((Keys)p_obje.KeyData)==Keys.Tab)
                {
                    this.m_cMaxDmUpDwn.Select();
                }
            }
            else if( p_objControlType==ControlType.MAX)
            {
                if(((Keys)p_obje.KeyData)==Keys.Tab)
                {
                    this.m_cPerDivDmUpDwn.Select();
                }
            }
            else if( p_objControlType==ControlType.PERDIV)
            {
                if(((Keys)p_obje.KeyData)==Keys.Tab)
                {
                    this.m_cOffsetDmUpDwn.Select();
                }
            }
            else if( p_objControlType==ControlType.OFFSET)
            {
                if(((Keys)p_obje.KeyData)==Keys.Tab)
                {
                    this.m_cMinDmUpDwn.Select();
                }
            }
        }
		#endregion
        
        /// <summary>
        /// Does nothing without subscribers. Otherwise it tells listeners which zoom direction is
        /// exhausted: index 0 disables zoom out, index NUMBER_OF_ZOOM-1 (3) disables zoom in, and
        /// any index in between disables neither.
        /// </summary>
        public void PerDivChanged()
        {
            if( ControlValueChanged != null )
            {
                ZoomDisableCondition PY_Condition=ZoomDisableCondition.NO_DISABLE;
                if( this.m_cPerDivDmUpDwn.ItemsIndex == 0 )
                {
                    PY_Condition=ZoomDisableCondition.DISABLE_ZOOM_OUT;
                }
                else if(this.m_cPerDivDmUpDwn.ItemsIndex== NUMBER_OF_ZOOM-1)
                {
                    PY_Condition = ZoomDisableCondition.DISABLE_ZOOM_IN;
                }
                else
                {
                    PY_Condition = ZoomDisableCondition.NO_DISABLE;
                }
                this.m_objEyeSettingsEventArgs.ControlDefinition = ControlType.PERDIV;
                this.m_objEyeSettingsEventArgs.ZoomCondition = PY_Condition;
                ControlValueChanged(this,this.m_objEyeSettingsEventArgs);
                
            }
        }

	}



}
