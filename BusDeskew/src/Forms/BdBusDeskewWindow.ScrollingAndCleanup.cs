/*
 * Looks up group names in a cached copy of the group list, pushes a channel's user-set SHVA value
 * to the service object and reads back what it holds, scrolls the view one step per mouse wheel
 * notch, sizes the scroll bars to the panels, and releases the window's lists and setup objects.
 * With Ctrl held, the wheel moves the horizontal bar and so the first visible sample; otherwise it
 * moves the vertical bar and so the first visible channel row. Each scroll is clamped to the last
 * full page and then triggers a redraw. CreateGroupNamesCopy must run before GetGroupIndex can
 * find anything. Dispose unregisters events before ClearAll nulls the members.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using BusDeskew.Model;


using Zalrotor.LogicAnalyzer.TpiNet;
using IChannelGroup = Zalrotor.LogicAnalyzer.Common.IChannelGroup;
using IChannelBit = Zalrotor.LogicAnalyzer.Common.IChannelBit;
using IChannelGrouping = Zalrotor.LogicAnalyzer.Common.IChannelGrouping;
namespace BusDeskew.Forms
{
    public partial class BdBusDeskewWindow : TlaForm
    {        
        #region "GroupName Manipulation Functions"
        /// <summary>
        /// Returns the zero-based position of the first exact ordinal match in GroupListCopy, or -1
        /// when the copy is null, empty or has no match; the match is case-sensitive, so "bus" does
        /// not find "Bus".
        /// </summary>
        public int GetGroupIndex(string p_sGroupName)
        {
            if (GroupListCopy != null)
            {
                int l_nGroupCount = GroupListCopy.Count;
                if (l_nGroupCount == 0)
                {
                    return -1;
                }
                for (int l_nLoopCnt = 0; l_nLoopCnt < l_nGroupCount; l_nLoopCnt = l_nLoopCnt + 1)
                {
                    // Entries are plain strings, because CreateGroupNamesCopy stores only each
                    // group's Name.
                    if (string.CompareOrdinal((string)(GroupListCopy[l_nLoopCnt]), p_sGroupName) == 0)
                    {
                        return l_nLoopCnt;
                    }
                }
            }
            return -1;
        }
         
        /// <summary>
        /// Builds a fresh list of group names in the same order as GroupList, so an index from
        /// GetGroupIndex points at the same group in GroupList. An empty GroupList returns early
        /// and leaves any earlier copy untouched.
        /// </summary>
        public void CreateGroupNamesCopy()
        {
            int l_nGroupCount = GroupList.Count;
            if (l_nGroupCount == 0)
            {
                return;
            }
            if (GroupListCopy != null)
            {
                GroupListCopy.Clear();
                GroupListCopy = null;
            }
            GroupListCopy = new ArrayList();
            for (int l_nLoopCnt = 0; l_nLoopCnt < l_nGroupCount; l_nLoopCnt++)
            {
                GroupListCopy.Add(((IChannelGroup)GroupList[l_nLoopCnt]).Name);
            }
        }
         
        /// <summary>
        /// The value stored in m_aSHVW is replaced by what the service reports after the set, so
        /// the array ends up holding the accepted value rather than the requested one. p_nChanIndex
        /// must be valid for both m_aChannelsForAnalysis and m_aSHVW.
        /// </summary>
        public void AdjustSHVAValue(int p_nChanIndex)
        {
            IChannelBit l_objBIT = null;
            if (m_aChannelsForAnalysis == null)
            {
                return;
            }
            // The only case that returns here is a drag of the SHV window where no edge is being
            // dragged and no combo update is flagged; edge drags and combo updates go on to the
            // service.
            if (m_bSHVWDragged)
            {
                if (!m_bIsEdgeDragged)
                {
                    if (!m_bUpdateSHVCombo)
                    {
                        return;
                    }
                }
            }
            try
            {
                // The full analysis channel set is loaded into the service before the per-channel
                // set and get.
                m_objBdS.SetAnalyzeChannels(m_aChannelsForAnalysis);
                int l_nChannelCount = m_aChannelsForAnalysis.Length;
                l_objBIT = m_aChannelsForAnalysis[p_nChanIndex];
                TimeRange l_objUserSetSHVW = m_aSHVW[p_nChanIndex];
                m_objBdS.SetSHVAValue(l_objBIT, l_objUserSetSHVW);
                m_aSHVW[p_nChanIndex] = m_objBdS.GetSHVAValue(l_objBIT);
            }
            catch (BusServiceException l_objE)
            {
                HandleBusServiceException(l_objE);
            }
        }
        #endregion
        /// <summary>
        /// These fields are static, so every instance of the window shares them, and ClearAll does
        /// not reset them.
        /// </summary>
        public static bool m_bUpdateSHVARange = true;
        private static bool m_bIsDefaultCustom = false;
        public static bool m_bIsDefaulted = false;
        public static string m_sPrevCustomConfig = "";
        public static string m_sPrevCustomSetting = "";
        public static string m_sCurrentCustomConfig = "";
        public static string m_sCurrentCustomSetting = "";
        public static string m_sAnalysisString = "";
        public static string m_sCurrentBdSetup = "";
        /// <summary>
        /// Custom colours start from the Utilities defaults.
        /// </summary>
        public static Color m_objCustomDVWColor = Utilities.DVWColor;
        public static Color m_objCustomSHVWColor = Utilities.SHVWColor;
        public static Color m_objCustomSSHWColor = Utilities.SSHWColor;
        public static Color m_objCustomCSHWColor = Utilities.CSHWColor;
        public static Color m_objCustomInvalidRegionColor = Utilities.InvalidRegionColor;
        public static Color m_objCustomGratColor = Utilities.GraticuleColor;
        private static BdInstrument m_objInstrument = null;
        //-----------------------------------------------------------------
        #region "Data Members"
        public static string m_sPropClockMode = "External";
        #endregion

        private void BdBusDeskewWindow_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_bCtrlKeyPressed)
            {
                // Only the sign of Delta counts; each scroll method reduces it to one step.
                SetHScrollBarPos(e.Delta);
            }
            else
            {
                SetVScrollBarPos(e.Delta);
            }
        }

        /// <summary>
        /// Any key release clears the Ctrl flag, not only the release of Ctrl.
        /// </summary>
        private void BdBusDeskewWindow_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            m_bCtrlKeyPressed = false;
        }

        /// <summary>
        /// Moves one sample in the direction of the wheel: a Delta of 120 gives +1 and -120 gives
        /// -1. The upper limit is Maximum - LargeChange + 1, the highest value that still shows a
        /// full page. For example, Maximum 1000 and LargeChange 100 give 901, so a value of 901
        /// stays at 901 on +1.
        /// </summary>
        private void SetHScrollBarPos(int p_nPos)
        {
            int l_nPos = p_nPos;

            if (l_nPos > 0)
            {
                l_nPos = 1;
            }
            else if (l_nPos < 0)
            {
                l_nPos = -1;
            }

            if ((this.hScrollBar.Value + l_nPos) <= hScrollBar.Minimum)
            {
                this.hScrollBar.Value = hScrollBar.Minimum;
            }
            else if ((this.hScrollBar.Value + l_nPos) > (hScrollBar.Maximum - hScrollBar.LargeChange + 1))
            {
                this.hScrollBar.Value = hScrollBar.Maximum - hScrollBar.LargeChange + 1;
            }
            else
            {
                this.hScrollBar.Value = this.hScrollBar.Value + l_nPos;
            }

            // Re-applies the upper limit after whichever branch above ran.
            if (this.hScrollBar.Value > (hScrollBar.Maximum - hScrollBar.LargeChange + 1))
            {
                this.hScrollBar.Value = hScrollBar.Maximum - hScrollBar.LargeChange + 1;
            }

            // The scale panel repaints and the results area refreshes from the new start sample.
            m_nStartSampleVisible = this.hScrollBar.Value;
            this.ScalePanel.Invalidate();
            this.UpdateResultsArea();
        }

        /// <summary>
        /// The sign is reversed relative to the horizontal case: wheel forward (Delta 120) moves up
        /// one row (-1), and wheel back (Delta -120) moves down one row (+1). The clamp uses the
        /// same last-full-page limit.
        /// </summary>
        private void SetVScrollBarPos(int p_nPos)
        {
            int l_nPos = p_nPos;

            if (l_nPos < 0)
            {
                l_nPos = 1;
            }
            else if (l_nPos > 0)
            {
                l_nPos = -1;
            }

            if ((this.vScrollBar.Value + l_nPos) <= vScrollBar.Minimum)
            {
                this.vScrollBar.Value = vScrollBar.Minimum;
            }
            else if ((this.vScrollBar.Value + l_nPos) > (vScrollBar.Maximum - vScrollBar.LargeChange + 1))
            {
                this.vScrollBar.Value = vScrollBar.Maximum - vScrollBar.LargeChange + 1;
            }
            else
            {   
                this.vScrollBar.Value = this.vScrollBar.Value + l_nPos;
            }

            if (this.vScrollBar.Value > (vScrollBar.Maximum - vScrollBar.LargeChange + 1))
            {
                this.vScrollBar.Value = vScrollBar.Maximum - vScrollBar.LargeChange + 1;
            }

            // The first visible channel follows the bar; analysis data is refreshed before the
            // display is redrawn.
            m_nStartChanIndex = this.vScrollBar.Value;
            UpdateAnalysisData();
            this.UpdateDisplay();
        }

        #region "DISPOSE ROUTINE"
        /// <summary>
        /// Unsubscribes the auto-deskew, group-name and name change events, then releases all data,
        /// then disposes the base form.
        /// </summary>
        public void Dispose()
        {
            UnRegisterAutoDeskewServiceEvents();
            UnRegisterGroupNameChangeEvent();
            UnRegisterNameChangeEvent();
            this.ClearAll();
            base.Dispose();
        }
        #endregion

        #region "CLEAR ROUTINES"

        #region "ClearAllDataRoutine"
        /// <summary>
        /// Collections are cleared and nulled, arrays are only nulled, and the two setup objects
        /// are disposed. Afterwards these members are null, which is why methods such as
        /// GetGroupIndex and AdjustSHVAValue check for null first.
        /// </summary>
        public void ClearAll()
        {
            if (m_aDVWList != null)
            {
                m_aDVWList.Clear();
                m_aDVWList = null;
            }

            if (m_aChannels != null)
            {
                m_aChannels.Clear();
                m_aChannels = null;
            }

            if (m_aPrevZoomFactorList != null)
            {
                m_aPrevZoomFactorList.Clear();
                m_aPrevZoomFactorList = null;
            }

            if (m_aPrevZoomStartSample != null)
            {
                m_aPrevZoomStartSample.Clear();
                m_aPrevZoomStartSample = null;
            }

            if (GroupList != null)
            {
                GroupList.Clear();
                GroupList = null;
            }

            if (GroupListCopy != null)
            {
                GroupListCopy.Clear();
                GroupListCopy = null;
            }
            if (GroupChanCount != null)
            {
                GroupChanCount.Clear();
                GroupChanCount = null;
            }
            
            ClearDisplayAreaControls();
            m_aChannelsForAnalysis = null;
            m_aPrevDVWList = null;
            m_aSHStringList = null;
            m_aSamplePointStringList = null;
            m_aViolSetupStringList = null;
            m_aViolHoldStringList = null;
            m_aCustomChannelsForAnalysis = null;
            m_aChannelNames = null;
            m_aChannelHardwareNames = null;
            
            m_aChannelsForAnalysis = null;
            m_aCurrentSHW = null;
            m_aSuggestedSHW = null;
            m_aSHVW = null;
            m_aSSHWRect = null;
            m_aSHVWRect = null;
            m_aSamplePoints = null;
            
            // Each setup object is nulled after Dispose, so a second ClearAll skips it rather than
            // disposing it again.
            if (m_objBdSetup != null)
            {
                m_objBdSetup.Dispose();
                m_objBdSetup = null;
            }
            if (m_objCustomSetup != null)
            {
                m_objCustomSetup.Dispose();
                m_objCustomSetup = null;
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Reports whether any combo for the current analysis type has keyboard focus. DVW checks
        /// the SHW combos; any other type checks both the setup and the hold violation combos. A
        /// null or empty array counts as no focus.
        /// </summary>
        public bool IsAnyComboHighLighted()
        {
            int l_nCount = 0;
            int l_nLoopCnt = 0;
            if (this.m_bAnalysisType == Enums.AnalysisType.DVW)
            {
                if (this.m_aSHWCombos != null)
                {
                    l_nCount = this.m_aSHWCombos.Length;
                    if (l_nCount > 0)
                    {
                        for (l_nLoopCnt = 0; l_nLoopCnt < l_nCount; l_nLoopCnt++)
                        {
                            if (this.m_aSHWCombos[l_nLoopCnt].Focused == true)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            else
            {
                if (this.m_aViolSetupCombos != null)
                {
                    l_nCount = this.m_aViolSetupCombos.Length;
                    if (l_nCount > 0)
                    {
                        for (l_nLoopCnt = 0; l_nLoopCnt < l_nCount; l_nLoopCnt++)
                        {
                            if (this.m_aViolSetupCombos[l_nLoopCnt].Focused == true)
                            {
                                return true;
                            }
                        }
                    }
                }

                if (this.m_aViolHoldCombos != null)
                {
                    l_nCount = this.m_aViolHoldCombos.Length;
                    if (l_nCount > 0)
                    {
                        for (l_nLoopCnt = 0; l_nLoopCnt < l_nCount; l_nLoopCnt++)
                        {
                            if (this.m_aViolHoldCombos[l_nLoopCnt].Focused == true)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Picks the display name by DisplayAttr; any value other than NAME or GROUP uses the
        /// hardware name. If the pick is empty, it falls back to Name, then to HardwareName. For
        /// example, GROUP on an ungrouped bit named "D0" shows "D0".
        /// </summary>
        public void SetDisplayNames(BdChannel l_objBdChannel)
        {
            if (l_objBdChannel.DisplayAttr == Enums.ShowChannelBy.NAME)
            {
                l_objBdChannel.DisplayName = l_objBdChannel.ChannelBit.Name;
            }
            else if (l_objBdChannel.DisplayAttr == Enums.ShowChannelBy.GROUP)
            {
                l_objBdChannel.DisplayName = l_objBdChannel.ChannelBit.GroupName;
            }
            else
            {
                l_objBdChannel.DisplayName = l_objBdChannel.ChannelBit.HardwareName;
            }

            if (l_objBdChannel.DisplayName.Length == 0)
            {
                if (l_objBdChannel.ChannelBit.Name.Length > 0)
                {
                    l_objBdChannel.DisplayName = l_objBdChannel.ChannelBit.Name;
                }
                else
                {
                    l_objBdChannel.DisplayName = l_objBdChannel.ChannelBit.HardwareName;
                }
            }

        }

        /// <summary>
        /// Returns the text from the first '[' onward, so "Addr[3]" gives "[3]". The input must
        /// contain '[': with none, IndexOf gives -1 and Substring throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string RemoveGroupName(string p_sGroupNameWithIndex)
        {
            if (p_sGroupNameWithIndex.Length == 0)
            {
                return "";
            }
            int l_nGroupIndex = 0;
            string l_sGroupName = "";
            l_nGroupIndex = p_sGroupNameWithIndex.IndexOf("[");
            l_sGroupName = p_sGroupNameWithIndex.Substring(l_nGroupIndex);
            return l_sGroupName;
        }

        /// <summary>
        /// Returns the text before the first '[', so "Addr[3]" gives "Addr". The same requirement
        /// for '[' applies as in RemoveGroupName.
        /// </summary>
        public string ExtractGroupName(string p_sGroupNameWithIndex)
        {
            if (p_sGroupNameWithIndex.Length == 0)
            {
                return "";
            }
            int l_nGroupIndex = 0;
            string l_sGroupName = "";
            l_nGroupIndex = p_sGroupNameWithIndex.IndexOf("[");
            l_sGroupName = p_sGroupNameWithIndex.Substring(0, l_nGroupIndex);
            return l_sGroupName;
        }

        /// <summary>
        /// Checks the live grouping's Groups rather than GroupListCopy, using an ordinal,
        /// case-sensitive comparison.
        /// </summary>
        public bool IsThisGroupPresent(string p_sGroupName)
        {
            bool l_bResult = false;
            ArrayList l_aGroupList = new System.Collections.ArrayList();
            IChannelGroup l_objGroup;
            int l_nGroupCount = 0;
            int l_nLoopCnt = 0;
            l_aGroupList = m_objChannelGrouping.Groups;
            l_nGroupCount = l_aGroupList.Count;

            for (l_nLoopCnt = 0; l_nLoopCnt < l_nGroupCount; l_nLoopCnt++)
            {
                l_objGroup = (IChannelGroup)l_aGroupList[l_nLoopCnt];
                if (string.CompareOrdinal(p_sGroupName, l_objGroup.Name) == 0)
                {
                    l_bResult = true;
                    break;
                }
            }
            return l_bResult;
        }

        /// <summary>
        /// Removes the child controls of each row panel up to m_nMaxChannelsToShow; the row panels
        /// themselves stay in place.
        /// </summary>
        private void UpdateRowsForNewAnalysisType()
        {
            if (m_aRowPanels == null)
            {
                return;
            }
            for (int l_nLoopCnt = 0; l_nLoopCnt < m_nMaxChannelsToShow; l_nLoopCnt++)
            {
                if (m_aRowPanels[l_nLoopCnt] != null)
                {
                    m_aRowPanels[l_nLoopCnt].Controls.Clear();
                }
            }
        }

        /// <summary>
        /// Both page sizes depend on panel size, so they are recomputed on every resize.
        /// </summary>
        private void BdBusDeskewWindow_Resize(object sender, System.EventArgs e)
        {
            SetVScrollLargeChange();
            SetHScrollLargeChange();
        }

        /// <summary>
        /// Rows that fit in BasePanel, plus one for a partly shown row: a height of 250 with a row
        /// height of 20 gives 12 + 1 = 13.
        /// </summary>
        private void SetVScrollLargeChange()
        {
            int l_nLargeChange = (this.BasePanel.Height / m_nRowHeight) + 1;

            if (l_nLargeChange < 0)
            {
                this.vScrollBar.LargeChange = 0;
            }
            else
            {
                this.vScrollBar.LargeChange = l_nLargeChange;
            }
        }

        /// <summary>
        /// Sample steps that fit across ScalePanel: a width of 800 at 4 pixels per step gives 200.
        /// A zero pixels-per-step leaves 0.
        /// </summary>
        private void SetHScrollLargeChange()
        {
            int l_nLargeChange = 0;

            if (m_nPixelsPerStep != 0)
            {
                l_nLargeChange = this.ScalePanel.Width / m_nPixelsPerStep;
            }

            if (l_nLargeChange < 0)
            {
                this.hScrollBar.LargeChange = 0;
            }
            else
            {
                this.hScrollBar.LargeChange = l_nLargeChange;
            }
        }

        /// <summary>
        /// When every channel fits within one page (last index &lt;= LargeChange), Maximum becomes
        /// 0 and the bar cannot move. For example, a last index of 10 with a LargeChange of 13
        /// gives 0.
        /// </summary>
        private void SetVScrollRange()
        {
            if (m_nLastChanIndex <= this.vScrollBar.LargeChange)
            {
                this.vScrollBar.Maximum = 0;
            }
            else
            {
                this.vScrollBar.Maximum = m_nLastChanIndex;
            }
        }

        /// <summary>
        /// The horizontal range runs from sample 0 to the last analysis sample.
        /// </summary>
        private void SetHScrollRange()
        {
            this.hScrollBar.Minimum = 0;
            this.hScrollBar.Maximum = m_nStopAnalysisSample;
        }

        /// <summary>
        /// Replaces the shared static instrument with the manager's default and refreshes the title
        /// to match.
        /// </summary>
        public void ChangeCurrentInstrument()
        {
            m_objInstrument = m_objInstrumentManager.GetDefaultInstrument();
            SetWindowTitle();
        }
    }
}   
