/*
 * Drives the bus eye-diagram plug-in through PlugInRun, which starts it on an acquisition, and
 * checks its measurements, cursor readout and error paths. Each test opens a run in a using block,
 * so the plug-in is disposed and the current instrument is cleared before the next test starts.
 * Most tests choose channels and analyse first, then read and write the shared state that
 * BsComponentManager holds: the current setup, eye data and measurement properties. Message boxes
 * and dialogs are answered from PlugInRun.Answering's timer, so Messages lists the box texts in
 * the order they appeared.
 */
using System;
using System.Windows.Forms;
using BusScope.Dialogs;
using BusScope.Enums;
using BusScope.Forms;
using BusScope.Model;
using CommLib;
using CommLib.Dialogs;
using CommLib.Utils;
using Xunit;

namespace BusScope.Tests
{
	/// <summary>The rules and error paths the jobs rest on.</summary>
	public class RuleTests
	{
		/// <summary>
		/// Each measurement on a known hit matrix: D3(0) has 5 hits in row 80, column 250 and 3 in
		/// row 120, column 100; D3(1) has 7 in row 100, column 250 (row 0 is the highest voltage).
		/// </summary>
		[Fact]
		public void MeasurementsCountTheHitsOfAKnownMatrix()
		{
			// The analysis fills the eye data first. Its hit matrices are then cleared and given
			// planted hits, so every measurement below counts only those.
			using (PlugInRun objRun = new PlugInRun())
			{
				objRun.ChooseChannels("D3(0)", "D3(1)");
				objRun.Analyze();
				BsEyeData objData = BsComponentManager.CurrentEyeData;
				// One matrix per analysed channel, indexed [row, column]: index 0 is D3(0) and
				// index 1 is D3(1).
				int[][,] aResults = (int[][,])PlugInRun.Field(objData, "m_aResults");
				foreach (int[,] aChannel in aResults)
					Array.Clear(aChannel, 0, aChannel.Length);
				aResults[0][80, 250] = 5;
				aResults[0][120, 100] = 3;
				aResults[1][100, 250] = 7;
				// The shown results are rebuilt from the edited matrices before any measurement is
				// calculated.
				objData.UpdateShowResults(BsComponentManager.CurrentSetup.ChannelSetup);
				// T and V give the time or voltage at a column or row. Column c lies c horizontal
				// steps after MinTime, and row r lies r vertical steps below MaxVolt; so V(80) is
				// MaxVolt - 80 * VertResolution.
				Func<int, decimal> T = c => objData.MinTime + c * objData.HorzResolution;
				Func<int, decimal> V = r => objData.MaxVolt - r * objData.VertResolution;
				BsMeasurementProperties objMeas = BsComponentManager.CurrentMeasurementProperties;
				BsEyeDiagram cEye = objRun.EyeDiagram;

				// The 4-point box spans columns 245 to 255 and rows 75 to 85. It holds D3(0)'s 5
				// hits at row 80, column 250, but not D3(1)'s hits at row 100, so the expected
				// counts are 5 and 0.
				Bs4Point obj4 = objMeas.FourPointMeasurement;
				obj4.Visible = true;
				obj4.UpperLeftTime = obj4.LowerLeftTime = T(245);
				obj4.UpperRightTime = obj4.LowerRightTime = T(255);
				obj4.UpperLeftVolt = obj4.UpperRightVolt = V(75);
				obj4.LowerLeftVolt = obj4.LowerRightVolt = V(85);
				cEye.Calculate4PointResults();
				Assert.Equal(new uint[] { 5, 0 }, obj4.ChannelHits);
				Assert.Equal(V(80), obj4.MinHit[0]);
				Assert.Equal(V(80), obj4.MaxHit[0]);

				// The 6-point shape reaches from row 70 to row 110 and from column 210 to column
				// 290. It takes in the hits at rows 80 and 100 of column 250, but not the 3 hits
				// at column 100.
				Bs6Point obj6 = objMeas.SixPointMeasurement;
				obj6.Visible = true;
				obj6.UpperLeftTime = obj6.LowerLeftTime = T(230);
				obj6.UpperRightTime = obj6.LowerRightTime = T(270);
				obj6.MiddleLeftTime = T(210);
				obj6.MiddleRightTime = T(290);
				obj6.UpperLeftVolt = obj6.UpperRightVolt = V(70);
				obj6.MiddleLeftVolt = obj6.MiddleRightVolt = V(90);
				obj6.LowerLeftVolt = obj6.LowerRightVolt = V(110);
				cEye.Calculate6PointResults();
				Assert.Equal(new uint[] { 5, 7 }, obj6.ChannelHits);

				// The mask lines lie at rows 90 and 110. D3(0)'s row-80 hits fall above the upper
				// line and its row-120 hits below the lower line; D3(1)'s row-100 hits fall
				// between the two lines.
				BsULMask objUL = objMeas.ULMaskMeasurement;
				objUL.Visible = true;
				objUL.UpperMaskPos = V(90);
				objUL.LowerMaskPos = V(110);
				cEye.CalculateULMaskResults(0);
				Assert.Equal(new uint[] { 5, 0 }, objUL.UpperViolation);
				Assert.Equal(new uint[] { 3, 0 }, objUL.LowerViolation);
				Assert.Equal(new uint[] { 0, 7 }, objUL.MaskRegionHits);
				Assert.Equal(V(100), objUL.MaxHit[1]);

				// With the cursor at column 250, row 90, the nearest hits are at row 80 above and
				// row 100 below. Top and bottom come one row inside them, at 81 and 99.
				BsELCursor objELC = objMeas.ELCursorMeasurement;
				objELC.Visible = true;
				objELC.Time = T(250);
				objELC.Volt = V(90);
				cEye.CalculateELCursorResults();
				Assert.Equal(V(81), objELC.TopVolt);
				Assert.Equal(V(99), objELC.BottomVolt);

				// Both slope points share column 250, so the line is vertical and is reported as
				// infinite rather than as a number.
				BsSlope objSlope = objMeas.SlopeMeasurement;
				objSlope.Visible = true;
				objSlope.Point1Time = objSlope.Point2Time = T(250);
				cEye.CalculateSlopeResults();
				Assert.True(objSlope.Infinite);

				// The row-80 histogram finds only D3(0)'s 5 hits. The column-250 histogram crosses
				// both channels, giving 5 and 7; the row-120 hits sit at column 100.
				BsHorzHistogram objHorz = objMeas.HorzHistogramMeasurement;
				objHorz.Visible = true;
				objHorz.VoltageLevel = V(80);
				cEye.CalculateHorzHistResults();
				Assert.Equal(new uint[] { 5, 0 }, objHorz.HorizontalHits);

				BsVertHistogram objVert = objMeas.VertHistogramMeasurement;
				objVert.Visible = true;
				objVert.TimeLevel = T(250);
				cEye.CalculateVertHistResults();
				Assert.Equal(new uint[] { 5, 7 }, objVert.VerticalHits);
			}
		}

