/*
 * Provides a tab page where the user picks a clock channel and an optional qualifier channel, each
 * from one physical module, and writes those picks into the selected setup's ClockSetup. The
 * caller sets SelectedInstrument and SelectedSetup, then calls Initialize, which sizes the lookup
 * tables, fills the module combos and restores the saved mode, module, edges, qualifier flag and
 * display text. Each side can list channels by group (a tree), by probe (hardware names) or by
 * user name. Changing a module or mode combo first rebuilds the visible list, keeping only that
 * module's channels, then reselects the stored hardware name or falls back to a default. The
 * selection handlers turn what is shown into a hardware name, refuse the same channel for clock
 * and qualifier, and store the hardware name, while m_bStartInitialize quiets the messages and
 * conflict checks during Initialize.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using BusScope.Model;
using BusScope.Enums;
namespace BusScope.Dialogs
{
	/// <summary>
	/// Summary description for BsClockSetupPage.
	/// </summary>
	public class BsClockSetupPage : System.Windows.Forms.TabPage
	{
        /********************************
          CONSTANTS 
        ********************************/
        private const string NO_CHANNEL_SELECTED = "< Not selected >";

        /********************************
          DATA MEMBERS
        ********************************/
        private BsClockSetup m_objBsClockSetup = null;

        /// <summary>
        /// Source of the group list, the instrument channels, the user channel names, the merged
        /// module count and the ReadOnly flag. It must be set through SelectedInstrument before
        /// Initialize, because Initialize reads it with no null check.
        /// </summary>
        private BsInstrument m_objSelectedInstrument = null;

        /// <summary>
        /// Setup whose ClockSetup Initialize edits, and whose ModulesSelected flags CheckBoxState
        /// counts before it allows a qualifier.
        /// </summary>
        private BsSetup m_objSelectedSetup = null;

        /// <summary>
        /// Written by UpdateClockSelections for the mode it ends up showing.
        /// ClkSelectionCmbBx_SelectedIndexChanged then copies it into ClockSelection, so a fallback
        /// from group or name mode to probe mode is what gets saved.
        /// </summary>
        private ClockTypeSelection m_nClockTypeSelection = BusScope.Enums.ClockTypeSelection.BY_GROUP;

        private QualTypeSelection m_nQualTypeSelection = BusScope.Enums.QualTypeSelection.BY_GROUP;

        /// <summary>
        /// Maps a module combo index to a physical module index. It is sized to MergedModuleCount,
        /// but AddPhysicalModulesListing fills only one slot per listed module, so the slots past
        /// the last listed module keep 0. IsValidChannel reads it with the current ClkCombo or
        /// QualCombo index.
        /// </summary>
        private int [] m_aModulesArray = null;

        /// <summary>
        /// Holds the last accepted list indexes for the probe and name lists on both sides. When a
        /// new pick collides with the other side's channel, the handlers restore these indexes.
        /// Initialize seeds them from the lists as they stand before they are rebuilt.
        /// </summary>
        private ControlSelectedIndices m_cSelectedIndices;

        /// <summary>
        /// Rebuilt by AddNames for whichever side was last refreshed. The clock and qualifier sides
        /// share it, so it is only valid right after AddNames runs and before AddClockChannels or
        /// AddQualChannels copies it out.
        /// </summary>
        private ArrayList m_aChannelNames = null;

        /// <summary>
        /// Hardware names kept by AddProbes for the side being refreshed. Like the name cache, the
        /// clock and qualifier sides share this single list.
        /// </summary>
        private ArrayList m_aProbeNames = null;

        private ArrayList m_aGroupNames = null;

        /// <summary>
        /// Image strip for the clock edge button. The click handlers treat image 0 as rising and
        /// image 1 as falling, and Initialize casts the saved edge enum straight to an image index.
        /// </summary>
        private System.Windows.Forms.ImageList m_cClkImgLst;

        private System.Windows.Forms.ImageList m_cQualImgLst;

        /// <summary>
        /// Parallel record of every entry AddGroups puts in the clock tree. A header row has empty
        /// names and channel index -1. A channel row holds the hardware name, the "Group[n]" text,
        /// the group index and the position under its header. The array is sized for every group
        /// plus every channel, so the slots past the last filled row keep their default values.
        /// </summary>
        private GroupData[] m_aClockGroupData = null;

        /// <summary>
        /// Same layout as m_aClockGroupData for the qualifier tree, sized the same way in
        /// Initialize.
        /// </summary>
        private GroupData[] m_aQualGroupData = null;

        public System.Windows.Forms.Button m_cClockEdgeBtn;

        public System.Windows.Forms.Button m_cQualEdgeBtn;

        /// <summary>
        /// When unchecked, the qualifier controls are disabled and QualPresent is cleared. Checking
        /// it passes through the checks in CheckBoxState, which can uncheck it again.
        /// </summary>
        public System.Windows.Forms.CheckBox m_cSelectQualChkBx;

        /// <summary>
        /// Lists the physical modules that qualify for the clock. Its index selects an entry in
        /// m_aModulesArray and is saved as ClkPhysicalModuleSelected.
        /// </summary>
        public System.Windows.Forms.ComboBox ClkCombo;

        public System.Windows.Forms.ComboBox QualCombo;

        private System.Windows.Forms.GroupBox Clockgroup;

        private System.Windows.Forms.GroupBox Qualgroup;

        /// <summary>
        /// CName, CGroup and CProbe share one position and size, as do QName, QGroup and QProbe.
        /// UpdateClockSelections and UpdateQualSelections show only the list for the current mode
        /// and hide the other two.
        /// </summary>
        public System.Windows.Forms.ListBox QProbe;

        public System.Windows.Forms.ListBox CProbe;

        public System.Windows.Forms.TreeView QGroup;

        public System.Windows.Forms.TreeView CGroup;

        public System.Windows.Forms.ListBox QName;

        public System.Windows.Forms.ListBox CName;

        /// <summary>
        /// The ONLY container instance for this class.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Index 0 means by group, 1 by probe and 2 by name, following the item order in
        /// AddChannelSelections. Every switch in this class relies on that order, as does the enum
        /// cast in Initialize.
        /// </summary>
        public System.Windows.Forms.ComboBox m_cClkSelectionCmbBx;

        public System.Windows.Forms.ComboBox m_cQualSelectionCmbBx;

        /// <summary>
        /// Borderless read-only text showing the chosen clock channel in the current mode's form,
        /// or the placeholder text when none is chosen.
        /// </summary>
        public System.Windows.Forms.TextBox m_cClockTxtBx;

        public System.Windows.Forms.TextBox m_cQualTxtBx;

        /// <summary>
        /// True only while Initialize runs. It suppresses the empty-groups and no-names messages,
        /// and it makes IsClockAndQualChannelIndentical report no conflict so saved settings load
        /// without prompts.
        /// </summary>
        public bool m_bStartInitialize = false;

        #region Properties
        /// <summary>
        /// Write-only. Assign it before Initialize, since nearly every method reads the instrument
        /// it holds.
        /// </summary>
        public BsInstrument SelectedInstrument
        {
            set 
            {
                m_objSelectedInstrument = value;
            }
        }
        /// <summary>
        /// Write-only. Initialize takes ClockSetup from it, and GetModulesSelected reads its
        /// ModulesSelected flags.
        /// </summary>
        public BsSetup SelectedSetup                          
        {
            set 
            {
                m_objSelectedSetup = value;
            }
        }

        /// <summary>
        /// Returns the text shown for the current clock selection, not its hardware name. A group
        /// header or no selection gives "". In probe mode with nothing selected, SelectedItem is
        /// null, so the exception is caught and "" is returned.
        /// </summary>
        public string ClockChannel
        {
            get
            {
                try
                {
                    switch(m_cClkSelectionCmbBx.SelectedIndex)
                    {
                        case 0://by group
                            if(CGroup.SelectedNode != null)
                            {
                                if(CGroup.SelectedNode.Parent != null)
                                    return CGroup.SelectedNode.Text;
                            }
                            break;
                        case 1://by probe
                            return CProbe.SelectedItem.ToString();
                        case 2://by name
                            if(CName.SelectedItem != null)
                                return CName.SelectedItem.ToString();
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                    return "";
                }
                return "";
            }
        }
        /// <summary>
        /// Mirrors ClockChannel for the qualifier side, reading QGroup, QProbe or QName according
        /// to the qualifier mode combo.
        /// </summary>
        public string QualifierChannel
        {
            get
            {
                try
                {
                    switch(m_cQualSelectionCmbBx.SelectedIndex)
                    {
                        case 0://by group
                            if(QGroup.SelectedNode != null)
                            {
                                if(QGroup.SelectedNode.Parent != null)
                                    return QGroup.SelectedNode.Text;
                            }
                            break;
                        case 1://by probe
                            return QProbe.SelectedItem.ToString();
                        case 2://by name
                            if(QName.SelectedItem != null)
                                return QName.SelectedItem.ToString();
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                    return "";
                }
                return "";
            }
        }
        #endregion

        #region Interface
        /// <summary>
        /// InitializeComponent must run first, because CreateGroupBoxes assigns the image lists it
        /// creates to the edge buttons. AddChannelSelections then gives the mode combos their three
        /// items before anything sets their index.
        /// </summary>
        public BsClockSetupPage() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			CreateGroupBoxes();//Wish MS would add some method to add arrays of controls.
			AddChannelSelections();
		}
		/// <summary>
		/// Preconditions: SelectedInstrument and SelectedSetup are set, and the constructor has
		/// run. The order of steps matters, as the comments below explain. It can be called again:
		/// the module combos are cleared first, and the trees and lists are rebuilt whenever a
		/// combo index changes.
		/// </summary>
		public void Initialize()
		{
            m_bStartInitialize = true;
            m_objBsClockSetup = m_objSelectedSetup.ClockSetup;
            m_aModulesArray = new int[m_objSelectedInstrument.MergedModuleCount];
            // These indexes are recorded before any list is cleared or rebuilt, so they reflect
            // whatever was selected the last time the page was shown.
            m_cSelectedIndices.m_nCNameSelectedIndex = CName.SelectedIndex;
            m_cSelectedIndices.m_nCProbeSelectedIndex = CProbe.SelectedIndex;
            m_cSelectedIndices.m_nQNameSelectedIndex = QName.SelectedIndex;
            m_cSelectedIndices.m_nQProbeSelectedIndex = QProbe.SelectedIndex;
            //first determine the number of groups so we can size our GroupData array
            int nGroupCount = 0;
            // Counts one slot per group header plus one per channel, so both GroupData arrays can
            // hold every tree row. For example, two groups with 8 and 4 channels give 2 + 8 + 4 =
            // 14 slots. AddGroups skips channels outside the chosen module, so fewer slots may be
            // used.
            ArrayList objGroupArrayList = new ArrayList();
            ArrayList objChannelArrayList = new ArrayList();
            int nChannelArrayListCount = 0;
            int nChannelGroupCount = 0;
            objGroupArrayList = m_objSelectedInstrument.GetGroupList();
            nChannelGroupCount = objGroupArrayList.Count;
            for(int nIndex=0; nIndex<nChannelGroupCount; nIndex++)
            {
                nGroupCount = nGroupCount + 1;
                objChannelArrayList = ((CommLib.Model.CmChannelGroup)objGroupArrayList[nIndex]).GetChannelArrayList();
                nChannelArrayListCount = objChannelArrayList.Count;
                for(int i=0; i<nChannelArrayListCount; i++)
                {
                    nGroupCount = nGroupCount + 1;
                }
            }
            m_aClockGroupData = new GroupData[nGroupCount];
            m_aQualGroupData = new GroupData[nGroupCount];
            // Both module combos are emptied before AddPhysicalModulesListing refills them, so a
            // repeated Initialize does not list modules twice. Clearing also leaves SelectedIndex
            // at -1, so assigning the saved module later fires the change handler.
            ClkCombo.Items.Clear();
            //Create a listing of only available modules for clock
            QualCombo.Items.Clear();
            //Create a listing of only available modules for qualifier
            AddPhysicalModulesListing();
            // The saved edge enum is cast directly to an image index, so its values must follow
            // the 0 rising and 1 falling convention used by the click handlers.
            m_cClockEdgeBtn.ImageIndex = (int)m_objBsClockSetup.ClockEdge;
            m_cQualEdgeBtn.ImageIndex = (int)m_objBsClockSetup.QualEdge;
            // The mode handlers are detached while the saved modes are restored. Otherwise each
            // mode change would rebuild lists for a module that is not yet chosen. The rebuild
            // happens once, when the module combos are set below.
            m_cClkSelectionCmbBx.SelectedIndexChanged -= new System.EventHandler(this.ClkSelectionCmbBx_SelectedIndexChanged);
            m_cQualSelectionCmbBx.SelectedIndexChanged -= new System.EventHandler(this.QualSelectionCmbBx_SelectedIndexChanged);
            m_cClkSelectionCmbBx.SelectedIndex = (int)m_objBsClockSetup.ClockSelection;
            m_cQualSelectionCmbBx.SelectedIndex = (int)m_objBsClockSetup.QualSelection;
            m_cClkSelectionCmbBx.SelectedIndexChanged +=new System.EventHandler(this.ClkSelectionCmbBx_SelectedIndexChanged);
            m_cQualSelectionCmbBx.SelectedIndexChanged +=new System.EventHandler(this.QualSelectionCmbBx_SelectedIndexChanged);
            // For a writable instrument, setting the module index fires
            // ClkCombo_SelectedIndexChanged and QualCombo_SelectedIndexChanged. Those handlers
            // rebuild the lists for the restored mode and reselect the stored channel. A read-only
            // instrument gets empty lists instead, and its controls are disabled on the next line.
            if(!m_objSelectedInstrument.ReadOnly)
            {
                ClkCombo.SelectedIndex = m_objBsClockSetup.ClkPhysicalModuleSelected;
                QualCombo.SelectedIndex = m_objBsClockSetup.QualPhysicalModuleSelected;
            }
            else
            {
                CProbe.Items.Clear();
                QProbe.Items.Clear();
                CName.Items.Clear();
                QName.Items.Clear();
                CGroup.Nodes.Clear();
                QGroup.Nodes.Clear();
            }
            InstrumentState(!(m_objSelectedInstrument.ReadOnly));
            // The handler is detached so that restoring QualPresent does not run CheckBoxState or
            // ask the parent dialog to refresh. CheckBoxState is instead called once at the end,
            // when the lists are ready.
            m_cSelectQualChkBx.CheckedChanged -= new System.EventHandler(this.SelectQualChkBx_CheckedChanged);
            m_cSelectQualChkBx.Checked = m_objBsClockSetup.QualPresent;
            m_cSelectQualChkBx.CheckedChanged += new System.EventHandler(this.SelectQualChkBx_CheckedChanged);
            string sClockDisplayChannelName = NO_CHANNEL_SELECTED;
            string sQualDisplayChannelName = NO_CHANNEL_SELECTED;
            // A read-only instrument has empty lists and GroupData, so the display text comes from
            // the instrument's own group and user-name data. For a writable instrument, the tables
            // and the list selections made above provide the text.
            if(m_objSelectedInstrument.ReadOnly)
            {
                GetSavedVirtualClockOrQual(m_objBsClockSetup.ClockChannelSelected, ref sClockDisplayChannelName, true);
            }
            else
            {
                GetSavedClockOrQualIndex(m_objBsClockSetup.ClockChannelSelected, ref sClockDisplayChannelName, true);
            }
            this.m_cClockTxtBx.Text = sClockDisplayChannelName;
            if(m_objSelectedInstrument.ReadOnly)
            {
                GetSavedVirtualClockOrQual(m_objBsClockSetup.QualChannelSelected, ref sQualDisplayChannelName, false);
            }
            else
            {
                GetSavedClockOrQualIndex(m_objBsClockSetup.QualChannelSelected, ref sQualDisplayChannelName, false);
            }
            this.m_cQualTxtBx.Text = sQualDisplayChannelName;
            // Runs after both text boxes are filled. With the checkbox unchecked it overwrites the
            // qualifier text with the placeholder and disables the qualifier controls. With it
            // checked it may still uncheck it if too many modules are selected.
            CheckBoxState();
            m_bStartInitialize = false;
		}
		#endregion

        #region InitializeComponent
        /// <summary>
        /// Creates the component container and the two edge image lists, loading their images from
        /// this class's resources, and sets the page size and caption. The controls themselves are
        /// built in CreateGroupBoxes.
        /// </summary>
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BsClockSetupPage));
            this.m_cClkImgLst = new System.Windows.Forms.ImageList(this.components);
            this.m_cQualImgLst = new System.Windows.Forms.ImageList(this.components);
            // 
            // m_cClkImgLst
            // 
            this.m_cClkImgLst.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.m_cClkImgLst.ImageSize = new System.Drawing.Size(16, 16);
            this.m_cClkImgLst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_cClkImgLst.ImageStream")));
            this.m_cClkImgLst.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(214)), ((System.Byte)(206)));
            // 
            // m_cQualImgLst
            // 
            this.m_cQualImgLst.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.m_cQualImgLst.ImageSize = new System.Drawing.Size(16, 16);
            this.m_cQualImgLst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_cQualImgLst.ImageStream")));
            this.m_cQualImgLst.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(214)), ((System.Byte)(206)));
            this.Size = new System.Drawing.Size(456, 302);
            this.Text = "Clock and Qualifier";
		}
		#endregion

        #region CreateGroupBoxes
        /// <summary>
		/// Creates and initializes all controls contained by the GroupBoxes.
		/// </summary>
		private void CreateGroupBoxes()
		{
            // Every control is created before any of them is configured, because the group boxes'
            // AddRange calls below take the whole set at once.
            this.m_cClockEdgeBtn = new System.Windows.Forms.Button();
            this.m_cSelectQualChkBx = new System.Windows.Forms.CheckBox();
            this.m_cClkSelectionCmbBx = new System.Windows.Forms.ComboBox();
			this.m_cQualSelectionCmbBx = new System.Windows.Forms.ComboBox();
			this.m_cQualEdgeBtn = new System.Windows.Forms.Button();
			Qualgroup = new System.Windows.Forms.GroupBox();
			QName = new System.Windows.Forms.ListBox();
			QGroup = new System.Windows.Forms.TreeView();
			QProbe = new System.Windows.Forms.ListBox();
			QualCombo = new System.Windows.Forms.ComboBox();
			Clockgroup = new System.Windows.Forms.GroupBox();
			CName = new System.Windows.Forms.ListBox();
			CGroup = new System.Windows.Forms.TreeView();
			CProbe = new System.Windows.Forms.ListBox();
			ClkCombo = new System.Windows.Forms.ComboBox();
			m_cClockTxtBx = new System.Windows.Forms.TextBox();
			m_cQualTxtBx = new System.Windows.Forms.TextBox();
			// Layout is suspended on both group boxes while their children are added and placed,
			// then resumed at the end of this method.
			this.Qualgroup.SuspendLayout();
			this.Clockgroup.SuspendLayout();
			// 
			// Clockgroup
			// 
			this.Clockgroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 m_cClockEdgeBtn,
																					 ClkCombo,
																					 CName,
																					 this.CGroup,
																					 this.CProbe,
																					 m_cClkSelectionCmbBx,
																					 m_cClockTxtBx});
			// The clock box is 208 wide at x 8, and the qualifier box starts at x 232, so the two
			// sit side by side across the 456-wide page.
			this.Clockgroup.Location = new System.Drawing.Point(8, 8);
			this.Clockgroup.Name = "Clockgroup";
			this.Clockgroup.Size = new System.Drawing.Size(208, 296);
			this.Clockgroup.TabIndex = 0;
			this.Clockgroup.TabStop = false;
			this.Clockgroup.Text = "Select Clock";
			// 
			// Qualgroup
			// 
			this.Qualgroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																					m_cQualEdgeBtn,
																					QualCombo,
																					QName,
																					this.QGroup,
																					this.QProbe,
																					m_cQualSelectionCmbBx,
																					m_cClockTxtBx});
			this.Qualgroup.Location = new System.Drawing.Point(232, 8);
			this.Qualgroup.Name = "Qualgroup";
			this.Qualgroup.Size = new System.Drawing.Size(216, 296);
			this.Qualgroup.TabIndex = 1;
			this.Qualgroup.TabStop = false;
			// The qualifier box has no caption. The qualifier checkbox sits on its top edge at
			// (243, 4) and serves as its label.
			this.Qualgroup.Text = "";
			//
			//m_cSelectQualChkBx
			//
			this.m_cSelectQualChkBx.Location = new System.Drawing.Point(243, 4);
			// Checked is set before the handler is attached on the next line. That way,
			// construction does not run CheckBoxState while m_objBsClockSetup is still null.
			this.m_cSelectQualChkBx.Size = new System.Drawing.Size(100, 20);
			this.m_cSelectQualChkBx.Name = "m_cSelectQualChkBx";
			this.m_cSelectQualChkBx.TabIndex = 4;
			this.m_cSelectQualChkBx.Text = "Select Qualifier";
			this.m_cSelectQualChkBx.Checked = true;
            this.m_cSelectQualChkBx.CheckedChanged +=new System.EventHandler(this.SelectQualChkBx_CheckedChanged);
			//
			//m_cClockEdgeBtn
			//
            this.m_cClockEdgeBtn.ImageList = m_cClkImgLst;
			// Starts on image 1, which the click handler treats as falling, until Initialize loads
			// the saved edge.
			this.m_cClockEdgeBtn.ImageIndex = 1;
			this.m_cClockEdgeBtn.Location = new System.Drawing.Point(16, 88);
			this.m_cClockEdgeBtn.Name = "m_cClockEdgeBtn";
			this.m_cClockEdgeBtn.Size = new System.Drawing.Size(18, 20);
			this.m_cClockEdgeBtn.TabIndex = 2;
			this.m_cClockEdgeBtn.Click += new System.EventHandler(this.ClockEdgeBtn_Click);
			//
			//m_cQualEdgeBtn
			//
            this.m_cQualEdgeBtn.ImageList = m_cQualImgLst;
			this.m_cQualEdgeBtn.ImageIndex = 1;
			this.m_cQualEdgeBtn.Location = new System.Drawing.Point(244, 88);
			this.m_cQualEdgeBtn.Name = "m_cQualEdgeBtn";
			this.m_cQualEdgeBtn.Size = new System.Drawing.Size(18, 20);
			this.m_cQualEdgeBtn.TabIndex = 5;
			this.m_cQualEdgeBtn.Click += new System.EventHandler(this.QualEdgeBtn_Click);
			// 
			// QName
			// 
			this.QName.Location = new System.Drawing.Point(246, 118);
			this.QName.Name = "QName";
			this.QName.Size = new System.Drawing.Size(184, 184);
			this.QName.TabIndex = 7;
			this.QName.SelectedIndexChanged += new System.EventHandler(this.QName_SelectedIndexChanged);
			// 
			// QGroup
			// 
			this.QGroup.ImageIndex = -1;
			// QName, QGroup and QProbe all use (246, 118) and 184 x 184. UpdateQualSelections
			// shows one and hides the others.
			this.QGroup.Location = new System.Drawing.Point(246, 118);
			this.QGroup.Name = "QGroup";
			this.QGroup.SelectedImageIndex = -1;
			this.QGroup.Size = new System.Drawing.Size(184, 184);
			this.QGroup.TabIndex = 7;
			// Keeps the chosen channel highlighted after focus moves to another control, so the
			// selection stays visible.
			this.QGroup.HideSelection = false;
			// BeforeSelect can cancel a pick of a header node or of the clock's channel.
			// AfterSelect runs only for accepted picks and stores them through ByGroupSelection.
			this.QGroup.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.QGroup_AfterSelect);
			this.QGroup.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.QGroup_BeforeSelect);
			// 
			// QProbe
			// 
			this.QProbe.Location = new System.Drawing.Point(246, 118);
			this.QProbe.Name = "QProbe";
			this.QProbe.Size = new System.Drawing.Size(184, 184);
			this.QProbe.TabIndex = 7;
			this.QProbe.SelectedIndexChanged += new System.EventHandler(this.QProbe_SelectedIndexChanged);
			// 
			// m_cQualSelectionCmbBx
			// 
			this.m_cQualSelectionCmbBx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// DropDownList style lets the user choose only one of the three modes added by
			// AddChannelSelections, so the index stays between 0 and 2 once an item is picked.
			this.m_cQualSelectionCmbBx.Location = new System.Drawing.Point(248, 56);
			this.m_cQualSelectionCmbBx.Name = "m_cQualSelectionCmbBx";
			this.m_cQualSelectionCmbBx.Size = new System.Drawing.Size(184, 21);
			this.m_cQualSelectionCmbBx.TabIndex = 6;
			this.m_cQualSelectionCmbBx.SelectedIndexChanged += new System.EventHandler(this.QualSelectionCmbBx_SelectedIndexChanged);
			// 
			// Qualcombo
			// 
			this.QualCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.QualCombo.Location = new System.Drawing.Point(248, 24);
			this.QualCombo.Name = "Qualcombo";
			this.QualCombo.Size = new System.Drawing.Size(184, 21);
			this.QualCombo.TabIndex = 4;
			this.QualCombo.SelectedIndexChanged += new System.EventHandler(this.QualCombo_SelectedIndexChanged);
			// 
			// Clkcombo
			// 
			this.ClkCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ClkCombo.Location = new System.Drawing.Point(18, 24);
			this.ClkCombo.Name = "Clkcombo";
			this.ClkCombo.Size = new System.Drawing.Size(184, 21);
			this.ClkCombo.TabIndex = 0;
			this.ClkCombo.SelectedIndexChanged += new System.EventHandler(this.ClkCombo_SelectedIndexChanged);
			// 
			// CName
			// 
			this.CName.Location = new System.Drawing.Point(18, 118);
			this.CName.Name = "CName";
			this.CName.Size = new System.Drawing.Size(182, 178);
			this.CName.TabIndex = 3;
			this.CName.SelectedIndexChanged += new System.EventHandler(this.CName_SelectedIndexChanged);
			// 
			// CGroup
			// 
			this.CGroup.ImageIndex = -1;
			this.CGroup.Location = new System.Drawing.Point(18, 118);
			this.CGroup.Name = "CGroup";
			this.CGroup.SelectedImageIndex = -1;
			this.CGroup.Size = new System.Drawing.Size(182, 178);
			this.CGroup.TabIndex = 3;
			this.CGroup.HideSelection = false;
			this.CGroup.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.CGroup_AfterSelect);
			this.CGroup.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.CGroup_BeforeSelect);
			// 
			// CProbe
			// 
			this.CProbe.Location = new System.Drawing.Point(18, 118);
			this.CProbe.Name = "CProbe";
			this.CProbe.Size = new System.Drawing.Size(182, 178);
			this.CProbe.TabIndex = 3;
			this.CProbe.SelectedIndexChanged += new System.EventHandler(this.CProbe_SelectedIndexChanged);
			// 
			// m_cClkSelectionCmbBx
			// 
			this.m_cClkSelectionCmbBx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cClkSelectionCmbBx.Location = new System.Drawing.Point(18, 56);
			this.m_cClkSelectionCmbBx.Name = "m_cClkSelectionCmbBx";
			this.m_cClkSelectionCmbBx.Size = new System.Drawing.Size(184, 21);
			this.m_cClkSelectionCmbBx.TabIndex = 2;
			this.m_cClkSelectionCmbBx.SelectedIndexChanged += new System.EventHandler(this.ClkSelectionCmbBx_SelectedIndexChanged);
			//
			//m_cClockTxtBx
			//
			this.m_cClockTxtBx.Location = new System.Drawing.Point(40, 91);
			this.m_cClockTxtBx.Name = "m_cClockTxtBx";
			// Without a border and read-only, the text box reads like a label while still showing
			// the current channel text.
			this.m_cClockTxtBx.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_cClockTxtBx.ReadOnly = true;
			this.m_cClockTxtBx.Size = new System.Drawing.Size(162, 21);
			this.m_cClockTxtBx.TabIndex = 9;
			this.m_cClockTxtBx.Text = NO_CHANNEL_SELECTED;
			//
			//m_cQualTxtBx
			//
			this.m_cQualTxtBx.Location = new System.Drawing.Point(270, 91);
			this.m_cQualTxtBx.Name = "m_cQualTxtBx";
			this.m_cQualTxtBx.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_cQualTxtBx.ReadOnly = true;
			this.m_cQualTxtBx.Size = new System.Drawing.Size(162, 21);
			this.m_cQualTxtBx.TabIndex = 8;
			this.m_cQualTxtBx.Text = NO_CHANNEL_SELECTED;
			
			// A control has only one parent, so these Add calls move the controls out of the group
			// boxes and onto the page. That is why their locations are given in page coordinates.
			// The group boxes are added last, which puts them behind everything else in z-order.
			this.Controls.Add(this.m_cSelectQualChkBx);
			this.Controls.Add(this.m_cClkSelectionCmbBx);
			this.Controls.Add(this.m_cQualSelectionCmbBx);
			this.Controls.Add(this.m_cClockEdgeBtn);
			this.Controls.Add(this.m_cQualEdgeBtn);
			this.Controls.Add(this.ClkCombo);
			this.Controls.Add(this.QualCombo);
			this.Controls.Add(this.CGroup);
			this.Controls.Add(this.CProbe);
			this.Controls.Add(this.CName);
			this.Controls.Add(this.QGroup);
			this.Controls.Add(this.QProbe);
			this.Controls.Add(this.QName);
			this.Controls.Add(m_cClockTxtBx);
			this.Controls.Add(m_cQualTxtBx);
			this.Controls.Add(this.Clockgroup);
			this.Controls.Add(this.Qualgroup);
            this.Qualgroup.ResumeLayout(false);
			this.Clockgroup.ResumeLayout(false);
		}
        #endregion

        /// <summary>
        /// Enables or disables every clock and qualifier input together. Initialize passes false
        /// for a read-only instrument. CheckBoxState may later disable the qualifier inputs again
        /// when the qualifier is off.
        /// </summary>
        private void InstrumentState(bool p_bInstrumentState)
        {
            this.m_cClkSelectionCmbBx.Enabled = p_bInstrumentState;
            this.ClkCombo.Enabled = p_bInstrumentState;
            this.m_cClockEdgeBtn.Enabled = p_bInstrumentState;
            this.CGroup.Enabled = p_bInstrumentState;
            this.CProbe.Enabled = p_bInstrumentState;
            this.CName.Enabled = p_bInstrumentState;
            this.m_cSelectQualChkBx.Enabled = p_bInstrumentState;
            this.m_cQualSelectionCmbBx.Enabled = p_bInstrumentState;
            this.QualCombo.Enabled = p_bInstrumentState;
            this.m_cQualEdgeBtn.Enabled = p_bInstrumentState;
            this.QGroup.Enabled = p_bInstrumentState;
            this.QProbe.Enabled = p_bInstrumentState;
            this.QName.Enabled = p_bInstrumentState;
        }

        #region AddGroups
		/// <summary>
		/// Adds a group header (parent) containing its channels to a particular treeview.
		/// </summary>
		private void AddGroups(bool p_bClock)
		{
			// Rebuilds one side's tree from the instrument's group list and fills that side's
			// GroupData in step with it. Each group gets a header, even when none of its channels
			// are valid for the chosen module. Only channels that pass IsValidChannel become
			// children. An exception stops the filling silently and leaves a partial tree.
			string sChannelName = "";
			try
			{
                // The group-name cache is replaced with a new, empty list on each rebuild.
                if(m_aGroupNames != null)
                {
                    m_aGroupNames.Clear();
                    m_aGroupNames = null;
                }
                m_aGroupNames = new ArrayList();
                ArrayList objGroupArrayList = new ArrayList();
                ArrayList objChannelArrayList = new ArrayList();
                int nGroupCount = 0;
                int nChannelArrayListCount = 0;
                string sGroupName = "";
                string sHardwareName = "";
                int nGroupHeaderIndex = -1;
                int nDataCounter = 0;
                objGroupArrayList = m_objSelectedInstrument.GetGroupList();
                nGroupCount = objGroupArrayList.Count;
                for(int nIndex=0; nIndex<nGroupCount; nIndex++)
                {
                    sGroupName = ((CommLib.Model.CmChannelGroup)objGroupArrayList[nIndex]).GroupName;
                    objChannelArrayList = ((CommLib.Model.CmChannelGroup)objGroupArrayList[nIndex]).GetChannelArrayList();
                    nChannelArrayListCount = objChannelArrayList.Count;

                    // Every group adds a header, so the header node index always equals nIndex.
                    // AddGroupChannel uses that index to find the parent node.
                    nGroupHeaderIndex = nGroupHeaderIndex + 1;
                    AddGroupHeader(p_bClock, sGroupName);
                    if(p_bClock)
                    {
                        // A header occupies one GroupData slot with empty names and channel index
                        // -1. Lookups by hardware name or by display text therefore skip it unless
                        // they search for "".
                        m_aClockGroupData[nDataCounter].m_sProbeName = "";
                        m_aClockGroupData[nDataCounter].m_sGroupName = "";
                        m_aClockGroupData[nDataCounter].m_nGroupHeaderIndex = nIndex;
                        m_aClockGroupData[nDataCounter].m_nGroupChannelIndex = -1;
                    }
                    else
                    {
                        m_aQualGroupData[nDataCounter].m_sProbeName = "";
                        m_aQualGroupData[nDataCounter].m_sGroupName = "";
                        m_aQualGroupData[nDataCounter].m_nGroupHeaderIndex = nIndex;
                        m_aQualGroupData[nDataCounter].m_nGroupChannelIndex = -1;
                    }
                    nDataCounter = nDataCounter + 1;
                    // Counts only the channels that are actually added, so it matches the child
                    // node's position under its header. SetChannel relies on that to select the
                    // node again later.
                    int nGroupChannelIndex = 0;
                    for(int i=0; i<nChannelArrayListCount; i++)
                    {
                        sHardwareName = ((Zalrotor.LogicAnalyzer.Common.IChannelBit)objChannelArrayList[i]).HardwareName;
                        if(p_bClock)
                        {
                            if(IsValidChannel(sHardwareName, true))
                            {
                                // Channels are numbered from the end of the list. In a 4-channel
                                // group named DATA, list position 0 becomes DATA[3] and position 3
                                // becomes DATA[0]. GetSavedVirtualClockOrQual uses the same
                                // formula, so the texts match.
                                sChannelName = sGroupName + "[" + (nChannelArrayListCount - i - 1).ToString() + "]";
                                AddGroupChannel(p_bClock, nGroupHeaderIndex, sChannelName);
                                m_aClockGroupData[nDataCounter].m_sProbeName = sHardwareName;
                                m_aClockGroupData[nDataCounter].m_sGroupName = sChannelName;
                                m_aClockGroupData[nDataCounter].m_nGroupHeaderIndex = nIndex;
                                m_aClockGroupData[nDataCounter].m_nGroupChannelIndex = nGroupChannelIndex;
                                nGroupChannelIndex = nGroupChannelIndex + 1;
                                nDataCounter = nDataCounter + 1;
                            }
                        }
                        else
                        {
                            if(IsValidChannel(sHardwareName, false))
                            {
                                sChannelName = sGroupName + "[" + (nChannelArrayListCount - i - 1).ToString() + "]";
                                AddGroupChannel(p_bClock, nGroupHeaderIndex, sChannelName);
                                m_aQualGroupData[nDataCounter].m_sProbeName = sHardwareName;
                                m_aQualGroupData[nDataCounter].m_sGroupName = sChannelName;
                                m_aQualGroupData[nDataCounter].m_nGroupHeaderIndex = nIndex;
                                m_aQualGroupData[nDataCounter].m_nGroupChannelIndex = nGroupChannelIndex;
                                nGroupChannelIndex = nGroupChannelIndex + 1;
                                nDataCounter = nDataCounter + 1;
                            }
                        }
                    }
                }
			}
			catch {}
        }
        #endregion

        #region AddProbes
        /// <summary>
		/// Adds a channel name (child) to a particular listbox.
		/// </summary>
		private void AddProbes(bool p_bClock)
		{
            // Collects the hardware names of the instrument channels that belong to the chosen
            // module and are not status or gap bits. It then hands them to AddClockChannels or
            // AddQualChannels. The caller must have cleared the target list, because those methods
            // append.
            ArrayList objChannelArrayList = null;
            int nChannelCount = 0;
            string sHardwareName = "";
			try
			{
                if(m_aProbeNames != null)
                {
                    m_aProbeNames.Clear();
                    m_aProbeNames = null;
                }
                m_aProbeNames = new ArrayList();
                objChannelArrayList = m_objSelectedInstrument.InstrumentChannels;
                nChannelCount = m_objSelectedInstrument.InstrumentChannels.Count;
                for(int nIndex=0; nIndex<nChannelCount; nIndex++)
                {
                    sHardwareName = ((Zalrotor.LogicAnalyzer.Common.IChannelBit)objChannelArrayList[nIndex]).HardwareName;
                    if(p_bClock)
                    {
                        if(IsValidChannel(sHardwareName, true))
                        {
                            m_aProbeNames.Add(sHardwareName);
                        }
                    }
                    else
                    {
                        if(IsValidChannel(sHardwareName, false))
                        {
                            m_aProbeNames.Add(sHardwareName);
                        }
                    }
                }
                if(p_bClock)
                {
                    AddClockChannels();
                }
                else
                {
                    AddQualChannels();
                }
            }
			catch {}
        }
        #endregion

        #region AddNames
        /// <summary>
		/// Adds a channel probe (child) to a particular listbox.
		/// </summary>
		private void AddNames(bool p_bClock)
		{
            // Like AddProbes, but collects the user-assigned names of qualifying channels from
            // UserChannelNames. The hardware name is still what decides whether a channel belongs
            // to the chosen module.
            int nChannelCount = 0;
            ArrayList objChannelArrayList = null;
            string sChannelName = "";
            string sHardwareName = "";
			try
			{
                if(m_aChannelNames != null)
                {
                    m_aChannelNames.Clear();
                    m_aChannelNames = null;
                }
                m_aChannelNames = new ArrayList();
                objChannelArrayList = m_objSelectedInstrument.UserChannelNames;
                nChannelCount = m_objSelectedInstrument.UserChannelNames.Count;
                for(int nIndex=0; nIndex<nChannelCount; nIndex++)
                {
                    sHardwareName = ((Zalrotor.LogicAnalyzer.Common.IChannelBit)objChannelArrayList[nIndex]).HardwareName;
                    sChannelName = ((Zalrotor.LogicAnalyzer.Common.IChannelBit)objChannelArrayList[nIndex]).Name;
                    if(p_bClock)
                    {
                        if(IsValidChannel(sHardwareName, true))
                        {
                            m_aChannelNames.Add(sChannelName);
                        }
                    }
                    else
                    {
                        if(IsValidChannel(sHardwareName, false))
                        {
                            m_aChannelNames.Add(sChannelName);
                        }
                    }
                }
                if(p_bClock)
                {
                    AddClockChannels();
                }
                else
                {
                    AddQualChannels();
                }
            }
			catch {}
        }
        #endregion

        #region CheckBoxState
        /// <summary>
		/// This method sets the state of the Qualifier GroupBox according to the state
		/// of the checkbox.
		/// Most of these checks are redundant since they are also checked when the
		/// user selects their tabs. Oh well, user friendliness overrules speed.
		/// </summary>
		private void CheckBoxState()
		{
            // Syncs the qualifier controls and QualPresent with the checkbox. For an unchecked box
            // it disables everything. For a checked box on a writable instrument it first applies
            // two checks. For a checked box on a read-only instrument it changes nothing, so the
            // controls stay disabled from InstrumentState.
            try
            {
                if(!m_cSelectQualChkBx.Checked)
                {
                    m_objBsClockSetup.QualPresent = false;
                    this.QualCombo.Enabled = false;
                    this.m_cQualSelectionCmbBx.Enabled = false;
                    this.m_cQualEdgeBtn.Enabled = false;
                    this.QGroup.Enabled = false;
                    this.QProbe.Enabled = false;
                    this.QName.Enabled = false;
                    this.m_cQualTxtBx.Text = NO_CHANNEL_SELECTED;
                }
                // Unchecking below fires SelectQualChkBx_CheckedChanged. That runs this method
                // again and takes the unchecked branch, which disables the controls. The return
                // then stops this outer call from re-enabling them.
                if(m_cSelectQualChkBx.Checked && !(m_objSelectedInstrument.ReadOnly)) 
                {
                    int nModulesSelected = 0;
                    // During Initialize this check always passes, because
                    // IsClockAndQualChannelIndentical returns false while m_bStartInitialize is
                    // set. Only the module count can turn the qualifier off at load time.
                    if(CheckForSameClockAndQualSelected())
                    {
                        m_cSelectQualChkBx.Checked = false;
                        return;
                    }
                    GetModulesSelected(ref nModulesSelected);
                    // The count covers the setup's five module flags. For example, with flags true
                    // for modules 0, 1 and 3 the count is 3, so the message appears and the
                    // qualifier is unchecked. With two or fewer, the qualifier is allowed.
                    if(nModulesSelected>2)
                    {
                        CmErrorManager.Show
                            (CmErrorManager.ErrorType.MSG_DESELECT_CHANNELS,
                            CommLib.Enums.TlaPlugInType.IVERIFY,
                            MessageBoxButtons.OK, MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1);
                        m_cSelectQualChkBx.Checked = false;
                        return;
                    }

                    m_objBsClockSetup.QualPresent = true;
                    this.QualCombo.Enabled = true;
                    this.m_cQualSelectionCmbBx.Enabled = true;
                    this.m_cQualEdgeBtn.Enabled = true;
                    this.QGroup.Enabled = true;
                    this.QProbe.Enabled = true;
                    this.QName.Enabled = true;
                    // The text is recomputed from the stored qualifier hardware name and the
                    // current list selection. In group mode it finds the row's "Group[n]" text,
                    // and in the other modes it uses the selected list item.
                    string sDisplayChannelName = NO_CHANNEL_SELECTED;
                    //"by group" "by probe" "by name"
                    GetSavedClockOrQualIndex(m_objBsClockSetup.QualChannelSelected, ref sDisplayChannelName, false);
                    this.m_cQualTxtBx.Text = sDisplayChannelName;
                }
            }
            catch {}
        }
        #endregion
        #region CheckForSameClockAndQualSelected
        /// <summary>
        /// Turns the current clock and qualifier picks into hardware names and compares them. Group
        /// text is looked up in GroupData, a user name through UserChannelNames, and probe text is
        /// already a hardware name. A selected header or an empty list leaves a side as "", and two
        /// empty sides never count as a conflict.
        /// </summary>
        private bool CheckForSameClockAndQualSelected()
        {
            string sClockChannel = "";
            string sQualChannel = "";

            switch(m_cClkSelectionCmbBx.SelectedIndex)
            {
                case 0://by group
                    if(this.CGroup.SelectedNode != null)
                    {
                        sClockChannel = CGroup.SelectedNode.Text;
                        //get probe hngroup to get the Name for CompareCurrentClockAndQualNames function
                        string sProbeName = "";
                        // Converts "Group[n]" text to a hardware name through that side's
                        // GroupData. A header's text matches no channel row, so sClockChannel
                        // becomes "".
                        GetHardwareNameForGroup(sClockChannel, ref sProbeName, true);
                        sClockChannel = sProbeName;
                    }
                    break;
                case 1://by probe
                    if(this.CProbe.SelectedIndex != -1)
                        sClockChannel = this.CProbe.SelectedItem.ToString();
                    break;
                case 2://by name
                    if(this.CName.SelectedIndex != -1)
                        GetHardwareNameForName(this.CName.SelectedItem.ToString(), ref sClockChannel);
                    break;
                default:
                    break;
            }
            switch(m_cQualSelectionCmbBx.SelectedIndex)
            {
                case 0://by group
                    if(this.QGroup.SelectedNode != null)
                    {
                        sQualChannel = QGroup.SelectedNode.Text;
                        //get probe hngroup to get the Name for CompareCurrentClockAndQualNames function
                        string sProbeName = "";
                        GetHardwareNameForGroup(sQualChannel, ref sProbeName, false);
                        sQualChannel = sProbeName;
                    }
                    break;
                case 1://by probe
                    if(this.QProbe.SelectedIndex != -1)
                        sQualChannel = this.QProbe.SelectedItem.ToString();
                    break;
                case 2://by name
                    if(this.QName.SelectedIndex != -1)
                        GetHardwareNameForName(this.QName.SelectedItem.ToString(), ref sQualChannel);
                    break;
                default:
                    break;
            }
            // Besides returning true, IsClockAndQualChannelIndentical also shows the same-channel
            // message. Because of that, CheckBoxState shows no message of its own for this case.
            if(IsClockAndQualChannelIndentical(sClockChannel, sQualChannel))
            {
                return true;
            }
            return false;
        }

        #endregion
        #region GetModulesSelected
        /// <summary>
		/// Use this method to get the sum of modules that were selected.
		/// </summary>
        /// <param name="p_sCounter">The total number of modules selected.</param>
        private void GetModulesSelected(ref int p_sCounter)
		{
            // Get the modules that are selected.
			for (int nIndex = 0; nIndex <= 4; nIndex ++)
			{
				// Checks flags 0 through 4 and adds one for each true flag. It adds to the
				// caller's value, so the caller must start the counter at 0.
				if (m_objSelectedSetup.ModulesSelected[nIndex])
				{
					p_sCounter += 1;
				}
			}
		}
        #endregion

        #region GetSavedVirtualClockOrQual
        /// <summary>
		/// This method allows us to show in our controls the name of the probe,
        /// user name or group name based on what the user selected.
		/// </summary>
        /// <param name="p_sProbeName">The hardware name of the channel for which to look for in the view.</param>
        private void GetSavedVirtualClockOrQual(string p_sProbeName, ref string p_sDisplayString, bool p_bClock)
        {
            // Serves a read-only instrument, whose lists are empty. It searches the instrument's
            // data directly for the saved hardware name. If nothing matches, the caller's display
            // text, normally the placeholder, is left as it is.
            int nSelectedIndex = -1;
            if(p_bClock)
            {
                nSelectedIndex = this.m_cClkSelectionCmbBx.SelectedIndex;
            }
            else
            {
                nSelectedIndex = this.m_cQualSelectionCmbBx.SelectedIndex;
            }
            // Group mode returns the first group containing the channel, numbered from the end as
            // in AddGroups. Probe mode shows the hardware name itself. Name mode shows the first
            // user name whose hardware name matches.
            switch(nSelectedIndex)
            {
                    case 0://by group
                    ArrayList objGroupArrayList = new ArrayList();
                    ArrayList objChannelArrayList = new ArrayList();
                    int nGroupCount = 0;
                    int nChannelArrayListCount = 0;
                    string sGroupName = "";
                    objGroupArrayList = m_objSelectedInstrument.GetGroupList();
                    nGroupCount = objGroupArrayList.Count;
                    for(int i=0; i<nGroupCount; i++)
                    {
                        sGroupName = ((CommLib.Model.CmChannelGroup)objGroupArrayList[i]).GroupName;
                        objChannelArrayList = ((CommLib.Model.CmChannelGroup)objGroupArrayList[i]).GetChannelArrayList();
                        nChannelArrayListCount = objChannelArrayList.Count;
                        for(int j=0; j<nChannelArrayListCount; j++)
                        {
                            if(p_sProbeName == ((Zalrotor.LogicAnalyzer.Common.IChannelBit)objChannelArrayList[j]).HardwareName)
                            {
                                p_sDisplayString = sGroupName + "[" + (nChannelArrayListCount - j - 1).ToString() + "]";
                                return;
                            }
                        }
                    }
                    break;
                    case 1://by probe
                    p_sDisplayString = p_sProbeName;
                    break;
                    case 2://by name
                    for(int j=0; j<m_objSelectedInstrument.UserChannelNames.Count; j++)
                    {
                        if(p_sProbeName == ((Zalrotor.LogicAnalyzer.Common.IChannelBit)m_objSelectedInstrument.UserChannelNames[j]).HardwareName)
                        {
                            p_sDisplayString = ((Zalrotor.LogicAnalyzer.Common.IChannelBit)m_objSelectedInstrument.UserChannelNames[j]).Name;
                            break;
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region GetSavedClockOrQualIndex
        /// <summary>
		/// This method allows us to show in our controls the name of the probe,
        /// user name or group name based on what the user selected.
		/// </summary>
        /// <param name="p_sProbeName">The hardware name of the channel for which to look for in the GroupData array.</param>
        private void GetSavedClockOrQualIndex(string p_sProbeName, ref string p_sDisplayChannelName, bool p_bClock)
        {
            // In group mode it finds the display text for the saved hardware name in GroupData. In
            // probe and name modes it reads the list's current selection instead, so
            // Update*Selections must already have selected the saved item. With no selection, the
            // exception is caught and the caller's text stays.
            try
            {
                if(p_bClock)
                {
                    switch(this.m_cClkSelectionCmbBx.SelectedIndex)
                    {
                        case 0://by group
                            for(int i=0; i<m_aClockGroupData.Length; i++)
                            {
                                if(p_sProbeName == m_aClockGroupData[i].m_sProbeName)
                                {
                                    // Header rows have an empty probe name, so the check on ""
                                    // stops an empty saved name from matching a header. If several
                                    // rows match, the last one wins.
                                    if(p_sProbeName != "")
                                    {
                                        p_sDisplayChannelName = m_aClockGroupData[i].m_sGroupName;
                                    }
                                }
                            }
                            break;
                        case 1://by probe
                            p_sDisplayChannelName = CProbe.SelectedItem.ToString();
                            break;
                        case 2://by name
                            p_sDisplayChannelName = CName.SelectedItem.ToString();
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch(this.m_cQualSelectionCmbBx.SelectedIndex)
                    {
                        case 0://by group
                            for(int i=0; i<m_aQualGroupData.Length; i++)
                            {
                                if(p_sProbeName == m_aQualGroupData[i].m_sProbeName)
                                {
                                    if(p_sProbeName != "")
                                    {
                                        p_sDisplayChannelName = m_aQualGroupData[i].m_sGroupName;
                                    }
                                }
                            }
                            break;
                        case 1://by probe
                            p_sDisplayChannelName = QProbe.SelectedItem.ToString();
                            break;
                        case 2://by name
                            p_sDisplayChannelName = QName.SelectedItem.ToString();
                            break;
                        default:
                            break;
                    }
                }
            }
            catch {}
        }
        #endregion

		#region AddGroupHeader
		/// <summary>
		/// Used to add a group of channels (parent) to a treeview.
		/// </summary>
        /// <param name="p_sGroupName">The label that the node that will be added will</param>
        /// contain
		private void AddGroupHeader(bool p_bClock, string p_sGroupName)
		{
			// Appends a top-level node to the clock or qualifier tree. Its position becomes the
			// header index that AddGroups passes to AddGroupChannel.
			try
			{
                if(p_bClock)
                {
				    this.CGroup.Nodes.Add(p_sGroupName);
                }
                else
                {
                    this.QGroup.Nodes.Add(p_sGroupName);
                }
			}
			catch {}
        }
        #endregion
        #region AddGroupChannel
        /// <summary>
		/// Used to add a channel (child) to a particular group header (parent)
		/// </summary>
        private void AddGroupChannel
            (bool p_bClock, int p_nGroupHeaderNodeIndex, string p_sChannelName)
		{
			// Adds a child under the header at the given top-level index. If the index is out of
			// range, the exception is swallowed and the channel is left out of the tree while its
			// GroupData row is still written.
			try
			{
                if(p_bClock)
                {
				    this.CGroup.Nodes[p_nGroupHeaderNodeIndex].Nodes.Add(p_sChannelName);
                }
                else
                {
                    this.QGroup.Nodes[p_nGroupHeaderNodeIndex].Nodes.Add(p_sChannelName);
                }
			}
			catch {}
        }
        #endregion

        #region AddChannelSelections
        /// <summary>
		/// Initializes the combo box containing choice.
		/// </summary>
        private void AddChannelSelections()
		{
			// Add module selections.
            m_cClkSelectionCmbBx.Items.Add("By Group");
            // The order By Group, By Probe, By Name sets the indexes 0, 1 and 2 that every mode
            // switch in this class depends on.
            m_cClkSelectionCmbBx.Items.Add("By Probe");
            m_cClkSelectionCmbBx.Items.Add("By Name");
            m_cQualSelectionCmbBx.Items.Add("By Group");
            m_cQualSelectionCmbBx.Items.Add("By Probe");
            m_cQualSelectionCmbBx.Items.Add("By Name");
		}
		#endregion

        #region AddClockChannels
        /// <summary>
		/// Add the clock channels.
		/// </summary>
		private void AddClockChannels()
        {
            // Copies the shared cache into the visible clock list, but only in probe or name mode.
            // Group mode builds its tree directly in AddGroups. The items are appended, so
            // UpdateClockControls clears the list first.
            try
            {
                switch(m_cClkSelectionCmbBx.SelectedIndex)
                {
                    case 1://by probe
                        for(int i=0; i<m_aProbeNames.Count; i++)
                        {
                            CProbe.Items.Add(m_aProbeNames[i].ToString());
                        }
                        break;
                    case 2://by name
                        for(int i=0; i<m_aChannelNames.Count; i++)
                        {
                            CName.Items.Add(m_aChannelNames[i].ToString());
                        }
                        break;
                    default:
                        break;
                }
            }
            catch {}
        }
        #endregion
        #region AddQualChannels
        /// <summary>
		/// Add the qual channels.
		/// </summary>
		private void AddQualChannels()
        {
            // Qualifier version of AddClockChannels: it appends the shared cache to QProbe or
            // QName according to the qualifier mode. It appends without clearing, so
            // UpdateQualControls empties the list first.
            try
            {
                switch(m_cQualSelectionCmbBx.SelectedIndex)
                {
                    case 1://by probe
                        for(int i=0; i<m_aProbeNames.Count; i++)
                        {
                            QProbe.Items.Add(m_aProbeNames[i].ToString());
                        }
                        break;
                    case 2://by name
                        for(int i=0; i<m_aChannelNames.Count; i++)
                        {
                            QName.Items.Add(m_aChannelNames[i].ToString());
                        }
                        break;
                    default:
                        break;
                }
            }
            catch {}
        }
        #endregion

        #region GetPreviousIndex
        /// <summary>
        /// Turns a saved selection into its position in the current view. In group mode the last
        /// matching GroupData row gives the child position and header index, and a header row gives
        /// -1. In probe and name modes, FindString returns the first item that starts with the
        /// text, ignoring case, or -1. An exception sets the index to -1.
        /// </summary>
        private void GetPreviousIndex
            (bool p_bClock,
            string p_sPreviousSelected,
            ref int p_nPreviousIndex,
            ref int p_nGroupHeaderIndex)
        {
            try
            {
                if(p_bClock)
                {
                    switch(m_cClkSelectionCmbBx.SelectedIndex)
                    {
                        case 0://by group
                            for(int i=0; i<m_aClockGroupData.Length; i++)
                            {
                                if(p_sPreviousSelected == m_aClockGroupData[i].m_sProbeName)
                                {
                                    p_nPreviousIndex = m_aClockGroupData[i].m_nGroupChannelIndex;
                                    p_nGroupHeaderIndex= m_aClockGroupData[i].m_nGroupHeaderIndex;
                                }
                            }
                            break;
                        case 1://by probe
                            p_nPreviousIndex = CProbe.FindString(p_sPreviousSelected);
                            break;
                        case 2://by name
                            p_nPreviousIndex = CName.FindString(p_sPreviousSelected);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch(m_cQualSelectionCmbBx.SelectedIndex)
                    {
                        case 0://by group
                            for(int i=0; i<m_aQualGroupData.Length; i++)
                            {
                                if(p_sPreviousSelected == m_aQualGroupData[i].m_sProbeName)
                                {
                                    p_nPreviousIndex = m_aQualGroupData[i].m_nGroupChannelIndex;
                                    p_nGroupHeaderIndex= m_aQualGroupData[i].m_nGroupHeaderIndex;
                                }
                            }
                            break;
                        case 1://by probe
                            p_nPreviousIndex = QProbe.FindString(p_sPreviousSelected);
                            break;
                        case 2://by name
                            p_nPreviousIndex = QName.FindString(p_sPreviousSelected);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch
            {
                p_nPreviousIndex = -1;
            }
        }
        #endregion
        #region SetChannel
        /// <summary>
		/// Used to highlight the channel according to the channel selection.
		/// </summary>
        private void SetChannel(bool p_bClock, int p_nPreviousIndex, int p_nPreviousParentIndex)
        {
            // Reselects a saved position, and in doing so fires the control's own selection
            // events. For a tree, BeforeSelect and AfterSelect store the pick. For a list,
            // SelectedIndexChanged runs the conflict check and stores it. The parent index matters
            // only in group mode. Out-of-range positions are swallowed.
            try
            {
                if(p_bClock)
                {
                    switch(this.m_cClkSelectionCmbBx.SelectedIndex)
                    {
                        case 0://by group
                            CGroup.Nodes[p_nPreviousParentIndex].Expand();
                            CGroup.SelectedNode = CGroup.Nodes[p_nPreviousParentIndex].Nodes[p_nPreviousIndex];
                            break;
                        case 1://by probe
                            CProbe.SelectedIndex = p_nPreviousIndex;
                            break;
                        case 2://by name
                            CName.SelectedIndex = p_nPreviousIndex;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch(this.m_cQualSelectionCmbBx.SelectedIndex)
                    {
                        case 0://by group
                            QGroup.Nodes[p_nPreviousParentIndex].Expand();
                            QGroup.SelectedNode = QGroup.Nodes[p_nPreviousParentIndex].Nodes[p_nPreviousIndex];
                            break;
                        case 1://by probe
                            QProbe.SelectedIndex = p_nPreviousIndex;
                            break;
                        case 2://by name
                            QName.SelectedIndex = p_nPreviousIndex;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch {}
		}
        #endregion

        #region IsNameEmpty
        /// <summary>
        /// True when the list has no items. It also returns true if reading the count throws, so
        /// callers treat a failing list as empty.
        /// </summary>
        private bool IsNameEmpty(ListBox p_cHighlightedCombo)
        {
            try
            {
                if(p_cHighlightedCombo.Items.Count == 0)
                    return true;
                else
                    return false;
            }
            catch
            {
                return true;
            }
        }
        #endregion
        #region IsGroupEmpty
        /// <summary>
        /// True when the tree has no nodes at all. A tree with only childless headers returns false
        /// here; IsChannelGroupsEmpty covers that case.
        /// </summary>
        private bool IsGroupEmpty(TreeView p_cHighlightedTree)
        {
            try
            {
                if(p_cHighlightedTree.Nodes.Count == 0)
                    return true;
                else
                    return false;
            }
            catch 
            {
                return true;
            }
        }
        #endregion

        #region AddPhysicalModulesListing
        /// <summary>
        /// Lists each merged module whose physical module has exactly four analog outputs. Each
        /// gets a "Slots a-b : model" entry in both module combos, and its module index goes into
        /// m_aModulesArray at the same combo position. Modules that fail the test are left out, so
        /// combo positions can differ from module indexes.
        /// </summary>
        private void AddPhysicalModulesListing()
        {
            string [] sLAMNames = new string[m_objSelectedInstrument.MergedModuleCount];
            try
            {
                if(m_objSelectedInstrument == null)
                    return;
                int nMergedModuleCount = 0;
                nMergedModuleCount = m_objSelectedInstrument.MergedModuleCount;
                int nMainframe = 0;
                nMainframe = m_objSelectedInstrument.MainframeNumber;
                int nBaseSlotNumber = 0;
                nBaseSlotNumber = m_objSelectedInstrument.SlotNumber;
                int nLABussesCount = 0;
                int nModuleCount = -1;
                sLAMNames.Initialize();

                // The slot arithmetic keeps each label at SlotNumber plus twice the module index.
                // For example, with base slot 3, where modules 0 and 2 qualify and module 1 does
                // not: module 0 gets Slots3-4. The base becomes 3, then 5, while the bus count
                // becomes 2. Module 2 gets 5 + 2, so Slots7-8.
                for(int nIndex=0; nIndex<nMergedModuleCount; nIndex++)
                {
                    if(((Zalrotor.LogicAnalyzer.TpiNet.ILAModule)m_objSelectedInstrument.DataSource)
                        .PhysicalLAModules[nIndex].NumberAnalogOutputs == 4)
                    {
                        sLAMNames[nModuleCount + 1] = "Slots" + 
		                    (nBaseSlotNumber + nLABussesCount).ToString() + "-" + 
		                    (nBaseSlotNumber + nLABussesCount + 1).ToString() + " : " + 
		                ((Zalrotor.LogicAnalyzer.TpiNet.IPhysicalModule)((Zalrotor.LogicAnalyzer.TpiNet.ILAModule)m_objSelectedInstrument.DataSource)
                            .PhysicalLAModules[nIndex]).ModelName; 
                        // nModuleCount + 1 is the next free combo position, so combo item k always
                        // corresponds to m_aModulesArray[k].
                        m_aModulesArray[nModuleCount + 1] = nIndex;
                        ClkCombo.Items.Add(sLAMNames[nModuleCount + 1]);
                        QualCombo.Items.Add(sLAMNames[nModuleCount + 1]);
                        nLABussesCount = nLABussesCount + 2;
                        nBaseSlotNumber = nBaseSlotNumber - 2;
                        nModuleCount = nModuleCount + 1;
                    }
                    nBaseSlotNumber = nBaseSlotNumber + 2;
                }
            }
            catch {}
		}
		#endregion

        #region ByNameSelection
        /// <summary>
        /// Stores the hardware name behind the selected user name and shows the user name itself.
        /// If nothing is selected, or the lookup throws, the side is reset to no channel. An
        /// unmatched name stores "".
        /// </summary>
        private void ByNameSelection(bool p_bClock)
        {
            string sProbeName = "";
            try
            {
                if(p_bClock)
                {
                    GetHardwareNameForName(CName.SelectedItem.ToString(), ref sProbeName);
                    m_objBsClockSetup.ClockChannelSelected = sProbeName;
                    m_cClockTxtBx.Text = CName.SelectedItem.ToString();
                }
                else
                {
                    GetHardwareNameForName(QName.SelectedItem.ToString(), ref sProbeName);
                    m_objBsClockSetup.QualChannelSelected = sProbeName;
                    m_cQualTxtBx.Text = QName.SelectedItem.ToString();
                }
            }
            catch 
            {
                SetAsNoChannelSelected(p_bClock);
            }
        }
        #endregion        
        #region ByProbeSelecion
        /// <summary>
        /// The probe list shows hardware names, so the selected text is stored as it is. With no
        /// selection, the null item throws and the side is reset to no channel.
        /// </summary>
        private void ByProbeSelecion(bool p_bClock)
        {
            try
            {
                if(p_bClock)
                {
                    m_objBsClockSetup.ClockChannelSelected = CProbe.SelectedItem.ToString();
                    m_cClockTxtBx.Text = m_objBsClockSetup.ClockChannelSelected;
                }
                else
                {
                    m_objBsClockSetup.QualChannelSelected = QProbe.SelectedItem.ToString();
                    m_cQualTxtBx.Text = m_objBsClockSetup.QualChannelSelected;
                }
            }
            catch 
            {
                SetAsNoChannelSelected(p_bClock);
            }
        }
        #endregion

        #region ByGroupSelection
        /// <summary>
        /// A header node clears the side's selection. A channel node's "Group[n]" text is converted
        /// to a hardware name through GroupData and stored. The qualifier's hardware name is stored
        /// even when the checkbox is off, but its text then shows the placeholder.
        /// </summary>
        private void ByGroupSelection(TreeNode p_CSelectedNode, bool p_bClock)
        {
            try
            {
                if(p_CSelectedNode.Parent == null)
                {
                    SetAsNoChannelSelected(p_bClock);
                    return;
                }
                string sProbeName = "";
                if(p_bClock)
                {
                    GetHardwareNameForGroup(this.CGroup.SelectedNode.Text, ref sProbeName, p_bClock);
                    m_objBsClockSetup.ClockChannelSelected = sProbeName;
                    m_cClockTxtBx.Text = this.CGroup.SelectedNode.Text;
                }
                else
                {
                    GetHardwareNameForGroup(this.QGroup.SelectedNode.Text, ref sProbeName, p_bClock);
                    m_objBsClockSetup.QualChannelSelected = sProbeName;
                    if(m_cSelectQualChkBx.Checked)
                    {
                        m_cQualTxtBx.Text = this.QGroup.SelectedNode.Text;
                    }
                    else
                    {
                        m_cQualTxtBx.Text = NO_CHANNEL_SELECTED;
                    }
                }
            }
            catch 
            {
                SetAsNoChannelSelected(p_bClock);
            }
        }
        #endregion

        #region IsClockAndQualChannelIndentical
        /// <summary>
		/// Use this method to check if the user selects conflicting channels for
		/// clock and qualifser.
		/// </summary>
        /// <param name="p_sClockChannelName">The hardware name of the new clock.</param>
        /// <param name="p_sQualChannelName">The hardware name of the new qual.</param>
        private bool IsClockAndQualChannelIndentical(string p_sClockChannelName,
            string p_sQualChannelName)
        {
            // Reports a conflict only when clock and qualifier hardware names are equal, and also
            // shows the same-channel message in that case. It answers false during Initialize,
            // when the qualifier is off, or when both names are empty. For example, clock "" and
            // qualifier "X" are unequal, so false.
            if(m_bStartInitialize)
                return false;
            if(m_cSelectQualChkBx.Checked == false)
                return false;
            if(p_sClockChannelName == "" && p_sQualChannelName == "")
            {
                //no clock or qual channels are selected
                return false;
            }
            if(p_sClockChannelName == p_sQualChannelName)
            {
                CmErrorManager.Show
                    (CmErrorManager.ErrorType.MSG_CLOCK_QUAL_SAME,
                    CommLib.Enums.TlaPlugInType.IVERIFY,
                    MessageBoxButtons.OK, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1);
                return true;
            }
            return false;
		}
        #endregion

        #region GetHardwareNameNOTUSED
        /// <summary>
		/// Since we are only saving a probe name in our clock and qualifier settings,
		/// we need to get either the name of the chosen channel (if they chose "by name")
		/// or the name of the probe (if they chose "by group").
		/// This function is used only with the "by group" option.
		/// </summary>
        /// <param name="p_cSelectedNode">The node containing the channel we were trying to find.</param>
        private void GetHardwareNameNOTUSED
            (TreeNode p_cSelectedNode, ref string p_sProbeName)
		{
			// Finds the hardware name from tree positions: the parent's index picks the group and
			// the node's index picks the bit through BitOfGroup. A header node leaves p_sProbeName
			// unchanged, and so does any exception.
			int nChannelGroupIndex = 0;
            ArrayList objGroupArrayList = new ArrayList();
            try
            {
                if(p_cSelectedNode.Parent == null)
                {
                    return;
                }
                objGroupArrayList = m_objSelectedInstrument.GetGroupList();
                nChannelGroupIndex = p_cSelectedNode.Parent.Index;
                p_sProbeName = ((CommLib.Model.CmChannelGroup)objGroupArrayList[nChannelGroupIndex])
                    .GetChannelGroup.BitOfGroup((short)p_cSelectedNode.Index).HardwareName;
            }
            catch {}
        }
        #endregion
        #region GetHardwareNameForName
        /// <summary>
        /// Returns the hardware name of the first channel whose user name equals the text exactly.
        /// With duplicate user names, the first one wins. With no match, p_sProbeName keeps
        /// whatever the caller passed in.
        /// </summary>
        public void GetHardwareNameForName(string p_sUserChannelName, ref string p_sProbeName)
        {
            int nChannelCount = 0;
            try
            {
                nChannelCount = m_objSelectedInstrument.UserChannelNames.Count;
                for(int nIndex=0; nIndex<nChannelCount; nIndex++)
                {
                    if(p_sUserChannelName == ((Zalrotor.LogicAnalyzer.Common.IChannelBit) m_objSelectedInstrument.UserChannelNames[nIndex]).Name)
                    {
                        p_sProbeName = ((Zalrotor.LogicAnalyzer.Common.IChannelBit) 
                            m_objSelectedInstrument.UserChannelNames[nIndex]).HardwareName;
                        break;
                    }
                }

            }
            catch{}
        }
        #endregion

        #region GetHardwareNameForGroup
        /// <summary>
        /// Scans the whole GroupData array for the side and keeps the last row whose display text
        /// matches. Header rows have empty text, so a header node's text leaves p_sProbeName
        /// unchanged.
        /// </summary>
        public void GetHardwareNameForGroup
            (string p_sGroupChannelName, ref string p_sProbeName, bool p_bClock)
        {
            string sDataName = "";
            try
            {
                if(p_bClock)
                {
                    for(int nIndex=0; nIndex<m_aClockGroupData.Length; nIndex++)
                    {
                        sDataName = m_aClockGroupData[nIndex].m_sGroupName;
                        if(p_sGroupChannelName == sDataName)
                        {
                            p_sProbeName = m_aClockGroupData[nIndex].m_sProbeName;
                        }
                    }
                }
                else
                {
                    for(int nIndex=0; nIndex<m_aQualGroupData.Length; nIndex++)
                    {
                        sDataName = m_aQualGroupData[nIndex].m_sGroupName;
                        if(p_sGroupChannelName == sDataName)
                        {
                            p_sProbeName = m_aQualGroupData[nIndex].m_sProbeName;
                        }
                    }
                }
            }
            catch{}
        }
        #endregion

        #region UpdateClockControls
        /// <summary>
		/// Groups are only displayed when the user selects "By Group", names when they
		/// select by "By Name", and hardware names when they select "By Hardware".
		/// Disables the controls that aren't required.
		/// </summary>
		private void UpdateClockControls()
        {
			// Rebuilds only the list for the current clock mode, filtered by the chosen module.
			// The other two lists keep their old contents until the mode changes to them, and that
			// change rebuilds them.
			try
			{
				switch(m_cClkSelectionCmbBx.SelectedIndex)
				{
					case 0://by group
                        // AfterSelect is detached while the nodes are cleared. Otherwise a
                        // selection change during the clear would run ByGroupSelection and wipe
                        // the stored clock channel before it can be restored.
                        this.CGroup.AfterSelect -= new 
                            System.Windows.Forms.TreeViewEventHandler
                            (this.CGroup_AfterSelect);
                        CGroup.ExpandAll(); // to remove all subnodes before we refresh it
                        CGroup.Nodes.Clear();
                        this.CGroup.AfterSelect += new 
                            System.Windows.Forms.TreeViewEventHandler
                            (this.CGroup_AfterSelect);
                        AddGroups(true);
                        break;
					case 1://by probe
                        CProbe.Items.Clear();
                        AddProbes(true);
						break;
					case 2://by name
                        CName.Items.Clear();
                        AddNames(true);
						break;
					default:
						break;
				}
			}
			catch {}
        }
        #endregion
        #region UpdateQualControls
        /// <summary>
        /// Qualifier version of UpdateClockControls. It detaches QGroup's AfterSelect while
        /// clearing, so the stored qualifier survives the clear, and it rebuilds only the list for
        /// the current qualifier mode.
        /// </summary>
        private void UpdateQualControls()
        {
			try
			{
				switch(m_cQualSelectionCmbBx.SelectedIndex)
				{
					case 0://by group
                        this.QGroup.AfterSelect -= new 
                            System.Windows.Forms.TreeViewEventHandler
                            (this.QGroup_AfterSelect);
                        QGroup.ExpandAll(); // to remove all subnodes before we refresh it
                        QGroup.Nodes.Clear();
                        this.QGroup.AfterSelect += new 
                            System.Windows.Forms.TreeViewEventHandler
                            (this.QGroup_AfterSelect);
                        AddGroups(false);
                        break;
					case 1://by probe
                        QProbe.Items.Clear();
                        AddProbes(false);
						break;
					case 2://by name
                        QName.Items.Clear();
                        AddNames(false);
						break;
					default:
						break;
				}
			}
			catch {}
        }
        #endregion

        #region UpdateClockSelections
        /// <summary>
		/// Disable the controls that are in different modes but exists in the same area
		/// as the ones the user chose.
        /// As an example, if "By Group" is selected, the treeview will be displayed, but
        /// we have to hide the other controls by "By Name" and "By Hardware".
		/// </summary>
		private void UpdateClockSelections()
		{
            // Shows the list for the current clock mode, records that mode and restores the stored
            // clock channel. It runs after UpdateClockControls so the list already holds the
            // chosen module's channels.
            string sPreviousSelected = "";
            int nPreviousSelectedIndex = -1;
            int nPreviousSelectedParentIndex = -1;
            try
            {
                switch(m_cClkSelectionCmbBx.SelectedIndex)
                {
                    case 0://by group
                        this.CName.Hide();
                        this.CProbe.Hide();
                        this.CGroup.Show();
                        m_nClockTypeSelection = ClockTypeSelection.BY_GROUP;
                        sPreviousSelected = m_objBsClockSetup.ClockChannelSelected;
                        GetPreviousIndex(true, sPreviousSelected, ref nPreviousSelectedIndex, ref nPreviousSelectedParentIndex);
                        // A tree with no groups, or only empty groups, forces probe mode. Setting
                        // index 1 fires ClkSelectionCmbBx_SelectedIndexChanged, which rebuilds the
                        // probe list and runs this method again for probe mode, and that inner
                        // call stores BY_PROBE. The explicit default call then selects the default
                        // channel.
                        if(IsGroupEmpty(this.CGroup) || IsChannelGroupsEmpty(this.CGroup))
                        {
                            if(!m_bStartInitialize)
                            {
                                CmErrorManager.Show
                                    (CmErrorManager.ErrorType.MSG_GROUPS_EMPTY,
                                    CommLib.Enums.TlaPlugInType.IVERIFY,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1);
                            }
                            m_cClkSelectionCmbBx.SelectedIndex = 1;
                            SetDefaultClockAndQualifierChannel(true);
                            return;
                        }
                        else
                        {
                            // A stored name with no matching channel in the rebuilt tree clears
                            // the stored clock channel. Probe mode instead falls back to a
                            // default.
                            if((nPreviousSelectedIndex != -1) && (sPreviousSelected != ""))
                            {
                                SetChannel(true, nPreviousSelectedIndex, nPreviousSelectedParentIndex);
                            }
                            //select nothing
                            else
                            {
                                m_objBsClockSetup.ClockChannelSelected = "";
                                this.m_cClockTxtBx.Text = NO_CHANNEL_SELECTED;
                            }
                        }
                        break;
                    case 1://by probe
                        this.CGroup.Hide();
                        this.CName.Hide();
                        this.CProbe.Show();
                        m_nClockTypeSelection = ClockTypeSelection.BY_PROBE;
                        sPreviousSelected = m_objBsClockSetup.ClockChannelSelected;
                        GetPreviousIndex(true, sPreviousSelected, 
                            ref nPreviousSelectedIndex, ref nPreviousSelectedParentIndex);
                        // The parent index is not used outside group mode, so 0 is passed. With no
                        // match, SetDefaultClockAndQualifierChannel picks the module's default
                        // clock probe.
                        if(nPreviousSelectedIndex != -1)
                        {
                            SetChannel(true, nPreviousSelectedIndex, 0);
                        }
                        else
                        {
                            SetDefaultClockAndQualifierChannel(true);
                        }
                        break;
                    case 2://by name
                        this.CGroup.Hide();
                        this.CProbe.Hide();
                        this.CName.Show();
                        m_nClockTypeSelection = ClockTypeSelection.BY_NAME;
                        sPreviousSelected = m_objBsClockSetup.ClockChannelSelected;
                        // The stored value is a hardware name, but the name list shows user names.
                        // The stored value is first translated to its user name, and "" is used if
                        // no user name maps to it.
                        string sChannelName = "";
                        for(int i=0; i<m_objSelectedInstrument.UserChannelNames.Count; i++)
                        {
                            if(sPreviousSelected == ((Zalrotor.LogicAnalyzer.Common.IChannelBit)m_objSelectedInstrument.UserChannelNames[i]).HardwareName)
                            {
                                sChannelName = ((Zalrotor.LogicAnalyzer.Common.IChannelBit)m_objSelectedInstrument.UserChannelNames[i]).Name;
                                break;
                            }
                        }
                        GetPreviousIndex(true, sChannelName, ref nPreviousSelectedIndex, ref nPreviousSelectedParentIndex);
                        // When the user name is not found but the list has items, nothing is
                        // selected and the stored channel is left unchanged. Only an empty list
                        // forces the fallback to probe mode.
                        if(nPreviousSelectedIndex != -1)
                        {
                            SetChannel(true, nPreviousSelectedIndex, 0);
                        }
                        else if(IsNameEmpty(this.CName))
                        {
                            if(!m_bStartInitialize)
                            {
                                CmErrorManager.Show
                                    (CmErrorManager.ErrorType.MSG_NO_USER_DEFINED_NAMES,
                                    CommLib.Enums.TlaPlugInType.IVERIFY,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1);
                            }
                            m_cClkSelectionCmbBx.SelectedIndex = 1;
                            SetDefaultClockAndQualifierChannel(true);
                            return;
                        }
                        break;
                    default:
                        break;
                }
            }	
			catch{}
		}
        #endregion
        #region UpdateQualSelections
        /// <summary>
        /// Qualifier version of UpdateClockSelections, with the same fallbacks. Empty groups or an
        /// empty name list switch to probe mode through a recursive mode-change event. In group
        /// mode an unmatched channel is cleared, and in probe mode the module's default is chosen.
        /// </summary>
        private void UpdateQualSelections()
        {
            string sPreviousSelected = "";
            int nPreviousSelectedIndex = -1;
            int nPreviousSelectedParentIndex = -1;
            try
            {
                switch(m_cQualSelectionCmbBx.SelectedIndex)
                {
                    case 0://by group
                        this.QName.Hide();
                        this.QProbe.Hide();
                        this.QGroup.Show();
                        m_nQualTypeSelection = QualTypeSelection.BY_GROUP;
                        sPreviousSelected = m_objBsClockSetup.QualChannelSelected;
                        GetPreviousIndex(false, sPreviousSelected, ref nPreviousSelectedIndex, ref nPreviousSelectedParentIndex);
                        // Unlike the clock version, there is no else block here, but the flow is
                        // the same because the empty case returns.
                        if(IsGroupEmpty(this.QGroup) || IsChannelGroupsEmpty(this.QGroup))
                        {
                            if(!m_bStartInitialize)
                            {
                                CmErrorManager.Show
                                    (CmErrorManager.ErrorType.MSG_GROUPS_EMPTY,
                                    CommLib.Enums.TlaPlugInType.IVERIFY,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1);
                            }
                            this.m_cQualSelectionCmbBx.SelectedIndex = 1;
                            SetDefaultClockAndQualifierChannel(false);
                            return;
                        }
                        if((nPreviousSelectedIndex != -1) && (sPreviousSelected != ""))
                        {
                            SetChannel(false, nPreviousSelectedIndex, nPreviousSelectedParentIndex);
                        }
                        //select nothing
                        else
                        {
                            m_objBsClockSetup.QualChannelSelected = "";
                            this.m_cQualTxtBx.Text = NO_CHANNEL_SELECTED;
                        }
                        break;
                    case 1://by probe
                        this.QGroup.Hide();
                        this.QName.Hide();
                        this.QProbe.Show();
                        m_nQualTypeSelection = QualTypeSelection.BY_PROBE;
                        sPreviousSelected = m_objBsClockSetup.QualChannelSelected;
                        GetPreviousIndex(false, sPreviousSelected, 
                            ref nPreviousSelectedIndex, ref nPreviousSelectedParentIndex);
                        if(nPreviousSelectedIndex != -1)
                        {
                            SetChannel(false, nPreviousSelectedIndex, 0);
                        }
                        else
                        {
                            SetDefaultClockAndQualifierChannel(false);
                        }
                        break;
                    case 2://by name
                        this.QGroup.Hide();
                        this.QProbe.Hide();
                        this.QName.Show();
                        m_nQualTypeSelection = QualTypeSelection.BY_NAME;
                        sPreviousSelected = m_objBsClockSetup.QualChannelSelected;
                        string sChannelName = "";
                        // Translates the stored qualifier hardware name to its user name before
                        // searching QName, because that list shows user names.
                        for(int i=0; i<m_objSelectedInstrument.UserChannelNames.Count; i++)
                        {
                            if(sPreviousSelected == ((Zalrotor.LogicAnalyzer.Common.IChannelBit)m_objSelectedInstrument.UserChannelNames[i]).HardwareName)
                            {
                                sChannelName = ((Zalrotor.LogicAnalyzer.Common.IChannelBit)m_objSelectedInstrument.UserChannelNames[i]).Name;
                                break;
                            }
                        }
                        GetPreviousIndex(false, sChannelName, ref nPreviousSelectedIndex, ref nPreviousSelectedParentIndex);
                        if(nPreviousSelectedIndex != -1)
                        {
                            SetChannel(false, nPreviousSelectedIndex, 0);
                        }
                        else if(IsNameEmpty(this.QName))
                        {
                            if(!m_bStartInitialize)
                            {
                                CmErrorManager.Show
                                    (CmErrorManager.ErrorType.MSG_NO_USER_DEFINED_NAMES,
                                    CommLib.Enums.TlaPlugInType.IVERIFY,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1);
                            }
                            this.m_cQualSelectionCmbBx.SelectedIndex = 1;
                            SetDefaultClockAndQualifierChannel(false);
                            return;
                        }
                        break;
                    default:
                        break;
                }
            }	
            catch{}
        }
        #endregion

        #region IsValidChannel
        /// <summary>
		/// Used to check if a particular channel should be displayed in the current
		/// slot. All channels located in the current module should be checked.
		/// The module is being used as the iterator for this method.
		/// </summary>
        /// <param name="p_sProbeString">The 2 character string of the probe number.</param>
        /// <param name="p_bClock">True to check against the clock module, false for the qualifier module.</param>
        private bool IsValidChannel
            (string p_sProbeString, bool p_bClock)
        {
            // True when the channel lives on the module behind the current module combo item and
            // is not a status or gap bit. If no module is chosen, the index -1 throws when
            // m_aModulesArray is read. The catch then returns false, so every list stays empty.
            int nModulePosition = 0;
            try
            {
                GetModulePos(p_sProbeString, ref nModulePosition);
                if(p_bClock)
                {
                    if(nModulePosition == m_aModulesArray[this.ClkCombo.SelectedIndex] &&
                        (IsStatusOrGapBit(p_sProbeString) == false))
                    {
                        return true;
                    }
                    else
                    { 
                        return false;
                    }
                }
                else
                {
                    if(nModulePosition == m_aModulesArray[this.QualCombo.SelectedIndex] &&
                        (IsStatusOrGapBit(p_sProbeString) == false))
                    {
                        return true;
                    }
                    else
                    { 
                        return false;
                    }
                }
            }
			catch
			{
				return false;
            }
        }
        #endregion

        #region GetModulePos
        /// <summary>
        /// Derives a module position from the first one or two characters of a hardware name, using
        /// a table chosen by the merged module count. For example, with three modules a name
        /// starting "S2" maps to 0, another "S" name to 2, and any other name to 1. A count above
        /// five or a too-short name leaves the caller's value unchanged.
        /// </summary>
        private void GetModulePos(string p_sWhichModule, ref int p_nModulePos)
        {
            try
            {
                switch(m_objSelectedInstrument.MergedModuleCount)
                {
                    case 0:
                        //This should never be used.
                        p_nModulePos = 0;
                        break;
                    case 1:
                        p_nModulePos = 0; //this should be the master module
                        break;
                    case 2:
                        if(p_sWhichModule[0] != 'S')
                        {
                            p_nModulePos = 0;
                        }
                        else //starts with S
                        {
                            p_nModulePos = 1; 
                        }
                        break;
                    case 3:
                        if(p_sWhichModule[0] != 'S')
                        {
                            p_nModulePos = 1;//this should be the master in the center
                        }
                        else //starts with S
                        {
                            if(p_sWhichModule[1] == '2')
                            {
                                p_nModulePos = 0; 
                            }
                            else
                            {
                                p_nModulePos = 2; 
                            }
                        }
                        break;
                    case 4:
                        if(p_sWhichModule[0] != 'S')
                        {
                            p_nModulePos = 1;//this should be the master in the center
                        }
                        else //starts with S
                        {
                            if(p_sWhichModule[1] == '2')
                            {
                                p_nModulePos = 0; 
                            }
                            else if(p_sWhichModule[1] == '3')
                            {
                                p_nModulePos = 3; 
                            }
                            else
                            {
                                p_nModulePos = 2; 
                            }
                        }
                        break;
                    // With five modules, a non-"S" name maps to 2. For "S" names, the second
                    // character '4' gives 0, '2' gives 1, '3' gives 4, and any other gives 3.
                    case 5:
                        if(p_sWhichModule[0] != 'S')
                        {
                            p_nModulePos = 2; 
                        }
                        else //starts with S
                        {
                            //well, what are these number supposed to represent?
                            //those are the labels at the main tp_window not 
                            //the actual positions!
                            if(p_sWhichModule[1] == '4')
                            {
                                p_nModulePos = 0; 
                            }
                            else if(p_sWhichModule[1] == '2')
                            {
                                p_nModulePos = 1; 
                            }
                            else if(p_sWhichModule[1] == '3')
                            {
                                p_nModulePos = 4; 
                            }
                            else
                            {
                                p_nModulePos = 3; 
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch {}
        }
        #endregion
        
        #region IsChannelGroupsEmpty
        /// <summary>
        /// This method checks the tree if it contains any channel group nodes with
        /// channels to offer. 
        /// </summary>
        /// <param name="p_cHighlightedTree">The tree for which to check.</param>
        private bool IsChannelGroupsEmpty(TreeView p_cHighlightedTree)
        {
            // True only when the tree has at least one header and every header is childless. For
            // example, three childless headers count 3 of 3, so true. An empty tree gives 0 of 0,
            // so false, and IsGroupEmpty covers that case. If reading the tree throws, it returns
            // true.
            int nGroupCount = 0;
            int nEmptyGroupCount = 0;
            try
            {
                nGroupCount = p_cHighlightedTree.Nodes.Count;
                for(int nIndex=0; nIndex<nGroupCount; nIndex++)
                {
                    if((p_cHighlightedTree.Nodes[nIndex].Parent == null) &&
                        (p_cHighlightedTree.Nodes[nIndex].Nodes.Count == 0))
                    {
                        nEmptyGroupCount = nEmptyGroupCount + 1;
                    }
                }
                if(nEmptyGroupCount == nGroupCount && nEmptyGroupCount != 0)
                    return true;
                else
                    return false;
            }
            catch 
            {
                return true;
            }
        }
        #endregion
        #region SetDefaultChannelinGroup
        private void SetDefaultChannelinGroup(TreeView p_cHighlightedTree)
        {
            // The loop keeps overwriting the selection, so it ends on the first child of the last
            // group that has channels. Each assignment fires the tree's select events.
            int nGroupCount = 0;
            try
            {
                nGroupCount = p_cHighlightedTree.Nodes.Count;
                for(int nIndex=0; nIndex<nGroupCount; nIndex++)
                {
                    if(p_cHighlightedTree.Nodes[nIndex].Parent == null &&
                        p_cHighlightedTree.Nodes[nIndex].Nodes.Count != 0)
                    {
                        p_cHighlightedTree.SelectedNode = p_cHighlightedTree.Nodes[nIndex].Nodes[0];
                    }
                }
            }
            catch{}
        }
        #endregion
        #region IsStatusOrGapBit
        /// <summary>
        /// Determines if the probe string specified is a status or gap.
        /// </summary>
        /// <param name="p_sHwName">The hardware name of the bit.</param>
        private bool IsStatusOrGapBit(string p_sHwName)
        {
            // Exact, case-sensitive comparison against the four status names and "Gap". Channels
            // matching these are never listed as clock or qualifier choices.
            if(p_sHwName == "Status(0)" ||
                p_sHwName == "Status(1)" ||
                p_sHwName == "Status(2)" ||
                p_sHwName == "Status(3)" ||
                p_sHwName == "Gap")
            {    
                return true;
            }
            return false;
        }
        #endregion

        #region Control Events 
        #region ClockEdgeBtn_Click
        /// <summary>
		/// Toggles the clock edges of a channel.
		/// </summary>
		private void ClockEdgeBtn_Click(object sender, System.EventArgs e)
		{
            // Toggles by the current image: 1 becomes 0 and stores RISING, and any other index
            // becomes 1 and stores FALLING.
            if(m_cClockEdgeBtn.ImageIndex == 1)
            {
                m_cClockEdgeBtn.ImageIndex = 0;//change to up arrow.
                m_objBsClockSetup.ClockEdge = ClockEdgeSelection.RISING;
            }
            else
            {
                m_cClockEdgeBtn.ImageIndex = 1;//change to down arrow.
                m_objBsClockSetup.ClockEdge = ClockEdgeSelection.FALLING;
            }
		}
        #endregion
        #region QualEdgeBtn_Click
        /// <summary>
		/// Toggles the clock edges of a qualifier
		/// </summary>
		private void QualEdgeBtn_Click(object sender, System.EventArgs e)
		{
            // Same toggle as the clock button, written to QualEdge.
            if(m_cQualEdgeBtn.ImageIndex == 1)
            {
                m_cQualEdgeBtn.ImageIndex = 0;//change to up arrow.
                m_objBsClockSetup.QualEdge = QualEdgeSelection.RISING;
            }
            else
            {
                m_cQualEdgeBtn.ImageIndex = 1;//change to down arrow.
                m_objBsClockSetup.QualEdge = QualEdgeSelection.FALLING;
            }
		}
        #endregion
        #region SelectQualChkBx_CheckedChanged
        /// <summary>
		/// Determines which is selected.
		/// </summary>
		private void SelectQualChkBx_CheckedChanged(object sender, System.EventArgs e)
		{
            // Applies the new checkbox state, then asks the dialog two parents up, past the tab
            // control, to refresh its channel setup. A failing cast, when the page is not hosted
            // in that dialog, is swallowed.
            try
            {
                CheckBoxState();
                ((BsSetupDlg)base.Parent.Parent).UpdateChannelSetup();
            }
            catch {}
        }
        #endregion

        #region ClkCombo_SelectedIndexChanged
        /// <summary>
		/// Allows the user to choose on which physical module configuration should be used.
		/// </summary>
		private void ClkCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // Order matters: first the clock lists are rebuilt for the new module, then the stored
            // channel is reselected or defaulted, and only then is the module index saved.
            try
            {
                UpdateClockControls();
                UpdateClockSelections();
                m_objBsClockSetup.ClkPhysicalModuleSelected = this.ClkCombo.SelectedIndex;
            }
            catch {}
        }
        #endregion
        #region QualCombo_SelectedIndexChanged
        /// <summary>
		/// Allows the user to choose on which physical module configuration should be used.
		/// </summary>
		private void QualCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // Same sequence as ClkCombo_SelectedIndexChanged for the qualifier: rebuild, reselect,
            // then save the module index.
            try
            {
                UpdateQualControls();
                UpdateQualSelections();
                m_objBsClockSetup.QualPhysicalModuleSelected = this.QualCombo.SelectedIndex;
            }
            catch {}
        }
        #endregion

        #region ClkSelectionCmbBx_SelectedIndexChanged
        /// <summary>
        /// This event is fired when the user makes a choice from the combo box.
		/// Allows the user to choose on which physical module configuration should be used.
		/// </summary>
		private void ClkSelectionCmbBx_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // UpdateClockSelections may switch the mode to probe. The field it writes holds the
            // mode actually shown, and that is what gets saved here.
            try
            {
                UpdateClockControls();
                UpdateClockSelections();
                m_objBsClockSetup.ClockSelection = m_nClockTypeSelection;
            }
            catch {}
        }
        #endregion
        #region QualSelectionCmbBx_SelectedIndexChanged
        /// <summary>
        /// This event is fired when the user makes a choice from the combo box.
		/// Allows the user to choose on which physical module configuration should be used.
		/// </summary>
		private void QualSelectionCmbBx_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // Saves m_nQualTypeSelection after UpdateQualSelections, so a forced switch to probe
            // mode is what ends up in QualSelection.
            try
            {
                UpdateQualControls();
                UpdateQualSelections();
                m_objBsClockSetup.QualSelection = m_nQualTypeSelection;
            }
            catch {}
        }
        #endregion

        #region QGroup_AfterSelect
        /// <summary>
        /// BeforeSelect has already rejected headers and conflicts, so this only stores the
        /// accepted pick and its display text.
        /// </summary>
        private void QGroup_AfterSelect
            (object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            try
            {
                ByGroupSelection(QGroup.SelectedNode, false); 
            }
            catch {}
        }
        #endregion
        #region QProbe_SelectedIndexChanged
        /// <summary>
        /// If the new probe equals the stored clock channel, the last accepted index is restored.
        /// That assignment fires this handler again with the old item, which passes the check and
        /// is stored again. With no earlier index, the conflicting item stays highlighted but is
        /// not stored. A cleared list throws and is swallowed.
        /// </summary>
        private void QProbe_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            try
            {
                if(IsClockAndQualChannelIndentical(
                    m_objBsClockSetup.ClockChannelSelected,
                    this.QProbe.SelectedItem.ToString()))
                {
                    this.QProbe.Focus();
                    if(m_cSelectedIndices.m_nQProbeSelectedIndex != -1)
                    {
                        this.QProbe.SelectedIndex = m_cSelectedIndices.m_nQProbeSelectedIndex;
                    }
                    return;
                }
                ByProbeSelecion(false);
                m_cSelectedIndices.m_nQProbeSelectedIndex = QProbe.SelectedIndex;
            }
            catch {}
        }
        #endregion
        #region QName_SelectedIndexChanged
        /// <summary>
        /// Same rollback scheme as QProbe_SelectedIndexChanged. The conflict check compares the
        /// clock's stored hardware name with the one behind the chosen user name.
        /// </summary>
        private void QName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string sHardwareName = "";
            try
            {
                // The list holds only the channels of the chosen module, so the hardware name is
                // found by the user name shown, not by the list position.
                GetHardwareNameForName(QName.SelectedItem.ToString(), ref sHardwareName);
                if(IsClockAndQualChannelIndentical(
                    m_objBsClockSetup.ClockChannelSelected, sHardwareName))
                {
                    this.QName.Focus();
                    if(m_cSelectedIndices.m_nQNameSelectedIndex != -1)
                    {
                        this.QName.SelectedIndex = m_cSelectedIndices.m_nQNameSelectedIndex;
                    }
                    return;
                }
                ByNameSelection(false);
                m_cSelectedIndices.m_nQNameSelectedIndex = QName.SelectedIndex;
            }
            catch {}
        }
        #endregion

        #region CGroup_AfterSelect
        /// <summary>
        /// Stores the accepted clock tree pick. Headers and picks that match the qualifier were
        /// already cancelled in CGroup_BeforeSelect.
        /// </summary>
        private void CGroup_AfterSelect
            (object sender, System.Windows.Forms.TreeViewEventArgs e) 
        {
            try
            {
                ByGroupSelection(CGroup.SelectedNode, true); 
            }
            catch {}
        }
        #endregion
        #region CProbe_SelectedIndexChanged
        /// <summary>
        /// Rejects a probe equal to the stored qualifier channel by restoring the last accepted
        /// index, which re-fires this handler for the old item. Otherwise it stores the probe and
        /// records its index.
        /// </summary>
        private void CProbe_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            try
            {
                if(IsClockAndQualChannelIndentical(
                    this.CProbe.SelectedItem.ToString(),
                    m_objBsClockSetup.QualChannelSelected))
                {
                    this.CProbe.Focus();
                    if(m_cSelectedIndices.m_nCProbeSelectedIndex != -1)
                    {
                        this.CProbe.SelectedIndex = m_cSelectedIndices.m_nCProbeSelectedIndex;
                    }
                    return;
                }
                ByProbeSelecion(true);
                m_cSelectedIndices.m_nCProbeSelectedIndex = CProbe.SelectedIndex;
            }
            catch {}
        }
        #endregion
        #region CName_SelectedIndexChanged
        /// <summary>
        /// Maps the chosen user name to its hardware name before the conflict check, because the
        /// stored qualifier is a hardware name. A rejected pick is rolled back the same way as in
        /// the probe handler.
        /// </summary>
        private void CName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string sHardwareName = "";
            try
            {
                GetHardwareNameForName(CName.SelectedItem.ToString(), ref sHardwareName);
                if(IsClockAndQualChannelIndentical(
                    sHardwareName, m_objBsClockSetup.QualChannelSelected))
                {
                    this.CName.Focus();
                    if(m_cSelectedIndices.m_nCNameSelectedIndex != -1)
                    {
                        this.CName.SelectedIndex = m_cSelectedIndices.m_nCNameSelectedIndex;
                    }
                    return;
                }
                ByNameSelection(true);
                m_cSelectedIndices.m_nCNameSelectedIndex = CName.SelectedIndex;
            }
            catch {}
        }
        #endregion

        #region CGroup_BeforeSelect
        /// <summary>
        /// Cancelling stops AfterSelect, so a header or a conflicting channel never reaches
        /// ByGroupSelection. A header still goes through the conflict check. Its text maps to no
        /// hardware name, so the check sees "".
        /// </summary>
        private void CGroup_BeforeSelect
            (object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            string sNodeHardwareName = "";
            try
            {
                if(e.Node.Parent == null)
                {
                    e.Cancel = true;
                }
                GetHardwareNameForGroup(e.Node.Text, ref sNodeHardwareName, true);
                if(IsClockAndQualChannelIndentical(sNodeHardwareName,
                    m_objBsClockSetup.QualChannelSelected))
                {
                    e.Cancel = true;
                }
            }
            catch{}
        }
        #endregion
        #region QGroup_BeforeSelect
        /// <summary>
        /// Qualifier version of CGroup_BeforeSelect: it cancels header picks and any channel whose
        /// hardware name equals the stored clock channel.
        /// </summary>
        private void QGroup_BeforeSelect
            (object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            string sNodeHardwareName = "";
            try
            {
                if(e.Node.Parent == null)
                {
                    e.Cancel = true;
                }
                GetHardwareNameForGroup(e.Node.Text, ref sNodeHardwareName, false);
                if(IsClockAndQualChannelIndentical(
                    m_objBsClockSetup.ClockChannelSelected, sNodeHardwareName))
                {
                    e.Cancel = true;
                }
            }
            catch{}
        }
        #endregion
        #endregion

        #region SetDefaultClockAndQualifierChannel
		/// <summary>
		/// Never experienced problem before that required this!
		/// </summary>
		private void SetDefaultClockAndQualifierChannel(bool p_bClock)
		{
            // Uses the first probe in the list to decide which module-default channel applies,
            // then selects it with FindString. That selection fires the list's handler, which
            // stores it. An empty list makes Items[0] throw, and the exception is swallowed.
            string sProbeName = "";
			try
			{
                if(p_bClock)
                {
                    GetDefaultClockForModuleRef(this.CProbe.Items[0].ToString(), ref sProbeName);
				    this.CProbe.SelectedIndex = this.CProbe.FindString(sProbeName);
                }
                else
                {
                    GetDefaultQualForModuleRef(this.QProbe.Items[0].ToString(), ref sProbeName);
				    this.QProbe.SelectedIndex = this.QProbe.FindString(sProbeName);
                }
			}
			catch {}
		}
		#endregion

        #region GetDefaultClockForModuleRef
        /// <summary>
		/// Sets the default clock/qual channel to a particular probe depending on the
		/// position of the module.
		/// </summary>
		private void GetDefaultClockForModuleRef(string p_sReferenceString, ref string p_sClockString)
		{
			// A reference not starting with 'S' gets MASTER_DEFAULT_CLOCK_CH. Second characters
			// '2', '3' and '4' pick the SLAVE2, SLAVE3 and SLAVE4 defaults, and any other
			// character picks SLAVE1. A one-character "S" throws, and the caller's catch handles
			// it.
			if (p_sReferenceString[0] != 'S')
			{
				p_sClockString = m_objBsClockSetup.MASTER_DEFAULT_CLOCK_CH;
			}
			else if (p_sReferenceString[1] == '2')
			{
				p_sClockString = m_objBsClockSetup.SLAVE2_DEFAULT_CLOCK_CH;
			}
			else if (p_sReferenceString[1] == '3')
			{
				p_sClockString = m_objBsClockSetup.SLAVE3_DEFAULT_CLOCK_CH;
			}
			else if (p_sReferenceString[1] == '4')
			{
				p_sClockString = m_objBsClockSetup.SLAVE4_DEFAULT_CLOCK_CH;
			}
			else
			{
				p_sClockString = m_objBsClockSetup.SLAVE1_DEFAULT_CLOCK_CH;
			}
		}
        #endregion
        #region GetDefaultQualForModuleRef
        /// <summary>
		/// Sets the default clock/qual channel to a particular probe depending on the
		/// position of the module.
		/// </summary>
		private void GetDefaultQualForModuleRef(string p_sReferenceString, ref string p_sClockString)
		{
			// Same rules as GetDefaultClockForModuleRef, applied to the qualifier default members.
			if (p_sReferenceString[0] != 'S')
			{
				p_sClockString = m_objBsClockSetup.MASTER_DEFAULT_QUAL_CH;
			}
			else if (p_sReferenceString[1] == '2')
			{
				p_sClockString = m_objBsClockSetup.SLAVE2_DEFAULT_QUAL_CH;
			}
			else if (p_sReferenceString[1] == '3')
			{
				p_sClockString = m_objBsClockSetup.SLAVE3_DEFAULT_QUAL_CH;
			}
			else if (p_sReferenceString[1] == '4')
			{
				p_sClockString = m_objBsClockSetup.SLAVE4_DEFAULT_QUAL_CH;
			}
			else
			{
				p_sClockString = m_objBsClockSetup.SLAVE1_DEFAULT_QUAL_CH;
			}
		}
        #endregion

        #region SetAsNoChannelSelected
        /// <summary>
        /// Clears the stored hardware name for one side and shows the placeholder. The selection
        /// methods call it for header nodes and failed lookups.
        /// </summary>
        private void SetAsNoChannelSelected(bool p_bClock)
        {
            if(p_bClock)
            {
                m_objBsClockSetup.ClockChannelSelected = "";
                this.m_cClockTxtBx.Text = NO_CHANNEL_SELECTED;
            }
            else
            {
                m_objBsClockSetup.QualChannelSelected = "";
                this.m_cQualTxtBx.Text = NO_CHANNEL_SELECTED;
            }
        }
        #endregion
	}
}
