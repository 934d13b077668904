/*
 * Manages eight measurement info pages for the eye diagram, each a BsMeasurementInfoPage kept in a
 * field for the control's lifetime. The General page is added at construction and stays at index
 * 0. The other pages are added or removed by RefreshTabControl and the visibility properties,
 * which store their flags in BsComponentManager.CurrentMeasurementProperties. Callers address a
 * page by MeasurementOptionType to select, clear, append to, read or replace its text. Changing
 * the selected tab tells the eye diagram, assigned through EyeDiagram, which measurement to
 * select.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using CommLib.Utils;
using BusScope.Enums;
using BusScope.Model;

namespace BusScope.Forms
{
	/// <summary>
	/// <b>Title:</b> BsMeasurementInfoTabControl<br/>
	/// <b>Description:</b><br/>
	/// TabControl for Measement Information
	/// </summary>
	public class BsMeasurementInfoTabControl : TabControl
	{		
		/// <summary>
		/// General is the only page added in InitializeComponent and is never removed;
		/// RefreshTabControl relies on this by keeping index 0.
		/// </summary>
		private BsMeasurementInfoPage m_cGeneralPage;
		private BsMeasurementInfoPage m_c4PointPage;
		private BsMeasurementInfoPage m_c6PointPage;
		private BsMeasurementInfoPage m_cEyeLimitCursorPage;
		private BsMeasurementInfoPage m_cUpperLowerMaskPage;
		private BsMeasurementInfoPage m_cSlopePage;
		private BsMeasurementInfoPage m_cHorzHistPage;
		private BsMeasurementInfoPage m_cVertHistPage;
		/// <summary>
		/// Set only through the write-only EyeDiagram property and used by the selection handler;
		/// it is null until assigned.
		/// </summary>
		private BsEyeDiagram m_cEyeDiagram;

		
		#region Constructors & Destructor
		
		
		public BsMeasurementInfoTabControl()
		{
			InitializeComponent();
		}

	
		#endregion

		
		#region Public Methods

		/// <summary>
		/// Maps a measurement type to its page and makes it the selected tab; a type with no case
		/// leaves the selection unchanged.
		/// </summary>
		public void SelectTab( MeasurementOptionType p_nMeasurementType )
		{
			switch ( p_nMeasurementType )
			{
				case MeasurementOptionType.GENERAL:
					SelectedTab = m_cGeneralPage;
					break;

				case MeasurementOptionType.FOUR_POINT:
					SelectedTab = m_c4PointPage;
					break;

				case MeasurementOptionType.SIX_POINT:
					SelectedTab = m_c6PointPage;
					break;

				case MeasurementOptionType.EYE_LIMIT_CURSOR:
					SelectedTab = m_cEyeLimitCursorPage;
					break;

				case MeasurementOptionType.UPPER_LOWER_MASK:
					SelectedTab = m_cUpperLowerMaskPage;
					break;

				case MeasurementOptionType.SLOPE:
					SelectedTab = m_cSlopePage;
					break;

				case MeasurementOptionType.HORIZONTAL_HISTOGRAM:
					SelectedTab = m_cHorzHistPage;
					break;

				case MeasurementOptionType.VERTICAL_HISTOGRAM:
					SelectedTab = m_cVertHistPage;
					break;
			}
		}

		/// <summary>
		/// Builds the optional tabs from the current visibility flags through RefreshTabControl.
		/// </summary>
		public void Initialize()
		{
			RefreshTabControl();
		}

		/// <summary>
		/// Clears every page, including pages currently taken off the tab strip, since the page
		/// objects persist in fields.
		/// </summary>
		public void ClearAllPanes()
		{
			m_cGeneralPage.ClearMeasurementInfoText();			
			m_c4PointPage.ClearMeasurementInfoText();			
			m_c6PointPage.ClearMeasurementInfoText();			
			m_cEyeLimitCursorPage.ClearMeasurementInfoText();			
			m_cUpperLowerMaskPage.ClearMeasurementInfoText();			
			m_cSlopePage.ClearMeasurementInfoText();			
			m_cHorzHistPage.ClearMeasurementInfoText();			
			m_cVertHistPage.ClearMeasurementInfoText();			
		}

		/// <summary>
		/// Clears one page's text; a type with no case does nothing.
		/// </summary>
		public void ClearPane( MeasurementOptionType p_nMeasurementType )
		{
			switch ( p_nMeasurementType )
			{
				case MeasurementOptionType.GENERAL:
					m_cGeneralPage.ClearMeasurementInfoText();			;
					break;

				case MeasurementOptionType.FOUR_POINT:
					m_c4PointPage.ClearMeasurementInfoText();			
					break;

				case MeasurementOptionType.SIX_POINT:
					m_c6PointPage.ClearMeasurementInfoText();			
					break;

				case MeasurementOptionType.EYE_LIMIT_CURSOR:
					m_cEyeLimitCursorPage.ClearMeasurementInfoText();			
					break;

				case MeasurementOptionType.UPPER_LOWER_MASK:
					m_cUpperLowerMaskPage.ClearMeasurementInfoText();			
					break;

				case MeasurementOptionType.SLOPE:
					m_cSlopePage.ClearMeasurementInfoText();			
					break;

				case MeasurementOptionType.HORIZONTAL_HISTOGRAM:
					m_cHorzHistPage.ClearMeasurementInfoText();			
					break;

				case MeasurementOptionType.VERTICAL_HISTOGRAM:
					m_cVertHistPage.ClearMeasurementInfoText();			
					break;
			}
		}

		/// <summary>
		/// Forwards to the page's AppendMeasurementInfoText, so text starts a new line unless the
		/// page is empty. Appending never adds a hidden page to the strip.
		/// </summary>
		public void AppendTextToPane( MeasurementOptionType p_nMeasurementType, string p_sText, bool p_bBold )
		{
			switch ( p_nMeasurementType )
			{
				case MeasurementOptionType.GENERAL:
					m_cGeneralPage.AppendMeasurementInfoText( p_sText, p_bBold );		
					break;

				case MeasurementOptionType.FOUR_POINT:
					m_c4PointPage.AppendMeasurementInfoText( p_sText, p_bBold );		
					break;

				case MeasurementOptionType.SIX_POINT:
					m_c6PointPage.AppendMeasurementInfoText( p_sText, p_bBold );		
					break;

				case MeasurementOptionType.EYE_LIMIT_CURSOR:
					m_cEyeLimitCursorPage.AppendMeasurementInfoText( p_sText, p_bBold );		
					break;

				case MeasurementOptionType.UPPER_LOWER_MASK:
					m_cUpperLowerMaskPage.AppendMeasurementInfoText( p_sText, p_bBold );		
					break;

				case MeasurementOptionType.SLOPE:
					m_cSlopePage.AppendMeasurementInfoText( p_sText, p_bBold );		
					break;

				case MeasurementOptionType.HORIZONTAL_HISTOGRAM:
					m_cHorzHistPage.AppendMeasurementInfoText( p_sText, p_bBold );		
					break;

				case MeasurementOptionType.VERTICAL_HISTOGRAM:
					m_cVertHistPage.AppendMeasurementInfoText( p_sText, p_bBold );		
					break;
			}
		}

		/// <summary>
		/// Returns the page's lines as the RichTextBox reports them, or null for a type with no
		/// case. The main window's cursor readout edits this array and passes it back through
		/// SetMeasurementInfoText.
		/// </summary>
		public string [] GetMeasurementInfoText( MeasurementOptionType p_nMeasurementType )
		{
			string [] aInfoText = null;

			switch ( p_nMeasurementType )
			{
				case MeasurementOptionType.GENERAL:
					aInfoText = m_cGeneralPage.MeasurementInfoText;
					break;

				case MeasurementOptionType.FOUR_POINT:
					aInfoText = m_c4PointPage.MeasurementInfoText;
					break;

				case MeasurementOptionType.SIX_POINT:
					aInfoText = m_c6PointPage.MeasurementInfoText;
					break;

				case MeasurementOptionType.EYE_LIMIT_CURSOR:
					aInfoText = m_cEyeLimitCursorPage.MeasurementInfoText;
					break;

				case MeasurementOptionType.UPPER_LOWER_MASK:
					aInfoText = m_cUpperLowerMaskPage.MeasurementInfoText;
					break;

				case MeasurementOptionType.SLOPE:
					aInfoText = m_cSlopePage.MeasurementInfoText;
					break;

				case MeasurementOptionType.HORIZONTAL_HISTOGRAM:
					aInfoText = m_cHorzHistPage.MeasurementInfoText;
					break;

				case MeasurementOptionType.VERTICAL_HISTOGRAM:
					aInfoText = m_cVertHistPage.MeasurementInfoText;
					break;
			}

			return aInfoText;
		}

		/// <summary>
		/// Replaces the page's entire text with the given lines; a type with no case is ignored.
		/// </summary>
		public void SetMeasurementInfoText( MeasurementOptionType p_nMeasurementType, string [] p_aInfoText )
		{
			switch ( p_nMeasurementType )
			{
				case MeasurementOptionType.GENERAL:
					m_cGeneralPage.MeasurementInfoText = p_aInfoText;		
					break;

				case MeasurementOptionType.FOUR_POINT:
					m_c4PointPage.MeasurementInfoText = p_aInfoText;		
					break;

				case MeasurementOptionType.SIX_POINT:
					m_c6PointPage.MeasurementInfoText = p_aInfoText;		
					break;

				case MeasurementOptionType.EYE_LIMIT_CURSOR:
					m_cEyeLimitCursorPage.MeasurementInfoText = p_aInfoText;		
					break;

				case MeasurementOptionType.UPPER_LOWER_MASK:
					m_cUpperLowerMaskPage.MeasurementInfoText = p_aInfoText;		
					break;

				case MeasurementOptionType.SLOPE:
					m_cSlopePage.MeasurementInfoText = p_aInfoText;		
					break;

				case MeasurementOptionType.HORIZONTAL_HISTOGRAM:
					m_cHorzHistPage.MeasurementInfoText = p_aInfoText;		
					break;

				case MeasurementOptionType.VERTICAL_HISTOGRAM:
					m_cVertHistPage.MeasurementInfoText = p_aInfoText;		
					break;
			}
		}
		
		#endregion


		
		#region Public Properties


		/// <summary>
		/// True when the control, any of the eight pages or any page's text box has focus; the main
		/// window checks it to leave wheel input alone.
		/// </summary>
		public bool HasFocus
		{
			get
			{
				return ( Focused || m_cGeneralPage.HasFocus || m_c4PointPage.HasFocus ||
						 m_c6PointPage.HasFocus || m_cEyeLimitCursorPage.HasFocus ||
						 m_cUpperLowerMaskPage.HasFocus || m_cSlopePage.HasFocus || 
						 m_cHorzHistPage.HasFocus || m_cVertHistPage.HasFocus );
			}
		}
		
		public bool FourPointTabVisible
		{
			get 
			{
				return BsComponentManager.CurrentMeasurementProperties.FourPointMeasurement.Visible;
			}
			set
			{
				// Showing stores the flag before the rebuild, because RefreshTabControl reads the
				// flags to decide which pages to add. The 4 point page is then selected, which can
				// raise SelectedIndexChanged. Hiding stores the flag and removes only that page.
				if( value )
				{
					BsComponentManager.CurrentMeasurementProperties.FourPointMeasurement.Visible = true;
					RefreshTabControl();
					SelectedTab = m_c4PointPage;					
				}
				else
				{
					BsComponentManager.CurrentMeasurementProperties.FourPointMeasurement.Visible = false;
					TabPages.Remove( m_c4PointPage );
				}
			}
		}

		public bool SixPointTabVisible
		{
			get 
			{
				return BsComponentManager.CurrentMeasurementProperties.SixPointMeasurement.Visible;
			}
			set
			{
				// Same pattern as FourPointTabVisible, applied to the 6 point page and its flag.
				if( value )
				{
					BsComponentManager.CurrentMeasurementProperties.SixPointMeasurement.Visible = true;
					RefreshTabControl();
					SelectedTab = m_c6PointPage;
				}
				else
				{
					BsComponentManager.CurrentMeasurementProperties.SixPointMeasurement.Visible = false;
					TabPages.Remove( m_c6PointPage );
				}
			}
		}

		public bool EyeLimitCursorTabVisible
		{
			get 
			{
				return BsComponentManager.CurrentMeasurementProperties.ELCursorMeasurement.Visible;
			}
			set
			{
				if( value )
				{
					BsComponentManager.CurrentMeasurementProperties.ELCursorMeasurement.Visible = true;
					RefreshTabControl();
					SelectedTab = m_cEyeLimitCursorPage;
				}
				else
				{
					BsComponentManager.CurrentMeasurementProperties.ELCursorMeasurement.Visible = false;
					TabPages.Remove( m_cEyeLimitCursorPage );
				}
			}
		}

		public bool UpperLowerMaskTabVisible
		{
			get 
			{
				return BsComponentManager.CurrentMeasurementProperties.ULMaskMeasurement.Visible;
			}
			set
			{
				if( value )
				{
					BsComponentManager.CurrentMeasurementProperties.ULMaskMeasurement.Visible = true;
					RefreshTabControl();
					SelectedTab = m_cUpperLowerMaskPage;
				}
				else
				{
					BsComponentManager.CurrentMeasurementProperties.ULMaskMeasurement.Visible = false;
					TabPages.Remove( m_cUpperLowerMaskPage );
				}
			}
		}

		public bool SlopeTabVisible
		{
			get 
			{
				return BsComponentManager.CurrentMeasurementProperties.SlopeMeasurement.Visible;
			}
			set
			{
				if( value )
				{
					BsComponentManager.CurrentMeasurementProperties.SlopeMeasurement.Visible = true;
					RefreshTabControl();
					SelectedTab = m_cSlopePage;
				}
				else
				{
					BsComponentManager.CurrentMeasurementProperties.SlopeMeasurement.Visible = false;
					TabPages.Remove( m_cSlopePage );
				}
			}
		}

		public bool HorzHistTabVisible
		{
			get 
			{
				return BsComponentManager.CurrentMeasurementProperties.HorzHistogramMeasurement.Visible;
			}
			set
			{
				if( value )
				{
					BsComponentManager.CurrentMeasurementProperties.HorzHistogramMeasurement.Visible = true;
					RefreshTabControl();
					SelectedTab = m_cHorzHistPage;
				}
				else
				{
					BsComponentManager.CurrentMeasurementProperties.HorzHistogramMeasurement.Visible = false;
					TabPages.Remove( m_cHorzHistPage );
				}
			}
		}

		public bool VertHistTabVisible
		{
			get 
			{
				return BsComponentManager.CurrentMeasurementProperties.VertHistogramMeasurement.Visible;
			}
			set
			{
				if( value )
				{
					BsComponentManager.CurrentMeasurementProperties.VertHistogramMeasurement.Visible = true;
					RefreshTabControl();
					SelectedTab = m_cVertHistPage;
				}
				else
				{
					BsComponentManager.CurrentMeasurementProperties.VertHistogramMeasurement.Visible = false;
					TabPages.Remove( m_cVertHistPage );
				}
			}
		}


		/// <summary>
		/// Must be set before the selected tab changes, since the selection handler calls the eye
		/// diagram directly.
		/// </summary>
		public BsEyeDiagram EyeDiagram
		{
			set
			{
				m_cEyeDiagram = value;
			}
		}
		
		#endregion



		#region Event Handlers
		

		/// <summary>
		/// Keeps the eye diagram's active measurement in step with the tab. General resets the
		/// redraw state; every other page selects its matching measurement with true.
		/// </summary>
		private void MeasurementInfoTab_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( SelectedTab == m_cGeneralPage )
			{
				m_cEyeDiagram.ResetRedraw( );
			}
			else if ( SelectedTab == m_c4PointPage )
			{
				m_cEyeDiagram.Select4Point( true );
			}
			else if ( SelectedTab == m_c6PointPage )
			{
				m_cEyeDiagram.Select6Point( true );
			}
			else if ( SelectedTab == m_cEyeLimitCursorPage )
			{
				m_cEyeDiagram.SelectELCursor( true );
			}
			else if ( SelectedTab == m_cUpperLowerMaskPage )
			{
				m_cEyeDiagram.SelectULMaskCursor( true );
			} 
			else if ( SelectedTab == m_cSlopePage )
			{
				m_cEyeDiagram.SelectSlope( true ); 
			}
			else if ( SelectedTab == m_cHorzHistPage )
			{
				m_cEyeDiagram.SelectHorzHist( true ); 
			}
			else if ( SelectedTab == m_cVertHistPage )
			{
				m_cEyeDiagram.SelectVertHist( true ); 
			}
		}


		#endregion

		
		#region Private Methods

		/// <summary>
		/// Creates all eight pages but adds only General to the control. The rest appear only after
		/// Initialize or a visibility setter runs RefreshTabControl.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_cGeneralPage = new BsMeasurementInfoPage();
			this.m_c4PointPage = new BsMeasurementInfoPage();
			this.m_c6PointPage = new BsMeasurementInfoPage();
			this.m_cEyeLimitCursorPage = new BsMeasurementInfoPage();
			this.m_cUpperLowerMaskPage = new BsMeasurementInfoPage();
			this.m_cSlopePage = new BsMeasurementInfoPage();
			this.m_cHorzHistPage = new BsMeasurementInfoPage();
			this.m_cVertHistPage = new BsMeasurementInfoPage();
			// 
			// MeasurementInfoTab
			// 
			this.SelectedIndexChanged += new System.EventHandler(this.MeasurementInfoTab_SelectedIndexChanged);
			// 
			// m_cGeneralPage
			// 
			this.Controls.Add(this.m_cGeneralPage);
			this.m_cGeneralPage.Name = "m_cGeneralPage";
			this.m_cGeneralPage.Text = "General";
			// 
			// m_c4PointPage
			//
			this.m_c4PointPage.Name = "m_c4PointPage";
			this.m_c4PointPage.Text = "4 Point Mask";
			// 
			// m_c6PointPage
			// 
			this.m_c6PointPage.Name = "m_c6PointPage";
			this.m_c6PointPage.Text = "6 Point Mask ";
			// 
			// m_cEyeLimitCursorPage
			// 
			this.m_cEyeLimitCursorPage.Name = "m_cEyeLimitCursorPage";
			this.m_cEyeLimitCursorPage.Text = "Eye Limit Cursor";
			// 
			// m_cUpperLowerMaskPage
			// 
			this.m_cUpperLowerMaskPage.Name = "m_cUpperLowerMaskPage";
			this.m_cUpperLowerMaskPage.Text = "Upper/Lower Mask";
			// 
			// m_cSlopePage
			//
			this.m_cSlopePage.Name = "m_cSlopePage";
			this.m_cSlopePage.Text = "Slope";
			//
			// m_cHorzHistPage
			//
			this.m_cHorzHistPage.Name = "m_cHorzHistPage";
			this.m_cHorzHistPage.Text = "Horizontal Histogram";
			//
			// m_cVertHistPage
			//
			this.m_cVertHistPage.Name = "m_cVertHistPage";
			this.m_cVertHistPage.Text = "Vertical Histogram";
		}

		/// <summary>
		/// Rebuilds the tab strip so shown pages always follow one fixed order, whatever order they
		/// were turned on in.
		/// </summary>
		private void RefreshTabControl( )
		{
			// The count is captured before removal because TabCount drops with each RemoveAt.
			int nTabCount = TabCount;

			// Layout stays suspended across the removals and additions and is resumed on both exit
			// paths.
			SuspendLayout( );

			//Remove all the previous tabs and add fresh ones.
			for( int i = 1; i < nTabCount; i++ )
			{
				// Removing index 1 repeatedly deletes every tab after General; with four tabs the
				// loop runs for i = 1, 2, 3 and leaves only General.
				TabPages.RemoveAt( 1 );				
			}
			// Without a current instrument only General stays, and the measurement properties are
			// not read.
			if ( BsComponentManager.CurrentInstrument == null  )
			{
				ResumeLayout( );
				return;
			}
			
			BsMeasurementProperties cMeasurementProperties = BsComponentManager.CurrentMeasurementProperties;
			
			// Pages are appended in this fixed sequence, so turning on Slope and then 4 Point
			// still gives General, 4 Point Mask, Slope.
			if ( cMeasurementProperties.FourPointMeasurement.Visible == true )
				Controls.Add( m_c4PointPage );


			if ( cMeasurementProperties.SixPointMeasurement.Visible == true )
				Controls.Add( m_c6PointPage );


			if ( cMeasurementProperties.ELCursorMeasurement.Visible == true )
				Controls.Add( m_cEyeLimitCursorPage );


			if ( cMeasurementProperties.ULMaskMeasurement.Visible == true )
				Controls.Add( m_cUpperLowerMaskPage );


			if ( cMeasurementProperties.SlopeMeasurement.Visible == true )
				Controls.Add( m_cSlopePage );


			if ( cMeasurementProperties.HorzHistogramMeasurement.Visible == true )
				Controls.Add( m_cHorzHistPage );

						
			if ( cMeasurementProperties.VertHistogramMeasurement.Visible == true )
				Controls.Add( m_cVertHistPage );

			ResumeLayout( );	
		}

		#endregion		
	}
}
