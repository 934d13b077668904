/*
 * Helper routines for the bus deskew setup dialog: they derive channel display names, build
 * name-sorted and probe-sorted copies of the analysis channel list, keep the numeric edit boxes
 * within range, switch control groups on and off, and decide whether the instrument, setup,
 * configuration, setting or SHV analysis range has changed since the dialog was last used. The
 * previous selections live in static fields, so they outlast a single dialog instance.
 * SavePrevValues records them, and IsSHVWChanged, UpdateSettingList and GetPrevSetupIndex later
 * compare the current state against them. DefaultStaticVariables puts most of them back to their
 * start values. The m_bIsCustomMode flag chooses whether values come from m_objBdSetup (manual
 * mode) or from the custom setup fields.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Zalrotor.LogicAnalyzer.TpiNet;
using BusDeskew.Model;
using BusDeskew.Enums;
using CommLib.Dialogs;

namespace BusDeskew.Dialogs
{
    public partial class BdSetupDlg : CmImpalaDialog
    {
        #region Static Variables
        /// <summary>
        /// Static, like every field in these two regions, so the values stay after the dialog
        /// closes and are seen by the next BdSetupDlg instance.
        /// </summary>
        private static BdInstrument m_objCurrentInstrument = null;
        private static int m_nCurrentInstrumentIndex = 0;
        private static string m_sCurrentInstrument = "";
        /// <summary>
        /// Instrument, configuration and setting names captured by SavePrevValues; IsSHVWChanged,
        /// UpdateSettingList and GetPrevSetupIndex compare against them, and DefaultStaticVariables
        /// empties them.
        /// </summary>
        private static string m_sPrevInstrument = "";
        private static string m_sPrevConfig = "";
        private static string m_sPrevSetting = "";
        /// <summary>
        /// These start values are the same ones DefaultStaticVariables restores, so a reset gives
        /// the same state as a fresh process.
        /// </summary>
        private static DVWAQualityLevel m_objPrevDVWAQual = DVWAQualityLevel.LOW_QUALITY;
        private static SHVStopCondition m_nPrevSHVStopCondition = SHVStopCondition.SPEC_NUM;
        public static ManualOrCustom m_nPrevMode = ManualOrCustom.MANUAL;
        #endregion Static Variables

        #region Private Variables
        /// <summary>
        /// SavePrevValues captures this setup name only in manual mode; a save in custom mode
        /// leaves the last manual name in place.
        /// </summary>
        private static string m_sPrevBdSetupName = "";
        private static int m_nPrevTabIndex = 0;
        /// <summary>
        /// Encodes the channel view as written by SavePrevValues: 0 by group, 1 by probe, 2 by
        /// name.
        /// </summary>
        private static int m_nPrevChannelMode = 0;
        /// <summary>
        /// Starts at -1, and DefaultStaticVariables sets it back to -1.
        /// </summary>
        private static int m_nPrevSetupIndex = -1;
        #endregion Private Variables


        /***********************************************************************
         * Method : EnableManualControls
         **********************************************************************/
        public void EnableManualControls()
        {
            m_bIsCustomMode = false; // Change it to default manual mode

            // Switches off the custom configuration and setting choosers and switches on both
            // range groups.
            BdConfigLabel.Enabled = false;
            BdSettingsLabel.Enabled = false;
            BdCustomRadio.Enabled = false;
            BdConfigCombo.Enabled = false;
            BdSettingsCombo.Enabled = false;
            RangeGroup2.Enabled = true;
            SearchRangeGroup.Enabled = true;
        }




        /***********************************************************************
         * Method : SortTheChannelList
         **********************************************************************/
        public void SortTheChannelList()
        {
            // Only refreshes each channel's DisplayName through SetDisplayNames; the order of
            // m_aChannelsForAnalysis is not touched here.
            SetDisplayNames();
        }


        /// <summary>
        /// Sets each analysis channel's DisplayName from the field its DisplayAttr picks: Name for
        /// NAME, GroupName for GROUP, and HardwareName for any other value. A null list returns at
        /// once with nothing changed.
        /// </summary>
        public void SetDisplayNames()
        {
            int nTotalCount = 0;
            BdChannel i_objBdChannel = new BdChannel();

            if(m_aChannelsForAnalysis == null)
            {
                return;
            }
            nTotalCount = m_aChannelsForAnalysis.Count;
            for(int nIndex = 0; nIndex < nTotalCount; nIndex++)
            {
                i_objBdChannel = (BdChannel)m_aChannelsForAnalysis[nIndex];
                if(i_objBdChannel.DisplayAttr == ShowChannelBy.NAME)
                {
                    i_objBdChannel.DisplayName = i_objBdChannel.ChannelBit.Name;	
                }
                else if(i_objBdChannel.DisplayAttr == ShowChannelBy.GROUP)
                {
                    i_objBdChannel.DisplayName = i_objBdChannel.ChannelBit.GroupName;
                }
                else
                {
                    i_objBdChannel.DisplayName = i_objBdChannel.ChannelBit.HardwareName;	
                }		
                // Fallback when the picked field is empty: use Name if it has text, otherwise
                // HardwareName. For example, a GROUP channel with an empty GroupName and Name "D0"
                // shows "D0"; if Name is empty too, it shows its hardware name.
                if(i_objBdChannel.DisplayName.Length == 0)
                {
                    if(i_objBdChannel.ChannelBit.Name.Length > 0)
                    {
                        i_objBdChannel.DisplayName = i_objBdChannel.ChannelBit.Name;	
                    }
                    else
                    {
                        i_objBdChannel.DisplayName = i_objBdChannel.ChannelBit.HardwareName;									
                    }
                }
            }

        }


        /***********************************************************************
         * Method : SavePrevValues
         **********************************************************************/
        public void SavePrevValues()
        {
            // Copies the current instrument, configuration, setting, DVWA quality, SHV stop
            // condition and custom SHV range into the static fields. m_objInstrument must be
            // non-null here.
            m_sPrevInstrument = m_objInstrument.InstrumentName;
            m_sPrevConfig = CurrentConfig;
            m_sPrevSetting = CurrentSetting;
            m_objPrevDVWAQual = DVWAQuality;
            m_nPrevSHVStopCondition = SHVAStop;
            m_objPrevSHVRange = this.CustomSHVARange;
            // Both codes are reset first and then overwritten below from the tab control and the
            // radio buttons.
            m_nPrevTabIndex = 0;
            m_nPrevChannelMode = 0;
            // In custom mode the saved setup name is kept from the last manual-mode save.
            if(m_bIsCustomMode == false)
            {
                if(m_objBdSetup != null)
                {
                    m_sPrevBdSetupName = m_objBdSetup.SetupName;
                }
                else
                {
                    m_sPrevBdSetupName = "";
                }
            }

            m_nPrevTabIndex = BdSetupSheet.SelectedIndex;
            // Manual mode tells apart group (0), probe (1) and anything else (2). Custom mode has
            // only name (2) and otherwise probe (1), so a given code means the same view in both
            // modes.
            if(m_bIsCustomMode == false)
            {
                if(ByGroupRadio.Checked)
                {
                    m_nPrevChannelMode = 0;
                }
                else if(ByProbeRadio.Checked)
                {
                    m_nPrevChannelMode = 1;					
                }
                else
                {
                    m_nPrevChannelMode = 2;
                }
            }
            else
            {
                if(ByNameRadio.Checked)
                {
                   m_nPrevChannelMode = 2;
                }
                else
                {
                    m_nPrevChannelMode = 1;					
                }
            }

        }


        /***********************************************************************
         * Method : NumberEdit_KeyPress
         **********************************************************************/
        public void NumberEdit_KeyPress(Object sender, KeyPressEventArgs e)
        {
         
            // Setting Handled drops the keystroke, so only characters IsNumeric accepts reach
            // NumberEdit.
            if(!IsNumeric(e.KeyChar))
            {
                e.Handled = true;
            }           
        }


        /***********************************************************************
         * Method : IsNumeric
         **********************************************************************/
        private bool IsNumeric(char p_objKeyCharEntered)
        {
            // Accepts the digits '0' to '9' and char code 8, the backspace key, so the user can
            // still delete. Every other character, including '-', '.' and space, is rejected.
            if((p_objKeyCharEntered <= '9') && (p_objKeyCharEntered >= '0'))
            {
                return true;
            }
            else
            {
                if(p_objKeyCharEntered == 8)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }




        /***********************************************************************
         * Method : SetControls
         **********************************************************************/
        public void SetControls()
        {


            // The three trees take the group box's width and a height scaled from its height. For
            // a 100-pixel box, 100 / 0.2861 is about 349.5, which the int cast truncates to 349.
            m_nSelectGroupBoxWidth = SelectGroup.Width;
            m_nSelectGroupBoxHeight = SelectGroup.Height;


            ProbeMultiColTreeCtrl.Size = new Size(m_nSelectGroupBoxWidth, (int)(m_nSelectGroupBoxHeight/0.2861));
            NameMultiColTreeCtrl.Size = new Size(m_nSelectGroupBoxWidth, (int)(m_nSelectGroupBoxHeight/0.2861));
            GroupMultiColTreeCtrl.Size = new Size(m_nSelectGroupBoxWidth, (int)(m_nSelectGroupBoxHeight/0.2861));
        }


        /***********************************************************************
         * Method : CustomQualRadio_CheckedChanged
         **********************************************************************/
        private void CustomQualRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            // Checked means user-defined quality. The sample count is loaded from the manual
            // setup's DVW settings or, in custom mode, from m_nCustomSamples, and the box is then
            // made editable.
            if(CustomQualRadio.Checked == true)
            {
                QualMode = DVWAQualityMode.USER;
                if(m_bIsCustomMode == false)
                {
                    if(m_objBdSetup != null)
                    {
                        // In manual mode with no setup selected, nothing is loaded and SampleEdit
                        // keeps its current text.
                        m_objBdSetup.AnalysisSetup.DVWSetup.QualMode = DVWAQualityMode.USER;
                        SampleEdit.Text = m_objBdSetup.AnalysisSetup.DVWSetup.CustomSamples.ToString();
                    }
                }
                else
                {
                    SampleEdit.Text = m_nCustomSamples.ToString();
                }
                SampleEdit.Enabled = true;
            }
            else
            {
                // Unchecked: the typed sample count is stored back before the box is disabled,
                // into the setup's DVW settings in manual mode or into m_nCustomSamples in custom
                // mode. Int64.Parse needs SampleEdit to hold a number; SampleEdit_Leave refills it
                // when it is left empty.
                QualMode = DVWAQualityMode.STANDARD;
                if(m_bIsCustomMode == false)
                {
                    if(m_objBdSetup != null)
                    {
                        m_objBdSetup.AnalysisSetup.DVWSetup.QualMode = DVWAQualityMode.STANDARD;
                        m_objBdSetup.AnalysisSetup.DVWSetup.CustomSamples = Int64.Parse(SampleEdit.Text);
                    }
                }
                else
                {
                    m_nCustomSamples = Int64.Parse(SampleEdit.Text);       
                }
                SampleEdit.Enabled = false;
            }


       }


        /***********************************************************************
         * Method : DefaultControls
         **********************************************************************/
        public void DefaultControls()
        {    
            // Clears the dialog, restores the single-row clock layout and the default counts, then
            // selects the by-group channel view.
            ClearAll();
            DefaultClockSetup();
            ByGroupRadio.Checked = true;
        }


        /***********************************************************************
         * Method : SampleEdit_Leave
         **********************************************************************/
        private void SampleEdit_Leave(object sender, System.EventArgs e)
        {
            // When the box is left empty or holding only blanks, the default custom sample count
            // is put back, so later Int64.Parse calls on SampleEdit find a number.
            string i_sSampleText = "";
            i_sSampleText = SampleEdit.Text.Trim();

            if(i_sSampleText.Length == 0)
            {
                SampleEdit.Text = Utilities.DEFAULT_CUSTOM_SAMPLES.ToString();
            }
        }


        /***********************************************************************
         * Method : SampleEdit_TextChanged
         **********************************************************************/
        private void SampleEdit_TextChanged(object sender, System.EventArgs e)
        {
            // 0xFFFFFFFF is 4294967295, the largest unsigned 32-bit value. It is held in a long so
            // the comparison below cannot overflow.
            long i_nMaxSamples = 0xFFFFFFFF;
            long i_nEditSample = 0;
            if(SampleEdit.Text.Length > 0)
            {
                // Zero becomes the default sample count, and values above the limit are clamped;
                // typing 5000000000, for example, turns the text into 4294967295. Writing Text
                // here raises TextChanged again, but the clamped value is in range, so the second
                // pass changes nothing.
                i_nEditSample = Int64.Parse(SampleEdit.Text);
                if(i_nEditSample == 0)
                {
                    i_nEditSample = Utilities.DEFAULT_CUSTOM_SAMPLES;
                    SampleEdit.Text = i_nEditSample.ToString();
                }
                else
                {
                    if(i_nEditSample > i_nMaxSamples)
                    {
                        i_nEditSample = i_nMaxSamples;
                        SampleEdit.Text = i_nEditSample.ToString();
                    }
                }
            }
        }


        /***********************************************************************
         * Method : NumberEdit_Leave
         **********************************************************************/
        private void NumberEdit_Leave(object sender, System.EventArgs e)
        {
            // Same empty-box rule as SampleEdit_Leave, restoring the default violation count.
            string i_sViolCountText = "";
            i_sViolCountText = NumberEdit.Text.Trim();

            if(i_sViolCountText.Length == 0)
            {
                NumberEdit.Text = Utilities.DEFAULT_VIOL_COUNT.ToString();
            }
        }


        /***********************************************************************
         * Method : NumberEdit_TextChanged
         **********************************************************************/
        private void NumberEdit_TextChanged(object sender, System.EventArgs e)
        {
            // Same clamp to 4294967295 as SampleEdit_TextChanged, but zero is replaced by 1 rather
            // than by a default, so the smallest violation count that stays in the box is 1.
            long i_nMaxViolCount = 0xFFFFFFFF;
            long i_nEditViolCount = 0;
            if(NumberEdit.Text.Length > 0)
            {
                i_nEditViolCount = Int64.Parse(NumberEdit.Text);
                if(i_nEditViolCount == 0)
                {
                    i_nEditViolCount = 1;
                    NumberEdit.Text = i_nEditViolCount.ToString();
                }
                else
                {
                    if(i_nEditViolCount > i_nMaxViolCount)
                    {
                        i_nEditViolCount = i_nMaxViolCount;
                        NumberEdit.Text = i_nEditViolCount.ToString();
                    }
                }
            }
        }


        /***********************************************************************
         * Method : SetDisplayNameToSort
         **********************************************************************/
        public void SetDisplayNameToSort(ref ArrayList p_aChanList, ShowChannelBy p_bSortOption)
        {
            // Sets DisplayName in place on every channel in the list: NAME uses ChannelBit.Name,
            // and any other option, GROUP included, uses HardwareName. A null list returns at
            // once.
            int nTotalCount = 0;
            if(p_aChanList == null)
            {
                return;
            }
            nTotalCount = p_aChanList.Count;
            for(int nIndex = 0; nIndex < nTotalCount; nIndex++)
            {
                if(p_bSortOption == ShowChannelBy.NAME)
                {
                    ((BdChannel)(p_aChanList[nIndex])).DisplayName = ((BdChannel)(p_aChanList[nIndex])).ChannelBit.Name;
                }
                else
                {
                    ((BdChannel)(p_aChanList[nIndex])).DisplayName = ((BdChannel)(p_aChanList[nIndex])).ChannelBit.HardwareName;
                }
            }

        }


        /***********************************************************************
        * Method : InitSortedArrays
        **********************************************************************/
        public void InitSortedArrays()
        {
            // Builds two lists of fresh BdChannel objects, each filled through Copy from
            // m_aChannelsForAnalysis, which must be non-null here. Because they are new objects,
            // setting their DisplayName leaves the analysis list's own entries untouched.
            int nTotalCount = 0;
            BdChannel i_objBdChannel = null;
            m_aSortedUserNames = new ArrayList();
            m_aSortedProbeNames = new ArrayList();
            nTotalCount = m_aChannelsForAnalysis.Count;
            for(int nIndex = 0; nIndex < nTotalCount; nIndex++)
            {
                i_objBdChannel = new BdChannel();
                i_objBdChannel.Copy((BdChannel)(m_aChannelsForAnalysis[nIndex]));
                m_aSortedUserNames.Add(i_objBdChannel);
            }
            // ArrayList.Sort orders elements by BdChannel's IComparable implementation.
            // DisplayName is set first, so each copy already carries this list's name when it is
            // compared.
            SetDisplayNameToSort(ref m_aSortedUserNames, ShowChannelBy.NAME);
            m_aSortedUserNames.Sort();


            for(int nIndex = 0; nIndex < nTotalCount; nIndex++)
            {
                i_objBdChannel = new BdChannel();
                i_objBdChannel.Copy((BdChannel)(m_aChannelsForAnalysis[nIndex]));
                m_aSortedProbeNames.Add(i_objBdChannel);
            }
            // For the second list, PROBE falls through to HardwareName in SetDisplayNameToSort.
            SetDisplayNameToSort(ref m_aSortedProbeNames, ShowChannelBy.PROBE);
            m_aSortedProbeNames.Sort();
          
        }


        /***********************************************************************
         * Method : DefaultClockSetup
         **********************************************************************/
        public void DefaultClockSetup()
        {
            // Shows Edgebtn1 and combo11, and hides combo21, combo31, combo41, the custom clock
            // label and the three OR labels. Writing the default counts into both edit boxes also
            // raises their TextChanged handlers, which parse the new text.
            Edgebtn1.Visible = true;
            combo11.Visible = true;
            combo21.Visible = false;
            combo31.Visible = false;
            combo41.Visible = false;
            CustomClockLabel.Visible = false;
            ORlabel1.Visible = false;
            ORlabel2.Visible = false;
            ORlabel3.Visible = false;
            NumberEdit.Text = Utilities.DEFAULT_VIOL_COUNT.ToString();
            SampleEdit.Text = Utilities.DEFAULT_CUSTOM_SAMPLES.ToString();
        }


        /***********************************************************************
         * Method : IsSyncClockMode
         **********************************************************************/
        public bool IsSyncClockMode(string p_sClockModeString)
        {
            // Exact, case-sensitive match: only "Internal", "Internal2X" and "Internal4X" return
            // false. Any other text, including lower-case "internal" or null, returns true.
            if((string.CompareOrdinal(p_sClockModeString, "Internal") == 0) ||
                (string.CompareOrdinal(p_sClockModeString, "Internal2X") == 0) ||
                (string.CompareOrdinal(p_sClockModeString, "Internal4X") == 0))
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        /***********************************************************************
         * Method : AssignIndex
         **********************************************************************/
        public void AssignIndex(ComboBox p_objComboBox, int p_nIndex)
        {
            // Selects the index only when the combo exists and the index lies between 0 and Count
            // - 1; otherwise the current selection stays. For example, index 3 on a three-item
            // combo is ignored.
            int nPrevSelectIndex = p_nIndex;
            if(p_objComboBox != null)
            {
                int nTotalCount = p_objComboBox.Items.Count;
                if(nTotalCount > 0)
                {
                    if((nPrevSelectIndex >= 0) && (nPrevSelectIndex < nTotalCount))
                    {
                         p_objComboBox.SelectedIndex = nPrevSelectIndex;
                    }
                }
            }
        }


        /***********************************************************************
         * Method : DefaultStaticVariables
         **********************************************************************/
        public static void DefaultStaticVariables()
        {
       
            // Static, so the saved state can be reset without a dialog instance.
            m_sCurrentInstrument = "";
            m_sPrevInstrument = "";
            m_sPrevConfig = "";
            m_sPrevSetting = "";
            m_objPrevDVWAQual = DVWAQualityLevel.LOW_QUALITY;
            m_nPrevSHVStopCondition = SHVStopCondition.SPEC_NUM; 

            m_nPrevSetupIndex = -1;
            m_nPrevMode = ManualOrCustom.MANUAL;
        }
        

        /***********************************************************************
         * Method : GetPrevSetupIndex
         **********************************************************************/
        public int GetPrevSetupIndex()
        {
            // Items are expected in the form "instrument - setup", and each must contain that
            // separator. Returns the index whose instrument and setup both match the saved ones;
            // failing that, the last item whose instrument matches; failing that, 0.
            int nTotalCount = 0;
            string i_sInstrumentToken = "";
            string i_sSetupToken = "";
            string i_sItemString = "";
            int i_nPos;
            int i_nTempIndex = 0;

           
            nTotalCount = BdSetupCombo.Items.Count;
            for(int nIndex = 0; nIndex < nTotalCount; nIndex++)
            {
                i_sItemString = BdSetupCombo.Items[nIndex].ToString();
                // For "InstA - Deskew1", IndexOf gives 5, so the instrument is "InstA". Adding 3
                // skips the separator and leaves "Deskew1". A name that itself contains " - " is
                // split at its first occurrence.
                i_nPos = i_sItemString.IndexOf(" - ", 0);
                i_sInstrumentToken = i_sItemString.Substring(0, i_nPos);
                i_nPos += 3;
                i_sSetupToken = i_sItemString.Substring(i_nPos);
                if(string.CompareOrdinal(m_sPrevInstrument, i_sInstrumentToken) == 0)
                {
                    i_nTempIndex = nIndex;
                    if(string.CompareOrdinal(m_sPrevBdSetupName, i_sSetupToken) == 0)
                    {
                        return nIndex;
                    }
                }
            }

            return i_nTempIndex;
         
        }


        /***********************************************************************
         * Method : HandleBusServiceException
         **********************************************************************/
        public void HandleBusServiceException(BusServiceException e)
        {

            // The three listed reasons go through CmErrorManager with an OK button and an
            // exclamation icon. Any other reason shows the exception's own message, with the
            // component name as the caption.
            switch (e.Reason)
            {
                case BusServiceExceptionReason.INSTRUMENT_NOT_CONNECTED:
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_BAD_CHANNEL, CommLib.Enums.TlaPlugInType.NUM_PLUGINS, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);//40
                    break;
                case BusServiceExceptionReason.INSTRUMENT_NOT_READY:
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_BAD_CHANNEL, CommLib.Enums.TlaPlugInType.NUM_PLUGINS, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);//41
                    break;
                case BusServiceExceptionReason.UNABLE_TO_COMPLY_WITH_REQUEST:
                    CmErrorManager.Show(CmErrorManager.ErrorType.MSG_BAD_CHANNEL, CommLib.Enums.TlaPlugInType.NUM_PLUGINS, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);//42
                    break;
                default:
                    MessageBox.Show(e.Message, BdComponentManager.BdComponentName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
            }
        }


        /***********************************************************************
         * Method : DisplayToolTip
         **********************************************************************/
        private void DisplayToolTip(ComboBox p_objCombo, string p_nDisplayStr)
        {
            // Sets a tooltip only when the combo has items and the text, measured in the combo's
            // font, is wider than the combo minus 2 pixels. On a 120-pixel combo, text 119 pixels
            // wide gets a tooltip and text 118 pixels wide does not.
            Graphics graphics = CreateGraphics();
            SizeF textSize = new SizeF();

            if(p_objCombo.Items.Count != 0)
            {
                textSize = graphics.MeasureString(p_nDisplayStr, p_objCombo.Font);
                if(textSize.Width > p_objCombo.Width - 2)
                {
                    m_objToolTip.SetToolTip(p_objCombo, p_nDisplayStr);
                }
            }
        }


        /***********************************************************************
         * Method : Combo_MouseHover
         **********************************************************************/
        private void Combo_MouseHover(object sender, EventArgs e)
        {
            // With no selected item nothing happens; otherwise the selected item's text is checked
            // for fit.
            if(((ComboBox)sender).SelectedItem == null)
            {
                return;
            }
            string i_nDisplayStr = ((ComboBox)sender).SelectedItem.ToString();
            DisplayToolTip((ComboBox)sender, i_nDisplayStr);	
        }


        /***********************************************************************
         * Method : DisableControls
         **********************************************************************/
        private void DisableControls()
        {
            // Locks the DVW and SHVW groups, all sixteen clock combos, the four edge buttons, the
            // description, both mode radios, the three check boxes, the default button and the
            // auto deskew group.
            DVWGroup.Enabled = false;
            SHVWGroup.Enabled = false;
            combo11.Enabled = false;
            combo12.Enabled = false;
            combo13.Enabled = false;
            combo14.Enabled = false;
            combo21.Enabled = false;
            combo22.Enabled = false;
            combo23.Enabled = false;
            combo24.Enabled = false;
            combo31.Enabled = false;
            combo32.Enabled = false;
            combo33.Enabled = false;
            combo34.Enabled = false;
            combo41.Enabled = false;
            combo42.Enabled = false;
            combo43.Enabled = false;
            combo44.Enabled = false;
            Edgebtn1.Enabled = false;
            Edgebtn2.Enabled = false;
            Edgebtn3.Enabled = false;
            Edgebtn4.Enabled = false;
            DescriptionText.Enabled = false;
            BdManualRadio.Enabled = false;
            BdCustomRadio.Enabled = false;
            checkAnalysis.Enabled = false;
            checkApply.Enabled = false;
            checkDemux.Enabled = false;
            Defaultbtn.Enabled = false;
            AutoDeskewModeGroup.Enabled = false;
        }


        /***********************************************************************
         * Method : EnableControls
         **********************************************************************/
        private void EnableControls()
        {
            // Re-enables the same controls DisableControls locks, except BdCustomRadio, checkApply
            // and checkDemux, which keep whatever state they had.
            DVWGroup.Enabled = true;
            SHVWGroup.Enabled = true;
            combo11.Enabled = true;
            combo12.Enabled = true;
            combo13.Enabled = true;
            combo14.Enabled = true;
            combo21.Enabled = true;
            combo22.Enabled = true;
            combo23.Enabled = true;
            combo24.Enabled = true;
            combo31.Enabled = true;
            combo32.Enabled = true;
            combo33.Enabled = true;
            combo34.Enabled = true;
            combo41.Enabled = true;
            combo42.Enabled = true;
            combo43.Enabled = true;
            combo44.Enabled = true;
            Edgebtn1.Enabled = true;
            Edgebtn2.Enabled = true;
            Edgebtn3.Enabled = true;
            Edgebtn4.Enabled = true;
            DescriptionText.Enabled = true;
            BdManualRadio.Enabled = true;
            checkAnalysis.Enabled = true;
            Defaultbtn.Enabled = true;
            AutoDeskewModeGroup.Enabled = true;
        }


        /***********************************************************************
         * Method : UpdateCheckBoxStatus
         **********************************************************************/
        public void UpdateCheckBoxStatus(AxMultiColTreeCtrlLib.AxMultiColTreeCtrl p_objTreeCtrl)
        {
            // For read-only instruments, both check columns are disabled on valid rows. Otherwise
            // the column 2 box is enabled only while column 1 is checked.
            int i_nRowCount = 0;
            string i_sChannelName = "";
            short i_shEnableStatus = 1;

            if(m_objInstrument.ReadOnly == true)
            {
                i_shEnableStatus = 0;
            }
            else
            {
                i_shEnableStatus = 1;
            }
            // Rows are numbered from 1, so the loop runs from 1 to the row count inclusive. The
            // channel name is read from column 4 in the group and probe trees and from column 5 in
            // any other tree.
            i_nRowCount = p_objTreeCtrl.GetRowCount();
            for(int nIndex = 1; nIndex <= i_nRowCount; nIndex++)
            {

                if(p_objTreeCtrl == GroupMultiColTreeCtrl)
                {
                    i_sChannelName = GroupMultiColTreeCtrl.GetCellText(nIndex, 4);
                }
                else if(p_objTreeCtrl == ProbeMultiColTreeCtrl)
                {
                    i_sChannelName = ProbeMultiColTreeCtrl.GetCellText(nIndex, 4);
                }
                else
                {
                    i_sChannelName = NameMultiColTreeCtrl.GetCellText(nIndex, 5);
                }
                
                // Rows whose name IsValidChannel rejects keep their check boxes as they are.
                if(IsValidChannel(i_sChannelName) == true)
                {

                    if(m_objInstrument.ReadOnly == true)
                    {
                        p_objTreeCtrl.EnableCheckBox(nIndex, 1, (short)0);
                        p_objTreeCtrl.EnableCheckBox(nIndex, 2, (short)0);
                    }
                    else
                    {
                        if(p_objTreeCtrl.GetCellCheck(nIndex, 1) == true)
                        {
                            i_shEnableStatus = 1;
                        }
                        else
                        {
                            i_shEnableStatus = 0;
                        }
                        p_objTreeCtrl.EnableCheckBox(nIndex, 2, i_shEnableStatus);
                    }

                }

            }

        }


        /***********************************************************************
         * Method : IsSHVWChanged
         **********************************************************************/
        public bool IsSHVWChanged()
        {
            // Returns false only when the saved selection is the one now in use and the SHV range
            // still equals the range stored for it. Any change of instrument, setup, configuration
            // or setting counts as a change.
            TimeRange i_objSHVWRange;
            
            // Manual mode matches instrument and setup name and reads the stored range from
            // m_objBdSetup, which must be non-null here. Custom mode matches instrument,
            // configuration and setting and reads the range from m_objCustomSetup.
            if(m_bIsCustomMode == false)
            {
                if((string.CompareOrdinal(m_sPrevInstrument, m_objInstrument.InstrumentName) == 0) &&
                    (string.CompareOrdinal(m_sPrevBdSetupName, m_objBdSetup.SetupName) == 0))
                {
                    i_objSHVWRange = m_objBdSetup.AnalysisSetup.SHVWSetup.AnalysisRange;
                    // Both ends must match; a stored range of 0 to 100 against a current range of
                    // 0 to 120, for example, returns true.
                    if((m_objSHVARange.Time1 == i_objSHVWRange.Time1) && (m_objSHVARange.Time2 == i_objSHVWRange.Time2))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if((string.CompareOrdinal(m_sPrevInstrument, m_objInstrument.InstrumentName) == 0) &&
                    (string.CompareOrdinal(m_sPrevConfig, m_sSelectedConfig) == 0) &&
                    (string.CompareOrdinal(m_sPrevSetting, m_sSelectedSetting) == 0))
                {
                    i_objSHVWRange = m_objCustomSetup.CustomSHVARange;
                    if((m_objSHVARange.Time1 == i_objSHVWRange.Time1) && (m_objSHVARange.Time2 == i_objSHVWRange.Time2))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
        }


        /***********************************************************************
         * Method : ChangeSHVAReference
         **********************************************************************/
        public bool ChangeSHVAReference()
        {
            // True only when Time1 and Time2 are both zero; a range of 0 to 5 gives false.
            if((m_objSHVARange.Time1 == 0) && (m_objSHVARange.Time2 == 0))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /***********************************************************************
         * Method : GetInstrumentName
         **********************************************************************/
        public string GetInstrumentName(string p_sSetupName)
        {
            // Returns the text after the first colon when that colon is past position 0, otherwise
            // the input unchanged. "Inst:Setup" gives "Setup", while ":Setup" and "Setup" come
            // back as they are.
            string i_sSetupName = "";
            int i_nColonIndex = 0;
            if(p_sSetupName.Length > 0)
            {
                i_nColonIndex = p_sSetupName.IndexOf(":");
                if(i_nColonIndex > 0)
                {
                    i_sSetupName = p_sSetupName.Substring(i_nColonIndex+1);
                }
                else
                {
                    i_sSetupName = p_sSetupName;
                }
            }
            else
            {
                i_sSetupName = p_sSetupName;
            }
            return i_sSetupName;
        }



        /***********************************************************************
         * Method : UpdateConfigList
         **********************************************************************/
        public bool UpdateConfigList()
        {
            // Returns false when the combo is missing and true when it is empty. If the remembered
            // instrument name matches m_sCurrentInstrument, it returns false. Otherwise the index
            // check decides: a remembered index equal to CurrentInstrumentIndex gives false. On a
            // first call with no remembered name or index, the current values are stored and the
            // result is true.
            bool i_bUpdateNeeded = true;

            if(BdConfigCombo == null)
            {
                return false;
            }
            if(BdConfigCombo.Items.Count == 0)
            {
                return true;
            }
            if(m_sPrevSelectedInstrument.Length > 0)
            {
                if(string.CompareOrdinal(m_sPrevSelectedInstrument, m_sCurrentInstrument) == 0)
                {
                    return false;
                }
            }
            else
            {
                m_sPrevSelectedInstrument = m_sCurrentInstrument;
            }
            if(m_nPrevInstIndex != -1)
            {
                if(m_nPrevInstIndex == CurrentInstrumentIndex)
                {
                    i_bUpdateNeeded = false;
                }
            }
            else
            {
                m_nPrevInstIndex = CurrentInstrumentIndex;
            }
            return i_bUpdateNeeded;
        }


        /***********************************************************************
         * Method : UpdateSettingList
         **********************************************************************/
        public bool UpdateSettingList()
        {
            // Returns false when the settings combo is missing and true when it is empty.
            // Otherwise it returns false only if both combos' selected items equal the
            // configuration and setting saved by SavePrevValues, so both combos need a selected
            // item at this point.
            bool i_bUpdateNeeded = true;

            if(BdSettingsCombo == null)
            {
                return false;
            }
            if(BdSettingsCombo.Items.Count == 0)
            {
                return true;
            }
            if((string.CompareOrdinal(m_sPrevConfig, BdConfigCombo.SelectedItem.ToString()) == 0) &&
                (string.CompareOrdinal(m_sPrevSetting, BdSettingsCombo.SelectedItem.ToString()) == 0))
            {
                i_bUpdateNeeded = false;
            }
            return i_bUpdateNeeded;
        }


        /***********************************************************************
         * Method : DefaultCustomSetup
         **********************************************************************/
        public void DefaultCustomSetup()
        {
            // Nothing is reset for a read-only instrument or when no custom setup exists;
            // otherwise the custom setup's Default restores its values.
            if(m_objInstrument.ReadOnly == true)
            {
                return;
            }
            if(m_objCustomSetup == null)
            {
                return;
            }
            m_objCustomSetup.Default();
        }
    }
}