		/// <summary>
		/// With a volt offset typed into the voltage toolbar, the cursor readout gives the hits of
		/// the row drawn under the pointer.
		/// </summary>
		[Fact]
		public void CursorReadsTheHitsDrawnUnderItWithAVoltOffset()
		{
			// The planted hits form a block of 5 rows (118 to 122) by 3 columns (249 to 251), with
			// 5 hits in each cell.
			using (PlugInRun objRun = new PlugInRun())
			{
				objRun.ChooseChannels("D3(0)");
				objRun.Analyze();
				// hits only around row 120, column 250 (row 0 is the highest voltage)
				BsEyeData objData = BsComponentManager.CurrentEyeData;
				int[][,] aResults = (int[][,])PlugInRun.Field(objData, "m_aResults");
				Array.Clear(aResults[0], 0, aResults[0].Length);
				for (int nRow = 118; nRow <= 122; nRow++)
					for (int nCol = 249; nCol <= 251; nCol++)
						aResults[0][nRow, nCol] = 5;
				objData.UpdateShowResults(BsComponentManager.CurrentSetup.ChannelSetup);
				BsEyeDiagram cEye = objRun.EyeDiagram;
				// The pointer point is taken before any offset is set. It is the screen position
				// of column 250, row 100, which holds no hit until the offset moves row 120 there.
				int nX = (int)PlugInRun.Call(cEye, "GetScreenX", objData.MinTime + 250 * objData.HorzResolution);
				int nY = (int)PlugInRun.Call(cEye, "GetScreenY", objData.MaxVolt - 100 * objData.VertResolution);

				// an offset of 20 rows draws them where row 100 stood
				BsEyeSettingsToolBar cVoltBar = (BsEyeSettingsToolBar)PlugInRun.Field(objRun.Window, "m_cVoltSettingsTlBr");
				BsMinMaxUpDownControl cOffset = (BsMinMaxUpDownControl)PlugInRun.Field(cVoltBar, "m_cOffsetDmUpDwn");
				// The offset text is the voltage of 20 rows with a V suffix. ValidateEditText
				// commits it, and the next assertion checks that the eye properties hold exactly
				// that value.
				cOffset.Text = HelperFunctions.ConvertToDisplayString(20 * objData.VertResolution) + "V";
				PlugInRun.Call(cOffset, "ValidateEditText");
				Assert.Equal(20 * objData.VertResolution, BsComponentManager.CurrentEyeProperties.VoltSettings.SettingsOffset);
				// The mouse-move handler is called directly with the pointer at that point. The
				// general pane's fourth line then gives the hits of the planted row drawn there.
				PlugInRun.Call(cEye, "EyeDiagram_MouseMove", cEye, new MouseEventArgs(MouseButtons.None, 0, nX, nY, 0));
				Assert.Equal("Number of Hits = 5", objRun.Pane(MeasurementOptionType.GENERAL)[3]);
			}
		}

