using System;
using System.Diagnostics;
using System.Windows.Forms;

using CommLib.Utils;
using BusScope.Enums;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace BusScope.Forms
{
	public partial class BsMainWindowForm : TlaForm
	{
	#region Methods

		public void UpdateCursorPosition( decimal p_nTime, decimal p_nVolt ,uint p_nHits )
		{
			try
			{
				// With nothing in the analysed show list there is no reading to show, so the
				// readout falls back to N/A.
				if ( m_aAnalysedShowList.Count == 0 )
				{
					UpdateCursorPosition( );
					return;
				}

				string [] aInfoText = m_cMeasurementInfoTabCtrl.GetMeasurementInfoText( MeasurementOptionType.GENERAL );
				//Instrument might be disconnected.
				if ( aInfoText.Length == 0 )
				{
					return;
				} 

				aInfoText[1] = "Time = " + HelperFunctions.ConvertToDisplayString( p_nTime ) + "s";
				aInfoText[2] = "Volt = " + HelperFunctions.ConvertToDisplayString( p_nVolt ) + "V";
				aInfoText[3] = "Number of Hits = " + p_nHits.ToString();

				m_cMeasurementInfoTabCtrl.SetMeasurementInfoText( MeasurementOptionType.GENERAL, aInfoText );
			}
			catch( Exception e )
			{
				Trace.WriteLine( "BsMainWindowForm - UpdateCursorPosition( decimal p_nTime, decimal p_nVolt ,uint p_nHits ) " + e.Message );
			}
		}

		/// <summary>
		/// Resets the same three readout lines to N/A, using the same read, modify and write back
		/// on the General page.
		/// </summary>
		public void UpdateCursorPosition( )
		{
			try
			{
				string [] aInfoText = m_cMeasurementInfoTabCtrl.GetMeasurementInfoText( MeasurementOptionType.GENERAL );

				//Instrument might be disconnected.				
				if ( aInfoText.Length == 0 )
				{
					return;
				} 				
				aInfoText[1] = "Time = N/A";
				aInfoText[2] = "Volt = N/A";
				aInfoText[3] = "Number of Hits = N/A";

				m_cMeasurementInfoTabCtrl.SetMeasurementInfoText( MeasurementOptionType.GENERAL, aInfoText );
			}
			catch( Exception e )
			{
				Trace.WriteLine( "BsMainWindowForm - UpdateCursorPosition " + e.Message );
			}
		}

		public void ZoomPreviousTime( )
		{
			try
			{
				// Once the time toolbar reports no earlier zoom, both the context menu entry and
				// the main menu entry are disabled; nothing here enables them again.
				if ( m_cTimeSettingsTlBr.SetPreviousZoom( ) == false )
				{
					m_cZoomPreviousTimeContextMenuItem.Enabled = false;
					m_cZoomPreviousTimeMenuItem.Enabled = false;
				}
			}
			catch( Exception e )
			{
				Trace.WriteLine( "BsMainWindowForm - ZoomPreviousTime " + e.Message );
			}
		}
		
		public void ZoomPreviousVolt( )
		{
			try
			{
				if ( m_cVoltSettingsTlBr.SetPreviousZoom( ) == false )
				{
					m_cZoomPreviousVoltageContextMenuItem.Enabled = false;
					m_cZoomPreviousVoltageMenuItem.Enabled = false;
				}
			}
			catch( Exception e )
			{
				Trace.WriteLine( "BsMainWindowForm - ZoomPreviousVolt " + e.Message );
			}
		}

	#endregion


	#region Mouse/Keyboard Events

		private void FourPointContextMenuItem_Click(object sender, System.EventArgs e)
		{
			Toggle4Point();
		}		

		private void SixPointContextMenuItem_Click(object sender, System.EventArgs e)
		{
			Toggle6Point();
		}

		private void ELCursorContextMenuItem_Click(object sender, System.EventArgs e)
		{
			ToggleEyeLimitCursor();
		}

		private void ULMaskContextMenuItem_Click(object sender, System.EventArgs e)
		{
			ToggleUpperLowerMask();
		}

		private void SlopeContextMenuItem_Click(object sender, System.EventArgs e)
		{
			ToggleSlope();
		}
					
		private void HorzHistContextMenuItem_Click(object sender, System.EventArgs e)
		{
			ToggleHorzHist();		
		}

		private void VertHistContextMenuItem_Click(object sender, System.EventArgs e)
		{
			ToggleVertHist();		
		}

		private void BsMainWindowForm_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Wheel input is left to whichever control has focus: the info tabs, either settings
			// toolbar or the highlight combo.
			if ( m_cMeasurementInfoTabCtrl.HasFocus )
				return;
			
			if ( m_cTimeSettingsTlBr.IsInFocus ||
				 m_cVoltSettingsTlBr.IsInFocus )
				return;

			if ( m_cHighlightCombo.Focused )
				return;

			bool bRedraw = false;
			// Ctrl plus wheel scrolls horizontally and the plain wheel scrolls vertically. A
			// negative delta moves the bar one step forward, e.g. from value 5 to 6.
			if ( m_bCtrlKeyPressed )
			{
				if ( e.Delta < 0 )
				{
					bRedraw = SetHorzScrollBarPos( m_cHorzScrollBar.Value + 1 );
				}
				else
				{
					bRedraw = SetHorzScrollBarPos( m_cHorzScrollBar.Value - 1 );
				}
			}
			else
			{
				if ( e.Delta < 0 )
				{
					bRedraw = SetVertScrollBarPos( m_cVertScrollBar.Value + 1 );
				}
				else 
				{
					bRedraw = SetVertScrollBarPos( m_cVertScrollBar.Value - 1 );
				}
			}

			// The setters report whether the position changed, so a wheel turn at a scroll limit
			// causes no redraw.
			if ( bRedraw )
			{
				m_cEyeDiagram.ReDrawImage( );
			}
		}

		private void BsMainWindowForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Any key release clears the Ctrl flag, not only the release of Ctrl itself.
			m_bCtrlKeyPressed = false;
		}

		#endregion


		#region Mouse events on the eye display panels


		private void EyeDiagram_DoubleClick( object sender, EventArgs e )
		{
			ShowProperties( );
		}

		private void m_cHorzHistogram_DoubleClick( object sender, EventArgs e )
		{
			// The histogram is selected on the eye diagram before ShowProperties runs, so that
			// selection is already in place.
			m_cEyeDiagram.SelectHorzHist( true );
			ShowProperties( );
		}

		private void m_cTopLeftAdjustmentPanel_DoubleClick( object sender, EventArgs e )
		{
			ShowProperties( );
		}

		private void m_cVertHistogram_DoubleClick( object sender, EventArgs e )
		{
			m_cEyeDiagram.SelectVertHist( true );
			ShowProperties( );
		}


		#endregion

	}
}
