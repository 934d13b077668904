using System;
using System.Resources;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using BusScope.Model;
using BusScope.Enums;
using CommLib.Enums;
using CommLib.Utils;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;
using AxMultiColTreeCtrlLib;

namespace BusScope.Forms
{
	// This is the main window of the application software
	// specifies the main window form class.
    public partial class BsMainWindowForm : TlaForm
    {
        #region Private Member Functions
        // updates the list of channels we are going to be analysing (including having masked off the others). It also
        // creates a list of those channels we are analysing that we are also showing.
        private void UpdateAnalysedShowList()
        {
            // Any exception is traced and swallowed, so the list can be left empty or partly
            // filled. The Alter...Pane methods use the count of this list to decide how many
            // channel rows to write.
            try
            {
                // we also want the show configuration so we know which channels we should be showing
                BsChannelSetup oShowSetup = BsComponentManager.CurrentSetup.ChannelSetup;

                // get the channel groups that are currently being analysed
                IChannelBit[] aChannelBitGroups = BsComponentManager.CurrentEyeData.AnalyzedChannels;

                // remove all the channels we are analysing and showing already.
                m_aAnalysedShowList.Clear();

                // if we haven't any, don't go any further.
                if (aChannelBitGroups == null)
                    return;

                // check each channel bit group to see which are being analysed and which are being shown.
                // create a list
                // of those that are being shown.
                int nChannelBitGroupCount, nChannelBitGroup;
                // Order matters here. The channels are added in the same order as
                // AnalyzedChannels, and the panes pair entry n of this list with entry n of each
                // per-channel hit array.
                nChannelBitGroupCount = aChannelBitGroups.Length;
                for (nChannelBitGroup = 0; nChannelBitGroup < nChannelBitGroupCount; ++nChannelBitGroup)
                {
                    // A channel is added only if it is both analysed and enabled for showing. Each
                    // one is added once per occurrence in AnalyzedChannels.
                    if (oShowSetup.IsShowEnabled(aChannelBitGroups[nChannelBitGroup]) == true)
                        m_aAnalysedShowList.Add(aChannelBitGroups[nChannelBitGroup]);
                }
            }
            //catch any exceptions
            catch (Exception oException)
            {

                Trace.WriteLine("BsMainWindowForm - UpdateAnalysedShowList " + oException.Message);
            }
        }
        #endregion

        #region Public Member functions

        // This function handles the resize of the eye area
		public void EyeAreaResize()
		{
			try
			{
				// check to see if the size of the diagram is zero, if it is return
				// this is a special case we have to handle..
				// if we allow this to go through we will get crashes later on.
				if ((m_cEyeDiagram.Height == 0) || (m_cEyeDiagram.Width == 0))
					return;

				// set the large change property of the horizontal scroll bar
				m_cHorzScrollBar.LargeChange = m_cEyeDiagram.Width - 50;

				// set the large change property of the vertical scroll bar
				// check to see if the diagram is tall enough for the margins
				if (m_cEyeDiagram.Height > 81)
				{
					// diagram is tall enough, so leave room for the margins
					m_cVertScrollBar.LargeChange = m_cEyeDiagram.Height - 30 - 50;
				}
				else
				{
					// diagram is too small, so set the large change to the diagram height
					m_cVertScrollBar.LargeChange = m_cEyeDiagram.Height;	
				}
				// set the position of the vertical scroll bar
				SetVertScrollBarPos( (int)( (m_cVertScrollBar.Maximum-m_cVertScrollBar.LargeChange+1) * m_nVertScrollPercent ) );
				// set the position of the horizontal scroll bar
				SetHorzScrollBarPos( (int)( (m_cHorzScrollBar.Maximum-m_cHorzScrollBar.LargeChange+1) * m_nHorzScrollPercent ) );
				// set up the eye area again for the new size
				m_cEyeDiagram.EyeAreaSetup(false);
			}
			//catch all exceptions
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - EyeAreaResize "+oException.Message);
			}
		}

		// function to select the general tab
		public void SelectGeneralTab()
		{
			// The general tab is selected without any change to the menu check marks.
			m_cMeasurementInfoTabCtrl.SelectTab(MeasurementOptionType.GENERAL);
		}

