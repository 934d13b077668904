/*
 * Declares the private state and controls of a setup dialog that derives from CmImpalaDialog, and
 * releases the dialog's component container when it is disposed. Plain fields hold time ranges,
 * instrument and channel lists, tree-control flags and chosen modes. The private control fields
 * cover a tabbed layout with channel, analysis and clock pages. Dispose is the one method, and it
 * chains to the base class so both release their resources.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommLib.Dialogs;
using Zalrotor.LogicAnalyzer.Common;
using CommLib;
using Zalrotor.LogicAnalyzer.TpiNet;
using BusDeskew.Model;
using BusDeskew.Enums;

namespace BusDeskew.Dialogs
{
    public partial class BdSetupDlg : CommLib.Dialogs.CmImpalaDialog
    {
        // Stores PlugIn Host Service's Time Range to exchange PlugIn Internal Time Range
         TimeRange m_objDVWARange;
         TimeRange m_objSHVARange;

        // internal data used
         bool m_bInitState;
         /// <summary>
         /// Declared without an access modifier, so this and the other plain fields are private to
         /// the dialog. Because the list is an untyped ArrayList, readers must cast each element
         /// back to its index type.
         /// </summary>
         ArrayList m_aInstrumentIndices;       // contains indices of elements of Instrument Manager's Instrument List that are valid.
                                                  // Elements that are invalid are not stored in this list.
         BdComponentManager m_objComponentManager;
         /// <summary>
         /// A ToolTip is a component. It is disposed through the components container only if it
         /// was added to that container.
         /// </summary>
         ToolTip m_objToolTip;
         BdInstrumentManager m_objInstrumentManager;
        BdInstrument m_objInstrument;
         string m_sPrevSelectedInstrument;
         int m_nPrevInstIndex;
         IBusDeskewService m_objbds;
         BdBusDeskewSetup m_objBdSetup;
        ArrayList m_aChannelsForAnalysis;
        ArrayList m_aSortedUserNames;
        ArrayList m_aSortedProbeNames;
        ArrayList m_aGroupList;
        bool m_bConfigListReady;
        bool m_bSettingsListReady;
        bool m_bCustomTreeCtrlInitialized;
        /// <summary>
        /// Holds a ManualOrCustom enum value despite its bool-style prefix, so compare it against
        /// enum members, not true or false.
        /// </summary>
        ManualOrCustom m_bIsManualOrCustom;
        int m_nSelectGroupBoxWidth;
        int m_nSelectGroupBoxHeight;
        bool m_bEnterSelectAllEvent;
        CustomSetup m_objCustomSetup;
        /// <summary>
        /// A Point is a value type. Storing a label's location here keeps a copy that does not
        /// follow later moves of the label.
        /// </summary>
        Point m_objFirstLabelLocation;
        Point m_objSecondLabelLocation;
        Point m_objThirdLabelLocation;
        DVWAQualityMode m_nQualMode;
        bool m_bIsGroupCheck;
        /// <summary>
        /// Static, so one value is shared by every instance of the dialog and outlives each one. A
        /// later dialog instance can read what an earlier instance stored here.
        /// </summary>
        static TimeRange m_objPrevSHVRange;
        long m_nCustomSamples;
        /// <summary>
        /// Unlike the ArrayList channel fields, this array is typed, so its elements are
        /// IChannelBit without casts. Its length is fixed once it is assigned.
        /// </summary>
        IChannelBit[] m_aCustomChannelsForAnalysis;
        bool m_bIsCustomMode;
        SHVStopCondition m_nSHVStopCondition;
        DVWAQualityLevel m_nDVWAQuality;
        long m_nViolations;
        bool m_bIndexCheckFlag;
        string m_sSelectedConfig;
        string m_sSelectedSetting;
        bool m_bTreeControlInitialized;
        /// <summary>
        /// A plain int array, null until assigned. Any code that indexes it must first check that
        /// it has been set.
        /// </summary>
        int[] m_aPrevIndex;
        ShowChannelBy m_nShowChannel;
        TimeRange m_objCustomSHVARange;
        TimeRange m_objCustomDVWARange;

        /// <summary>
        /// Each control field stays null until it is assigned, so event code must not touch these
        /// before the controls exist.
        /// </summary>
        private System.Windows.Forms.Label BdSetupLabel;
        private System.Windows.Forms.ComboBox BdSetupCombo;
        private System.Windows.Forms.Button NewSetupButton;
        private System.Windows.Forms.RadioButton BdManualRadio;
        private System.Windows.Forms.RadioButton BdCustomRadio;
        private System.Windows.Forms.Label BdConfigLabel;
        private System.Windows.Forms.ComboBox BdConfigCombo;
        private System.Windows.Forms.Label BdSettingsLabel;
        private System.Windows.Forms.ComboBox BdSettingsCombo;
        private System.Windows.Forms.Button ReloadButton;
        private System.Windows.Forms.TabControl BdSetupSheet;
        private System.Windows.Forms.TabPage BdChannelSetupPage;
        private System.Windows.Forms.TabPage BdAnalysisSetupPage;
        private System.Windows.Forms.GroupBox SelectGroup;
        private System.Windows.Forms.RadioButton ByGroupRadio;
        private System.Windows.Forms.RadioButton ByProbeRadio;
        private System.Windows.Forms.RadioButton ByNameRadio;
        private System.Windows.Forms.GroupBox DVWGroup;
        private System.Windows.Forms.GroupBox SearchRangeGroup;
        private System.Windows.Forms.GroupBox AnalysisQualityGroup;
        private System.Windows.Forms.Label StartLabel;
        private System.Windows.Forms.Label EndLabel;
        private System.Windows.Forms.RadioButton MaxRadio;
        private System.Windows.Forms.RadioButton MedRadio;
        private System.Windows.Forms.RadioButton QuickRadio;
        private System.Windows.Forms.GroupBox SHVWGroup;
        private System.Windows.Forms.GroupBox RangeGroup2;
        private System.Windows.Forms.Label EndLabel2;
        private System.Windows.Forms.Label StartLable2;
        private System.Windows.Forms.GroupBox StopConditionGroup;
        private System.Windows.Forms.RadioButton NumberRadio;
        private System.Windows.Forms.RadioButton UserStopRadio;
        private System.Windows.Forms.TextBox NumberEdit;
        private System.Windows.Forms.Button Defaultbtn;
        private System.Windows.Forms.Button OKbtn;
        private System.Windows.Forms.Button Cancelbtn;
        private System.Windows.Forms.Button Helpbtn;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label ClkDefinitionLabel;
        private System.Windows.Forms.TabPage BdClockSetupPage;
        /// <summary>
        /// The clock-page fields come in four numbered sets. Each set has four combo boxes, three
        /// And labels and one Edge button. Three OR labels separate the sets, so a change to one
        /// set should be mirrored in the other three.
        /// </summary>
        private System.Windows.Forms.ComboBox combo11;
        private System.Windows.Forms.Button Edgebtn1;
        private System.Windows.Forms.Label Andlabel11;
        private System.Windows.Forms.Label Andlabel12;
        private System.Windows.Forms.Label Andlabel13;
        private System.Windows.Forms.ComboBox combo12;
        private System.Windows.Forms.ComboBox combo13;
        private System.Windows.Forms.ComboBox combo14;
        private System.Windows.Forms.Label Andlabel22;
        private System.Windows.Forms.Label Andlabel23;
        private System.Windows.Forms.ComboBox combo22;
        private System.Windows.Forms.Button Edgebtn2;
        private System.Windows.Forms.Label Andlabel21;
        private System.Windows.Forms.ComboBox combo23;
        private System.Windows.Forms.ComboBox combo21;
        private System.Windows.Forms.ComboBox combo24;
        private System.Windows.Forms.ComboBox combo31;
        private System.Windows.Forms.Label Andlabel31;
        private System.Windows.Forms.ComboBox combo33;
        private System.Windows.Forms.Label Andlabel32;
        private System.Windows.Forms.Label Andlabel33;
        private System.Windows.Forms.ComboBox combo32;
        private System.Windows.Forms.Button Edgebtn3;
        private System.Windows.Forms.ComboBox combo42;
        private System.Windows.Forms.Label Andlabel42;
        private System.Windows.Forms.Label Andlabel43;
        private System.Windows.Forms.Button Edgebtn4;
        private System.Windows.Forms.ComboBox combo41;
        private System.Windows.Forms.ComboBox combo44;
        private System.Windows.Forms.Label Andlabel41;
        private System.Windows.Forms.ComboBox combo43;
        private System.Windows.Forms.Label ORlabel1;
        private System.Windows.Forms.Label ORlabel2;
        private System.Windows.Forms.Label ORlabel3;
        private System.Windows.Forms.ComboBox combo34;
        private System.Windows.Forms.Label GroupLabel;
        private System.Windows.Forms.Label ProbeLabel;
        private System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.CheckBox checkDemux;
        private System.Windows.Forms.ComboBox SHVWEndCombo;
        private System.Windows.Forms.ComboBox SHVWStartCombo;
        private System.Windows.Forms.ComboBox DVWEndCombo;
        private System.Windows.Forms.ComboBox DVWStartCombo;
        private System.Windows.Forms.TextBox DescriptionText;
        private System.Windows.Forms.Label DescriptionLabel;
        private System.Windows.Forms.CheckBox checkApply;
        private System.Windows.Forms.CheckBox checkAnalysis;
        private System.Windows.Forms.Label AnalysisLabel;
        private System.Windows.Forms.Label ApplyLabel;
        private System.Windows.Forms.Label SelectAllLabel;
        /// <summary>
        /// Three tree controls of the same type, each paired by name with one of the ByGroup,
        /// ByProbe and ByName radio buttons.
        /// </summary>
        private AxMultiColTreeCtrlLib.AxMultiColTreeCtrl GroupMultiColTreeCtrl;
        private AxMultiColTreeCtrlLib.AxMultiColTreeCtrl ProbeMultiColTreeCtrl;
        private AxMultiColTreeCtrlLib.AxMultiColTreeCtrl NameMultiColTreeCtrl;
        private System.Windows.Forms.GroupBox AutoDeskewModeGroup;
        private System.Windows.Forms.Label CustomClockLabel;
        private System.Windows.Forms.RadioButton CustomQualRadio;
        private System.Windows.Forms.TextBox SampleEdit;
        private System.Windows.Forms.Label SamplesLabel;
        private System.Windows.Forms.Label ProbeLabelByProbe;
        private System.Windows.Forms.Label NameLabelByProbe;
        private System.Windows.Forms.Label NameLabelByName;
        private System.Windows.Forms.Label ProbeLabelByName;
        /// <summary>
        /// The container that Dispose empties. It can be null, which is why Dispose checks it
        /// before use.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Standard dispose pattern: disposing is true when called through Dispose() and false when
        /// called from a finalizer.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed objects are released only on the explicit path. During finalization they may
            // already have been collected, so touching them then is unsafe.
            if( disposing )
            {
                // The container is null when no component was ever created in it. Calling Dispose
                // on it unguarded would then throw NullReferenceException.
                if(components != null)
                {
                    // Disposes every component held in the container, in one call.
                    components.Dispose();
                }
            }
            // Runs on both paths, outside the if, so the CmImpalaDialog base chain always gets to
            // release its own resources, including child controls in the form's Controls
            // collection.
            base.Dispose( disposing );
        }
    }
}
