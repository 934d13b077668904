/*
 * Lets the user pick one of the instruments' bus deskew setups, edit its channels, clock rows and
 * analysis choices, and then keep or drop the edits. FillSetupCombo lists every setup of every
 * instrument, and choosing one rolls back the setup edited before, marks the new one with
 * Duplicate and shows it through LoadInfo. In manual mode the three pages come from the setup
 * itself. In custom mode they come from a custom setup picked by configuration and setting from
 * the bus service, through FillConfigCombo, InitSettings and InitCustomSetup. m_bInitState is
 * raised while controls are filled from code, so the change handlers ignore those events. OK
 * writes the page values into the setup and calls ClearDuplicate, or in custom mode stores them in
 * the custom setup and rolls the setup back; Cancel always rolls back.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;
using BusDeskew.Model;
using BusDeskew.Enums;
using BusDeskew.Forms;
using CommLib.Dialogs;
using CommLib.Enums;
using CommLib.Model;

namespace BusDeskew.Dialogs
{
    /// <summary>
    /// The dialog's construction, its properties, the loading of a setup into the three pages,
    /// and the handlers of the setup choice, the mode, the clock rows, the quality and stop
    /// condition radios and the OK and Cancel buttons.
    /// </summary>
    public partial class BdSetupDlg : CmImpalaDialog
    {
        #region Clock page controls
        // The clock page by row and column: clock, qualifier 1, 2 and 3.
        private ComboBox[,] m_aClockCombos;
        /// <summary>
        /// One edge button per clock row, in row order; Edgebtn_Click finds the row from the
        /// sender's position in this array.
        /// </summary>
        private Button[] m_aEdgeButtons;
        /// <summary>
        /// The "and" labels by row and gap: label [r, c-1] sits before combo column c of row r and
        /// is shown or hidden with that combo.
        /// </summary>
        private Label[,] m_aAndLabels;
        /// <summary>
        /// The "or" labels between rows: label r-1 sits above row r and is shown with that row, so
        /// row 0 has none.
        /// </summary>
        private Label[] m_aORLabels;
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the row and column arrays over the designer's controls, so the clock handlers can
        /// work by index, and sets the dialog's starting state.
        /// </summary>
        public BdSetupDlg()
        {
            InitializeComponent();

            // Rows follow the ClockInfo row numbers 0 to 3, and columns the order clock, Qual1,
            // Qual2, Qual3; LoadClockInfo, ShowClockRows, ChangeClockRow and ClearAll all index
            // this array that way.
            m_aClockCombos = new ComboBox[,] {
                { combo11, combo12, combo13, combo14 },
                { combo21, combo22, combo23, combo24 },
                { combo31, combo32, combo33, combo34 },
                { combo41, combo42, combo43, combo44 } };
            m_aEdgeButtons = new Button[] { Edgebtn1, Edgebtn2, Edgebtn3, Edgebtn4 };
            m_aAndLabels = new Label[,] {
                { Andlabel11, Andlabel12, Andlabel13 },
                { Andlabel21, Andlabel22, Andlabel23 },
                { Andlabel31, Andlabel32, Andlabel33 },
                { Andlabel41, Andlabel42, Andlabel43 } };
            m_aORLabels = new Label[] { ORlabel1, ORlabel2, ORlabel3 };
            // Windows ignores the designer's row height of 13 in the normal draw mode; Mono keeps
            // it and then draws no text in the list, so the rows take the font with its margin.
            foreach (ComboBox cCombo in m_aClockCombos)
            {
                cCombo.ItemHeight = cCombo.Font.Height + 2;
            }

            m_objToolTip = new ToolTip();
            // The managers and the bus service are read from BusDeskewPlugIn's static members, so
            // the plug-in has to hold them before the dialog is built; the cast fails unless the
            // instrument manager is a BdInstrumentManager.
            m_objComponentManager = BusDeskewPlugIn.ComponentManager;
            m_objInstrumentManager = (BdInstrumentManager)m_objComponentManager.InstrumentManager;
            m_objbds = BusDeskewPlugIn.BdService;
            m_aInstrumentIndices = new ArrayList();
            m_sPrevSelectedInstrument = "";
            // -1 marks that no instrument has been chosen yet.
            m_nPrevInstIndex = -1;
            m_bEnterSelectAllEvent = true;
            m_sSelectedConfig = "";
            m_sSelectedSetting = "";
            // m_nShowChannel is the DisplayAttr given to channels that Select All puts into
            // analysis; callers can change it through ShowChannelsOption.
            m_nShowChannel = ShowChannelBy.GROUP;
        }
        #endregion

        #region Properties
        /// <summary>
        /// True only when the instrument was in custom mode with auto deskew enabled as the setup
        /// loaded, or when the user then checked the custom radio.
        /// </summary>
        public bool IsCustomMode
        {
            get { return m_bIsCustomMode; }
        }

        /// <summary>
        /// The quality mode held in the dialog; ReadAnalysisPage sets it to USER when the custom
        /// quality radio is checked and to STANDARD otherwise.
        /// </summary>
        public DVWAQualityMode QualMode
        {
            get { return m_nQualMode; }
            set { m_nQualMode = value; }
        }

        /// <summary>
        /// Parsed from the sample box by ReadAnalysisPage, so it only holds the page's value after
        /// OK.
        /// </summary>
        public long CustomSamples
        {
            get { return m_nCustomSamples; }
        }

        /// <summary>
        /// The channels of the custom setup (BdChannel), or null without one.
        /// </summary>
        public ArrayList CustomChannels
        {
            get { return (m_objCustomSetup == null) ? null : m_objCustomSetup.CustomSetupChannels; }
        }

        public DVWAQualityLevel DVWAQuality
        {
            get { return m_nDVWAQuality; }
        }

        public SHVStopCondition SHVAStop
        {
            get { return m_nSHVStopCondition; }
        }

        public TimeRange CustomSHVARange
        {
            // Taken from the custom setup in InitCustomSetup and replaced by the page's violation
            // range in SaveCustomAnalysisSetup.
            get { return m_objCustomSHVARange; }
        }

        public string CurrentConfig
        {
            get { return m_sSelectedConfig; }
        }

        public string CurrentSetting
        {
            get { return m_sSelectedSetting; }
        }

        public ShowChannelBy ShowChannelsOption
        {
            set { m_nShowChannel = value; }
        }

        /// <summary>
        /// Static, so it is shared by every instance of the dialog; it is the instrument manager
        /// index of the setup chosen last in any of them.
        /// </summary>
        public static int CurrentInstrumentIndex
        {
            get { return m_nCurrentInstrumentIndex; }
        }
        #endregion

        #region Results of the dialog
        public void GetCurrentInstrument(out BdInstrument p_objInstrument)
        {
            // Null until a setup has been chosen in the combo.
            p_objInstrument = m_objInstrument;
        }

        public void GetBusDeskew(out BdBusDeskewSetup p_objBdSetup)
        {
            p_objBdSetup = m_objBdSetup;
        }

        /// <summary>
        /// True when any channel of the setup (or the custom setup) is chosen for analysis.
        /// </summary>
        public bool AreChannelsSelectedForAnalysis()
        {
            // The list is null until a setup or custom setup has been loaded, for example when no
            // instrument has any setup.
            if (m_aChannelsForAnalysis == null)
            {
                return false;
            }
            for (int i = 0; i < m_aChannelsForAnalysis.Count; i++)
            {
                // Every entry is cast to BdChannel, so the list must hold only BdChannel objects;
                // the loop stops at the first channel in analysis.
                if (((BdChannel)m_aChannelsForAnalysis[i]).Analysis)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Loading
        /// <summary>
        /// Runs when the form loads; the choices held from the last time the dialog was used decide
        /// which setup and page appear first.
        /// </summary>
        private void BdSetupDlg_Load(object sender, System.EventArgs e)
        {
            SetControls();

            // The setup shown in the window is the one to start from the first time.
            if (m_sPrevInstrument.Length == 0 && BdBusDeskewWindow.CurrentInstrument != null)
            {
                m_sPrevInstrument = BdBusDeskewWindow.CurrentInstrument.InstrumentName;
                m_sPrevBdSetupName = BdBusDeskewWindow.m_sCurrentBdSetup;
            }
            // Fills the setup list and, through its selection, loads the pages before the tab is
            // chosen.
            FillSetupCombo();
            // Opens on the tab index held in m_nPrevTabIndex.
            BdSetupSheet.SelectedIndex = m_nPrevTabIndex;
        }

        /// <summary>
        /// Lists every setup of every instrument as "instrument - setup" and selects the one
        /// chosen before, which loads it.
        /// </summary>
        private void FillSetupCombo()
        {
            BdInstrument objInstrument = null;
            ArrayList aSetupNames = null;

            // Clearing and adding items can raise SelectedIndexChanged, and the raised flag makes
            // BdSetupCombo_SelectedIndexChanged ignore those events.
            m_bInitState = true;
            BdSetupCombo.Items.Clear();
            // m_aInstrumentIndices runs in step with the combo items: entry k is the instrument
            // index of item k. For instance, instrument 0 with setups A and B and instrument 1
            // with setup C give the items "I0 - A", "I0 - B", "I1 - C" and the indices 0, 0, 1.
            m_aInstrumentIndices.Clear();
            for (int i = 0; i < m_objInstrumentManager.InstrumentCount; i++)
            {
                objInstrument = (BdInstrument)m_objInstrumentManager.GetInstrument(i);
                objInstrument.GetSetupList(out aSetupNames);
                for (int j = 0; j < aSetupNames.Count; j++)
                {
                    BdSetupCombo.Items.Add(objInstrument.InstrumentName + " - " + aSetupNames[j]);
                    m_aInstrumentIndices.Add(i);
                }
            }
            m_bInitState = false;

            if (BdSetupCombo.Items.Count > 0)
            {
                // Set after m_bInitState is lowered, so the handler runs and loads the setup; the
                // Clear above left the index at -1, so setting any index of 0 or more is a change
                // and raises the event.
                BdSetupCombo.SelectedIndex = GetPrevSetupIndex();
            }
        }

        /// <summary>
        /// Makes the chosen setup the one edited. Edits of the setup shown before are dropped.
        /// </summary>
        private void BdSetupCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Handles a choice of setup from the combo; an index below 0 means nothing is
            // selected.
            int nIndex = BdSetupCombo.SelectedIndex;
            string sItem = "";

            if (m_bInitState || nIndex < 0)
            {
                return;
            }

            // The setup shown so far goes back to its state at Duplicate, so edits made without OK
            // never stay in it.
            if (m_objBdSetup != null)
            {
                m_objBdSetup.RollBack();
            }

            sItem = BdSetupCombo.Items[nIndex].ToString();
            // The combo position is turned into the instrument index through the list built in
            // FillSetupCombo.
            m_nCurrentInstrumentIndex = (int)m_aInstrumentIndices[nIndex];
            m_objInstrument = (BdInstrument)m_objInstrumentManager.GetInstrument(m_nCurrentInstrumentIndex);
            m_objCurrentInstrument = m_objInstrument;
            m_sCurrentInstrument = m_objInstrument.InstrumentName;
            // The setup name is the text after " - ", skipping its three characters: "Inst -
            // Setup1" gives "Setup1".
            m_objInstrument.GetSetup(out m_objBdSetup, sItem.Substring(sItem.IndexOf(" - ") + 3));
            // Duplicate marks where this edit starts; a later RollBack returns the setup to this
            // point, and ClearDuplicate on OK keeps the edits.
            m_objBdSetup.Duplicate();

            // Custom mode needs both the custom analysis mode and auto deskew enabled; a custom
            // mode without auto deskew loads as manual.
            m_bIsCustomMode = (m_objInstrument.AnalysisMode == ManualOrCustom.CUSTOM) && m_objInstrument.AutoDeskewEnabled;
            m_bIsManualOrCustom = m_bIsCustomMode ? ManualOrCustom.CUSTOM : ManualOrCustom.MANUAL;
            // The group list is kept for FillTrees, which builds the group tree from it.
            m_aGroupList = m_objInstrument.GetGroupList();

            LoadInfo();
        }

        /// <summary>
        /// Shows the edited setup, or the custom setup in custom mode, on the three pages.
        /// </summary>
        public void LoadInfo()
        {
            // Nothing to show before a setup has been chosen.
            if (m_objInstrument == null || m_objBdSetup == null)
            {
                return;
            }

            // m_bInitState keeps the radio and combo handlers from reacting to the values set
            // below, and the lowered tree flag keeps BdSetupSheet_SelectedIndexChanged from
            // refreshing trees that are only partly filled.
            m_bInitState = true;
            m_bTreeControlInitialized = false;

            BdManualRadio.Checked = !m_bIsCustomMode;
            BdCustomRadio.Checked = m_bIsCustomMode;
            DescriptionText.Text = m_objBdSetup.SetupDescription;

            // In custom mode the trees and the analysis page are filled later by InitCustomSetup,
            // once a configuration and a setting are chosen; that is also where the tree flag is
            // raised again.
            if (m_bIsCustomMode)
            {
                EnableCustomControls();
                BdConfigCombo.Enabled = true;
                BdSettingsCombo.Enabled = true;
                ReloadButton.Enabled = true;
                CustomClockLabel.Visible = true;
                DescriptionText.Enabled = false;
                FillConfigCombo();
                // Lowered here because this branch returns before the end of the method.
                m_bInitState = false;
                return;
            }

            EnableManualControls();
            // The custom radio is offered only when the instrument has auto deskew enabled.
            BdCustomRadio.Enabled = m_objInstrument.AutoDeskewEnabled;
            ReloadButton.Enabled = false;
            DescriptionText.Enabled = true;
            ByGroupRadio.Enabled = true;
            checkDemux.Checked = m_objBdSetup.ChannelSetup.DemuxFlag;

            // The setup's selection list is what AreChannelsSelectedForAnalysis checks and what
            // the trees show.
            m_aChannelsForAnalysis = m_objBdSetup.ChannelSetup.SelectionList;
            // Runs before the trees are filled and before the tree shown is refreshed.
            InitSortedArrays();
            FillTrees();
            LoadClockInfo();
            // The combos are selected from the setup's stored ranges; a null range leaves its pair
            // of combos without a selection.
            LoadAnalysisInfo(m_objBdSetup.AnalysisSetup.DVWSetup.AnalysisRange,
                m_objBdSetup.AnalysisSetup.SHVWSetup.AnalysisRange);

            // The analysis values are copied into fields, so the radio handlers change only these
            // fields and the setup gets them on OK.
            m_nQualMode = m_objBdSetup.AnalysisSetup.DVWSetup.QualMode;
            m_nCustomSamples = m_objBdSetup.AnalysisSetup.DVWSetup.CustomSamples;
            m_nDVWAQuality = m_objBdSetup.AnalysisSetup.DVWSetup.AnalysisQuality;
            m_nSHVStopCondition = m_objBdSetup.AnalysisSetup.SHVWSetup.StopCondition;
            m_nViolations = m_objBdSetup.AnalysisSetup.SHVWSetup.SpecifiedViolations;
            LoadQualityAndStop();

            // The flags are reset before ShowChannelTree, so the tree refresh it starts is not
            // skipped.
            m_bInitState = false;
            m_bTreeControlInitialized = true;
            ShowChannelTree();
        }

        /// <summary>
        /// Shows the tree of the view chosen before: by group, by probe or by name.
        /// </summary>
        private void ShowChannelTree()
        {
            // m_nPrevChannelMode picks the view: 0 means group, 2 means name, and any other value
            // means probe. Custom mode has no group view, so a 0 there shows the probe tree.
            if (m_nPrevChannelMode == 0 && !m_bIsCustomMode)
            {
                ByGroupRadio.Checked = true;
                // The handler is called directly because setting Checked to the value it already
                // has raises no CheckedChanged, and the tree must be refreshed anyway.
                ByGroupRadio_CheckedChanged(ByGroupRadio, EventArgs.Empty);
            }
            else if (m_nPrevChannelMode == 2)
            {
                ByNameRadio.Checked = true;
                ByNameRadio_CheckedChanged(ByNameRadio, EventArgs.Empty);
            }
            else
            {
                ByProbeRadio.Checked = true;
                ByProbeRadio_CheckedChanged(ByProbeRadio, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Fills the three trees: groups with their channels, channels by hardware name, and
        /// channels by user name. A channel in a group is named after it, e.g. "Data[3]".
        /// </summary>
        private void FillTrees()
        {
            int nRows = 0;
            int nRow = 0;
            ArrayList aBits = null;
            IChannelBit objBit = null;
            BdChannel objBdChannel = null;
            CmChannelGroup objGroup = null;

            for (int i = 0; i < m_aGroupList.Count; i++)
            {
                // Each group takes one header row plus one row per channel: groups of 8 and 4
                // channels give 14 rows.
                nRows += 1 + ((CmChannelGroup)m_aGroupList[i]).GetChannelArrayList().Count;
            }
            PrepareTree(GroupMultiColTreeCtrl, nRows, false);
            nRow = 0;
            for (int i = 0; i < m_aGroupList.Count; i++)
            {
                objGroup = (CmChannelGroup)m_aGroupList[i];
                aBits = objGroup.GetChannelArrayList();
                // Rows are 1-based and each group's header row comes before its channel rows.
                nRow++;
                // Column 3 holds the group name, 4 the hardware name and 5 the user name; a header
                // row leaves column 4 empty, which is how UpdateTree tells header rows apart.
                GroupMultiColTreeCtrl.SetCellText(nRow, 3, objGroup.GroupName);
                GroupMultiColTreeCtrl.EnableCheckBox(nRow, 1, 1);
                for (int j = 0; j < aBits.Count; j++)
                {
                    objBit = (IChannelBit)aBits[j];
                    nRow++;
                    GroupMultiColTreeCtrl.SetCellText(nRow, 4, objBit.HardwareName);
                    GroupMultiColTreeCtrl.SetCellText(nRow, 5, objBit.Name);
                    GroupMultiColTreeCtrl.EnableCheckBox(nRow, 1, 1);
                    GetBdChannel(out objBdChannel, objBit.HardwareName);
                    // A channel gets its group name only once, so a channel listed in two groups
                    // keeps the name from the first one.
                    if (objBdChannel != null && objBdChannel.ChannelBit.GroupName.Length == 0)
                    {
                        // Bits are listed most significant first.
                        objBdChannel.ChannelBit.GroupName = objGroup.GroupName + "[" + (aBits.Count - 1 - j).ToString() + "]";
                    }
                }
            }

            // The probe tree has one row per instrument channel and no header rows, so its group
            // column is hidden.
            nRows = m_objInstrument.InstrumentChannels.Count;
            PrepareTree(ProbeMultiColTreeCtrl, nRows, true);
            for (int i = 0; i < nRows; i++)
            {
                objBit = (IChannelBit)m_objInstrument.InstrumentChannels[i];
                ProbeMultiColTreeCtrl.SetCellText(i + 1, 4, objBit.HardwareName);
                ProbeMultiColTreeCtrl.SetCellText(i + 1, 5, objBit.Name);
                ProbeMultiColTreeCtrl.EnableCheckBox(i + 1, 1, 1);
            }

            nRows = m_objInstrument.UserChannelNames.Count;
            PrepareTree(NameMultiColTreeCtrl, nRows, true);
            for (int i = 0; i < nRows; i++)
            {
                objBit = (IChannelBit)m_objInstrument.UserChannelNames[i];
                // The name tree swaps the columns: the user name goes in column 4 and the hardware
                // name in column 5, which is why the Select All and custom code read the hardware
                // name from column 5 there.
                NameMultiColTreeCtrl.SetCellText(i + 1, 4, objBit.Name);
                NameMultiColTreeCtrl.SetCellText(i + 1, 5, objBit.HardwareName);
                NameMultiColTreeCtrl.EnableCheckBox(i + 1, 1, 1);
            }
        }

        /// <summary>
        /// An empty tree of p_nRows rows with check boxes; the group column shown only in the
        /// group tree.
        /// </summary>
        private void PrepareTree(AxMultiColTreeCtrlLib.AxMultiColTreeCtrl p_objTreeCtrl, int p_nRows, bool p_bHideGroupColumn)
        {
            // Contents are cleared and the row count set before CreateTreeGrid builds the grid
            // with that many rows.
            p_objTreeCtrl.ClearGridContents();
            p_objTreeCtrl.SetParentCount(p_nRows);
            p_objTreeCtrl.ShowCheckBoxColumn(true);
            p_objTreeCtrl.CreateTreeGrid();
            p_objTreeCtrl.SetGridLine(0);
            p_objTreeCtrl.HideRowHeader();
            p_objTreeCtrl.EnableScrollBar(true);
            // Column 3 is the group name column.
            p_objTreeCtrl.ShowHideColumn(3, !p_bHideGroupColumn);
        }

        /// <summary>
        /// Sets the column widths of a tree to share the tree's width: the two check box columns
        /// narrow, the names wide.
        /// </summary>
        public void InitializeColumnWidth(AxMultiColTreeCtrlLib.AxMultiColTreeCtrl p_objTreeCtrl)
        {
            int nCheckWidth = 50;
            // The width left after the two check box columns is split evenly among the three name
            // columns with integer division: a width of 650 gives (650 - 100) / 3 = 183 each.
            int nNameWidth = (p_objTreeCtrl.Width - 2 * nCheckWidth) / 3;

            p_objTreeCtrl.SetColWidth(1, nCheckWidth);
            p_objTreeCtrl.SetColWidth(2, nCheckWidth);
            p_objTreeCtrl.SetColWidth(3, nNameWidth);
            p_objTreeCtrl.SetColWidth(4, nNameWidth);
            p_objTreeCtrl.SetColWidth(5, nNameWidth);
        }

        /// <summary>
        /// Shows the four clock rows of the setup: clock, edge and qualifiers.
        /// </summary>
        private void LoadClockInfo()
        {
            BdClockInfo objClockInfo = null;
            // Column 0 lists the clocks and columns 1 to 3 the qualifiers; the same lists are used
            // for all four rows.
            ArrayList aClocks = m_objBdSetup.ClockSetup.ClockList;
            ArrayList aQuals = m_objBdSetup.ClockSetup.QualList;
            int[] anSelected = new int[4];

            for (int nRow = 0; nRow < 4; nRow++)
            {
                m_objBdSetup.ClockSetup.ClockInfo(out objClockInfo, nRow);
                anSelected[0] = objClockInfo.Clock;
                anSelected[1] = objClockInfo.Qual1;
                anSelected[2] = objClockInfo.Qual2;
                anSelected[3] = objClockInfo.Qual3;
                for (int nCol = 0; nCol < 4; nCol++)
                {
                    m_aClockCombos[nRow, nCol].Items.Clear();
                    // The blank first item stands for "none". A stored value is the combo index
                    // itself, so 0 selects the blank, 1 the first list entry, and so on, matching
                    // what ChangeClockRow stores.
                    m_aClockCombos[nRow, nCol].Items.Add("");
                    m_aClockCombos[nRow, nCol].Items.AddRange(((nCol == 0) ? aClocks : aQuals).ToArray());
                    // Called from LoadInfo while m_bInitState is raised, so ChangeClockRow ignores
                    // the index changes this causes.
                    AssignIndex(m_aClockCombos[nRow, nCol], anSelected[nCol]);
                }
                // The ClockEdge value is used as the button's image index, so the image list order
                // must follow the enum.
                m_aEdgeButtons[nRow].ImageIndex = (int)objClockInfo.Edge;
            }
            // Shows only the rows and qualifiers that the loaded values allow.
            ShowClockRows();
        }

        /// <summary>
        /// Shows a clock row when the row above has a clock, and a qualifier when the one before
        /// it is set.
        /// </summary>
        private void ShowClockRows()
        {
            BdClockInfo objClockInfo = null;
            // bRowShown carries forward: row r is shown only when every row above it has a clock.
            bool bRowShown = true;
            bool[] abShown = new bool[4];

            for (int nRow = 0; nRow < 4; nRow++)
            {
                m_objBdSetup.ClockSetup.ClockInfo(out objClockInfo, nRow);
                abShown[0] = bRowShown;
                // Each qualifier needs the clock and the qualifiers before it. For example, clock
                // 2, Qual1 3, Qual2 0 shows the clock, Qual1 and Qual2 combos but hides Qual3.
                abShown[1] = bRowShown && objClockInfo.Clock != 0;
                abShown[2] = abShown[1] && objClockInfo.Qual1 != 0;
                abShown[3] = abShown[2] && objClockInfo.Qual2 != 0;

                m_aEdgeButtons[nRow].Visible = bRowShown;
                if (nRow > 0)
                {
                    // The "or" label above a row is shown with that row.
                    m_aORLabels[nRow - 1].Visible = bRowShown;
                }
                for (int nCol = 0; nCol < 4; nCol++)
                {
                    m_aClockCombos[nRow, nCol].Visible = abShown[nCol];
                    if (nCol > 0)
                    {
                        m_aAndLabels[nRow, nCol - 1].Visible = abShown[nCol];
                    }
                }
                // A row without a clock hides every row below it; with row 1's clock at 0, rows 2
                // and 3 are hidden.
                bRowShown = bRowShown && objClockInfo.Clock != 0;
            }
        }

        /// <summary>
        /// Shows the search ranges: the data valid window's by setup and hold time, the violation
        /// window's by violation setup and hold.
        /// </summary>
        private void LoadAnalysisInfo(TimeRange p_objDVWRange, TimeRange p_objSHVRange)
        {
            // The lists are replaced on every load, so the combos lose any selection until one is
            // set below.
            DVWStartCombo.Items.Clear();
            DVWStartCombo.Items.AddRange(m_objInstrument.SetupTimeList.ToArray());
            DVWEndCombo.Items.Clear();
            DVWEndCombo.Items.AddRange(m_objInstrument.HoldTimeList.ToArray());
            SHVWStartCombo.Items.Clear();
            SHVWStartCombo.Items.AddRange(m_objInstrument.ViolSetupList.ToArray());
            SHVWEndCombo.Items.Clear();
            SHVWEndCombo.Items.AddRange(m_objInstrument.ViolHoldList.ToArray());

            if (p_objDVWRange != null)
            {
                // Each stored time is cast to int, turned into its display string by
                // Utilities.GetTimeString and then looked up in the instrument's list to get the
                // combo index.
                DVWStartCombo.SelectedIndex = Utilities.GetIndex(Utilities.GetTimeString((int)p_objDVWRange.Time1), m_objInstrument.SetupTimeList);
                DVWEndCombo.SelectedIndex = Utilities.GetIndex(Utilities.GetTimeString((int)p_objDVWRange.Time2), m_objInstrument.HoldTimeList);
            }
            if (p_objSHVRange != null)
            {
                SHVWStartCombo.SelectedIndex = Utilities.GetIndex(Utilities.GetTimeString((int)p_objSHVRange.Time1), m_objInstrument.ViolSetupList);
                SHVWEndCombo.SelectedIndex = Utilities.GetIndex(Utilities.GetTimeString((int)p_objSHVRange.Time2), m_objInstrument.ViolHoldList);
            }
            // The given ranges are kept, null included; ReadAnalysisPage replaces them only when
            // both combos of a pair have a selection.
            m_objDVWARange = p_objDVWRange;
            m_objSHVARange = p_objSHVRange;
        }

        /// <summary>
        /// Shows the quality, the sample count and the stop condition held in the dialog.
        /// </summary>
        private void LoadQualityAndStop()
        {
            SampleEdit.Text = m_nCustomSamples.ToString();
            // The USER quality mode is checked first, ahead of the level. Of the levels,
            // HI_QUALITY shows Max, LOW_QUALITY shows Med, and any other level shows Quick.
            if (m_nQualMode == DVWAQualityMode.USER)
            {
                CustomQualRadio.Checked = true;
            }
            else if (m_nDVWAQuality == DVWAQualityLevel.HI_QUALITY)
            {
                MaxRadio.Checked = true;
            }
            else if (m_nDVWAQuality == DVWAQualityLevel.LOW_QUALITY)
            {
                MedRadio.Checked = true;
            }
            else
            {
                QuickRadio.Checked = true;
            }
            // The sample count can be typed only with the custom quality chosen.
            SampleEdit.Enabled = CustomQualRadio.Checked;

            NumberEdit.Text = m_nViolations.ToString();
            // A stop condition other than these two leaves both radios unchecked and the number
            // box disabled.
            UserStopRadio.Checked = (m_nSHVStopCondition == SHVStopCondition.USER_STP);
            NumberRadio.Checked = (m_nSHVStopCondition == SHVStopCondition.SPEC_NUM);
            NumberEdit.Enabled = NumberRadio.Checked;
        }

        /// <summary>
        /// Empties the trees and the clock rows.
        /// </summary>
        public void ClearAll()
        {
            GroupMultiColTreeCtrl.ClearGridContents();
            ProbeMultiColTreeCtrl.ClearGridContents();
            NameMultiColTreeCtrl.ClearGridContents();
            for (int nRow = 0; nRow < 4; nRow++)
            {
                for (int nCol = 0; nCol < 4; nCol++)
                {
                    // Index 0 is the blank "none" item added by LoadClockInfo.
                    AssignIndex(m_aClockCombos[nRow, nCol], 0);
                    m_aClockCombos[nRow, nCol].Visible = false;
                }
                for (int nCol = 0; nCol < 3; nCol++)
                {
                    m_aAndLabels[nRow, nCol].Visible = false;
                }
                m_aEdgeButtons[nRow].Visible = false;
                // Every row's edge button goes back to the rising image.
                m_aEdgeButtons[nRow].ImageIndex = (int)ClockEdge.RISING;
            }
            DescriptionText.Text = "";
        }
        #endregion

        #region Trees
        public void UpdateGroupTree()
        {
            UpdateTree(GroupMultiColTreeCtrl);
        }

        public void UpdateProbeTree()
        {
            UpdateTree(ProbeMultiColTreeCtrl);
        }

        /// <summary>
        /// Shows the Analysis and Apply of each channel in the group or probe tree; a group row
        /// (no hardware name) is checked when all of its channels are.
        /// </summary>
        private void UpdateTree(AxMultiColTreeCtrlLib.AxMultiColTreeCtrl p_objTreeCtrl)
        {
            BdChannel objBdChannel = null;
            int nGroupRow = 0;
            bool bGroupAnalysis = true;
            bool bGroupApply = true;
            string sHWName = "";
            int nRows = p_objTreeCtrl.GetRowCount();

            // In custom mode both the group and the probe refresh go to the custom display
            // instead.
            if (m_bIsCustomMode)
            {
                UpdateCustomDisplay();
                return;
            }
            if (m_objBdSetup == null)
            {
                return;
            }
            // Taken again, so a tree refresh always reads the setup's current selection list.
            m_aChannelsForAnalysis = m_objBdSetup.ChannelSetup.SelectionList;

            // The loop runs one row past the end, and that extra row counts as an empty hardware
            // name, so the last group's header is written. With header row 1, channels 2 and 3 and
            // 3 rows in all, step 4 writes row 1's state. In the probe tree no header is ever
            // found, so nothing is written to a header.
            for (int nRow = 1; nRow <= nRows + 1; nRow++)
            {
                sHWName = (nRow <= nRows) ? p_objTreeCtrl.GetCellText(nRow, 4) : "";
                if (sHWName.Length == 0)
                {
                    // A group's state is written when the next header, or the end, is reached;
                    // then a new group starts with both flags true.
                    if (nGroupRow > 0)
                    {
                        p_objTreeCtrl.SetCellCheck(nGroupRow, 1, bGroupAnalysis ? 1 : 0);
                        p_objTreeCtrl.SetCellCheck(nGroupRow, 2, bGroupApply ? 1 : 0);
                    }
                    nGroupRow = nRow;
                    bGroupAnalysis = true;
                    bGroupApply = true;
                    continue;
                }
                GetBdChannel(out objBdChannel, sHWName);
                // Unknown or invalid channels are skipped and do not count toward their group's
                // check state.
                if (objBdChannel == null || !IsValidChannel(sHWName))
                {
                    continue;
                }
                p_objTreeCtrl.SetCellCheck(nRow, 1, objBdChannel.Analysis ? 1 : 0);
                p_objTreeCtrl.SetCellCheck(nRow, 2, objBdChannel.Apply ? 1 : 0);
                // The tooltip is added here but never taken away.
                if (objBdChannel.IsAnalyzed)
                {
                    p_objTreeCtrl.SetToolTipText(nRow, 4, "Analyzed");
                }
                bGroupAnalysis = bGroupAnalysis && objBdChannel.Analysis;
                bGroupApply = bGroupApply && objBdChannel.Apply;
            }
            // Runs after every row and header has its checks.
            UpdateCheckBoxStatus(p_objTreeCtrl);
            UpdateSelectAllCheckBoxes(p_objTreeCtrl);
        }

        /// <summary>
        /// In custom mode the probe and name trees show the custom setup's channels.
        /// </summary>
        public void UpdateCustomDisplay()
        {
            AxMultiColTreeCtrlLib.AxMultiColTreeCtrl[] aTrees = { ProbeMultiColTreeCtrl, NameMultiColTreeCtrl };
            // The hardware name column of each tree: 4 for the probe tree and 5 for the name tree.
            int[] anHWColumn = { 4, 5 };
            BdChannel objBdChannel = null;
            string sHWName = "";

            // Nothing is drawn until m_bCustomTreeCtrlInitialized has been set.
            if (!m_bCustomTreeCtrlInitialized)
            {
                return;
            }
            for (int nTree = 0; nTree < aTrees.Length; nTree++)
            {
                for (int nRow = 1; nRow <= aTrees[nTree].GetRowCount(); nRow++)
                {
                    sHWName = aTrees[nTree].GetCellText(nRow, anHWColumn[nTree]);
                    GetBdChannel(out objBdChannel, sHWName);
                    // Rows whose hardware name has no channel keep their check boxes as they are.
                    if (objBdChannel == null)
                    {
                        continue;
                    }
                    aTrees[nTree].SetCellCheck(nRow, 1, objBdChannel.Analysis ? 1 : 0);
                    aTrees[nTree].SetCellCheck(nRow, 2, objBdChannel.Apply ? 1 : 0);
                }
                UpdateCheckBoxStatus(aTrees[nTree]);
            }
        }

        /// <summary>
        /// Select All: Analysis (with Apply) or Apply of every channel listed in the tree.
        /// </summary>
        public void UpdateSelectedChannelArray(AxMultiColTreeCtrlLib.AxMultiColTreeCtrl p_objTreeCtrl, bool p_bValue, object p_objSender)
        {
            // The name tree keeps the hardware name in column 5, while the other trees keep it in
            // column 4.
            int nHWColumn = (p_objTreeCtrl == NameMultiColTreeCtrl) ? 5 : 4;
            string sHWName = "";
            BdChannel objBdChannel = null;

            for (int nRow = 1; nRow <= p_objTreeCtrl.GetRowCount(); nRow++)
            {
                sHWName = p_objTreeCtrl.GetCellText(nRow, nHWColumn);
                GetBdChannel(out objBdChannel, sHWName);
                if (objBdChannel == null || !IsValidChannel(sHWName))
                {
                    continue;
                }
                // The Analysis box sets Analysis and Apply together. Any other sender, the Apply
                // box, changes Apply only on channels already in analysis, so Select All never
                // leaves a channel applied but not analyzed.
                if (p_objSender == checkAnalysis)
                {
                    objBdChannel.Analysis = p_bValue;
                    objBdChannel.Apply = p_bValue;
                    if (p_bValue)
                    {
                        // The display attribute is set only when a channel is put into analysis;
                        // clearing leaves it as it was.
                        objBdChannel.DisplayAttr = m_nShowChannel;
                    }
                }
                else if (objBdChannel.Analysis)
                {
                    objBdChannel.Apply = p_bValue;
                }
            }
        }

        /// <summary>
        /// Coming back to the channels, the tree shown is refreshed.
        /// </summary>
        private void BdSetupSheet_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The refresh is skipped while the trees are being built and on the other pages.
            if (!m_bTreeControlInitialized || BdSetupSheet.SelectedTab != BdChannelSetupPage)
            {
                return;
            }
            if (ByGroupRadio.Checked)
            {
                UpdateGroupTree();
            }
            else if (ByProbeRadio.Checked)
            {
                UpdateProbeTree();
            }
            else
            {
                UpdateNameTree();
            }
        }

        private void BdChannelSetupPage_Click(object sender, System.EventArgs e)
        {
            // A click on the channel page refreshes the tree the same way a tab change does.
            BdSetupSheet_SelectedIndexChanged(sender, e);
        }
        #endregion

        #region Custom mode
        /// <summary>
        /// Lists the configurations of the module's support package; the service names each one
        /// with a setting, "configuration,setting".
        /// </summary>
        private void FillConfigCombo()
        {
            string[] asConfigurations = null;
            string sConfig = "";

            // The ready flag stays false while the combo is cleared and filled, and is raised once
            // the list is complete.
            m_bConfigListReady = false;
            BdConfigCombo.Items.Clear();
            try
            {
                // The module is set before the query; InitSettings and InitCustomSetup call the
                // same service afterwards without setting it again.
                m_objbds.CurrentModule = m_objInstrument.ModuleInterface;
                asConfigurations = m_objbds.GetBDConfigurations();
            }
            catch (BusServiceException e)
            {
                // After a service error the array stays null and the combo stays empty, so nothing
                // is selected.
                HandleBusServiceException(e);
            }
            if (asConfigurations != null)
            {
                for (int i = 0; i < asConfigurations.Length; i++)
                {
                    // Only the part before the first comma is kept, and repeats are dropped:
                    // "A,x", "A,y" and "B,z" give the items A and B.
                    sConfig = asConfigurations[i].Split(',')[0];
                    if (!BdConfigCombo.Items.Contains(sConfig))
                    {
                        BdConfigCombo.Items.Add(sConfig);
                    }
                }
            }
            m_bConfigListReady = true;
            if (BdConfigCombo.Items.Count > 0)
            {
                // The configuration chosen before is selected if it is still listed; IndexOf gives
                // -1 otherwise, and Math.Max turns that into the first item.
                AssignIndex(BdConfigCombo, Math.Max(0, BdConfigCombo.Items.IndexOf(m_sPrevConfig)));
            }
        }

        /// <summary>
        /// Lists the settings of the chosen configuration and selects the one chosen before.
        /// </summary>
        public void InitSettings()
        {
            string[] asConfigurations = null;
            string[] asParts = null;

            // The ready flag is still false while the list is filled and the index set below.
            m_bSettingsListReady = false;
            BdSettingsCombo.Items.Clear();
            try
            {
                // The service is queried again for the whole list, and only the entries of the
                // chosen configuration are kept.
                asConfigurations = m_objbds.GetBDConfigurations();
            }
            catch (BusServiceException e)
            {
                HandleBusServiceException(e);
            }
            if (asConfigurations != null)
            {
                for (int i = 0; i < asConfigurations.Length; i++)
                {
                    asParts = asConfigurations[i].Split(',');
                    // Entries need a setting part and an exact, case-sensitive match of the
                    // configuration: with "A" chosen, "A,x" and "A,y" give the settings x and y.
                    if (asParts.Length > 1 && string.CompareOrdinal(asParts[0], m_sSelectedConfig) == 0)
                    {
                        BdSettingsCombo.Items.Add(asParts[1]);
                    }
                }
            }
            // Reset first, so an empty list leaves no setting chosen and InitCustomSetup then does
            // nothing.
            m_sSelectedSetting = "";
            if (BdSettingsCombo.Items.Count > 0)
            {
                // The setting chosen before, or the first one when it is no longer listed.
                BdSettingsCombo.SelectedIndex = Math.Max(0, BdSettingsCombo.Items.IndexOf(m_sPrevSetting));
                m_sSelectedSetting = BdSettingsCombo.SelectedItem.ToString();
            }
            m_bSettingsListReady = true;
        }

        /// <summary>
        /// Loads the custom setup of the chosen configuration and setting; a new one takes the
        /// channels the support package analyzes.
        /// </summary>
        public void InitCustomSetup()
        {
            BdChannel objBdChannel = null;
            ArrayList aChannels = null;

            // Both a configuration and a setting are needed.
            if (m_sSelectedConfig.Length == 0 || m_sSelectedSetting.Length == 0)
            {
                return;
            }
            // The custom setup is taken from the instrument before the service call; if the call
            // fails the method returns with this setup in place but the dialog's fields and pages
            // unchanged.
            m_objInstrument.GetCustomSetup(m_sSelectedConfig, m_sSelectedSetting, out m_objCustomSetup);
            try
            {
                m_objbds.LoadCustomSettings(m_sSelectedConfig, m_sSelectedSetting);
                m_aCustomChannelsForAnalysis = m_objbds.GetAnalyzeChannels();
            }
            catch (BusServiceException e)
            {
                HandleBusServiceException(e);
                return;
            }

            // A custom setup with no channels is new. It is built from the channels the service
            // reports for analysis, with each DVW probe name set to the channel's hardware name,
            // and then Default is called on it.
            if (m_objCustomSetup.CustomSetupChannels == null || m_objCustomSetup.CustomSetupChannels.Count == 0)
            {
                aChannels = new ArrayList();
                for (int i = 0; i < m_aCustomChannelsForAnalysis.Length; i++)
                {
                    objBdChannel = new BdChannel();
                    objBdChannel.ChannelBit.HardwareName = m_aCustomChannelsForAnalysis[i].HardwareName;
                    objBdChannel.ChannelBit.Name = m_aCustomChannelsForAnalysis[i].Name;
                    objBdChannel.DVW.ProbeName = m_aCustomChannelsForAnalysis[i].HardwareName;
                    aChannels.Add(objBdChannel);
                }
                m_objCustomSetup.CustomSetupChannels = aChannels;
                // Called after the channel list is assigned, and before each channel's violation
                // range is copied.
                m_objCustomSetup.Default();
                // As in a saved setup, every channel starts with the violation analysis range.
                foreach (BdChannel objChannel in aChannels)
                {
                    objChannel.SHVW = m_objCustomSetup.CustomSHVARange;
                }
            }

            // From here on the dialog's fields and the analysis page reflect the custom setup, so
            // the radios, OK and SaveCustomAnalysisSetup work on its values.
            m_aChannelsForAnalysis = m_objCustomSetup.CustomSetupChannels;
            m_nCustomSamples = m_objCustomSetup.CustomSamples;
            m_nQualMode = m_objCustomSetup.CustomQualityMode;
            m_nDVWAQuality = m_objCustomSetup.DVWAQuality;
            m_nSHVStopCondition = m_objCustomSetup.SHVAStop;
            m_nViolations = m_objCustomSetup.SpecifiedViolations;
            m_objCustomSHVARange = m_objCustomSetup.CustomSHVARange;

            InitSortedArrays();
            DisplayCustomChannels();
            // The data valid window range comes from the bus service and the violation range from
            // the custom setup.
            LoadAnalysisInfo(m_objbds.AnalysisRange, m_objCustomSHVARange);
            LoadQualityAndStop();
            // Raising the flag before ShowChannelTree lets the tree refresh run.
            m_bTreeControlInitialized = true;
            ShowChannelTree();
        }

        /// <summary>
        /// Keeps the analysis choices of the page with the custom setup.
        /// </summary>
        public void SaveCustomAnalysisSetup()
        {
            // Nothing to save before a custom setup has been loaded.
            if (m_objCustomSetup == null)
            {
                return;
            }
            // ReadAnalysisPage parses both text boxes with Int64.Parse, so text that is not a
            // number throws before anything below is stored.
            ReadAnalysisPage();
            m_objCustomSetup.CustomSamples = m_nCustomSamples;
            m_objCustomSetup.CustomQualityMode = m_nQualMode;
            m_objCustomSetup.DVWAQuality = m_nDVWAQuality;
            m_objCustomSetup.SHVAStop = m_nSHVStopCondition;
            m_objCustomSetup.SpecifiedViolations = m_nViolations;
            // Only the violation range goes into the custom setup; the data valid window range
            // read from the page is not kept here.
            m_objCustomSHVARange = m_objSHVARange;
            m_objCustomSetup.CustomSHVARange = m_objCustomSHVARange;
        }

        private void BdManualRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the radio that becomes checked acts, and never while LoadInfo is setting the
            // radios.
            if (m_bInitState || !BdManualRadio.Checked)
            {
                return;
            }
            // The custom choices are saved before leaving custom mode, so switching back to custom
            // keeps them.
            SaveCustomAnalysisSetup();
            m_bIsCustomMode = false;
            m_bIsManualOrCustom = ManualOrCustom.MANUAL;
            LoadInfo();
        }

        private void BdCustomRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_bInitState || !BdCustomRadio.Checked)
            {
                return;
            }
            // Edits made in manual mode stay in the setup under its Duplicate mark; switching to
            // custom does not roll them back.
            m_bIsCustomMode = true;
            m_bIsManualOrCustom = ManualOrCustom.CUSTOM;
            LoadInfo();
        }
        #endregion

        #region Clock page
        /// <summary>
        /// Each clock combo's handler passes its row and column, numbered from 0, to
        /// ChangeClockRow.
        /// </summary>
        private void combo11_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ChangeClockRow(0, 0);
        }

        private void combo12_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ChangeClockRow(0, 1);
        }

        private void combo13_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ChangeClockRow(0, 2);
        }

        private void combo14_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ChangeClockRow(0, 3);
        }

        private void combo21_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ChangeClockRow(1, 0);
        }

        private void combo22_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ChangeClockRow(1, 1);
        }

        private void combo23_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ChangeClockRow(1, 2);
        }

        private void combo24_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ChangeClockRow(1, 3);
        }

        private void combo31_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ChangeClockRow(2, 0);
        }

        private void combo32_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ChangeClockRow(2, 1);
        }

        private void combo33_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ChangeClockRow(2, 2);
        }

        private void combo34_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ChangeClockRow(2, 3);
        }

        private void combo41_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ChangeClockRow(3, 0);
        }

        private void combo42_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ChangeClockRow(3, 1);
        }

        private void combo43_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ChangeClockRow(3, 2);
        }

        private void combo44_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ChangeClockRow(3, 3);
        }

        /// <summary>
        /// The clock (column 0) or a qualifier chosen in a clock row: the index in the clock or
        /// qualifier list, 0 for none. The clock definition is made again.
        /// </summary>
        private void ChangeClockRow(int p_nRow, int p_nCol)
        {
            BdClockInfo objClockInfo = null;
            int nIndex = m_aClockCombos[p_nRow, p_nCol].SelectedIndex;

            // Index changes made by code while filling are ignored, and the clock page cannot be
            // edited in custom mode or before a setup is chosen.
            if (m_bInitState || m_objBdSetup == null || m_bIsCustomMode)
            {
                return;
            }
            // No selection, -1, is stored as 0, "none".
            if (nIndex < 0)
            {
                nIndex = 0;
            }
            m_objBdSetup.ClockSetup.ClockInfo(out objClockInfo, p_nRow);
            switch (p_nCol)
            {
                case 0: objClockInfo.Clock = nIndex; break;
                case 1: objClockInfo.Qual1 = nIndex; break;
                case 2: objClockInfo.Qual2 = nIndex; break;
                default: objClockInfo.Qual3 = nIndex; break;
            }
            // The visible rows are updated before the definition is rebuilt from the row values.
            ShowClockRows();
            m_objBdSetup.ClockSetup.CreateClockDefn();
        }

        /// <summary>
        /// Switches the clock row's edge between rising and falling.
        /// </summary>
        private void Edgebtn_Click(object sender, System.EventArgs e)
        {
            BdClockInfo objClockInfo = null;
            // The row is the sender's position among the edge buttons; -1 means the sender is not
            // one of them.
            int nRow = Array.IndexOf(m_aEdgeButtons, sender);

            if (nRow == -1 || m_objBdSetup == null || m_bIsCustomMode)
            {
                return;
            }
            m_objBdSetup.ClockSetup.ClockInfo(out objClockInfo, nRow);
            // Rising becomes falling, and any other edge becomes rising.
            objClockInfo.Edge = (objClockInfo.Edge == ClockEdge.RISING) ? ClockEdge.FALLING : ClockEdge.RISING;
            m_aEdgeButtons[nRow].ImageIndex = (int)objClockInfo.Edge;
            m_objBdSetup.ClockSetup.CreateClockDefn();
        }
        #endregion

        #region Analysis page
        private void MaxRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires for the radio being unchecked as well, so only the radio that
            // is now checked sets the level.
            if (MaxRadio.Checked)
            {
                m_nDVWAQuality = DVWAQualityLevel.HI_QUALITY;
            }
        }

        private void MedRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (MedRadio.Checked)
            {
                m_nDVWAQuality = DVWAQualityLevel.LOW_QUALITY;
            }
        }

        /// <summary>
        /// The quick check analyses a fixed number of samples, as a custom quality does.
        /// </summary>
        private void QuickRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (QuickRadio.Checked)
            {
                // The quick check stores the CUSTOM level; reloading a setup with this level
                // selects Quick again.
                m_nDVWAQuality = DVWAQualityLevel.CUSTOM;
            }
        }

        private void UserStopRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (UserStopRadio.Checked)
            {
                m_nSHVStopCondition = SHVStopCondition.USER_STP;
                // The violation count box is used only for the SPEC_NUM condition.
                NumberEdit.Enabled = false;
            }
        }

        private void NumberRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (NumberRadio.Checked)
            {
                m_nSHVStopCondition = SHVStopCondition.SPEC_NUM;
                NumberEdit.Enabled = true;
            }
        }

        /// <summary>
        /// Reads the search ranges, the sample count and the violation count of the page.
        /// </summary>
        private void ReadAnalysisPage()
        {
            // A range is rebuilt only when both of its combos have a selection; otherwise the
            // range held before, which may be null, is kept.
            if (DVWStartCombo.SelectedItem != null && DVWEndCombo.SelectedItem != null)
            {
                m_objDVWARange = new TimeRange(Utilities.GetTimeValue(DVWStartCombo.SelectedItem.ToString()),
                    Utilities.GetTimeValue(DVWEndCombo.SelectedItem.ToString()));
            }
            if (SHVWStartCombo.SelectedItem != null && SHVWEndCombo.SelectedItem != null)
            {
                m_objSHVARange = new TimeRange(Utilities.GetTimeValue(SHVWStartCombo.SelectedItem.ToString()),
                    Utilities.GetTimeValue(SHVWEndCombo.SelectedItem.ToString()));
            }
            // Int64.Parse throws on text that is not a number or is out of range; the ranges above
            // are already updated by then.
            m_nCustomSamples = Int64.Parse(SampleEdit.Text);
            m_nViolations = Int64.Parse(NumberEdit.Text);
            // Any quality radio other than custom gives the STANDARD mode; the level itself is set
            // by the radio handlers.
            m_nQualMode = CustomQualRadio.Checked ? DVWAQualityMode.USER : DVWAQualityMode.STANDARD;
        }
        #endregion

        #region OK, Cancel, New Setup
        /// <summary>
        /// Keeps the edits with the setup (or the custom setup) and the instrument's mode.
        /// </summary>
        private void OKbtn_Click(object sender, System.EventArgs e)
        {
            // Without a setup, OK acts as Cancel.
            if (m_objBdSetup == null)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
            // The warning is shown only when no channel is in analysis; Cancel keeps the dialog
            // open, and OK goes on without channels.
            if (!AreChannelsSelectedForAnalysis() && CmErrorManager.Show(CmErrorManager.ErrorType.MSG_NO_CHANNELS_SELECTED,
                TlaPlugInType.AUTO_DESKEW, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
            {
                return;
            }
            // The clock rows are checked only in manual mode, since custom mode does not use them;
            // here too OK goes on and Cancel stays.
            if (!m_bIsCustomMode && !IsValidClock() && CmErrorManager.Show(CmErrorManager.ErrorType.MSG_CLOCK_QUAL_SELECTED,
                TlaPlugInType.AUTO_DESKEW, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
            {
                return;
            }

            // In custom mode SaveCustomAnalysisSetup reads the page again.
            ReadAnalysisPage();
            if (m_bIsCustomMode)
            {
                SaveCustomAnalysisSetup();
                // In custom mode the choices live in the custom setup and the instrument keeps the
                // configuration and setting; the setup's own edits are rolled back.
                m_objInstrument.AnalysisMode = ManualOrCustom.CUSTOM;
                m_objInstrument.LatestConfig = m_sSelectedConfig;
                m_objInstrument.LatestSetting = m_sSelectedSetting;
                m_objBdSetup.RollBack();
            }
            else
            {
                // A new violation range, or another setup than last time, gives every channel
                // the range as its violation window when the window loads the setup.
                BdBusDeskewWindow.m_bUpdateSHVARange = IsSHVWChanged();

                // Everything the page holds is written into the setup; ClearDuplicate then keeps
                // these edits in place of the state marked at Duplicate.
                m_objBdSetup.SetupDescription = DescriptionText.Text;
                m_objBdSetup.AnalysisSetup.DVWSetup.AnalysisRange = m_objDVWARange;
                m_objBdSetup.AnalysisSetup.DVWSetup.AnalysisQuality = m_nDVWAQuality;
                m_objBdSetup.AnalysisSetup.DVWSetup.QualMode = m_nQualMode;
                m_objBdSetup.AnalysisSetup.DVWSetup.CustomSamples = m_nCustomSamples;
                m_objBdSetup.AnalysisSetup.SHVWSetup.AnalysisRange = m_objSHVARange;
                m_objBdSetup.AnalysisSetup.SHVWSetup.StopCondition = m_nSHVStopCondition;
                m_objBdSetup.AnalysisSetup.SHVWSetup.SpecifiedViolations = m_nViolations;
                m_objBdSetup.ClearDuplicate();
                m_objInstrument.AnalysisMode = ManualOrCustom.MANUAL;
            }
            // The mode and setup index are held, and SavePrevValues is called, so the dialog can
            // start from these choices when it is opened again.
            m_nPrevMode = m_bIsManualOrCustom;
            m_nPrevSetupIndex = BdSetupCombo.SelectedIndex;
            SavePrevValues();

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Drops the edits of the setup.
        /// </summary>
        private void Cancelbtn_Click(object sender, System.EventArgs e)
        {
            if (m_objBdSetup != null)
            {
                // The edited setup goes back to its state at Duplicate; custom setup changes
                // already saved by a mode switch are not undone here.
                m_objBdSetup.RollBack();
            }
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Adds a setup to an instrument and edits it.
        /// </summary>
        private void NewSetupButton_Click(object sender, System.EventArgs e)
        {
            CmNewSetupDlg objNewSetupDlg = new CmNewSetupDlg(BdComponentManager.BdComponentName, m_objInstrumentManager);

            // The new setup dialog starts on the instrument being edited, if there is one.
            if (m_objInstrument != null)
            {
                objNewSetupDlg.SelectInstrument(m_objInstrument.InstrumentName);
            }
            if (objNewSetupDlg.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // The instrument is found by the name returned from the dialog, and the setup is added
            // with that dialog's name and description.
            m_objInstrumentManager.GetInstrument(objNewSetupDlg.Instrument).AddNewSetup(objNewSetupDlg.SetupName,
                objNewSetupDlg.SetupDescription);
            // The new setup becomes the previous choice, so FillSetupCombo selects and loads it.
            // That selection first rolls back the setup edited until now.
            m_sPrevInstrument = objNewSetupDlg.Instrument;
            m_sPrevBdSetupName = objNewSetupDlg.SetupName;
            FillSetupCombo();
        }
        #endregion
    }
}
