/*
 * Supports the graph display control with cut, copy and paste of series and marks, undo and redo
 * of those edits, the zoom history and cursor placement from a timestamp. Series edits go through
 * the series manager. CopySeries fills a temporary list of cloned series and a list of their
 * titles, and PasteSeries, RestoreCutSeries, RedoCutSeries and UndoPasteSeriesOperation later read
 * these. Undo and redo both go through InvokeUndoRedoOperation, which reads m_nPreviousOperation
 * and the current selection type (mark or series), calls the matching restore or redo helper, and
 * then stores the operation that reverses it. Zoom All and 1:1 zoom save the current scroll and
 * axis scale to the previous-zoom list before changing them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Diagnostics;

using CommLib.Enums;
using Marks;
using GraphWindow.Model;
using Zalrotor.LogicAnalyzer.Common;

namespace GraphWindow.Forms
{
	public partial class DataDisplayArea : System.Windows.Forms.UserControl
	{
		#region Local Methods
        /// <summary>
        /// This method is to center the graph area when the Mark Bar
        /// Control is shown and hided.
        /// </summary>
        public void AdjustGraphArea()
        {
            // Lays the picture box out in the gap between the mark bars and the scroll bars, then
            // sizes the scroll bars and side mark bars to match; layout is suspended so these
            // dependent changes are applied together. For example, if the left mark bar ends at x
            // = 40 and the vertical scroll bar starts at x = 640, the plot is 600 wide.
            SuspendLayout();

            Point ptLoc = new Point(0, 0);
            Size szSize = new Size(0, 0);
            ptLoc.X = m_cLeftMarkBarCtrl.Right;
            ptLoc.Y = m_cTopMarkBarCtrl.Bottom;
            // Width and height are taken from where the neighbouring controls sit now, so the
            // scroll bars and mark bars must already be placed before this method runs.
            szSize.Width = m_cVerticalScrollBar.Left - m_cLeftMarkBarCtrl.Right;
            szSize.Height = m_cHorizontalScrollBar.Top - m_cTopMarkBarCtrl.Bottom;
            m_cDisplayAreaPictureBox.Location = ptLoc;
            m_cDisplayAreaPictureBox.Size = szSize;
            m_cVerticalScrollBar.Height = m_cDisplayAreaPictureBox.Height;
            m_cHorizontalScrollBar.Width = m_cDisplayAreaPictureBox.Width;
            // Each side mark bar spans the plot height plus the horizontal scroll bar, less one;
            // for a 400-high plot and a 17-high scroll bar that is 416.
            m_cRightMarkBarCtrl.Height = (m_cVerticalScrollBar.Height +
                m_cHorizontalScrollBar.Height) - 1;
            m_cLeftMarkBarCtrl.Height = (m_cVerticalScrollBar.Height + 
                m_cHorizontalScrollBar.Height) - 1;

            ResumeLayout();
        }

        /// <summary>
        /// This method updates the Bit map availabiity flags.
        /// </summary>
        private void UpdateSeriesFormat()
        {
            // Only ever turns availability flags on and never clears them; a series type not
            // listed here leaves both flags unchanged.
            switch (m_objCurrentSeriesFormat.SeriesType)
            {
                // Points-only styles need just the data-point bitmap, while the line styles
                // without points need just the series bitmap.
                case GwSeriesFormat.SeriesTypeStyle.DataPointsOnly:
                    m_objCurrentSeriesFormat.DataPtBitmapAvailable = true;
                    break;

                case GwSeriesFormat.SeriesTypeStyle.StraightLineWithDataPoints:
                    m_objCurrentSeriesFormat.SeriesBitmapAvailable = true;
                    m_objCurrentSeriesFormat.DataPtBitmapAvailable = true;
                    break;

                case GwSeriesFormat.SeriesTypeStyle.StraightLIneWithOutDataPoints:
                    m_objCurrentSeriesFormat.SeriesBitmapAvailable = true;
                    break;

                case GwSeriesFormat.SeriesTypeStyle.CurvedLinesWithDataPoints:
                    m_objCurrentSeriesFormat.SeriesBitmapAvailable = true;
                    m_objCurrentSeriesFormat.DataPtBitmapAvailable = true;
                    break;

                case GwSeriesFormat.SeriesTypeStyle.CurvedLinesWithoutDataPoints:
                    m_objCurrentSeriesFormat.SeriesBitmapAvailable = true;
                    break;
            }
        }
	
        /// <summary>
        /// This method copies all the selected series into a list.And add them
        /// into another list which is used for re-do operation. And deletes 
        /// the selected Series from the list of series.
        /// </summary>
        public void CutSeries()
        {
            // Copies first, because CopySeries clears m_bFirstPasteInSeries whenever a series is
            // selected; setting the flag afterwards lets the next paste keep the original titles.
            CopySeries();
            m_bFirstPasteInSeries = true;
            // The cut series are taken out of the manager only after they have been cloned into
            // the temporary list, so the clones survive the removal.
            RemoveSelectedSeries();
            GraphWindowForm.DisableSeriesControls();
            GraphWindowForm.EnableUndoMenuItem();
            // Recording OP_CUT makes the next undo call RestoreCutSeries or RestoreCutMark,
            // depending on the selection type.
            m_nPreviousOperation = (int) EnumAbstractOperation.OP_CUT;
        }

        /// <summary>
        /// This method copies the selected series .
        /// </summary>
        public void CopySeries()
        {
            GwSeries objGwSeries = null;

            GwSeries objNewGwSeries = null;

            //Clears the TempList.
            m_objTempGwSeriesList.Clear();

            // Both lists are rebuilt from scratch, so a copy replaces the earlier clipboard rather
            // than adding to it; if nothing is selected both lists end up empty.
            m_aRedoCutSeriesNameList.Clear();

            int nSeriesCount = m_objGwSeriesManager.GetSeriesCount();
            for(int nSeriesCounter = 0; 
                nSeriesCounter < nSeriesCount; nSeriesCounter++)
            {
                // Walks the series in manager order, so the temporary list keeps that order. Each
                // selected series contributes one clone and one title.
                objGwSeries = m_objGwSeriesManager.GetSeries(nSeriesCounter);
                if(objGwSeries.IsSelected)
                {
                    if(null != m_aRedoCutSeriesNameList)
                    {
                        m_aRedoCutSeriesNameList.Add(
                            objGwSeries.SeriesData.SeriesTitle); 
                    }				

                    // When several series are selected, this ends up holding the title of the last
                    // one.
                    m_sCopiedSeriesName = objGwSeries.SeriesData.SeriesTitle;

                    //Create a new instance of GwSeries.
                    objNewGwSeries = new GwSeries();
                    // The clone is numbered from its position in the manager (index plus one) and
                    // then takes its content from the source through Copy, so later changes to the
                    // original do not reach the clipboard copy.
                    objNewGwSeries.Initialize(objGwSeries.SeriesData.SeriesTitle, nSeriesCounter + 1);
                    objNewGwSeries.Copy(ref objGwSeries);

                    //Adds the Copied GwSeries to the Temp list.							
                    m_objTempGwSeriesList.Add(objNewGwSeries);

                    m_cRemoveSeriesCxtMenuItem.Enabled = true;
                    GraphWindowForm.EnableRemoveSeriesMenuItem = true;

                    // A plain copy clears the first-paste flag, so pasting after a copy gives the
                    // pasted series numbered titles rather than duplicates of the originals.
                    m_bFirstPasteInSeries = false;
                }
            }
            GraphWindowForm.EnablePasteSeries();
        }

        /// <summary>
        /// This method pastes the previously copied series on to the same
        /// form or other.
        /// </summary>
        public void PasteSeries()
        {
            // The number suffix is shared by all series in one paste and is never reset between
            // them. For example, if A1 already exists, pasting A and then B gives A2, and B starts
            // its search at 2.
            int nSeqCount = 1;			

            string szterm = "";
            int nCount = m_objTempGwSeriesList.Count;
            GwSeriesData objGwSeriesData = null;
            for(int nCounter = 0; nCounter < nCount; nCounter++)
            {
                // Each clipboard entry is cloned again before it is added, so the temporary list
                // stays unchanged and the same clipboard can be pasted more than once.
                GwSeries objTempGwSeries = (GwSeries) m_objTempGwSeriesList[nCounter];						
                GwSeries objNewGwSeries = new GwSeries();

                objNewGwSeries.Initialize(objTempGwSeries.SeriesData.SeriesTitle, nCounter + 1);
                objNewGwSeries.Copy(ref objTempGwSeries);

                // The series is added first and renamed afterwards through the data object taken
                // from it. While the suffix search runs, the new series still holds its bare title
                // and does not match the numbered name being tested.
                objNewGwSeries.GetSeriesData(ref objGwSeriesData);
                m_objGwSeriesManager.AddSeries(ref objNewGwSeries);	
                //If First Paste in the session is performed then it keeps the original name otherwise
                //a count is appended to it.
                if(m_bFirstPasteInSeries)
                {
                    objGwSeriesData.SeriesTitle = objTempGwSeries.SeriesData.SeriesTitle;
                    // When several series are pasted after a cut, the flag stays set through the
                    // whole loop, so every series keeps its original title. It is cleared with the
                    // last series, so the next paste gets a suffix.
                    if(nCounter < nCount - 1)
                    {
                        m_bFirstPasteInSeries = true;
                    }
                    else
                    {
                        m_bFirstPasteInSeries = false;
                    }
                }
                else
                {
                    // Tries title plus suffix and raises the suffix until the manager has no
                    // series with that name. For example, title Ch with Ch1 and Ch2 present gives
                    // Ch3.
                    szterm = objGwSeriesData.SeriesTitle + nSeqCount;					

                    while(m_objGwSeriesManager.IsSeriesPresent(szterm))
                    {
                        nSeqCount++;
                        szterm = objGwSeriesData.SeriesTitle + nSeqCount;					

                    }
                    objGwSeriesData.SeriesTitle = szterm;
                }

                GraphWindowForm.EnableRemoveSeriesMenuItem = false;
                m_cRemoveSeriesCxtMenuItem.Enabled = false;
            }
            // The plot data, legend and permanent marks are refreshed once, after every series has
            // been added.
            ProcessTLAData();
            GraphWindowForm.UpdateLegendPanel();
            UpdatePermanentMarks();
            // Recording OP_PASTE makes the next undo call UndoPasteSeriesOperation, which removes
            // as many trailing series as the clipboard holds.
            m_nPreviousOperation = (int) EnumAbstractOperation.OP_PASTE; 
            GraphWindowForm.EnableUndoMenuItem();
        }

        /// <summary>
        /// This method performs the Previous Zoom Operation
        /// </summary>
        public void InvokeVerticalPreviousZoomOperation()
        {
            // Vertical previous-zoom uses the same shared history as the horizontal one and then
            // refreshes the vertical zoom controls as well.
            ZoomToPreviousState();
            GraphWindowForm.EnableDisableVerticalZoomControls();
        }

        /// <summary>
        /// This method performs Addition and Removal of Series one after another until the current 
        /// state comes to the required state.
        /// </summary>
        public void AddRemoveSeriesList()
        {
            //For Storing the Before Add Series N List.
            ArrayList tempBeforeAddSeriesList  = new ArrayList();

            //OriginalBeforeAddList
            ArrayList originalBeforeAddList = GraphWindowForm.BeforeAddSeriesList;

            //OriginalList
            ArrayList originalList = m_objGwSeriesManager.GetSeriesList();

            //Backing up all the Series of the series manager.
            for(int nNewSeriesManagerloopCntr = 0; nNewSeriesManagerloopCntr < m_objGwSeriesManager.GetSeriesCount(); 
                nNewSeriesManagerloopCntr++)
            {
                GwSeries objNewSeriesManagerGwSeries = null;
                objNewSeriesManagerGwSeries = m_objGwSeriesManager.GetSeries(nNewSeriesManagerloopCntr);
                GwSeries newGwSeries = new GwSeries();

                newGwSeries.Initialize(objNewSeriesManagerGwSeries.SeriesData.SeriesTitle, 1);
                newGwSeries.Copy(ref objNewSeriesManagerGwSeries);	

                tempBeforeAddSeriesList.Add(newGwSeries);
            }

            //Remove and Add the Series Accordingly.
            for(int removeSeriesLoopCntr = 0; removeSeriesLoopCntr < m_objGwSeriesManager.GetSeriesCount(); 
                removeSeriesLoopCntr++)
            {
                GwSeries objSeriesManagerGwSeries = null;				
                objSeriesManagerGwSeries = m_objGwSeriesManager.GetSeries(removeSeriesLoopCntr);
                if(!IsSeriesExists(ref objSeriesManagerGwSeries, ref originalBeforeAddList))
                {
                    m_objGwSeriesManager.DeleteSeries(ref objSeriesManagerGwSeries);
                    removeSeriesLoopCntr--;
                }
            }

            // This adds the stored series objects themselves, not clones, and then the stored list
            // is cleared and replaced by the snapshot.
            for(int addSeriesLoopCntr = 0; addSeriesLoopCntr < originalBeforeAddList.Count; addSeriesLoopCntr++)
            {
                GwSeries objSeriesManagerGwSeries = null;
                objSeriesManagerGwSeries = (GwSeries) originalBeforeAddList[addSeriesLoopCntr];
                if(!IsSeriesExists(ref objSeriesManagerGwSeries, ref originalList))
                {	
                    m_objGwSeriesManager.AddSeries(ref objSeriesManagerGwSeries);
                }
            }

            originalBeforeAddList.Clear();
            GraphWindowForm.BeforeAddSeriesList = tempBeforeAddSeriesList;
            ProcessTLAData();
        }

        /// <summary>
        /// This Method Determines whether the Rhs Series is exists in 
        /// Lhs Series or not.
        /// </summary>
        /// <param name="p_objGwSeries">GwSeries Parameter to find out in Series List</param>
        /// <param name="p_objSeriesList">Series List.</param>
        /// <returns>Returns true or false depends upon series exists or not.</returns>
        public bool IsSeriesExists(ref GwSeries p_objGwSeries, ref ArrayList p_objSeriesList)
        {
            // Compares titles with string equality and stops at the first match; an empty list
            // always gives false. Two series with the same title count as the same series here.
            bool bRetValue = false;
            for(int loopCntr = 0; loopCntr < p_objSeriesList.Count; loopCntr++)
            {
                if(p_objGwSeries.SeriesData.SeriesTitle == ((GwSeries) p_objSeriesList[loopCntr]).SeriesData.SeriesTitle)
                {
                    bRetValue = true;
                    break;
                }
            }
            return bRetValue;
        }

        /// <summary>
        /// This method restores the Add / Removal of Series to the State 
        /// Performed By User Currently.
        /// </summary>
        public void RestoreAddRemoveList()
        {
            // Does the same reconciliation as AddRemoveSeriesList, but the new stored list holds
            // only what changed: clones of the series that were removed and the series that were
            // added.
            ArrayList backupeSearchedStateList = new ArrayList();
            ArrayList existingSearchedList = GraphWindowForm.BeforeAddSeriesList;

            //The in existing list new operation will be done so to maintain undo.
            ArrayList currenctManagerList =	m_objGwSeriesManager.GetSeriesList();

            #region Removal Of Series From Manager To Equate It With The Searched List
            for(int removeSeriesLoopCntr = 0; removeSeriesLoopCntr < m_objGwSeriesManager.GetSeriesCount(); removeSeriesLoopCntr++)
            {
                GwSeries objSeriesManagerGwSeries = null;
                objSeriesManagerGwSeries = m_objGwSeriesManager.GetSeries(removeSeriesLoopCntr);
                //If the series is not exists then remove it from the manager.
                if(!IsSeriesExists(ref objSeriesManagerGwSeries, ref existingSearchedList))
                {
                    GwSeries newSeries = new GwSeries();
                    newSeries.Initialize(objSeriesManagerGwSeries.SeriesData.SeriesTitle, 1);
                    newSeries.Copy(ref objSeriesManagerGwSeries);			
                    backupeSearchedStateList.Add(newSeries);		
					
                    // Steps the index back after a delete, because the next series moves into the
                    // current slot.
                    m_objGwSeriesManager.DeleteSeries(ref objSeriesManagerGwSeries);
                    removeSeriesLoopCntr--;
                }					
            }
            #endregion

            #region Addition Of Series From Manager To Equate It With The Searched List
            // The counter reuses the removal loop's name but walks the stored list, adding each
            // stored series whose title is missing from the manager.
            for(int removeSeriesLoopCntr = 0; removeSeriesLoopCntr < existingSearchedList.Count; removeSeriesLoopCntr++)
            {
                GwSeries objSeriesManagerGwSeries = null;
                objSeriesManagerGwSeries =	(GwSeries) existingSearchedList[removeSeriesLoopCntr];
                //If the series is not in the manager then Add it in the manager.
                if(!IsSeriesExists(ref objSeriesManagerGwSeries, ref currenctManagerList))
                {
                    m_objGwSeriesManager.AddSeries(ref objSeriesManagerGwSeries);
                    backupeSearchedStateList.Add(objSeriesManagerGwSeries);
                }					
            }
            #endregion

            // The stored list is cleared before it is replaced, so nothing else that still refers
            // to it keeps the old contents.
            existingSearchedList.Clear();
            GraphWindowForm.BeforeAddSeriesList = backupeSearchedStateList;
            ProcessTLAData();

            GraphWindowForm.UpdateLegendPanel();
        }

        /// <summary>
        /// Invokes the appropriate Undo and Redo operation.
        /// </summary>
        public void InvokeUndoRedoOperation()
        {
            // Acts as a state machine: each branch reverses the recorded operation and then stores
            // the operation that reverses that step. Paste goes to Undo, Undo to Restore, Restore
            // back to Undo, Restore All and Redo All alternate, and Redo Cut goes back to Cut.
            m_bIsUndoRedoOperationPerformed = true;
            // OP_CREATE leaves m_nPreviousOperation unchanged here, so repeating the undo repeats
            // the same action. For series that action is a swap with the stored list, so repeated
            // undos toggle.
            if (m_nPreviousOperation == (int) EnumAbstractOperation.OP_CREATE)
            {
                if (SelectionType.Mark == m_eSelectionType)
                {
                    DeleteMark(m_objGwMarksManager.CurrentAddedMarkID);
                }
                else if (SelectionType.Series == m_eSelectionType)
                {
                    AddRemoveSeriesList();
                    GraphWindowForm.DisableSeriesControls();
                }
            }
            else if (m_nPreviousOperation == (int) EnumAbstractOperation.OP_CUT)
            {
                // This branch does not set the next operation itself; RestoreCutMark and
                // RestoreCutSeries set OP_REDO_CUT. If the selection type is neither mark nor
                // series, the state stays OP_CUT.
                if (SelectionType.Mark == m_eSelectionType)
                {
                    RestoreCutMark();
                }
                else if (SelectionType.Series == m_eSelectionType)
                {
                    RestoreCutSeries();
                }
            }
            else if (m_nPreviousOperation == (int) EnumAbstractOperation.OP_PASTE)
            {
                if (SelectionType.Mark == m_eSelectionType)
                {
                    //If a mark is just created and then it is pasted then undo will delete the paste Op.
                    DeleteMark(m_objGwMarksManager.CurrentAddedMarkID);
                }
                else if (SelectionType.Series == m_eSelectionType)
                {
                    UndoPasteSeriesOperation();
                    GraphWindowForm.DisableSeriesControls();
                }

                // For a series paste this is set after UndoPasteSeriesOperation, so the following
                // step runs RestoreDeletedSeries on whatever the removal backed up.
                m_nPreviousOperation = (int) EnumAbstractOperation.OP_UNDO;
            }
            else if (m_nPreviousOperation == (int) EnumAbstractOperation.OP_UNDO)
            {
                if (SelectionType.Mark == m_eSelectionType)
                {
                    RestoreDeletedMark();
                }
                else if (SelectionType.Series == m_eSelectionType)
                {
                    RestoreDeletedSeries();
                }

                m_nPreviousOperation = (int) EnumAbstractOperation.OP_RESTORE;
            }
            else if (m_nPreviousOperation == (int) EnumAbstractOperation.OP_RESTORE_ALL)
            {
                if (SelectionType.Mark == m_eSelectionType)
                {
                    RestoreAllDeletedMarks();
                }
                else if (SelectionType.Series == m_eSelectionType)
                {
                    RestoreAllDeletedSeries();
                }

                m_nPreviousOperation = (int) EnumAbstractOperation.OP_REDO_ALL;
            }
            else if (m_nPreviousOperation == (int) EnumAbstractOperation.OP_RESTORE)
            {
                if (SelectionType.Mark == m_eSelectionType)
                {
                    RedoDeleteMark();
                }
                else if (SelectionType.Series == m_eSelectionType)
                {
                    RedoDeleteSeries();
                }

                m_nPreviousOperation = (int) EnumAbstractOperation.OP_UNDO;
            }
            else if (m_nPreviousOperation == (int) EnumAbstractOperation.OP_REDO_ALL)
            {
                if (SelectionType.Mark == m_eSelectionType)
                {
                    RedoDeleteAllMarks();
                }
                else if(SelectionType.Series == m_eSelectionType)
                {
                    RedoDeleteAllSeries();
                }

                m_nPreviousOperation = (int) EnumAbstractOperation.OP_RESTORE_ALL;
            }
            else if (m_nPreviousOperation == (int) EnumAbstractOperation.OP_REDO_CUT)
            {
                if (SelectionType.Mark == m_eSelectionType)
                {
                    RedoCutMark();
                }
                else if (SelectionType.Series == m_eSelectionType)
                {
                    RedoCutSeries();
                }

                m_nPreviousOperation = (int) EnumAbstractOperation.OP_CUT;
            }
	
            // The plot and legend are refreshed once for every branch, including when no branch
            // matched.
            m_cDisplayAreaPictureBox.Invalidate();
            GraphWindowForm.UpdateLegendPanel();
        }

        /// <summary>
        /// Cuts the highlighted mark.
        /// </summary>
        public void CutMark()
        {
            // The cut is skipped entirely, with no copy, delete or state change, when the series
            // manager reports no data in a single series.
            bool bReturn = m_objGwSeriesManager.IsDataAvailableInSingleSeries();
            if(false == bReturn)
            {
                return;
            }
            CopyMark();
            // As with series, the first-paste flag is set after the copy, and the mark deleted is
            // the manager's current added mark.
            m_bFirstPaste = true;
            DeleteMark(m_objGwMarksManager.CurrentAddedMarkID);
            GraphWindowForm.EnableUndoMenuItem();
            m_nPreviousOperation = (int) EnumAbstractOperation.OP_CUT; 
        }

        /// <summary>
        /// Restores All the Deleted Marks.
        /// </summary>
        private void RestoreAllDeletedMarks()
        {
            // Re-creates every backed-up deleted mark of the plain mark type on both bars and in
            // the manager; marks of other types are skipped. The loop bound is read again on each
            // pass.
            int nCounter = 0;
            int nRetValue = 0;
            for (nCounter = 0; nCounter < m_objGwMarksManager.GetDeletedMarkCount(); nCounter++)
            {
                GwMark newMark = m_objGwMarksManager.GetDeletedMark(nCounter);
                MarkTypes type = newMark.Type;
                if(Marks.MarkTypes.Mark == type)
                {
                    nRetValue = m_cTopMarkBarCtrl.AddMark(newMark.MarkName, MarkTypes.Mark, newMark.MarkXpos, newMark.MarkColor, newMark.ShowHairLine);
                    // The left bar's returned ID overwrites the top bar's, so the manager records
                    // the mark under the ID from the left bar.
                    nRetValue = m_cLeftMarkBarCtrl.AddMark(newMark.MarkName, MarkTypes.Mark, newMark.MarkYpos, newMark.MarkColor, newMark.ShowHairLine);
                    m_objGwMarksManager.CreateUserDefinedMark(newMark.MarkName, newMark.MarkColor, nRetValue, 
                        newMark.MarkXpos, newMark.MarkYpos, newMark.ShowHairLine);
                    m_cDisplayAreaPictureBox.Invalidate();
                    m_cTopMarkBarCtrl.Invalidate();
                    m_cLeftMarkBarCtrl.Invalidate();
                    GraphWindowForm.EnableDelAllMarksMenuItem = true;
                    m_eSelectionType = SelectionType.Mark;
                }
            }
        }

        /// <summary>
        /// Restores Last Deleted Mark.
        /// </summary>
        private void RestoreDeletedMark()
        {
            // Like RestoreAllDeletedMarks, but the count is read once up front, and each restored
            // mark is backed up again under its new ID so the following redo can delete it.
            int nCounter = 0;
            int nRetValue = 0;
            int size = 0;			
            size = m_objGwMarksManager.GetDeletedMarkCount();
            for (nCounter = 0; nCounter < size; nCounter++)
            {
                GwMark newMark = m_objGwMarksManager.GetDeletedMark(nCounter);
                MarkTypes type = newMark.Type;
                if(Marks.MarkTypes.Mark == type)
                {
                    nRetValue = m_cTopMarkBarCtrl.AddMark(newMark.MarkName, MarkTypes.Mark, newMark.MarkXpos, newMark.MarkColor, newMark.ShowHairLine);
                    nRetValue = m_cLeftMarkBarCtrl.AddMark(newMark.MarkName, MarkTypes.Mark, newMark.MarkYpos, newMark.MarkColor, newMark.ShowHairLine);
                    m_objGwMarksManager.CreateUserDefinedMark(newMark.MarkName, newMark.MarkColor, nRetValue,
                        newMark.MarkXpos, newMark.MarkYpos, newMark.ShowHairLine);
                    m_cDisplayAreaPictureBox.Invalidate();					
                    GraphWindowForm.EnableDelAllMarksMenuItem = true;
                    // Records the ID just returned by the left bar, which is the one the manager
                    // was given.
                    m_objGwMarksManager.BackUpDeletedMark(nRetValue);	
                    m_eSelectionType = SelectionType.Mark;
                }
            }
        }

        /// <summary>
        /// Deletes Last Deleted Mark. Used for Redo Operation.
        /// </summary>
        private void RedoDeleteMark()
        {
            // Deletes every backed-up mark from both bars and the manager. Each mark is first
            // backed up again by ID so that a later undo can bring it back.
            int nCounter = 0;
            int nNbrMarks = 0;
            GwMark newMark = null;
            nNbrMarks = m_objGwMarksManager.GetDeletedMarkCount();
            for(nCounter = 0; nCounter < nNbrMarks; nCounter++)
            {
                newMark = m_objGwMarksManager.GetDeletedMark(nCounter);					
                m_objGwMarksManager.BackUpDeletedMark(newMark.MarkId);	
                m_cLeftMarkBarCtrl.DeleteMark(newMark.MarkId);
                m_cTopMarkBarCtrl.DeleteMark(newMark.MarkId);
                m_objGwMarksManager.DeleteMark(newMark.MarkId);
                m_eSelectionType = SelectionType.Mark;
            }
            m_cDisplayAreaPictureBox.Invalidate();
        }

        /// <summary>
        /// Deletes All Marks. Used for Redo Operation.
        /// </summary>
        private void RedoDeleteAllMarks()
        {
            // The bars are cleared first, and the manager's marks are backed up before the manager
            // deletes them, so the backup still holds them.
            m_cLeftMarkBarCtrl.DeleteAllUserMarks();
            m_cTopMarkBarCtrl.DeleteAllUserMarks();
            m_objGwMarksManager.BackUpAllDeletedMarks();
            m_objGwMarksManager.DeleteAllUserMarks();
            GraphWindowForm.EnableUndoMenuItem();
            m_eSelectionType = SelectionType.Mark;
            m_cDisplayAreaPictureBox.Invalidate();			
        }

        /// <summary>
        /// Restores Cut Mark. Used for Undo Operation.
        /// </summary>
        private void RestoreCutMark()
        {
            // Re-creates the cut mark at its saved X and Y positions under the name Mark followed
            // by the first free ID from the manager, using the copied colour and hairline setting.
            int nRetValue = 0;
            string key = "Mark ";
            int nTempMarkID = 0;
            m_objGwMarksManager.GetEmptyMark(ref nTempMarkID);

            key = "Mark " + nTempMarkID;
            nRetValue = m_cLeftMarkBarCtrl.AddMark(key, MarkTypes.Mark, m_nCutMarkYPosition, m_nCopiedMarkColor, m_bCopiedMarkShowHairline);
            // Only the top bar's result is kept and tested against -1; the manager entry is
            // created only when that add succeeded.
            nRetValue = m_cTopMarkBarCtrl.AddMark(key, MarkTypes.Mark, m_nCutMarkXPosition, m_nCopiedMarkColor, m_bCopiedMarkShowHairline);

            if(-1 != nRetValue)
            {
                ulong nXpos = 0;
                ulong nYpos = 0;
                // Positions are read back from the bars rather than taken from the saved values,
                // so the manager stores whatever the bars actually hold.
                m_cTopMarkBarCtrl.GetMarkDataValue(nRetValue, ref nXpos);
                m_cLeftMarkBarCtrl.GetMarkDataValue(nRetValue, ref nYpos);
                m_objGwMarksManager.CreateUserDefinedMark(key, m_nCopiedMarkColor, nRetValue, nXpos, nYpos, m_bCopiedMarkShowHairline);
            }

            SetMarkSelection(nRetValue, true);

            // The new ID is saved so RedoCutMark can cut the same mark again.
            m_nRedoCutMarkID = nRetValue;
            GotoMark(nRetValue, false);
            m_eSelectionType = SelectionType.Mark;
            m_cDisplayAreaPictureBox.Invalidate();
            // Set last, so that a later undo runs RedoCutMark.
            m_nPreviousOperation = (int) EnumAbstractOperation.OP_REDO_CUT;
        }

        /// <summary>
        /// Undoes Last Pasted Mark. used for Redo Operation.
        /// </summary>
        private void RedoCutMark()
        {
            // Points the selection at the mark that RestoreCutMark re-created, then copies and
            // deletes it just as CutMark does.
            m_nSelectedMarkID = m_nRedoCutMarkID;
            CopyMark();
            DeleteMark(m_objGwMarksManager.CurrentAddedMarkID);
            m_eSelectionType = SelectionType.Mark;
            m_cDisplayAreaPictureBox.Invalidate();
        }

        /// <summary>
        /// Undoes the last pasted mark.
        /// </summary>
        private void UndoPasteOperation()
        {
            // Removes the selected mark from both bars and from the manager.
            m_cLeftMarkBarCtrl.DeleteMark(m_nSelectedMarkID);
            m_cTopMarkBarCtrl.DeleteMark(m_nSelectedMarkID);
            m_objGwMarksManager.DeleteMark(m_nSelectedMarkID);
            m_eSelectionType = SelectionType.Mark;
        }

        /// <summary>
        /// Restores all the deleted series. Used for Redo Operation.
        /// </summary>
        private void RestoreAllDeletedSeries()
        {
            // Adds every backed-up deleted series back to the manager. The plot data and legend
            // are rebuilt once, after the loop.
            for(int nCounter = 0; nCounter < m_objGwSeriesManager.GetDeletedSeriesCount(); nCounter++)
            {
                GwSeries objDeteledGwSeries = null;
                objDeteledGwSeries = m_objGwSeriesManager.GetDeletedSeries(nCounter);
                m_objGwSeriesManager.AddSeries(ref objDeteledGwSeries);
                m_cDisplayAreaPictureBox.Invalidate();
                GraphWindowForm.EnableDelAllMarksMenuItem = true;
                m_eSelectionType = SelectionType.Series;
            }

            ProcessTLAData();
            GraphWindowForm.UpdateLegendPanel();
        }

        /// <summary>
        /// Restores last deleted series. Used for Undo Operation.
        /// </summary>
        private void RestoreDeletedSeries()
        {
            // The count is read once before the loop. Each backed-up series is added back
            // unchanged, and the plot data is processed once at the end.
            int nNbrSeries = 0;
            nNbrSeries = m_objGwSeriesManager.GetDeletedSeriesCount();
            for (int nCounter = 0; nCounter < nNbrSeries; nCounter++)
            {
                GwSeries objDeletedGwSeries = null;
                objDeletedGwSeries = m_objGwSeriesManager.GetDeletedSeries(nCounter);
                m_objGwSeriesManager.AddSeries(ref objDeletedGwSeries);
                m_eSelectionType = SelectionType.Series;
                m_cDisplayAreaPictureBox.Invalidate();
                GraphWindowForm.EnableDelAllMarksMenuItem = true;
            }

            ProcessTLAData();
            GraphWindowForm.UpdateLegendPanel();
        }

        /// <summary>
        /// Deletes last deleted series. Used for Redo operation.
        /// </summary>
        private void RedoDeleteSeries()
        {
            // Backs up each deleted series again by title and marks it selected, then removes
            // everything selected in a single call. Any series that was already selected is
            // removed as well.
            GwSeries newSeries = null;
            int size = m_objGwSeriesManager.GetDeletedSeriesCount();
            for(int nCounter = 0; nCounter < size; nCounter++)
            {
                newSeries = m_objGwSeriesManager.GetDeletedSeries(nCounter);						
                m_objGwSeriesManager.BackUpDeletedSeries(newSeries, newSeries.SeriesData.SeriesTitle);	
                newSeries.IsSelected = true;
                m_eSelectionType = SelectionType.Series;
            }
            RemoveSelectedSeries();
            ProcessTLAData();
            GraphWindowForm.UpdateLegendPanel();
        }

        /// <summary>
        /// Deletes all the series. Used for Redo Operation.
        /// </summary>
        private void RedoDeleteAllSeries()
        {			
            // The backup is taken while the series are still present, before the manager deletes
            // them.
            m_objGwSeriesManager.BackUpAllDeletedSeries();
            m_objGwSeriesManager.DeleteAllSeries();
            GraphWindowForm.EnableUndoMenuItem();
            m_cDisplayAreaPictureBox.Invalidate();
            m_eSelectionType = SelectionType.Series;
            GraphWindowForm.UpdateLegendPanel();
        }

        /// <summary>
        /// Restores cut series. Used for Undo Operation.
        /// </summary>
        private void RestoreCutSeries()
        {
            // Re-adds the clipboard through PasteSeries, which sets OP_PASTE. OP_REDO_CUT is
            // written afterwards on purpose so that it wins, and a later undo then runs
            // RedoCutSeries.
            PasteSeries();
            GraphWindowForm.EnableUndoMenuItem();
            m_cDisplayAreaPictureBox.Invalidate();
            m_eSelectionType = SelectionType.Series;
            m_nPreviousOperation = (int) EnumAbstractOperation.OP_REDO_CUT;
        }

        /// <summary>
        /// Cuts series once again. Used for Re-do Operation.
        /// </summary>
        private void RedoCutSeries()
        {
            // First selects every series whose title was recorded by the last copy, matching names
            // with an exact ordinal comparison, so CopySeries can rebuild the clipboard from them.
            for(int nCounter = 0; nCounter < m_objGwSeriesManager.GetSeriesCount(); nCounter++)
            {
                GwSeries newSeries = null;
                newSeries = m_objGwSeriesManager.GetSeries(nCounter);
                for(int nSeqCounter = 0; nSeqCounter < m_aRedoCutSeriesNameList.Count; nSeqCounter++)						
                {
                    string szTemp = (string)m_aRedoCutSeriesNameList[nSeqCounter];
                    if(0 == string.CompareOrdinal(szTemp, newSeries.SeriesData.SeriesTitle))
                    {
                        newSeries.IsSelected = true;
                    }
                }
            }
            CopySeries();
			
            // Then deletes the same titles from the manager. The counter steps back after each
            // delete and the bound is read again, so series that move into the freed slot are not
            // skipped.
            for(int nCounter = 0; nCounter < m_objGwSeriesManager.GetSeriesCount(); nCounter++)
            {
                bool bPurgerFlag = false;
                GwSeries newSeries = m_objGwSeriesManager.GetSeries(nCounter);
                for(int nSeqCounter = 0; nSeqCounter < m_aRedoCutSeriesNameList.Count; nSeqCounter++)						
                {
                    string szTemp = (string)m_aRedoCutSeriesNameList[nSeqCounter];
                    if(0 == string.CompareOrdinal(szTemp, newSeries.SeriesData.SeriesTitle))
                    {
                        bPurgerFlag = true;
                        m_eSelectionType = SelectionType.Series;
                        break;
                    }					
                }
                if(bPurgerFlag)
                {
                    m_objGwSeriesManager.DeleteSeries(ref newSeries);
                    nCounter--;
                }
            }			
            GraphWindowForm.DisableSeriesControls();
            // As after a normal cut, the next paste keeps the original titles.
            m_bFirstPasteInSeries = true;
            m_cDisplayAreaPictureBox.Invalidate();
            GraphWindowForm.UpdateLegendPanel();
        }

        /// <summary>
        /// Undoes last pasted series. Used for Undo Operation.
        /// </summary>
        private void UndoPasteSeriesOperation()
        {
            // Assumes the pasted series are the last ones in the manager. It selects as many
            // trailing series as the clipboard holds; for example, with 5 series and 2 clipboard
            // entries, indices 4 and 3 are selected.
            for(int nCounter = 0; nCounter < m_objTempGwSeriesList.Count; nCounter++)
            {
                GwSeries newSeries = m_objGwSeriesManager.GetSeries(m_objGwSeriesManager.GetSeriesCount() - (nCounter + 1));
                newSeries.IsSelected = true;
                m_eSelectionType = SelectionType.Series;
            }
            // Removal runs only when the manager still holds series.
            if (m_objGwSeriesManager.GetSeriesCount() > 0)
            {
                RemoveSelectedSeries();
            }
        }

        /// <summary>
        /// This method tells us the button pressed on the mouse.
        /// Control.MouseButtons tells whether a mouse button is still being pressed.
        /// </summary>
        /// <returns>Returns true if the mouse button is pressed else returns false.</returns>
        public bool IsMouseButtonDown()
        {
            // Reads the static button state of Control.MouseButtons, so the answer does not depend
            // on this control having focus or capture. The buttons are tested in the order left,
            // right, middle, and only the first one found held is traced.
            try
            {
                // The left, right and middle mouse buttons, while they are held down.
                if( 0 != (Control.MouseButtons & MouseButtons.Left))
                {
                    Trace.WriteLine("Left Mouse Pressed");
                    return true;
                }
                else if(0 != (Control.MouseButtons & MouseButtons.Right))
                {
                    Trace.WriteLine("Right Mouse Pressed");
                    return true;
                }
                else if(0 != (Control.MouseButtons & MouseButtons.Middle))
                {
                    Trace.WriteLine("Middle Mouse Pressed");
                    return true;
                }
                Trace.WriteLine("Mouse buttons not pressed");
                return false;			
            }
            catch
            {
                // Any exception is traced and reported as no button pressed.
                Trace.WriteLine("Exception - MainForm::IsMouseButtonDown");
            }
            return false;	
        }

        /// <summary>
        /// Performs Zoom All Operation.
        /// </summary>
        /// <param name="p_bPersistance">Sets the parameter for persistence operation.</param>
        public void InvokeZoomAllOperation(bool p_bPersistance)
        {			
            // The first Zoom All after another zoom state marks every series as modified; a
            // repeated Zoom All skips that, because m_bZoomAllState stays true.
            m_bRectVisible = false;
            m_bIsZoomAllOrZoom1To1 = true;
            if (!m_bZoomAllState)
            {
                GraphWindowForm.EnablePersistenceOperation(false);
                SetModifiedForAllSeries();
            }
            // The current view is saved to the history only after some earlier operation has set
            // m_bNotInitialStage, for example a 1:1 zoom. Because an entry was just added, the
            // count test that follows always passes.
            if (m_bNotInitialStage)
            {
                if (!p_bPersistance)
                {
                    GraphWindowForm.EnablePersistenceOperation(false);
                }
				
                //To Duplicate the Scroll Value. The reference is passed 
                //Which gets copied to another object. So for every reference the individual object is created.
                GwPreviousZoom objGwPreviousZoom = new GwPreviousZoom();
                objGwPreviousZoom.m_dHorizontalScrollValue	= HScrollValue;
                objGwPreviousZoom.m_dVerticalScrollValue	= VScrollValue;
                objGwPreviousZoom.m_dXAxisValuePerDiv		= m_objGwProperties.XaxisValuePerDiv;				
                objGwPreviousZoom.m_dYAxisValuePerDiv		= m_objGwProperties.YaxisValuePerDiv;
                m_cPreviousZoomList.Add(objGwPreviousZoom);
                if(m_cPreviousZoomList.Count > 0)
                {
                    m_cZoomPreviousCxtMenu.Enabled = true;
                    GraphWindowForm.EnableZoomPreviousMenuItem = true;
                }
            }

            m_bPersistenceStatus = true;

            // Scrolling is reset to the origin before both axes are fitted, so the fit starts from
            // a zero offset.
            VScrollValue = 0;
            HScrollValue = 0;

            XAxisZoomAll();
            YAxisZoomAll();
						
            m_cZoom1To1CxtmenuItem.Checked = false;

            GraphWindowForm.EnableDisableHorizontalZoomControls();
            GraphWindowForm.EnableDisableVerticalZoomControls();

            ReDrawPlot();						
            m_bZoomAllState = true;
        }

        /// <summary>
        /// Performs 1:1 Zoom Operation
        /// </summary>
        public void InvokeZoom1To1Operation()
        {
            // Marks every series as modified and saves the current scroll and scale to the history
            // before fixing both axes at 40 per division, whatever the scale was before.
            m_bIsZoomAllOrZoom1To1 = false;
            GraphWindowForm.EnablePersistenceOperation(false);
            SetModifiedForAllSeries();
            m_bRectVisible = false;
            // Setting this lets later Zoom All calls add to the history as well.
            m_bNotInitialStage = true;

            //To Duplicate the Scroll Value. The reference is passed 
            //Which gets copied to another object. So for every reference the individual object is created.
            GwPreviousZoom objGwPreviousZoom = new GwPreviousZoom();
            objGwPreviousZoom.m_dHorizontalScrollValue	= HScrollValue;
            objGwPreviousZoom.m_dVerticalScrollValue	= VScrollValue;
            objGwPreviousZoom.m_dXAxisValuePerDiv		= m_objGwProperties.XaxisValuePerDiv;				
            objGwPreviousZoom.m_dYAxisValuePerDiv		= m_objGwProperties.YaxisValuePerDiv;
            m_cPreviousZoomList.Add(objGwPreviousZoom);
            if(m_cPreviousZoomList.Count > 0)
            {
                m_cZoomPreviousCxtMenu.Enabled = true;
                GraphWindowForm.EnableZoomPreviousMenuItem = true;
            }

            m_bZoomAllState = false;
            m_bPersistenceStatus = true;			
            m_objGwProperties.XaxisValuePerDiv = 40;
            m_objGwProperties.YaxisValuePerDiv = 40;

            GraphWindowForm.EnableDisableHorizontalZoomControls();
            GraphWindowForm.EnableDisableVerticalZoomControls();

            ReDrawPlot();
        }

        /// <summary>
        /// Performs the Horizontal Previous Zoom Operation.
        /// </summary>
        public void InvokeHorizontalPreviousZoomOperation()
        {			
            // Uses the same history as the vertical version, but does not refresh the vertical
            // zoom controls.
            ZoomToPreviousState();
        }

        /// <summary>
        /// To Check whether the ZoomPrevious can be performed or not.
        /// </summary>
        /// <returns>Returns true or false depends upon it is performed or not.</returns>
        public bool CanZoomPrevious()
        {
            // Returns true when the history holds fewer than two entries: a count of 1 gives -1 <
            // 0, which is true, and a count of 2 gives 0 < 0, which is false.
            return (m_cPreviousZoomList.Count - 2 < 0);
        }

        /// <summary>
        /// This method performs the appropriate procedure whenever the Enable/Disable
        /// Hit Frequency  Menu item is clicked.
        /// </summary>
        public void InvokeHitFrequencyOperation()
        {			
            // Every series is marked as modified and the stored hit-frequency array is set to null
            // before the enabled state is copied from the form's menu item and the plot is
            // redrawn.
            m_objGwSeriesManager.SetModifiedForAllSeries();
            m_nHitFreqArray = null;
            m_objGwHitFrequency.IsEnabled = GraphWindowForm.EnableHitFreqMenuItem;
            ReDrawPlot();
        }

        /// <summary>
        /// Deletes All the Series present in series manager.
        /// </summary>
        public void DeleteAllSeries()
        {
            // Records OP_RESTORE_ALL so the next undo runs RestoreAllDeletedSeries. The series are
            // backed up before they are deleted, but the marks are deleted without any backup
            // here.
            m_eSelectionType = SelectionType.Series;
            m_nPreviousOperation = (int) EnumAbstractOperation.OP_RESTORE_ALL; 
            m_objGwSeriesManager.BackUpAllDeletedSeries();
            m_objGwSeriesManager.DeleteAllSeries();
            m_objGwMarksManager.DeleteAllMarks();
            DeleteTopLeftMarks();
            InvalidatePictureBox();
        }
        #endregion

        #region From Form1.cs

        public void MoveCursor(ref int p_nCursorID, ref decimal p_nTimestamp)
        {
            // Places cursor p_nCursorID on the top and left bars from a timestamp. The system
            // trigger time is added to p_nTimestamp, which is passed by reference, so the caller
            // sees the shifted value. Nothing happens when there is no acquisition data.
            GwSeries objSeriesWithData = m_objGwSeriesManager.GetFirstSeriesWithData();

            long lStartSample       = 0;
            ulong Sample            = 0;

            AxisType XaxisType      = AxisType.SampleNumberBegin;
            AxisType YaxisType      = AxisType.SampleNumberBegin;

            bool bUserTimestampX1   = false;
            bool bUserTimestampY1   = false;

            bool bDoX1              = false;
            bool bDoY1              = false;

            if (null != m_iAcquisitionData)
            {

                XaxisType = m_objGwSeriesManager.GetXAxisType();
                YaxisType = m_objGwSeriesManager.GetYAxisType();

                decimal decTime = m_iAcquisitionData.SystemTriggerTime;
                p_nTimestamp += decTime;

                // Sample-number and row-line axes map the time to a sample through
                // GetSampleOnOrBefore on the X record data set. An absolute time-stamp axis uses
                // the time itself, cast to long, so 12.5 becomes 12. Any other axis type leaves
                // the X cursor unchanged.
                switch(XaxisType)
                {
                    case AxisType.SampleNumberBegin:
                    case AxisType.SampleNumberTrigger:
                    case AxisType.SampleNumberEnd:
                    case AxisType.RowLineNumber:
                        bDoX1 = true;
                        break;

                    case AxisType.TimeStampAbsolute:
                        bDoX1 = true;
                        bUserTimestampX1 = true;
                        break;
                }

                if (bDoX1)
                {
                    if (bUserTimestampX1)
                    {
                        lStartSample = (long) p_nTimestamp;
                    }
                    else
                    {
                        DataSetValue dsX = m_iXRecordAccess.DataSet;
                        decimal dLeft = 0;
                        lStartSample = m_iAcquisitionData.GetSampleOnOrBefore(p_nTimestamp, dsX, out dLeft);
                    }

                    // A negative result leaves the cursor where it is. On a row-line axis of the
                    // first series with data, the sample is then converted with
                    // GetFilteredSampleNo before the bar is set.
                    if (0 <= lStartSample )
                    {
                        if (null != objSeriesWithData)
                        {
                            if (AxisType.RowLineNumber == objSeriesWithData.XAxisInfo)
                            {
                                objSeriesWithData.XGwData.GetFilteredSampleNo((ulong)lStartSample, ref Sample);
                                lStartSample = (long) Sample;
                            }
                        }

                        m_cTopMarkBarCtrl.SetMarkDataValue(p_nCursorID, (ulong) lStartSample);
                        UpdateTopCursorPositionToX1andX2DomainUpDown(p_nCursorID);
                    }
                }

                // The Y axis goes through the same steps with the Y record data set, reusing the
                // sample variables left over from the X pass.
                switch(YaxisType)
                {
                    case AxisType.SampleNumberBegin:
                    case AxisType.SampleNumberTrigger:
                    case AxisType.SampleNumberEnd:
                    case AxisType.RowLineNumber:
                        bDoY1 = true;
                        break;

                    case AxisType.TimeStampAbsolute:
                        bDoY1 = true;
                        bUserTimestampY1 = true;
                        break;
                }

                if (bDoY1)
                {
                    if (bUserTimestampY1)
                    {
                        lStartSample = (long) p_nTimestamp;
                    }
                    else
                    {
                        DataSetValue dsY = m_iYRecordAccess.DataSet;
                        decimal dLeft = 0;
                        lStartSample = m_iAcquisitionData.GetSampleOnOrBefore(p_nTimestamp, dsY, out dLeft);
                    }

                    if (0 <= lStartSample )
                    {
                        if (null != objSeriesWithData)
                        {
                            if (AxisType.RowLineNumber == objSeriesWithData.YAxisInfo)
                            {
                                objSeriesWithData.YGwData.GetFilteredSampleNo((ulong)lStartSample, ref Sample);
                                lStartSample = (long) Sample;
                            }
                        }
                        m_cLeftMarkBarCtrl.SetMarkDataValue(p_nCursorID, (ulong) lStartSample);
                        UpdateLeftCursorPositionToY1andY2DomainUpDown(p_nCursorID);
                    }
                }

                // Invalidates the plot and then forces this control and the top bar to repaint
                // now, so the cursor moves without waiting for the message loop.
                m_cDisplayAreaPictureBox.Invalidate();
                this.Update();
                m_cTopMarkBarCtrl.Update();
            }
        }
        #endregion
    }
}