		// selects or deselects the 4 point measurement and shows its tab when selected
		public void Select4Point(bool p_bSelect)
		{
			try
			{
				// check whether we have valid data to analyse
				if (BsComponentManager.CurrentEyeData.HasData == true)
				{
					// store the state for later use
					m_cSel4PointMaskMenuItem.Checked = p_bSelect;

					// enable/disable context-sensitive menu items too
					m_cSel4PointContextMenuItem.Checked = p_bSelect;

					// store the state for later use
					m_cHideMeasurementMenuItem.Enabled = p_bSelect;

					// enable/disable context-sensitive menu items too
					m_cHideMeasurementContextMenuItem.Enabled = p_bSelect;
				}
				// check to see if this menu item was checked
				if (p_bSelect == true)
				{
					// item was checked, so select the 4 point tab
					m_cMeasurementInfoTabCtrl.SelectTab(MeasurementOptionType.FOUR_POINT);
				}
			}
			//catch all exceptions
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - Select4Point "+oException.Message);
			}
		}

        // function to force the update of the 4-point pane
		public void Alter4PointPane(int p_nPoint)
		{
            try
            {
                // get the data in from the pane
                string[] aInfoText = m_cMeasurementInfoTabCtrl.GetMeasurementInfoText(MeasurementOptionType.FOUR_POINT);

                // check to see if we haven't got any in there
                if (aInfoText.Length == 0)
                    return;

                // NOTE: It is assumed that the data in this pane is correctly filled in.
                // i.e. that every item is text that needs to be modified.
                // get the latest measurement properties
                BsMeasurementProperties oMeasProp = BsComponentManager.CurrentMeasurementProperties;

                // switch to which item needs to be added
                switch (p_nPoint)
                {
                    // Point 0 rewrites both the upper and lower lines. Points 1 and 2 rewrite only
                    // the upper line, and points 3 and 4 only the lower line. Any other value
                    // leaves both lines as they were, but the channel rows are still refreshed.
                    case 0:
                        // HelperFunctions.ConvertToDisplayString formats the number, and the unit
                        // letters s and V are added here after it.
                        aInfoText[1] = "Upper Left = (" + HelperFunctions.ConvertToDisplayString(oMeasProp.FourPointMeasurement.UpperLeftTime) +
                            "s," + HelperFunctions.ConvertToDisplayString(oMeasProp.FourPointMeasurement.UpperLeftVolt) + "V),   " +
                            "Upper Right = (" + HelperFunctions.ConvertToDisplayString(oMeasProp.FourPointMeasurement.UpperRightTime) + "s," +
                            HelperFunctions.ConvertToDisplayString(oMeasProp.FourPointMeasurement.UpperRightVolt) + "V)";
                        aInfoText[2] = "Lower Left = (" + HelperFunctions.ConvertToDisplayString(oMeasProp.FourPointMeasurement.LowerLeftTime) +
                            "s," + HelperFunctions.ConvertToDisplayString(oMeasProp.FourPointMeasurement.LowerLeftVolt) + "V),   " +
                            "Lower Right = (" + HelperFunctions.ConvertToDisplayString(oMeasProp.FourPointMeasurement.LowerRightTime) + "s," +
                            HelperFunctions.ConvertToDisplayString(oMeasProp.FourPointMeasurement.LowerRightVolt) + "V)";;
                        break;
                    case 1:
                    case 2:
                        aInfoText[1] = "Upper Left = (" + HelperFunctions.ConvertToDisplayString(oMeasProp.FourPointMeasurement.UpperLeftTime) +
                            "s," + HelperFunctions.ConvertToDisplayString(oMeasProp.FourPointMeasurement.UpperLeftVolt) + "V),   " +
                            "Upper Right = (" + HelperFunctions.ConvertToDisplayString(oMeasProp.FourPointMeasurement.UpperRightTime) +
                            "s," + HelperFunctions.ConvertToDisplayString(oMeasProp.FourPointMeasurement.UpperRightVolt) + "V)";
                        break;
                    case 3:
                    case 4:
                        aInfoText[2] = "Lower Left = (" + HelperFunctions.ConvertToDisplayString(oMeasProp.FourPointMeasurement.LowerLeftTime) +
                            "s," + HelperFunctions.ConvertToDisplayString(oMeasProp.FourPointMeasurement.LowerLeftVolt) + "V),   " +
                            "Lower Right = (" + HelperFunctions.ConvertToDisplayString(oMeasProp.FourPointMeasurement.LowerRightTime) +
                            "s," + HelperFunctions.ConvertToDisplayString(oMeasProp.FourPointMeasurement.LowerRightVolt) + "V)";;
                        break;
                }
                
                // get the hit counts
                int nChannelCount = m_aAnalysedShowList.Count;
                // The pane is assumed to already hold a header plus seven fixed lines, then one
                // line per channel. Channel n is written at index 7 + n. The hit array is read by
                // the same index n, so it must have at least as many entries as the
                // analysed-and-shown list and be in the same order.
                if (nChannelCount > 0)
                {
                    uint[] aHitCounts = oMeasProp.FourPointMeasurement.ChannelHits;
                    for (int nIndex = 0;
                        nIndex < nChannelCount; 
                        ++nIndex)
                    {
                        // don't forget the offset of 7 for this info pane
                        // we must use our own list of analysed and shown items
                        aInfoText[7 + nIndex] = ((IChannelBit)m_aAnalysedShowList[nIndex]).HardwareName.PadRight(20, ' ') +
                                                ((IChannelBit)m_aAnalysedShowList[nIndex]).Name.PadRight(20, ' ') +
                                                aHitCounts[nIndex].ToString().PadRight(20, ' ');
                    }
                }
                // set the modified text back into the pane
                m_cMeasurementInfoTabCtrl.SetMeasurementInfoText(MeasurementOptionType.FOUR_POINT, aInfoText);
            }

            //catch all exceptions
            catch (Exception oException)
            {

                Trace.WriteLine("BsMainWindowForm - Alter4PointPane " + oException.Message);
            }
        }

		// selects or deselects the upper/lower mask measurement and shows its tab when selected
        public void SelectULMaskCursor(bool p_bSelect)
        {
            try
            {
                // check whether we have valid data to analyse
                if (BsComponentManager.CurrentEyeData.HasData == true)
                {
                    // store the state for later use
                    m_cSelULMaskMenuItem.Checked = p_bSelect;

                    // enable/disable context-sensitive menu items too
                    m_cSelULMaskContextMenuItem.Checked = p_bSelect;

                    // store the state for later use
                    m_cHideMeasurementMenuItem.Enabled = p_bSelect;

                    // enable/disable context-sensitive menu items too
                    m_cHideMeasurementContextMenuItem.Enabled = p_bSelect;
                }
                // check to see if this menu item was checked
                if (p_bSelect == true)
                {
                    // item was checked, so select the upper/lower mask tab
                    m_cMeasurementInfoTabCtrl.SelectTab(MeasurementOptionType.UPPER_LOWER_MASK);
                }
            }
            //catch all exceptions
            catch (Exception oException)
            {
                Trace.WriteLine("BsMainWindowForm - SelectULMaskCursor " + oException.Message);
            }
        }
        
        // This function updates the 6-point tab
		public void Alter6PointPane(int p_nPoint)
		{
            try
            {
                // get the data in from the pane
                string[] aInfoText = m_cMeasurementInfoTabCtrl.GetMeasurementInfoText(MeasurementOptionType.SIX_POINT);

                // check to see if we haven't got any in there
                if (aInfoText.Length == 0)
                    return;

                // NOTE: It is assumed that the data in this pane is correctly filled in.
                // i.e. that every item is text that needs to be modified.
                // get the latest measurement properties
                BsMeasurementProperties oMeasProp = BsComponentManager.CurrentMeasurementProperties;
                
                // switch to know which item needs to be added
                switch (p_nPoint)
                {
                    // Point 0 rewrites all three lines. Points 1 and 2 rewrite the upper line, 3
                    // and 6 the middle line, and 4 and 5 the lower line. Any other value changes
                    // only the channel rows.
                    case 0:
                        aInfoText[1] = "Upper Left = (" + HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.UpperLeftTime) +
                            "s," + HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.UpperLeftVolt) + "V),   " +
                            "Upper Right = (" + HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.UpperRightTime) + "s," +
                            HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.UpperRightVolt) + "V)";
                        aInfoText[2] = "Middle Left = (" + HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.MiddleLeftTime) +
                            "s," + HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.MiddleLeftVolt) + "V),   " +
                            "Middle Right = (" + HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.MiddleRightTime) + "s," +
                            HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.MiddleRightVolt) + "V)";
                        aInfoText[3] = "Lower Left = (" + HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.LowerLeftTime) +
                            "s," + HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.LowerLeftVolt) + "V),   " +
                            "Lower Right = (" + HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.LowerRightTime) + "s," +
                            HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.LowerRightVolt) + "V)";;
                        break;
                    case 1:
                    case 2:
                        aInfoText[1] = "Upper Left = (" + HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.UpperLeftTime) +
                            "s," + HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.UpperLeftVolt) + "V),   " +
                            "Upper Right = (" + HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.UpperRightTime) + "s," +
                            HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.UpperRightVolt) + "V)";
                        break;
                    case 3:
                    case 6:
                        aInfoText[2] = "Middle Left = (" + HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.MiddleLeftTime) +
                            "s," + HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.MiddleLeftVolt) + "V),   " +
                            "Middle Right = (" + HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.MiddleRightTime) +
                            "s," + HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.MiddleRightVolt) + "V)";;
                        break;
                    case 4:
                    case 5:
                        aInfoText[3] = "Lower Left = (" + HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.LowerLeftTime) +
                            "s," + HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.LowerLeftVolt) + "V),   " +
                            "Lower Right = (" + HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.LowerRightTime) +
                            "s," + HelperFunctions.ConvertToDisplayString(oMeasProp.SixPointMeasurement.LowerRightVolt) + "V)";;
                        break;
                }

                // get the hit counts
                int nChannelCount = m_aAnalysedShowList.Count;
                // The six-point pane holds one more fixed line than the four-point pane, because
                // it also has a middle row. For that reason the channel rows start at index 8
                // rather than 7.
                if (nChannelCount > 0)
                {
                    uint[] aHitCounts = oMeasProp.SixPointMeasurement.ChannelHits;
                    for (int nIndex = 0;
                        nIndex < nChannelCount; 
                        ++nIndex)
                    {
                        // don't forget the offset of 8
                        // we must use our own list of analysed and shown items
                        aInfoText[8 + nIndex] = ((IChannelBit)m_aAnalysedShowList[nIndex]).HardwareName.PadRight(20, ' ') +
                                                ((IChannelBit)m_aAnalysedShowList[nIndex]).Name.PadRight(20, ' ') +
                                                aHitCounts[nIndex].ToString().PadRight(20, ' ');
                    }
                }
                // set the modified text back into the pane
                m_cMeasurementInfoTabCtrl.SetMeasurementInfoText(MeasurementOptionType.SIX_POINT, aInfoText);
            }

            //catch all exceptions
            catch (Exception oException)
            {
                Trace.WriteLine("BsMainWindowForm - Alter6PointPane " + oException.Message);
            }
		}

		// function to update the elcursor pane
		public void AlterELCursorPane()
		{
            try
            {
                // get the properties for the tab
                string[] aInfoText = m_cMeasurementInfoTabCtrl.GetMeasurementInfoText(MeasurementOptionType.EYE_LIMIT_CURSOR);

                // check to see if we actually haven't got any desctiption items
                if (aInfoText.Length == 0)
                    return;

                // NOTE: It is assumed that the data in this pane is correctly filled in.
                // i.e. that every item except the first line is text that needs to be modified.
                BsELCursor oELCursorProp = BsComponentManager.CurrentMeasurementProperties.ELCursorMeasurement;
                
                // Only lines 1, 4 and 5 are rewritten. Lines 0, 2 and 3 keep whatever the tab
                // already holds.
                aInfoText[1] = "Cursor Position = ( " + HelperFunctions.ConvertToDisplayString(oELCursorProp.Time) +
                    "s , " + HelperFunctions.ConvertToDisplayString(oELCursorProp.Volt) + "V )";
                
                // The eye height is the top volt minus the bottom volt, and the eye width is the
                // right time minus the left time. For example, a top of 0.8 V and a bottom of 0.2
                // V gives a height of 0.6 V. The result is negative if the limits are reversed.
                aInfoText[4] = "Eye Height= " + HelperFunctions.ConvertToDisplayString(oELCursorProp.TopVolt - oELCursorProp.BottomVolt) + "V";
                aInfoText[5] = "Eye Width = " + HelperFunctions.ConvertToDisplayString(oELCursorProp.RightTime - oELCursorProp.LeftTime) + "s";

                // set the data back into the pane
                m_cMeasurementInfoTabCtrl.SetMeasurementInfoText(MeasurementOptionType.EYE_LIMIT_CURSOR, aInfoText);
            }

            //catch all exceptions
            catch (Exception oException)
            {
                Trace.WriteLine("BsMainWindowForm - AlterELCursorPane " + oException.Message);
            }
		}
		
		// function to update the Upper/Lower cursor pane
		public void AlterULMaskPane(int p_nPoint)
		{
            try
            {
                // get the properties for the tab
                string[] aInfoText = m_cMeasurementInfoTabCtrl.GetMeasurementInfoText(MeasurementOptionType.UPPER_LOWER_MASK);

                // check to see if we actually haven't got any desctiption items
                if (aInfoText.Length == 0)
                    return;

                // NOTE: It is assumed that the data in this pane is correctly filled in.
                // i.e. that every item except the first line is text that needs to be modified.
                BsULMask oULMask = BsComponentManager.CurrentMeasurementProperties.ULMaskMeasurement;
         
                // switch to know which item needs to be added
                switch (p_nPoint)
                {
                    // Point 0 refreshes only the upper mask line and point 1 only the lower mask
                    // line. Other values change only the channel rows.
                    case 0:
                        aInfoText[1] = "Upper Mask = " + HelperFunctions.ConvertToDisplayString(oULMask.UpperMaskPos) + "V";
                        break;
                    case 1:
                        aInfoText[2] = "Lower Mask = " + HelperFunctions.ConvertToDisplayString(oULMask.LowerMaskPos) + "V";                
                        break;
                }

                // get the hit counts
                int nChannelCount = m_aAnalysedShowList.Count;
                if (nChannelCount > 0)
                {
                    // All three arrays are read by the same channel index, so each must cover
                    // every analysed-and-shown channel in list order.
                    uint[] aUpperViol = oULMask.UpperViolation;
                    uint[] aMaskRegionHits = oULMask.MaskRegionHits;
                    uint[] aLowerViol = oULMask.LowerViolation;

                    for (int nIndex = 0;
                        nIndex < nChannelCount; 
                        ++nIndex)
                    {                        
                        // don't forget the offset of 7 for this info pane
                        // we must use our own list of analysed and shown items
                        aInfoText[7 + nIndex] = ((IChannelBit)m_aAnalysedShowList[nIndex]).HardwareName.PadRight(20, ' ') +
                            ((IChannelBit)m_aAnalysedShowList[nIndex]).Name.PadRight(20, ' ') +
                            aMaskRegionHits[nIndex].ToString().PadRight(40, ' ') +
                            aUpperViol[nIndex].ToString().PadRight(20, ' ') +
                            aLowerViol[nIndex].ToString().PadRight(20, ' ');
                    }
                }                
                // set the data back into the pane
                m_cMeasurementInfoTabCtrl.SetMeasurementInfoText(MeasurementOptionType.UPPER_LOWER_MASK, aInfoText);
            }

            //catch all exceptions
            catch (Exception oException)
            {
                Trace.WriteLine("BsMainWindowForm - AlterULMaskPane " + oException.Message);
            }
		}

		// selects or deselects the slope measurement and shows its tab when selected
		public void SelectSlope(bool p_bSelect)
		{
			try
			{
				// check whether we have valid data to analyse
				if (BsComponentManager.CurrentEyeData.HasData == true)
				{
					// store the state for later use
					m_cSelSlopeMenuItem.Checked = p_bSelect;

					// enable/disable context-sensitive menu items too
					m_cSelSlopeContextMenuItem.Checked = p_bSelect;

					// store the state for later use
					m_cHideMeasurementMenuItem.Enabled = p_bSelect;

					// enable/disable context-sensitive menu items too
					m_cHideMeasurementContextMenuItem.Enabled = p_bSelect;
				}
				// check to see if this menu item was checked
				if (p_bSelect == true)
				{
					// item was checked, so select the Slope tab
					m_cMeasurementInfoTabCtrl.SelectTab(MeasurementOptionType.SLOPE);
				}
			}
			//catch all exceptions
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - SelectSlope "+oException.Message);
			}
		}

		// function to force the update to the slope pane
            public void AlterSlopePane(int p_nPoint)
            {
                try
                {
                    // get the properties for the tab
                    string[] aInfoText = m_cMeasurementInfoTabCtrl.GetMeasurementInfoText(MeasurementOptionType.SLOPE);

                    // check to see if we actually haven't got any desctiption items
                    if (aInfoText.Length == 0)
                        return;

                    BsSlope oSlope = BsComponentManager.CurrentMeasurementProperties.SlopeMeasurement;

                    // switch to know which item needs to be added
                    switch (p_nPoint)
                    {
                        // Point 0 refreshes both endpoint lines, point 1 only the first and point
                        // 2 only the second. The slope line is always rewritten, whatever point
                        // was passed.
                        case 0:
                            aInfoText[1] = "Point 1 = (" + HelperFunctions.ConvertToDisplayString(oSlope.Point1Time) +
                                "s," + HelperFunctions.ConvertToDisplayString(oSlope.Point1Volt) + "V)";
                            aInfoText[2] = "Point 2 = (" + HelperFunctions.ConvertToDisplayString(oSlope.Point2Time) +
                                "s," + HelperFunctions.ConvertToDisplayString(oSlope.Point2Volt) + "V)";
                            break;
                        case 1:
                            aInfoText[1] = "Point 1 = (" + HelperFunctions.ConvertToDisplayString(oSlope.Point1Time) +
                                "s," + HelperFunctions.ConvertToDisplayString(oSlope.Point1Volt) + "V)";
                            break;
                        case 2:
                            aInfoText[2] = "Point 2 = (" + HelperFunctions.ConvertToDisplayString(oSlope.Point2Time) +
                                "s," + HelperFunctions.ConvertToDisplayString(oSlope.Point2Volt) + "V)";
                            break;
                    }

                    // check to see if slope is infinite
                    if (oSlope.Infinite == true)
                    {
                        aInfoText[5] = "Slope = Infinite";
                    }
                    else
                    {
                        // dNume and sUnit are reset before each call, because they are passed by
                        // ref. The unit prefix is placed between "V/" and "s", so an empty prefix
                        // shows plain V/s.
                        decimal dNume;
                        string sUnit;
                        //parse the slope and it's units
                        dNume = 0;
                        sUnit = "";
                        HelperFunctions.ParseToValueAndUnitForSlope(oSlope.Slope, ref dNume, ref sUnit);
                        aInfoText[5] = "Slope = " + dNume.ToString() + " V/" + sUnit + "s";
                    }

                    // set the data back into the pane
                    m_cMeasurementInfoTabCtrl.SetMeasurementInfoText(MeasurementOptionType.SLOPE, aInfoText);
                }

                //catch all exceptions
                catch (Exception oException)
                {
                    Trace.WriteLine("BsMainWindowForm - AlterSlopePane " + oException.Message);
                }
            }

		// selects or deselects the horizontal histogram and shows its tab when selected
		public void SelectHorzHist(bool p_bSelect)
		{
			try
			{
				// check whether we have valid data to analyse
				if (BsComponentManager.CurrentEyeData.HasData == true)
				{
					// store the state for later use
					m_cSelHorzHistMenuItem.Checked = p_bSelect;

					// enable/disable context-sensitive menu items too
					m_cSelHorzHistContextMenuItem.Checked = p_bSelect;

					// store the state for later use
					m_cHideMeasurementMenuItem.Enabled = p_bSelect;

					// enable/disable context-sensitive menu items too
					m_cHideMeasurementContextMenuItem.Enabled = p_bSelect;
				}
				// check to see if this menu item was checked
				if (p_bSelect == true)
				{
					// item was checked, so select the Horizontal Histogram tab
					m_cMeasurementInfoTabCtrl.SelectTab(MeasurementOptionType.HORIZONTAL_HISTOGRAM);
				}
			}
			//catch all exceptions
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - SelectHorzHist "+oException.Message);
			}
		}

        // function to update the horizontal histogram pane
		public void AlterHorzHistPane()
		{
            try
            {
                // get the properties for the tab
                string[] aInfoText = m_cMeasurementInfoTabCtrl.GetMeasurementInfoText(MeasurementOptionType.HORIZONTAL_HISTOGRAM);

                // check to see if we actually haven't got any desctiption items
                if (aInfoText.Length == 0)
                    return;

                BsHorzHistogram oHorzHist = BsComponentManager.CurrentMeasurementProperties.HorzHistogramMeasurement;

                // This pane shows the cursor as a voltage level, while the vertical histogram pane
                // shows it as a time.
                aInfoText[1] = "Cursor Position = " +
                    HelperFunctions.ConvertToDisplayString(oHorzHist.VoltageLevel) + "V";

                // get the hit counts
                int nChannelCount = m_aAnalysedShowList.Count;
                if (nChannelCount > 0)
                {
                    // The histogram panes start their channel rows at index 6, after five fixed
                    // lines. The hit array is read in the same order as the analysed-and-shown
                    // list.
                    uint[] aHitCounts = oHorzHist.HorizontalHits;
                    for (int nIndex = 0;
                        nIndex < nChannelCount; 
                        ++nIndex)
                    {
                        // don't forget the offset of 6
                        // we must use our own list of analysed and shown items
                        aInfoText[6 + nIndex] = ((IChannelBit)m_aAnalysedShowList[nIndex]).HardwareName.PadRight(20, ' ') +
                            ((IChannelBit)m_aAnalysedShowList[nIndex]).Name.PadRight(20, ' ') + 
                            aHitCounts[nIndex].ToString().PadRight(20, ' ');
                    }
                }
                // set the data back into the pane
                m_cMeasurementInfoTabCtrl.SetMeasurementInfoText(MeasurementOptionType.HORIZONTAL_HISTOGRAM, aInfoText);
            }

            //catch all exceptions
            catch (Exception oException)
            {
                Trace.WriteLine("BsMainWindowForm - AlterHorzHistPane " + oException.Message);
            }
		}

		// selects or deselects the vertical histogram and shows its tab when selected
		public void SelectVertHist(bool p_bSelect)
		{
			try
			{
				// check whether we have valid data to analyse
				if (BsComponentManager.CurrentEyeData.HasData == true)
				{
					// store the state for later use
					m_cSelVertHistMenuItem.Checked = p_bSelect;

					// enable/disable context-sensitive menu items too
					m_cSelVertHistContextMenuItem.Checked = p_bSelect;

					// store the state for later use
					m_cHideMeasurementMenuItem.Enabled = p_bSelect;

					// enable/disable context-sensitive menu items too
					m_cHideMeasurementContextMenuItem.Enabled = p_bSelect;
				}

				// check to see if this menu item was checked
				if (p_bSelect == true)
				{
					// item was checked, so select the Vertical Histogram tab
					m_cMeasurementInfoTabCtrl.SelectTab(MeasurementOptionType.VERTICAL_HISTOGRAM);
				}
			}
			//catch all exceptions
			catch (Exception oException)
			{
				Trace.WriteLine("BsMainWindowForm - SelectVertHist "+oException.Message);
			}
		}

		// function to update the vertical histogram pane
		public void AlterVertHistPane()
		{
            try
            {
                // get the properties for the tab
                string[] aInfoText = m_cMeasurementInfoTabCtrl.GetMeasurementInfoText(MeasurementOptionType.VERTICAL_HISTOGRAM);

                // check to see if we actually haven't got any desctiption items
                if (aInfoText.Length == 0)
                    return;

                BsVertHistogram oVertHist = BsComponentManager.CurrentMeasurementProperties.VertHistogramMeasurement;
                
                aInfoText[1] = "Cursor Position = " +
                    HelperFunctions.ConvertToDisplayString(oVertHist.TimeLevel) + "s";
                
                // get the hit counts
                int nChannelCount = m_aAnalysedShowList.Count;
                if (nChannelCount > 0)
                {
                    uint[] aHitCounts = oVertHist.VerticalHits;
                    for (int nIndex = 0;
                        nIndex < nChannelCount; 
                        ++nIndex)
                    {
                        // don't forget the offset of 6
                        // we must use our own list of analysed and shown items
                        aInfoText[6 + nIndex] = ((IChannelBit)m_aAnalysedShowList[nIndex]).HardwareName.PadRight(20, ' ') +
                                                ((IChannelBit)m_aAnalysedShowList[nIndex]).Name.PadRight(20, ' ') +
                                                aHitCounts[nIndex].ToString().PadRight(20, ' ');
                    }
                }
                // set the data back into the pane
                m_cMeasurementInfoTabCtrl.SetMeasurementInfoText(MeasurementOptionType.VERTICAL_HISTOGRAM, aInfoText);
            }

            //catch all exceptions
            catch (Exception oException)
            {
                Trace.WriteLine("BsMainWindowForm - AlterVertHistPane " + oException.Message);
            }
		}

        // updates the window title, adding the file name when the instrument is read only
        public void UpdateWindowTitle()
        {
            // The title is built from BsComponentManager.CurrentInstrument. If it throws, the
            // error is traced and the old title is left in place.
            try
            {
                // check to see the current setup is read only and not normal
                if (BsComponentManager.CurrentInstrument.ReadOnly == true)
                    Text = BsComponentManager.BsComponentName + ": " + BsComponentManager.CurrentInstrument.FileName + ": " + BsComponentManager.CurrentInstrument.InstrumentName;
                else
                    Text = BsComponentManager.BsComponentName + ": " + BsComponentManager.CurrentInstrument.InstrumentName;
            }
            //catch all exceptions
            catch (Exception oException)
            {
                Trace.WriteLine("BsMainWindowForm - UpdateWindowTitle " + oException.Message);
            }
        }

        // selects or deselects the 6 point measurement and shows its tab when selected
        public void Select6Point(bool p_bSelect)
        {
            try
            {
                // check whether we have valid data to analyse
                if (BsComponentManager.CurrentEyeData.HasData == true)
                {
                    // store the state for later use
                    m_cSel6PointMaskMenuItem.Checked = p_bSelect;

                    // enable/disable context-sensitive menu items too
                    m_cSel6PointContextMenuItem.Checked = p_bSelect;

                    // store the state for later use
                    m_cHideMeasurementMenuItem.Enabled = p_bSelect;

                    // enable/disable context-sensitive menu items too
                    m_cHideMeasurementContextMenuItem.Enabled = p_bSelect;
                }
                // check to see if this menu item was checked
                if (p_bSelect == true)
                {
                    // item was checked, so select the 6 point tab
                    m_cMeasurementInfoTabCtrl.SelectTab(MeasurementOptionType.SIX_POINT);
                }
            }
            //catch all exceptions
            catch (Exception oException)
            {
                Trace.WriteLine("BsMainWindowForm - Select6Point " + oException.Message);
            }
        }

		// selects or deselects the eye limit cursor and shows its tab when selected
        public void SelectELCursor(bool p_bSelect)
        {
            try
            {
                // check whether we have valid data to analyse
                if (BsComponentManager.CurrentEyeData.HasData == true)
                {
                    // store the state for later use
                    m_cSelELCursorMenuItem.Checked = p_bSelect;

                    // enable/disable context-sensitive menu items too
                    m_cSelELCursorContextMenuItem.Checked = p_bSelect;

                    // store the state for later use
                    m_cHideMeasurementMenuItem.Enabled = p_bSelect;

                    // enable/disable context-sensitive menu items too
                    m_cHideMeasurementContextMenuItem.Enabled = p_bSelect;
                }
                // check to see if this menu item was checked
                if (p_bSelect == true)
                {
                    // item was checked, so select the tab
                    m_cMeasurementInfoTabCtrl.SelectTab(MeasurementOptionType.EYE_LIMIT_CURSOR);
                }
            }
            //catch all exceptions
            catch (Exception oException)
            {
                Trace.WriteLine("BsMainWindowForm - SelectELCursor " + oException.Message);
            }
        }

        // function to arm/disarm the zoom to selection button
        public void EnableZoomToSelection(bool p_bEnable)
        {
            // the boolean is going to enable the zoom to selection menu of the
            // main menu, the zoom to selection button on the toolbar, and the copy bitmap to clipboard
            try
            {
                // first handle the menus
                m_cZoomToSelectionMenuItem.Enabled = p_bEnable;
                // toolbar button
                m_cZoomToSelectionToolBtn.Enabled = p_bEnable;
                // copy bitmap to clipboard
                m_cCopyBitmapMenuItem.Enabled = p_bEnable;
            }
            //catch all errors
            catch (Exception oException)
            {
                Trace.WriteLine("BsMainWindowForm - EnableZoomToSelection " + oException.Message);
            }
        }

        // This function is called when certain context menu items from the setup
        // and show setups are to be disabled when the selction mode is zoom
        // and the zoom menu items are to be enabled
        // if it's to happen when the zoom is not active then the bool is to be negated (!p_bEnable)
        public void ContextMenuForZoom(bool p_bEnable)
        {
            try
            {
                // When p_bEnable is true, only the zoom and copy items are visible and every other
                // item listed here is hidden. When it is false, it is the other way round. Any
                // item added to this context menu later must be placed in one of these two groups,
                // or it stays visible in both modes.
                bool bZoom = !p_bEnable;
                // The zoom and copy items follow p_bEnable directly. Every other item uses its
                // inverse.
                m_cZoomToSelectionContextMenuItem.Visible = p_bEnable;
                m_cCopyBitmapContextMenuItem.Visible = p_bEnable;
                m_cHighlightContextMenuItem.Visible = bZoom;
                m_cHideChannelContextMenuItem.Visible = bZoom;
                m_cSelMeasurementContextMenuItem.Visible = bZoom;
                m_cHideMeasurementContextMenuItem.Visible = bZoom;
                m_cMeasurementsContextMenuItem.Visible = bZoom;
                // These items are referred to only by their designer names. They are hidden and
                // shown together with the non-zoom items.
                menuItem2.Visible = bZoom;
                menuItem3.Visible = bZoom;
                menuItem4.Visible = bZoom;
                menuItem6.Visible = bZoom;
                menuItem7.Visible = bZoom;
                menuItem8.Visible = bZoom;
                m_cZoomTimeContextMenuItem.Visible = bZoom;
                m_cZoomVoltageContextMenuItem.Visible = bZoom;
                m_cZoomAllContextMenuItem.Visible = bZoom;
                m_cSeperator2ContextMenuItem.Visible = bZoom;
                m_cPropertiesContextMenuItem.Visible = bZoom;
                m_cSetupContextMenuItem.Visible = bZoom;
                m_cAnalyzeContextMenuItem.Visible = bZoom;
                m_cClearContextMenuItem.Visible = bZoom;
                m_cDefaultContextMenuItem.Visible = bZoom;
                m_cSetupsContextMenuItem.Visible = bZoom;
            }
            //catch all errors
            catch (Exception oException)
            {
                Trace.WriteLine("BsMainWindowForm - ContextMenuForZoom " + oException.Message);
            }
        }
        #endregion

	}
}