		/// <summary>
		/// With no channel chosen, the only message box is the no-channels error, and no eye data
		/// is made.
		/// </summary>
		[Fact]
		public void AnalysisWithoutChannelsIsRefused()
		{
			using (PlugInRun objRun = new PlugInRun())
			{
				objRun.Analyze();
				Assert.Equal(new object[] { CmErrorManager.GetErrorMessage(CmErrorManager.ErrorType.MSG_NO_CHANNELS_SELECTED3) }, objRun.Messages.ToArray());
				Assert.False(BsComponentManager.CurrentEyeData.HasData);
			}
		}

		/// <summary>
		/// The progress dialog's Abort button is pressed from inside the dialog's own loop.
		/// Messages collects across both runs, so the final Assert.Empty also proves that the abort
		/// raised no message box.
		/// </summary>
		[Fact]
		public void AbortedAnalysisKeepsNoDataAndTheNextRunWorks()
		{
			using (PlugInRun objRun = new PlugInRun())
			{
				objRun.ChooseChannels("D3(0)", "D3(1)");
				objRun.Answering(delegate { objRun.Click("AnalyzeButton_Click"); }, "OK", delegate(Form objForm)
				{
					if (!(objForm is CmProgressDlg))
						return false;
					((Button)PlugInRun.Field(objForm, "Abortbtn")).PerformClick();
					return true;
				});
				Assert.False(BsComponentManager.CurrentEyeData.HasData);

				objRun.Analyze();
				Assert.True(BsComponentManager.CurrentEyeData.HasData);
				Assert.Empty(objRun.Messages);
			}
		}

		/// <summary>The clock's falling edges reach the service: the data crossing lies at time 0.</summary>
		[Fact]
		public void FallingClockEdgeIsAnalysed()
		{
			// The clock edge is set on the current setup before Analyze, and the eye data records
			// which edge it analysed. The middle column, SamplesPerRow / 2, is summed over every
			// row, so at least one hit must lie there.
			using (PlugInRun objRun = new PlugInRun())
			{
				objRun.ChooseChannels("D3(0)");
				BsComponentManager.CurrentSetup.ClockSetup.ClockEdge = ClockEdgeSelection.FALLING;
				objRun.Analyze();
				BsEyeData objData = BsComponentManager.CurrentEyeData;
				Assert.Equal(ClockEdgeSelection.FALLING, objData.AnalysedClockEdge);
				uint nHitsAtZero = 0;
				for (int nRow = 0; nRow < objData.SamplesPerCol; nRow++)
					nHitsAtZero += objData.HitAt(nRow, objData.SamplesPerRow / 2);
				Assert.True(nHitsAtZero > 0);
			}
		}

