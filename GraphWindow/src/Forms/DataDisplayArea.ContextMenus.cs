/*
 * Wires the graph display area's right-click menus to zoom, go-to, series, mark and cursor
 * actions, and gives other code switches to show, hide or enable those menu items. Most click
 * handlers only forward to a method of this control or of GraphWindowForm. The properties and
 * go-to dialogs are shown modally, and an OK result is applied either back through GraphWindowForm
 * or by scrolling the view. ApplyPropertiesDlgSettings rebuilds colors, graticule, scale and
 * scroll positions in a fixed order before plotting. BlockRun, UnblockRun and CanUnblockRun share
 * m_bRunBlocked and Operation, so a run block is taken or released at most once per state change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Zalrotor.LogicAnalyzer.PlugIn;
using CommLib.Enums;
using GraphWindow.Model;
using GraphWindow.Dialogs;
using Marks;

// Disable warnings for unused variables
#pragma warning disable 0168, 0219


namespace GraphWindow.Forms
{
	/// <summary>
	/// Summary description for DataDisplayArea.
	/// </summary>
	public partial class DataDisplayArea : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Switches between two complementary menu sets: true shows only the zoom, copy-bitmap and
		/// move-cursors items and hides every item listed after them; false does the reverse, so
		/// the two sets are never visible together.
		/// </summary>
		public void ContextMenuForZoom(bool p_bEnable)
		{
			bool l_bDisable = !p_bEnable;
			m_cZoomCxtMenu.Visible				= p_bEnable;
			m_cCopyBitmapCxtMenu.Visible		= p_bEnable;
			m_cMoveCursorsCxtMenu.Visible		= p_bEnable;
			m_cZoomCxtMenuItem.Visible			= l_bDisable;
			m_cHorZoomContextMenu.Visible		= l_bDisable;
			m_cVerZoomContextMenuItem.Visible	= l_bDisable;
			menuItem1.Visible					= l_bDisable;
			m_cGoToCxtMenuItem.Visible			= l_bDisable;
			menuItem54.Visible					= l_bDisable;
			m_cCutSeriesCxtMenu.Visible			= l_bDisable;
			m_cCopySeriesCxtMenu.Visible		= l_bDisable;
			m_cPasteSeriesCxtMenu.Visible		= l_bDisable;
			m_cAddSeriesCxtMenuItem.Visible		= l_bDisable;
			m_cAddMarkCxtMenuItem.Visible		= l_bDisable;
			m_cRemoveSeriesCxtMenuItem.Visible	= l_bDisable;
			menuItem55.Visible					= l_bDisable;
			m_cMoveHorCur1CxtMenuItem.Visible	= l_bDisable;
			m_cMoveHorCur2CxtMenuItem.Visible	= l_bDisable;
			m_cVerCur1CxtMenuItem.Visible		= l_bDisable;
			m_cVerCur2CxtMenuItem.Visible		= l_bDisable;
			m_cHorVerCur1CxtMenuItem.Visible	= l_bDisable;
			m_cHorVerCur2CxtMenuItem.Visible	= l_bDisable;
			m_cMoveSelectedMarkCxtMenuItem.Visible = l_bDisable;
			menuItem56.Visible					= l_bDisable;
			m_cPropertiesCxtMenuItem.Visible	= l_bDisable;
		}

		/// <summary>
		/// Sets the out value to true only when the top mark bar's active cursor is the marks
		/// manager's Cursor1; any other active cursor gives false.
		/// </summary>
		public void SaveActiveCursor(out bool l_bActiveCursor)
		{ 
			l_bActiveCursor = m_objGwMarksManager.Cursor1 == m_cTopMarkBarCtrl.GetActiveCursor();
		}

		/// <summary>
		/// Only disables these four items. EnablePasteSeriesCxtMenu below turns paste back on.
		/// </summary>
		public void EnableDisableEditMenuItems()
		{
			m_cCutSeriesCxtMenu.Enabled			= false;
			m_cCopySeriesCxtMenu.Enabled		= false;
			m_cPasteSeriesCxtMenu.Enabled		= false;
			m_cRemoveSeriesCxtMenuItem.Enabled	= false;
		}

		/// <summary>
		/// The ref parameter is only read, so the caller's variable is left unchanged.
		/// </summary>
		public void SetLoadFlag(ref bool p_bLoadFlag)
		{ 
			m_bLoadFlag = p_bLoadFlag;
		}

		/// <summary>
		/// EnableHorVerZoomInCxtMenu re-enables the first four of these items; the mark and cursor
		/// items are only disabled here.
		/// </summary>
		public void DisableContextMenuItems()
		{
			m_cZoom1To1CxtmenuItem.Enabled		 = false;
			m_cZoomAllCxtMenuItem.Enabled		 = false;
			m_cHorZoomInHereCxtMenuItem.Enabled  = false;
			m_cVerZoomInCxtMenuItem.Enabled		 = false;
			m_cAddMarkCxtMenuItem.Enabled		 = false;
			m_cMoveHorCur1CxtMenuItem.Enabled	 = false;
			m_cMoveHorCur2CxtMenuItem.Enabled	 = false;
			m_cVerCur1CxtMenuItem.Enabled		 = false;
			m_cVerCur2CxtMenuItem.Enabled		 = false;
			m_cHorVerCur1CxtMenuItem.Enabled	 = false;
			m_cHorVerCur2CxtMenuItem.Enabled	 = false;
			m_cMoveSelectedMarkCxtMenuItem.Enabled  = false;
		}

		/// <summary>
		/// The bar is recorded and the mark selected before the properties page opens; the page is
		/// given m_nSelectedMarkID rather than e.ID. ApplyMarkColors runs after the modal dialog
		/// closes, so any color change made in it is picked up.
		/// </summary>
		private void m_cBottomMarkBarCtrl_MarkDoubleClick(object sender, Marks.MarkEventHandlerArgs e)
		{
			m_nSelectedMarkBar	= Marks.MarkBarStyles.Bottom;

			SetMarkSelection(e.ID, false);
			MakeSelectedY1andY2CursorLblBold(e.ID);
			InvokeMarkPropertiesPage(m_nSelectedMarkID);
			ApplyMarkColors();
		}

		/// <summary>
		/// Same sequence as the bottom-bar handler, but it records the right mark bar as the
		/// selected bar.
		/// </summary>
		private void m_cRightMarkBarCtrl_MarkDoubleClick(object sender, Marks.MarkEventHandlerArgs e)
		{
			m_nSelectedMarkBar	= Marks.MarkBarStyles.Right;
			SetMarkSelection(e.ID, false);
			MakeSelectedY1andY2CursorLblBold(e.ID);
			InvokeMarkPropertiesPage(m_nSelectedMarkID);
			ApplyMarkColors();
		}

		/// <summary>
		/// Shows the properties dialog modally with the mark tab active. The id is copied to a
		/// local first because SetRightClickMarkId takes it by ref, which keeps the caller's
		/// argument unchanged. On OK, the control repaints and pending messages are pumped before
		/// the form applies the settings. The picture box is invalidated whether the dialog returns
		/// OK or Cancel.
		/// </summary>
		public void InvokeMarkPropertiesPage(int p_nMarkID)
		{
			GwPropertiesDlg l_objGwPropertiesDlg = new GwPropertiesDlg();
			int nMarkID;
			l_objGwPropertiesDlg.SetGwGraphWindowForm(GraphWindowForm);
			nMarkID = p_nMarkID;
			l_objGwPropertiesDlg.SetRightClickMarkId(ref nMarkID);
			l_objGwPropertiesDlg.Initialize(ref m_objGwSeriesManager,ref m_objGwProperties,ref m_objGwMarksManager,ref m_objGwHitFrequency);
			l_objGwPropertiesDlg.ActiveTabPage = 4;		// Active tab corresponds to markes page
			l_objGwPropertiesDlg.Text = l_objGwPropertiesDlg.Text + " - " + GraphWindowForm.Text;
			l_objGwPropertiesDlg.ShowDialog();
			if (l_objGwPropertiesDlg.DialogResult == DialogResult.OK)
			{
				this.Update();
				Application.DoEvents();
				GraphWindowForm.ApplyPropertiesDlgSettings(true, true);
			}
			m_cDisplayAreaPictureBox.Invalidate();

		}
		
		private void m_cZoom1To1CxtmenuItem_Click(object sender, System.EventArgs e)
		{
			InvokeZoom1To1Operation();		
		}

		private void m_cZoomAllCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			InvokeZoomAllOperation(false);		
		}

		private void m_cZoomPreviousCxtMenu_Click(object sender, System.EventArgs e)
		{
			ZoomToPreviousState();
		}

		private void m_cZoomToSelectionCxtMenu_Click(object sender, System.EventArgs e)
		{
			GraphWindowForm.InvokeZoomToSelectionOperation();
		}

		private void m_cHorZoomInHereCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			InvokeHorizontalZoomInOperation();
		}

		private void m_cHoZoomOutHereCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			InvokeHorizontalZoomOutOperation();
		}

		private void m_cHorZoomPrevCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			InvokeHorizontalPreviousZoomOperation();
		}

		private void m_cVerZoomInCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			InvokeVerticalZoomInOperation();
		}

		private void m_cVerZoomOutHereMenuItem_Click(object sender, System.EventArgs e)
		{
			InvokeVerticalZoomOutOperation();
		}

		private void m_cVerZoomPrevCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			InvokeVerticalPreviousZoomOperation();
		}

		private void m_cGoToCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			InvokeGotoDlg();
		}

		/// <summary>
		/// The selection rectangle is hidden before the dialog opens, even if the user then
		/// cancels. On OK, MarkOrSeriesSelected true means a mark was chosen; otherwise the chosen
		/// series index is used.
		/// </summary>
		public void InvokeGotoDlg()
		{
			int	l_nSelectedMarkId;
			int l_nSelectedSeriesIdx;
			l_nSelectedMarkId = -1;
			l_nSelectedSeriesIdx = -1;
			m_bRectVisible = false;
			GwGotoDlg l_objGwGotoDlg	= new GwGotoDlg();
			l_objGwGotoDlg.Initialize(ref m_objGwSeriesManager,ref m_objGwMarksManager, m_objGwSeriesManager.IsDataAvailableInSingleSeries());
			l_objGwGotoDlg.Text = l_objGwGotoDlg.Text + " - " + GraphWindowForm.Text;
			((Form)l_objGwGotoDlg).ShowDialog();
			if (DialogResult.OK == ((Form)l_objGwGotoDlg).DialogResult)
			{ 
				if (l_objGwGotoDlg.MarkOrSeriesSelected)          // If Mark is Selected
				{
					l_nSelectedMarkId	= l_objGwGotoDlg.SelectedMarkId;
					GotoMark(l_nSelectedMarkId, true);
				}
				else                                    // If Series is Selected
				{
					l_nSelectedSeriesIdx	= l_objGwGotoDlg.SelectedSeriesIndex;
					GotoSeries(l_nSelectedSeriesIdx);
				}
			}
		}
		
		/// <summary>
		/// Does nothing when the index is -1, the view is in zoom-all state, the series lookup
		/// returns null, the series is already in the current view, or its first point cannot be
		/// read. Otherwise it scrolls both axes to the first point shifted by the series offsets;
		/// for example, a first X of 100 with XaxisOffsetValue 20 scrolls horizontally to 120.
		/// Persistence is turned off and every series is marked modified before scrolling.
		/// </summary>
		private void GotoSeries(int p_nSelectedSeriesIdx)
		{
			CommLib.Enums.ErrorCode	l_eError		= ErrorCode.OK;
			GwSeries				l_objGwSeries	= null;
			bool					l_bisSeriesFound= false;
			ulong					l_nXBegin		= 0;
			ulong					l_nYBegin		= 0;

			if ((-1 != p_nSelectedSeriesIdx) && (!IsZoomAllState))
			{
				l_objGwSeries = m_objGwSeriesManager.GetSeries(p_nSelectedSeriesIdx);

				if(null != l_objGwSeries)
				{ 
					l_bisSeriesFound = l_objGwSeries.IsSeriesFoundInCurrentView();
					if (!l_bisSeriesFound)
					{
						l_eError = l_objGwSeries.GetFirstSeriesPoint(ref l_nXBegin,ref l_nYBegin);

						if (ErrorCode.OK == l_eError)  
						{ 
							GraphWindowForm.EnablePersistenceOperation(false);
							SetModifiedForAllSeries();

							HScrollToDataValue((ulong)((long)l_nXBegin + l_objGwSeries.SeriesData.XaxisOffsetValue), true, false, false);						
							VScrollToDataValue((ulong)((long)l_nYBegin + l_objGwSeries.SeriesData.YaxisOffsetValue), true, true, false);
						}
					}				
				}
			}
		}

		private void m_cCutSeriesCxtMenu_Click(object sender, System.EventArgs e)
		{
			 CutSeries();
		}

		private void m_cCopySeriesCxtMenu_Click(object sender, System.EventArgs e)
		{
			 CopySeries();
		}

		/// <summary>
		/// The undo menu item is enabled after every paste, without checking whether the paste
		/// succeeded.
		/// </summary>
		private void m_cPasteSeriesCxtMenu_Click(object sender, System.EventArgs e)
		{
			 PasteSeries();
			 GraphWindowForm.EnableUndoMenuItem();
		}

		private void m_cAddSeriesCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			GraphWindowForm.InvokeAddSeriesDlg();
			m_eSelectionType = SelectionType.Series;
		}

		/// <summary>
		/// The operation is recorded as a create, so later code reading m_nPreviousOperation treats
		/// the last action as adding a mark.
		/// </summary>
		private void m_cAddMarkCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			AddUserDefinedMark();
			m_bRectVisible = false;
			GraphWindowForm.AddMarkCxtMenu();
			m_nPreviousOperation = (int) EnumAbstractOperation.OP_CREATE;
		}

		private void m_cRemoveSeriesCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			RemoveSelectedSeries();
		}

		private void m_cMoveHorCur1CxtMenuItem_Click(object sender, System.EventArgs e)
		{
			MoveHorCur1Here();
		}

		private void m_cMoveHorCur2CxtMenuItem_Click(object sender, System.EventArgs e)
		{
			MoveHorCur2Here();
		}

		private void m_cVerCur1CxtMenuItem_Click(object sender, System.EventArgs e)
		{
			MoveVerCur1Here();
		}

		private void m_cVerCur2CxtMenuItem_Click(object sender, System.EventArgs e)
		{
			MoveVerCur2Here();
		}

		private void m_cHorVerCur1CxtMenuItem_Click(object sender, System.EventArgs e)
		{
			MoveHorVerCur1Here();
		}

		private void m_cHorVerCur2CxtMenuItem_Click(object sender, System.EventArgs e)
		{
			MoveHorVerCur2Here();
		}

		private void m_cMoveSelectedMarkCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			MoveSelectedMarkHere();
		}

		private void m_cPropertiesCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			GraphWindowForm.InvokePropertiesDlg();
		}

		private void m_cZoomCxtMenu_Click(object sender, System.EventArgs e)
		{
			GraphWindowForm.PerformZoomOperation();
		}

		private void m_cCopyBitmapCxtMenu_Click(object sender, System.EventArgs e)
		{
			InvokeCopyBitmapOperation();
		}

		/// <summary>
		/// Places the cursors with SetMarkPosition, then clears the selection rectangle and the
		/// mouse cursor and repaints.
		/// </summary>
		private void m_cMoveCursorsCxtMenu_Click(object sender, System.EventArgs e)
		{
			SetMarkPosition();
			m_bRectVisible = false;
			this.Cursor = Cursors.Default;  
			m_cDisplayAreaPictureBox.Invalidate();
		}

		public bool EnableZoomToSelectionCxtMenu
		{
			set{ m_cZoomToSelectionCxtMenu.Enabled = value; }
			get{ return m_cZoomToSelectionCxtMenu.Enabled; }
		}

		/// <summary>
		/// Set-only: one value enables or disables all four zoom items together.
		/// </summary>
		public bool EnableHorVerZoomInCxtMenu
		{
			set
			{ 
				m_cZoom1To1CxtmenuItem.Enabled	= value;
				m_cZoomAllCxtMenuItem.Enabled	= value;
				m_cHorZoomInHereCxtMenuItem.Enabled  = value;
				m_cVerZoomInCxtMenuItem.Enabled	= value;
			}
		}
		
		public bool EnableZoom1To1CxtmenuItem
		{ 
			set	{ m_cZoom1To1CxtmenuItem.Enabled	= value; }
		}

		public bool EnableVerZoomInCxtMenuItem
		{ 
			set{ m_cVerZoomInCxtMenuItem.Enabled = value; }
		}

		public bool EnableVerZoomOutHereMenuItem
		{ 
			set{ m_cVerZoomOutHereMenuItem.Enabled = value; }
		}

		public bool EnableHorZoomInHereCxtMenuItem
		{
			set{ m_cHorZoomInHereCxtMenuItem.Enabled = value; }
		}

		public bool EnableHoZoomOutHereCxtMenuItem
		{
			set{ m_cHoZoomOutHereCxtMenuItem.Enabled = value; }
		}

		public bool EnablePasteSeriesCxtMenu
		{
			set{ m_cPasteSeriesCxtMenu.Enabled = value; }
		}

		public bool EnablePasteMarkCxtMenuItem
		{
			set{ m_cPasteMarkCxtMenuItem.Enabled = value; }
		}

		public bool EnableHorZoomPrevCxtMenuItem
		{
			set{ m_cHorZoomPrevCxtMenuItem.Enabled = value; }
		}

		/// <summary>
		/// This method just applies the properties to the display area.
		/// currently it will apply the Datum point values set in the Properties dlg to 
		/// display area. It also invokes the plotting if bModified flag is set to true.
		/// </summary>
		/// <param name="p_bModified">True - to invalidate the view port.</param>
		public void ApplyPropertiesDlgSettings(bool p_bModified, bool p_bUserSettings)
		{
				UpdateBackgroundColor();
				DrawGraticuleBitmap();
				ApplyAxisReadoutColor();

				// When no series holds data, only the colors, graticule and final repaint are
				// applied.
				if(m_objGwSeriesManager.IsDataAvailableInSingleSeries())
				{
					IsZoomAllState	= false;
					SetSignedDecimalForAxis();						
					ApplyMarkColors();
					

					if(p_bModified)
					{
						// Scroll-bar data, scale and normalization are recomputed before scrolling
						// to the axis minimums, so the scroll targets use the new ranges. Mark
						// ranges are updated after both scrolls.
						SetDataForScrollBars();
						CalculateScale();
						
						m_objGwSeriesManager.CalculateNormalizationFactorForSeries();
						HScrollToDataValue (m_objGwProperties.XaxisMinValue, false, false, p_bUserSettings);
						VScrollToDataValue (m_objGwProperties.YaxisMinValue,false, false, p_bUserSettings);
						SetMarkRanges();
					
						if (0 < m_objGwSeriesManager.GetSeriesCount())
							m_cDisplayAreaPictureBox.Invalidate();
						
						InvokePlotting();
					}
				} 
				m_cDisplayAreaPictureBox.Invalidate();
		}
		
		private void ApplyAxisReadoutColor()
		{ 
			m_objAxisReadoutBrush = new SolidBrush(m_objGwProperties.AxisReadOutColor); 
			m_objAxisTickPen = new Pen (m_objGwProperties.AxisReadOutColor, 1);
		}

		/// <summary>
		/// IsDraggingStatus stays true only while the model is given the zoom coordinates and the
		/// mark ranges are recomputed. InvokeZoomToSelectionOperation below sends the same
		/// coordinates without these extra steps.
		/// </summary>
		public void PerformZoomOperation()
		{ 
			IsDraggingStatus = true;
			SendZoomCoordindatesToModel(m_nZoomX1, m_nZoomY1, m_nZoomX2, m_nZoomY2);
			SetMarkRanges();
			IsDraggingStatus = false;
			m_bRectVisible = false;
			this.Cursor = Cursors.Default;
		}

		public void InvokeZoomToSelectionOperation()
		{
			SendZoomCoordindatesToModel(m_nZoomX1, m_nZoomY1, m_nZoomX2, m_nZoomY2);
		}

		private void m_cGoToMarkCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			GotoMark(m_nSelectedMarkID, false);
		}

		private void m_cCutMarkCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			CutMark();
		}

		private void m_cCopyMarkCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			CopyMark();
		}
		
		private void m_cPasteMarkCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			PasteMark();
			m_nPreviousOperation = (int)OperationEvent.Paste;  
			GraphWindowForm.EnableUndoMenuItem();
		}

		private void m_cDeleteMarkCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			DeleteMark(m_nSelectedMarkID);
			GraphWindowForm.EnableUndoMenuItem();
			m_nPreviousOperation = (int)OperationEvent.Delete;
		}

		private void m_cSendToBackCxtMenuItem_Click(object sender, System.EventArgs e)
		{
			SendMarkToBack();
		}

		private void m_cMarkPropertiesCxtmenuItem_Click(object sender, System.EventArgs e)
		{
			InvokeMarkPropertiesPage(m_nSelectedMarkID);
		}

		public double GetNoOfXDivisions() 
		{
			// Picture box width divided by pixels per division; for example, 800 pixels at 100
			// pixels per division gives 8.
			double dNoOfXDivisions = DisplayAreaPictureBoxWidth / m_objGwProperties.PixelPerDivision;
			return dNoOfXDivisions;
		}

		public double GetNoOfYDivisions() 
		{
			double dNoOfYDivisions = DisplayAreaPictureBoxHeight / m_objGwProperties.PixelPerDivision;
			return dNoOfYDivisions;
		}
		
		/// <summary>
		/// The m_bRunBlocked guard makes repeated calls block only once. Setting Operation to
		/// PlotInitializing first makes CanUnblockRun return false until Operation changes. The
		/// plug-in's RegisterToSystemIdleForUnblockRun is called after the block is recorded.
		/// </summary>
		private void BlockRun()
		{
			if(!m_bRunBlocked)
			{ 
				Operation = OperationType.PlotInitializing;
				GraphWindow.Model.HelpTopic.PluginSupport.BlockRun(GraphWindowForm.GraphPluGinRef);
				m_bRunBlocked = true;
				GraphWindowForm.GraphPluGinRef.RegisterToSystemIdleForUnblockRun();

				System.Diagnostics.Trace.WriteLine("Run Blocked" );

				
			}
		}

		/// <summary>
		/// Releases the block only if BlockRun set it, and clears the flag so the next BlockRun can
		/// block again.
		/// </summary>
		public void UnblockRun()
		{
			if(m_bRunBlocked)
			{ 
				GraphWindow.Model.HelpTopic.PluginSupport.UnblockRun(GraphWindowForm.GraphPluGinRef);
				m_bRunBlocked = false;

				System.Diagnostics.Trace.WriteLine("Run Unblocked" );
			}
		}

		public bool CanUnblockRun()
		{
			bool l_bStatus = true;
			// A null thread counts as not alive.
			bool IsMinMaxThreadAlive = null != m_objMinMaxThread && l_bStatus == m_objMinMaxThread.IsAlive;
			bool IsPlotThreadAlive = null != m_objPlotThread && l_bStatus == m_objPlotThread.IsAlive;
			bool bIsOperationPlotting = GraphWindow.Forms.OperationType.ProcessDataForPlot == Operation ||
										GraphWindow.Forms.OperationType.Plot == Operation ||
										GraphWindow.Forms.OperationType.PlotInitializing == Operation;

			// True only when neither worker thread is alive and Operation is not
			// ProcessDataForPlot, Plot or PlotInitializing.
			return !IsMinMaxThreadAlive && !IsPlotThreadAlive && !(1 == Convert.ToInt32(bIsOperationPlotting));
		}

		/// <summary>
		/// Static, so one value is shared by every DataDisplayArea instance.
		/// </summary>
		static int m_nXScanPos = 0;
		static int m_nYScanPos = 0;
	}
}
