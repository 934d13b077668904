/*
 * Part of the decode window form. It takes in packet data, the plug-in and the instrument manager
 * from outside, then lays out the packet, hex and decode views once a packet count is known.
 * SetMarks is the entry point after analysis: a non-zero count runs mark, cursor, view, color,
 * export and menu setup, while zero clears the views. A WinForms timer defers the start of packet
 * processing until m_bStart is seen on a tick. A modal progress dialog and the resizing of the
 * packet grid between its two mark bars complete the window's handling.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Zalrotor.LogicAnalyzer.TpiNet;
using Zalrotor.LogicAnalyzer;

using System.Drawing.Imaging;

namespace ProtocolWindow.Forms
{
    /// <summary>
    /// Represents the decode window.
    /// </summary>
    public partial class PwMainWindowForm : TlaForm
    {
        #region Sets the Background color of the gridPacView and gridHexView
        /// <summary>
        /// SetGridBackColor()
        /// this method is used to set the Back ground color of the Packet view and Hex view
        /// </summary>
        private void SetGridBackColor()
        {
            // nGroup starts at 0 so the first child value read is offset by 2 and later ones by 1;
            // nHeight is only counted up here.
            int nGroup = 0;
            int nCount = 0;
            int nHeight = 1;
            System.Drawing.Color backColor = Color.White;
            int RgbColor = 0;
            int nTempIndex = 0;


            backColor = m_objPwProtWndProperties.BackGroundColor;

            gridPacView.SetBackColor(m_objPwProtWndProperties.BackGroundColor);
            gridHexView.SetBackColor(m_objPwProtWndProperties.BackGroundColor);

            this.axMultiColTreeCtrl1.Show();

            // GetPacketByIndex takes the selected index by ref, so it may change the value held in
            // n64Index.
            ulong n64Index = this.gridPacView.GetSelectedIndex();

            GetPacketByIndex(ref n64Index);

            // The tree control takes the color as an integer, so the Color is converted first.
            ConvertToRGB(backColor, out RgbColor);

            nCount = m_objPwDecodeManager.m_nParentCount;

            // With no packets the tree control is hidden and the decode panel behind it takes the
            // background color instead.
            if (m_nPacketCnt != 0)
            {
                this.axMultiColTreeCtrl1.SetGridBkColor(RgbColor);

                for (nTempIndex = 0; nTempIndex < nCount; nTempIndex++)
                {
                    if (m_objPwDecodeManager.m_aChild != null)
                    {
                        if (nGroup == 0)
                        {
                            // Example: if m_aChild[0] is 3, nGroup becomes 5; if m_aChild[1] is 4,
                            // it becomes 5 again. A first value of -2 leaves nGroup at 0, so the
                            // +2 offset is used again on the next pass.
                            nGroup = (int)m_objPwDecodeManager.m_aChild[nTempIndex] + 2;
                        }
                        else
                        {
                            nGroup = (int)m_objPwDecodeManager.m_aChild[nTempIndex] + 1;
                        }
                    }
                    if (nGroup != 0)
                    {

                        // The same call with -1, -1 runs on each pass in which nGroup is non-zero.
                        this.axMultiColTreeCtrl1.SetCellBkColor(-1, -1, RgbColor);
                        nHeight += 1;

                    }
                }
            }
            else
            {
                this.axMultiColTreeCtrl1.Hide();
                PwDecodeViewPanel.BackColor = m_objPwProtWndProperties.BackGroundColor;
            }
        }
        #endregion //Sets the Background color of the gridPacView and gridHexView

        #region Apply the desired preferences to the protocol window
        /// <summary>
        /// ApplyProperties
        /// applies the selected view.property pages
        /// </summary>
        public void ApplyProperties()
        {
            //Protocol Page
            this.ApplyProtWndPage();
        }
        #endregion //Apply the desired preferences to the protocol window.

        #region Subscribe to KeyPress event

        /// <summary>
        /// ProcessDialogKey method overridden to accept the KeyPress event
        /// </summary>
        /// <param name="keyData">Keyboard key</param>
        /// <returns>Should not process keys</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // The base implementation is never called and false is always returned. This bypasses
            // the form's own dialog-key handling, so navigation, accept and cancel keys go on to
            // the focused control as ordinary key messages.
            bool bHandled = false;

            return bHandled;
        }

        #endregion //Subscribe to KeyPress event

        #region Passing the instrument manager reference

        /// <summary>
        /// SetInstrumentManager
        /// </summary>
        /// <param name="p_objPwInstrumentManager">instrument manager reference</param>
        public void SetInstrumentManager(ref ProtocolWindow.Model.PwInstrumentManager p_objPwInstrumentManager)
        {
            // The parameter is never reassigned, so the caller's variable is unchanged; the form
            // only keeps the shared reference.
            m_objPwInstrumentManager = p_objPwInstrumentManager;
        }

        /// <summary>
        /// ReceivePacketData
        /// This method is used to pass the protocol object array and protocol object to the pw decode window
        /// </summary>
        /// <param name="p_aPacketList"></param>
        /// <param name="p_bLoadFlag"></param>
        /// <param name="p_sStackName"></param>
        public void ReceivePacketData(ref System.Collections.ArrayList p_aPacketList, ref bool p_bLoadFlag, ref string p_sStackName,ref ulong[] p_aTimeArray,ref ulong[] p_aSampleArray)
        {
            
            m_aPacketList = new System.Collections.ArrayList();
            // The form keeps the caller's list and arrays themselves rather than copies, so later
            // changes made on either side are seen by both.
            m_aPacketList = p_aPacketList;
            m_bLoadSystemFlag = p_bLoadFlag;
            m_strStackName = p_sStackName;
            m_aTimeArray = p_aTimeArray;
            m_aSampleArray = p_aSampleArray;
        }
        #endregion //Passing the instrument manager reference

        #region Plug-in reference

        /// <summary>
        /// PlugInRef
        /// </summary>
        public Protocol PlugInRef
        {
            get
            {
                return m_objPlugin;
            }
            set
            {
                // It will called from plugin class for the first time
                m_objPlugin = value;
            }
        }
        #endregion //Plug-in reference

        #region Packet Mark Function

        /// <summary>
        /// SetMarks
        /// this method is used to set the markers after packet analysis
        /// </summary>
        /// <param name="p_nPacketCount">packet count</param>
        public void SetMarks(UInt64 p_nPacketCount)
        {
            // Any exception from the setup steps is swallowed. The window then stays in whatever
            // state the failing step left it, and no error is reported.
            try
            {
                m_nPacketCnt = p_nPacketCount;
                // A count of 0 clears the marks and panes and disables packet menus; any other
                // count runs the post-acquisition setup in this order.
                if (m_nPacketCnt!=0)
                {
                    UpdatePermanentMarks();

                    CalculateInitialCurDelta();

                    DisplayDecodeandHexViewContents();

                    ApplyColorPageOnLoad();

                    // The export range ends at the last zero-based packet index; for 250 packets
                    // EndPacketNo is 249.
                    m_objPwExportManager.EndPacketNo = m_nPacketCnt - 1;

                    EnableCxtMenuItemsOnAcquisition();
                }
                else if (m_nPacketCnt == 0)
                {
                    UpdateGridRowCount();
                    m_cPwLeftMarkBarCtrl.DeleteAllMarks();
                    if (m_objPwMarkManager != null)
                    {
                        m_objPwMarkManager.ClearAllMarks();
                    }
                    DisplayDecodeandHexViewContents();
                    DisableMenuItemsForNoPacketsFound();
                }
                // The pane title is refreshed for both zero and non-zero counts.
                UpdatePaneTitle();
            }
            catch
            {
            }
        }
        #endregion //Packet Mark Function

        #region To Clear the Domain Values while converting Models

        /// <summary>
        /// this method helps to clear the domain control values while converting models
        /// </summary>
        public void ClearDomainVaues()
        {
            // All three domain controls get the same empty text.
            string emptyDomain = "";

            PwDomainUpDown3.Text = emptyDomain;
            PwDomainUpDown1.Text = emptyDomain;
            PwDomainUpDown2.Text = emptyDomain;
        }
        #endregion // To Clear the Domain Values while converting Models

        #region Calling Show Dialog method in DownloadDlgForm
        /// <summary>
        /// Call download dialog 
        /// </summary>
        public void CallShowDlgFromForm()
        {

            m_objPwDataManager.m_objProgressDlg.StartPosition = FormStartPosition.CenterScreen;
            this.Cursor = Cursors.WaitCursor;

            // ShowDialog throws if the form is already visible, so the dialog is hidden first.
            m_objPwDataManager.m_objProgressDlg.Visible = false;

            // This blocks until the dialog closes. Only then are grid changes pushed to the marks,
            // and the wait cursor set above is not reset here.
            m_objPwDataManager.m_objProgressDlg.ShowDialog(this);
            UpdateGridChangesToMark();
        }
        #endregion // Calling Show Dialog method in DownloadDlgForm

        #region Windows timer functions

        /// <summary>
        /// The timer is created once and reused on later calls. Its Tick runs on the UI thread, so
        /// packet processing starts on that thread.
        /// </summary>
        public void StartTimer()
        {
            if (myTimer == null)
            {
                myTimer = new System.Windows.Forms.Timer();
                myTimer.Tick += new EventHandler(TimerEventProcessor);
                // 100ms interval
                myTimer.Interval = 100;
            }

            myTimer.Enabled = true;
            myTimer.Start();
        }

        /// <summary>
        /// On the first tick where m_bStart is true, the flag is cleared and the timer stopped
        /// before processing begins, so one start yields one call to BeginDataProcessing.
        /// Exceptions are swallowed.
        /// </summary>
        public void TimerEventProcessor(Object myObject, EventArgs myEventArgs)
        {
            try
            {
                if (m_bStart)
                {
                    m_bStart = false;
                    myTimer.Stop();
                    m_objPwPacketManager.BeginDataProcessing();
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Unhooks and disposes the timer, then nulls it so that a later StartTimer builds a fresh
        /// one.
        /// </summary>
        public void DisposeTimer()
        {
            try
            {
                if (myTimer != null)
                {
                    // A new delegate instance still removes the handler, because delegates compare
                    // equal by target and method.
                    myTimer.Tick -= new EventHandler(TimerEventProcessor);
                    myTimer.Dispose();
                    myTimer = null;
                }
            }
            catch
            {
            }
        }
        #endregion // Windows timer functions

        #region Adjust the size of the main window
        /// <summary>
        /// adjust the size of the main window
        /// </summary>
        private void AdjustMainWindow()
        {

            // The grid fills the gap between the left bar's right edge and the right bar's left
            // edge. Its height is the panel height less the title label and 6 pixels; a 400-pixel
            // panel with a 20-pixel label gives 374.
            Size packetSize = new Size(m_cPwRightMarkBarCtrl.Left - m_cPwLeftMarkBarCtrl.Right, PwPacketViewPanel.Height - m_cPacketViewTitleLabel.Height - 6);
            gridPacView.Size = packetSize;

            // Both mark bars are kept one pixel taller than the grid.
            m_cPwLeftMarkBarCtrl.Height = gridPacView.Height + 1;

            m_cPwRightMarkBarCtrl.Height = gridPacView.Height + 1;
        }
        #endregion // Adjust the size of the main window
    }
}