		[Fact]
		public void PropertiesOutOfRangeEntryGivesBackTheValueThatStood()
		{
			using (PlugInRun objRun = new PlugInRun())
			{
				objRun.ChooseChannels("D3(0)");
				objRun.Analyze();
				string sText = null;
				objRun.Answering(delegate { objRun.Click("BsPropertiesMenuItem_Click"); }, "OK", delegate(Form objForm)
				{
					BsPropertiesDlg objDlg = objForm as BsPropertiesDlg;
					if (objDlg == null)
						return false;
					// This delegate runs inside the open dialog through BeginInvoke. It returns
					// true so that the timer does not offer the dialog again.
					BsTextBox cBox = ((BsBusScopeWindowPage)PlugInRun.Field(objDlg, "m_cBusScopeWindowPage")).m_cELCVoltageUpDown;
					// A value out of range is typed and validated; the box must return to the
					// value that stood before.
					cBox.Text = "9.000 V";
					PlugInRun.Call(cBox, "ValidateText");
					sText = cBox.Text;
					objDlg.Close();
					return true;
				});
				Assert.Equal("1.500 V", sText);
			}
		}

		/// <summary>
		/// Three Apply clicks are made, and each one must raise exactly one message, in order:
		/// 4-point, then 6-point, then slope.
		/// </summary>
		[Fact]
		public void PropertiesValidationNamesTheWrongCorner()
		{
			using (PlugInRun objRun = new PlugInRun())
			{
				objRun.ChooseChannels("D3(0)");
				objRun.Analyze();
				objRun.Answering(delegate { objRun.Click("BsPropertiesMenuItem_Click"); }, "OK", delegate(Form objForm)
				{
					BsPropertiesDlg objDlg = objForm as BsPropertiesDlg;
					if (objDlg == null)
						return false;
					BsBusScopeWindowPage cPage = (BsBusScopeWindowPage)PlugInRun.Field(objDlg, "m_cBusScopeWindowPage");
					// the 4-point mask's upper left right of its upper right
					string sRight = cPage.m_c4URTUpDown.Text;
					cPage.m_c4ULTUpDown.Text = "5.000 ns";
					cPage.m_c4URTUpDown.Text = "4.000 ns";
					PlugInRun.Call(objDlg, "Apply_Click", objDlg, EventArgs.Empty);
					// an unused 4-point mask (all zero) does not end the checks: the 6-point one is checked
					foreach (BsTextBox cBox in new BsTextBox[] { cPage.m_c4ULTUpDown, cPage.m_c4URTUpDown, cPage.m_c4LLTUpDown, cPage.m_c4LRTUpDown })
						cBox.Text = "0s";
					foreach (BsTextBox cBox in new BsTextBox[] { cPage.m_c4ULVUpDown, cPage.m_c4URVUpDown, cPage.m_c4LLVUpDown, cPage.m_c4LRVUpDown })
						cBox.Text = "0V";
					// The 6-point times are saved so they can be put back before the slope check.
					// This way, only the slope points can fail the third Apply.
					string s6Left = cPage.m_c6ULTUpDown.Text, s6Right = cPage.m_c6URTUpDown.Text;
					cPage.m_c6ULTUpDown.Text = "5.000 ns";
					cPage.m_c6URTUpDown.Text = "4.000 ns";
					PlugInRun.Call(objDlg, "Apply_Click", objDlg, EventArgs.Empty);
					// slope points sharing a time are still held to the eye's voltage range
					cPage.m_c6ULTUpDown.Text = s6Left;
					cPage.m_c6URTUpDown.Text = s6Right;
					// Both slope points are at -2 ns, with point 1 at 3 V and point 2 at -2 V. The
					// expected message concerns point 2's minimum voltage.
					cPage.m_cSlopePt1TimeUpDown.Text = cPage.m_cSlopePt2TimeUpDown.Text = "-2.000 ns";
					cPage.m_cSlopePt1VoltUpDown.Text = "3.000 V";
					cPage.m_cSlopePt2VoltUpDown.Text = "-2.000 V";
					PlugInRun.Call(objDlg, "Apply_Click", objDlg, EventArgs.Empty);
					objDlg.Close();
					return true;
				});
				// The array is compared whole, so a fourth box, or the same boxes in another
				// order, fails the test.
				Assert.Equal(new object[] {
					CmErrorManager.GetErrorMessage(CmErrorManager.ErrorType.MSG_4P_ULT_LESS_THAN_URT),
					CmErrorManager.GetErrorMessage(CmErrorManager.ErrorType.MSG_6P_ULT_LESS_THAN_URT),
					CmErrorManager.GetErrorMessage(CmErrorManager.ErrorType.MSG_SLOPE_POINT2_VOLT_MIN) }, objRun.Messages.ToArray());
			}
		}
	}
}
