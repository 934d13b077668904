/*
 * Keeps the graph's system marks and the two user cursors in step with the series data, and paints
 * the plot area. UpdatePermanentMarks clears every system mark from the top bar, the left bar and
 * the marks manager. It then rebuilds the marks from each series' acquired data through
 * AddSystemMarks, and adds Cursor 1 and Cursor 2 if they are absent. Each mark is kept in three
 * places: the top bar holds X positions, the left bar holds Y positions, and the marks manager
 * holds both, all under the id the top bar returns. RecreateAllMarks wipes the top and left bars
 * first, so the cursors are rebuilt too. The Paint handler draws layers in a fixed order:
 * background, series bitmaps, zoom rectangle, mark lines, selection overlay, then the readouts on
 * top.
 */
#region Using Directives
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GraphWindow.Model;
using CommLib.Model;
using Marks;
#endregion

namespace GraphWindow.Forms
{
    public partial class DataDisplayArea : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Rebuilds system marks and ensures the cursors exist; when no series has data it clears
        /// all four mark bars instead. User marks that are not system marks stay on the bars unless
        /// that empty-data branch runs.
        /// </summary>
        public void UpdatePermanentMarks()
        {
            // Any exception is logged and swallowed by the catch below, so a failure partway can
            // leave some marks rebuilt and others missing.
            try
            {
                // All three stores are cleared together so that a mark id in a bar always matches
                // one in the manager; AddSystemMarks then finds nothing and re-adds every trigger,
                // begin and end mark.
                m_cTopMarkBarCtrl.DeleteAllSystemMarks();
                m_cLeftMarkBarCtrl.DeleteAllSystemMarks();
                m_objGwMarksManager.DeleteAllSystemMarks();

                // The X/Y data references start null and are set only by RetrieveSeriesData, so
                // after the loop they hold what the last retrieval left, or null if no series
                // reached it; the cursor placement below relies on that.
                GwSeriesData l_objGwSeriesData = null;
                GwDataManager l_objGwDataManager = m_objGwComponentManager.GetGwDataManager();

                // A count of zero, or no series holding data, sends control to the else branch
                // that empties all four bars.
                int l_nSeriesCount = m_objGwSeriesManager.GetSeriesCount();
                int l_nMarkId = -1;

                // Cursor positions used when the cursors are first added; they stay 0 here and are
                // replaced further down once the cursors exist.
                ulong objMarkXPos = 0;
                ulong objMarkYPos = 0;
                GwData l_objXGwData = null;
                GwData l_objYGwData = null;
                bool l_bAnyNewMarkAdded = false;
                GwMark objMark = null;

                if ((l_nSeriesCount > 0) && (m_objGwSeriesManager.IsDataAvailableInSingleSeries() == true))
                {
                    // Mark ranges are set before any mark is added, because m_dXRange and
                    // m_dYRange later clamp the Cursor 2 position.
                    SetMarkRanges();
                    // Series without data are skipped, but one series with data is enough to enter
                    // this block.
                    for (int iSeriesIndex = 0; iSeriesIndex < l_nSeriesCount; iSeriesIndex++)
                    {
                        GwSeries l_objGwSeries = m_objGwSeriesManager.GetSeries(iSeriesIndex);
                        if (l_objGwSeries.IsDataAvailable == true)
                        {
                            // A channel group with no channels marks a custom plot; series that
                            // take this branch get no system marks whichever way the group-name
                            // test turns out.
                            if ((m_objCmChannelGroup != null) && (m_objCmChannelGroup.GetChannelCount() == 0))
                            {
                                //This is a custom plot
                                if ((string.CompareOrdinal(l_objGwSeries.XAxisGroupName, m_objCmChannelGroup.GroupName) != 0) &&
                                    (string.CompareOrdinal(l_objGwSeries.YAxisGroupName, m_objCmChannelGroup.GroupName) == 0))
                                {
                                    // Triggers are not calculated for custom series: the group index of a custom
                                    // series does not reliably identify the channel it was created from.
                                    // Ex: XAxisGroupIndex from where these custom series objects are created by group index. Assuming that the custom
                                    // group cm channel group index is always zero this will fail at 2 cases and both staisfied the above condition
                                    // Case 1: XYPlot - Plot Properties has two series created. First one is Mannual with YMan where it calculate the array
                                    // and stores in "Custom CM Channel Group". Then User can create a second series as Mannual times with TimeMan where "Custom CM
                                    // Channel Group" will not be used but it stiff creates the XAxisGroupIndex as '0' and YAxisGroupIndex as '2'. (considering both
                                    // the series are mannual)

                                    // Case 2: XYPlot - Plot Properties has two series(Y1, Y2). User creates a new series with Y3. Here the issue comes that the
                                    // both Y1 &Y3 series created from Y2. For the Y1 the XAxisGroupIndex is '0' and for the Y3 it '2'.

                                    // We allow user to create a series as X = Y1 and Y = Y1, also
                                    // X to be YMan where there will not CM channel
                                }
                            }
                            else
                            {
                                //This is not a custom plot, we can calculate the triggers normally
                                l_objGwSeries.GetSeriesData(ref l_objGwSeriesData);// DONT want to use local varible
                                // X and Y data are fetched per series, and marks are added only
                                // when both exist, since every mark needs an X value for the top
                                // bar and a Y value for the left bar.
                                l_objGwDataManager.RetrieveSeriesData(l_objGwSeries, ref l_objXGwData, ref l_objYGwData);
                                if (l_objXGwData != null && l_objYGwData != null)
                                {
                                    // Four passes, one per mark type, each adding or updating one
                                    // mark named after the X source and one named after the Y
                                    // source.
                                    AddSystemMarks(l_objXGwData, l_objYGwData, MarkTypes.Module_Trigger);
                                    AddSystemMarks(l_objXGwData, l_objYGwData, MarkTypes.Module_Begin);
                                    AddSystemMarks(l_objXGwData, l_objYGwData, MarkTypes.Module_End);
                                    AddSystemMarks(l_objXGwData, l_objYGwData, MarkTypes.System_Trigger);
                                }
                            }
                        }
                    }
                    /* Update the default cursors if not preset */
                    //Initialy Cursor1 and Cursor2 should both be at 0
                    if (!m_bIsUndoRedoOperationPerformed)
                    {
                        objMarkXPos = 0;
                        objMarkYPos = 0;
                    }
                    // IsMarkFound returns -1 when the name is absent, and the break makes the loop
                    // body run at most once, so this acts as a one-time "add if missing" check.
                    while ((l_nMarkId = m_cTopMarkBarCtrl.IsMarkFound("Cursor 1")) == -1)
                    {
                        l_bAnyNewMarkAdded = true;
                        // The top bar's returned id is reused for the manager entry and is stored
                        // as Cursor1; the left bar's return value is not kept, so later calls
                        // address the left bar by the top bar's id.
                        l_nMarkId = m_cTopMarkBarCtrl.AddMark("Cursor 1", MarkTypes.Cursor, objMarkXPos, Color.Cyan, true);
                        m_cLeftMarkBarCtrl.AddMark("Cursor 1", MarkTypes.Cursor, objMarkYPos, Color.Cyan, true);
                        // The true argument is passed for cursors and false for every system mark
                        // in AddSystemMarks.
                        m_objGwMarksManager.CreateMark("Cursor 1", Color.Cyan, MarkTypes.Cursor, true, l_nMarkId, objMarkXPos, objMarkYPos);
                        m_objGwMarksManager.Cursor1 = l_nMarkId;
                        Trace.WriteLine("Adding Cursor1");
                        break;
                    }

                    // Same one-time check for Cursor 2; its id is stored as Cursor2 so the
                    // positioning code below can find it.
                    while ((l_nMarkId = m_cTopMarkBarCtrl.IsMarkFound("Cursor 2")) == -1)
                    {
                        l_bAnyNewMarkAdded = true;
                        l_nMarkId = m_cTopMarkBarCtrl.AddMark("Cursor 2", MarkTypes.Cursor, objMarkXPos, Color.LightGreen, true);
                        m_cLeftMarkBarCtrl.AddMark("Cursor 2", MarkTypes.Cursor, objMarkYPos, Color.LightGreen, true);
                        m_objGwMarksManager.CreateMark("Cursor 2", Color.LightGreen, MarkTypes.Cursor, true, l_nMarkId, objMarkXPos, objMarkYPos);
                        m_objGwMarksManager.Cursor2 = l_nMarkId;
                        m_objGwMarksManager.Cursor2 = l_nMarkId;
                        Trace.WriteLine("Adding Cursor1");
                        break;
                    }

                    // Positions are only set when a cursor was just created; cursors that already
                    // existed keep where the user left them.
                    if (l_bAnyNewMarkAdded)
                    {
                        objMarkXPos = 0;
                        objMarkYPos = 0;
                        // With the load flag set, the cursor takes the position already stored on
                        // its manager entry; otherwise, when data was retrieved, it is derived
                        // from the module trigger sample.
                        if (true == m_bLoadFlag)
                        {
                            //Read the value from XML
                            objMark = m_objGwMarksManager.GetMarkById(m_objGwMarksManager.Cursor1);
                            if (null != objMark)
                            {
                                objMarkXPos = objMark.MarkXpos;
                                objMarkYPos = objMark.MarkYpos;
                                Trace.WriteLine("Load pos for Cursor1:" + objMarkXPos + "," + objMarkYPos);
                            }
                        }
                        else if ((l_objXGwData != null) && (l_objYGwData != null))
                        {
                            //Calculate the value
                            l_objXGwData.GetAcqDataForSample((ulong)l_objXGwData.Module_Trigger_SampleNumber, out objMarkXPos);
                            // Cursor 1 goes 50 units before the trigger value, but only when the
                            // value exceeds 50, so the unsigned position never goes below zero;
                            // for example 120 becomes 70, while 30 stays 30.
                            if (objMarkXPos > 50)
                                objMarkXPos -= 50;
                            l_objYGwData.GetAcqDataForSample((ulong)l_objYGwData.Module_Trigger_SampleNumber, out objMarkYPos);
                            if (objMarkYPos > 50)
                                objMarkYPos -= 50;
                            // The computed position is written back to the manager entry so that
                            // it matches the bar positions set next.
                            objMark = m_objGwMarksManager.GetMarkById(m_objGwMarksManager.Cursor1);
                            if (null != objMark)
                            {
                                objMark.MarkXpos = objMarkXPos;
                                objMark.MarkYpos = objMarkYPos;
                                Trace.WriteLine("Calc pos for Cursor1:" + objMarkXPos + "," + objMarkYPos);
                            }
                        }
                        // Both bars get the position whichever branch ran; if neither branch ran,
                        // the cursor sits at 0.
                        m_cTopMarkBarCtrl.SetMarkDataValue(m_objGwMarksManager.Cursor1, objMarkXPos);
                        m_cLeftMarkBarCtrl.SetMarkDataValue(m_objGwMarksManager.Cursor1, objMarkYPos);

                        //XPos calcs
                        objMarkXPos = 0;
                        // Cursor 2 repeats the Cursor 1 logic with its own stored id, starting
                        // again from 0.
                        objMarkYPos = 0;
                        if (true == m_bLoadFlag)
                        {
                            //Read the value from XML
                            objMark = m_objGwMarksManager.GetMarkById(m_objGwMarksManager.Cursor2);
                            if (null != objMark)
                            {
                                objMarkXPos = objMark.MarkXpos;
                                objMarkYPos = objMark.MarkYpos;
                                Trace.WriteLine("Load pos for Cursor2:" + objMarkXPos + "," + objMarkYPos);
                            }
                        }
                        else if ((l_objXGwData != null) && (l_objYGwData != null))
                        {
                            //Calculate the value
                            l_objXGwData.GetAcqDataForSample((ulong)l_objXGwData.Module_Trigger_SampleNumber, out objMarkXPos);
                            // Cursor 2 goes 50 units after the trigger value and is capped at the
                            // range; for example trigger 120 gives 170, or 150 if m_dXRange is
                            // 150.
                            objMarkXPos += 50;
                            if (objMarkXPos > m_dXRange)
                                objMarkXPos = (ulong)m_dXRange;
                            l_objYGwData.GetAcqDataForSample((ulong)l_objYGwData.Module_Trigger_SampleNumber, out objMarkYPos);
                            objMarkYPos += 50;
                            if (objMarkYPos > m_dYRange)
                                objMarkYPos = (ulong)m_dYRange;
                            objMark = m_objGwMarksManager.GetMarkById(m_objGwMarksManager.Cursor2);
                            if (null != objMark)
                            {
                                objMark.MarkXpos = objMarkXPos;
                                objMark.MarkYpos = objMarkYPos;
                                Trace.WriteLine("Calc pos for Cursor2:" + objMarkXPos + "," + objMarkYPos);
                            }
                        }
                        m_cTopMarkBarCtrl.SetMarkDataValue(m_objGwMarksManager.Cursor2, objMarkXPos);
                        m_cLeftMarkBarCtrl.SetMarkDataValue(m_objGwMarksManager.Cursor2, objMarkYPos);

                        // Both bars recompute their mark positions after all data values are set,
                        // so the on-screen marks reflect the new values together.
                        m_cTopMarkBarCtrl.UpdateMarkPositions();
                        m_cLeftMarkBarCtrl.UpdateMarkPositions();
                    }
                }
                else
                {
                    // With nothing to show, every mark on all four bars is removed, cursors
                    // included; the bottom and right bars are touched only here.
                    m_cTopMarkBarCtrl.DeleteAllMarks();
                    m_cBottomMarkBarCtrl.DeleteAllMarks();
                    m_cLeftMarkBarCtrl.DeleteAllMarks();
                    m_cRightMarkBarCtrl.DeleteAllMarks();
                }
            }
            catch
            {
                // The exception is dropped after this trace line, and the caller gets no signal
                // that the update failed.
                Trace.WriteLine("Exception - GwGraphWindowForm::UpdatePermanentMarks");
            }
        }

        /// <summary>
        /// Deleting all marks, not just system marks, on the top and left bars means
        /// UpdatePermanentMarks finds no cursors and re-adds and repositions them. This method has
        /// no try block of its own, so exceptions from the two deletes reach the caller.
        /// </summary>
        public void RecreateAllMarks()
        {
            m_cTopMarkBarCtrl.DeleteAllMarks();
            m_cLeftMarkBarCtrl.DeleteAllMarks();

            UpdatePermanentMarks();
        }

        /// <summary>
        /// Adds or refreshes one mark type for a series, twice: once under a name built from the X
        /// data's source and once from the Y data's source. When both names are the same, the
        /// second lookup finds the mark just added and only updates it. A new mark is added to the
        /// top bar with its X value and to the left bar with its Y value, and registered in the
        /// manager under the top bar's id. An existing mark has its values updated on both bars.
        /// </summary>
        private void AddSystemMarks(GwData p_objXGwData, GwData p_objYGwData, MarkTypes p_eMarkTypes)
        {
            string l_szXInstrumentName = "";
            string l_szYInstrumentName = "";
            string l_szMarkName = "";
            ulong objXMarkXPos = 0;
            ulong objYMarkXPos = 0;

            l_szXInstrumentName = p_objXGwData.InstrumentName;
            l_szYInstrumentName = p_objYGwData.InstrumentName;
            switch (p_eMarkTypes)
            {
                // Both positions are the acquired data values at each source's module trigger
                // sample, not the sample numbers themselves.
                case MarkTypes.Module_Trigger:
                    // Get the X offset
                    p_objXGwData.GetAcqDataForSample((ulong)p_objXGwData.Module_Trigger_SampleNumber, out objXMarkXPos);
                    p_objYGwData.GetAcqDataForSample((ulong)p_objYGwData.Module_Trigger_SampleNumber, out objYMarkXPos);
                    l_szMarkName = "";
                    // Data read from a file is prefixed with the file name, so the same instrument
                    // loaded from two files yields two marks; the name ends as
                    // FileName:Instrument:Trigger or Instrument:Trigger.
                    if (p_objXGwData.IsDataSourceFromFile)
                    {
                        l_szMarkName = p_objXGwData.FileName + ":" + l_szXInstrumentName;
                    }
                    else
                    {
                        l_szMarkName = l_szXInstrumentName;
                    }
                    // Marks are matched by name on the top bar only; the left bar is assumed to
                    // hold the same id.
                    int l_nMarkId = m_cTopMarkBarCtrl.IsMarkFound(l_szMarkName + ":Trigger");
                    if (-1 == l_nMarkId)
                    {
                        l_nMarkId = m_cTopMarkBarCtrl.AddMark(l_szMarkName + ":Trigger", MarkTypes.Module_Trigger, objXMarkXPos, Color.Red, false);
                        m_cLeftMarkBarCtrl.AddMark(l_szMarkName + ":Trigger", MarkTypes.Module_Trigger, objYMarkXPos, Color.Red, false);
                        m_objGwMarksManager.CreateMark(l_szMarkName + ":Trigger", Color.Red, MarkTypes.Module_Trigger, false, l_nMarkId, objXMarkXPos, objYMarkXPos);
                    }
                    else
                    {
                        // The marks manager entry is not changed on this update path; only the two
                        // bars receive the new values.
                        m_cTopMarkBarCtrl.SetMarkDataValue(l_nMarkId, objXMarkXPos);
                        m_cLeftMarkBarCtrl.SetMarkDataValue(l_nMarkId, objYMarkXPos);
                    }
                    // The same lookup and add-or-update repeated under a name built from the Y
                    // source, using the same pair of positions.
                    l_szMarkName = "";
                    if (p_objYGwData.IsDataSourceFromFile)
                    {
                        l_szMarkName = p_objYGwData.FileName + ":" + l_szYInstrumentName;
                    }
                    else
                    {
                        l_szMarkName = l_szYInstrumentName;
                    }
                    l_nMarkId = m_cTopMarkBarCtrl.IsMarkFound(l_szMarkName + ":Trigger");
                    if (-1 == l_nMarkId)
                    {
                        l_nMarkId = m_cTopMarkBarCtrl.AddMark(l_szMarkName + ":Trigger", MarkTypes.Module_Trigger, objXMarkXPos, Color.Red, false);
                        m_cLeftMarkBarCtrl.AddMark(l_szMarkName + ":Trigger", MarkTypes.Module_Trigger, objYMarkXPos, Color.Red, false);
                        m_objGwMarksManager.CreateMark(l_szMarkName + ":Trigger", Color.Red, MarkTypes.Module_Trigger, false, l_nMarkId, objXMarkXPos, objYMarkXPos);
                    }
                    else
                    {
                        m_cTopMarkBarCtrl.SetMarkDataValue(l_nMarkId, objXMarkXPos);
                        m_cLeftMarkBarCtrl.SetMarkDataValue(l_nMarkId, objYMarkXPos);
                    }
                    break;
                // Same pattern for the module begin sample, drawn in magenta with a ":Begin"
                // suffix.
                case MarkTypes.Module_Begin:
                    p_objXGwData.GetAcqDataForSample((ulong)p_objXGwData.Module_Begin_SampleNumer, out objXMarkXPos);
                    p_objYGwData.GetAcqDataForSample((ulong)p_objYGwData.Module_Begin_SampleNumer, out objYMarkXPos);
                    l_szMarkName = "";
                    if (p_objXGwData.IsDataSourceFromFile)
                    {
                        l_szMarkName = p_objXGwData.FileName + ":" + l_szXInstrumentName;
                    }
                    else
                    {
                        l_szMarkName = l_szXInstrumentName;
                    }
                    // This lookup also passes the mark type, while the matching lookup for the
                    // Y-source name further down passes only the name.
                    int l_nBeginMarkId = m_cTopMarkBarCtrl.IsMarkFound(l_szMarkName + ":Begin", MarkTypes.Module_Begin);
                    if (-1 == l_nBeginMarkId)
                    {
                        l_nBeginMarkId = m_cTopMarkBarCtrl.AddMark(l_szMarkName + ":Begin", MarkTypes.Module_Begin, objXMarkXPos, Color.Magenta, false);
                        m_cLeftMarkBarCtrl.AddMark(l_szMarkName + ":Begin", MarkTypes.Module_Begin, objYMarkXPos, Color.Magenta, false);
                        m_objGwMarksManager.CreateMark(l_szMarkName + ":Begin", Color.Magenta, MarkTypes.Module_Begin, false, l_nBeginMarkId, objXMarkXPos, objYMarkXPos);
                    }
                    else
                    {
                        m_cTopMarkBarCtrl.SetMarkDataValue(l_nBeginMarkId, objXMarkXPos);
                        m_cLeftMarkBarCtrl.SetMarkDataValue(l_nBeginMarkId, objYMarkXPos);
                    }
                    l_szMarkName = "";
                    if (p_objYGwData.IsDataSourceFromFile)
                    {
                        l_szMarkName = p_objYGwData.FileName + ":" + l_szYInstrumentName;
                    }
                    else
                    {
                        l_szMarkName = l_szYInstrumentName;
                    }
                    l_nBeginMarkId = m_cTopMarkBarCtrl.IsMarkFound(l_szMarkName + ":Begin");
                    if (-1 == l_nBeginMarkId)
                    {
                        l_nBeginMarkId = m_cTopMarkBarCtrl.AddMark(l_szMarkName + ":Begin", MarkTypes.Module_Begin, objXMarkXPos, Color.Magenta, false);
                        m_cLeftMarkBarCtrl.AddMark(l_szMarkName + ":Begin", MarkTypes.Module_Begin, objYMarkXPos, Color.Magenta, false);
                        m_objGwMarksManager.CreateMark(l_szMarkName + ":Begin", Color.Magenta, MarkTypes.Module_Begin, false, l_nBeginMarkId, objXMarkXPos, objYMarkXPos);
                    }
                    else
                    {
                        m_cTopMarkBarCtrl.SetMarkDataValue(l_nBeginMarkId, objXMarkXPos);
                        m_cLeftMarkBarCtrl.SetMarkDataValue(l_nBeginMarkId, objYMarkXPos);
                    }
                    break;
                // Same pattern for the module end sample, also in magenta, with an ":End" suffix.
                case MarkTypes.Module_End:
                    p_objXGwData.GetAcqDataForSample((ulong)p_objXGwData.Module_End_SampleNumber, out objXMarkXPos);
                    p_objYGwData.GetAcqDataForSample((ulong)p_objYGwData.Module_End_SampleNumber, out objYMarkXPos);
                    l_szMarkName = "";
                    if (p_objXGwData.IsDataSourceFromFile)
                    {
                        l_szMarkName = p_objXGwData.FileName + ":" + l_szXInstrumentName;
                    }
                    else
                    {
                        l_szMarkName = l_szXInstrumentName;
                    }
                    int l_nEndMarkId = m_cTopMarkBarCtrl.IsMarkFound(l_szMarkName + ":End");
                    if (-1 == l_nEndMarkId)
                    {
                        l_nEndMarkId = m_cTopMarkBarCtrl.AddMark(l_szMarkName + ":End", MarkTypes.Module_End, objXMarkXPos, Color.Magenta, false);
                        m_cLeftMarkBarCtrl.AddMark(l_szMarkName + ":End", MarkTypes.Module_End, objYMarkXPos, Color.Magenta, false);
                        m_objGwMarksManager.CreateMark(l_szMarkName + ":End", Color.Magenta, MarkTypes.Module_End, false, l_nEndMarkId, objXMarkXPos, objYMarkXPos);
                    }
                    else
                    {
                        m_cTopMarkBarCtrl.SetMarkDataValue(l_nEndMarkId, objXMarkXPos);
                        m_cLeftMarkBarCtrl.SetMarkDataValue(l_nEndMarkId, objYMarkXPos);
                    }
                    l_szMarkName = "";
                    if (p_objYGwData.IsDataSourceFromFile)
                    {
                        l_szMarkName = p_objYGwData.FileName + ":" + l_szYInstrumentName;
                    }
                    else
                    {
                        l_szMarkName = l_szYInstrumentName;
                    }
                    l_nEndMarkId = m_cTopMarkBarCtrl.IsMarkFound(l_szMarkName + ":End");
                    if (-1 == l_nEndMarkId)
                    {
                        l_nEndMarkId = m_cTopMarkBarCtrl.AddMark(l_szMarkName + ":End", MarkTypes.Module_End, objXMarkXPos, Color.Magenta, false);
                        m_cLeftMarkBarCtrl.AddMark(l_szMarkName + ":End", MarkTypes.Module_End, objYMarkXPos, Color.Magenta, false);
                        m_objGwMarksManager.CreateMark(l_szMarkName + ":End", Color.Magenta, MarkTypes.Module_End, false, l_nEndMarkId, objXMarkXPos, objYMarkXPos);
                    }
                    else
                    {
                        m_cTopMarkBarCtrl.SetMarkDataValue(l_nEndMarkId, objXMarkXPos);
                        m_cLeftMarkBarCtrl.SetMarkDataValue(l_nEndMarkId, objYMarkXPos);
                    }
                    break;
                // The system trigger name carries no instrument, so there is one such mark per
                // file, or a single one for live data.
                case MarkTypes.System_Trigger:
                    l_szMarkName = "";
                    if (p_objXGwData.IsDataSourceFromFile)
                    {
                        l_szMarkName = p_objXGwData.FileName + ":" + "System Trigger";
                    }
                    else
                    {
                        l_szMarkName = "System Trigger";
                    }
                    // Positions are computed only when the mark is absent; an existing system
                    // trigger mark is left unchanged, unlike the other three types.
                    int l_nSysTriggerMarkId = m_cTopMarkBarCtrl.IsMarkFound(l_szMarkName, MarkTypes.System_Trigger);
                    if (-1 == l_nSysTriggerMarkId)
                    {
                        p_objXGwData.GetAcqDataForSample((ulong)p_objXGwData.System_Trigger_SampleNumber, out objXMarkXPos);
                        l_nSysTriggerMarkId = m_cTopMarkBarCtrl.AddMark(l_szMarkName, MarkTypes.System_Trigger, objXMarkXPos, Color.Red, false);
                        p_objYGwData.GetAcqDataForSample((ulong)p_objXGwData.System_Trigger_SampleNumber, out objYMarkXPos);
                        m_cLeftMarkBarCtrl.AddMark(l_szMarkName, MarkTypes.System_Trigger, objYMarkXPos, Color.Red, false);
                        m_objGwMarksManager.CreateMark(l_szMarkName, Color.Red, MarkTypes.System_Trigger, false, l_nSysTriggerMarkId, objXMarkXPos, objYMarkXPos);
                    }
                    // The name is rebuilt from the Y source; when it equals the X-source name the
                    // lookup finds the mark just added and nothing more happens.
                    if (p_objYGwData.IsDataSourceFromFile)
                    {
                        l_szMarkName = p_objYGwData.FileName + ":" + "System Trigger";
                    }
                    else
                    {
                        l_szMarkName = "System Trigger";
                    }
                    l_nSysTriggerMarkId = m_cTopMarkBarCtrl.IsMarkFound(l_szMarkName, MarkTypes.System_Trigger);
                    if (-1 == l_nSysTriggerMarkId)
                    {
                        p_objXGwData.GetAcqDataForSample((ulong)p_objYGwData.System_Trigger_SampleNumber, out objXMarkXPos);
                        l_nSysTriggerMarkId = m_cTopMarkBarCtrl.AddMark(l_szMarkName, MarkTypes.System_Trigger, objXMarkXPos, Color.Red, false);
                        p_objYGwData.GetAcqDataForSample((ulong)p_objYGwData.System_Trigger_SampleNumber, out objYMarkXPos);
                        m_cLeftMarkBarCtrl.AddMark(l_szMarkName, MarkTypes.System_Trigger, objYMarkXPos, Color.Red, false);
                        m_objGwMarksManager.CreateMark(l_szMarkName, Color.Red, MarkTypes.System_Trigger, false, l_nSysTriggerMarkId, objXMarkXPos, objYMarkXPos);
                    }
                    break;
            }// END - switch block
        }// END - AddSystemMarks

        #region "Help Stuffs"
        // Double click event is trapped here
        private void m_cDisplayAreaPictureBox_DoubleClick(object sender, EventArgs e)
        {
            // The flag is set before scanning so that code run during the scan or the dialog can
            // tell a double click from a single one.
            m_bIsDoubleClick = true;
            // Selection uses the scan position stored earlier, not coordinates from this event,
            // which carries none.
            ScanForSelectedSeries(m_nXScanPos, m_nYScanPos);
            GraphWindowForm.InvokePropertiesDlg();
        }

        // Child control picture box draws the plot data 
        private void m_cDisplayAreaPictureBox_Paint(object sender, PaintEventArgs e)
        {
            // Any drawing error is logged and swallowed, which stops this paint pass partway
            // without raising the error further.
            try
            {
                Graphics myGraphics = e.Graphics;
                // The graticule and the axis scale exclude each other; the second test is the
                // negation of the first, so exactly one of them is drawn.
                if (m_objGwProperties.ShowGraticuleChkBx)
                {
                    DrawGraticule(e);
                }
                else if (!m_objGwProperties.ShowGraticuleChkBx)
                {
                    DrawAxisScale(e);
                }

                // When redrawing is off, the series bitmaps are not drawn, but the overlays below
                // still are.
                if (m_bCanRedrawPlot)
                {
                    int l_iSeriesCount = m_objGwSeriesManager.GetSeriesCount();

                    if (l_iSeriesCount > 0)
                    {
                        for (int index = 0; index < l_iSeriesCount; index++)
                        {
                            GwSeries l_objGwSeries = m_objGwSeriesManager.GetSeries(index);
                            if (l_objGwSeries != null)
                            {
                                // The refresh flag makes every series draw on this pass; otherwise
                                // a series draws only when its CanDraw is set.
                                if (m_bRefreshWhilePlot || l_objGwSeries.CanDraw)
                                {
                                    // Each series keeps prebuilt bitmaps drawn at the origin, so
                                    // they must match the picture box's coordinates; the point
                                    // bitmap goes over the line bitmap.
                                    if (null != l_objGwSeries.SeriesBitmap)
                                    {
                                        myGraphics.DrawImage(l_objGwSeries.SeriesBitmap, 0, 0);
                                    }
                                    if (null != l_objGwSeries.DataPointsBitmap)
                                    {
                                        myGraphics.DrawImage(l_objGwSeries.DataPointsBitmap, 0, 0);
                                    }
                                }
                            }
                        }
                    }
                    // The refresh flag is cleared after one pass that draws, so forcing every
                    // series to draw lasts for a single paint.
                    m_bRefreshWhilePlot = false;
                }

                if (m_bIsDragging || m_bRectVisible)
                {
                    int width = 0;
                    int height = 0;

                    // Width and height come straight from the stored corners, so they are positive
                    // only when X2 and Y2 are the larger coordinates.
                    width = m_nZoomX2 - m_nZoomX1;
                    height = m_nZoomY2 - m_nZoomY1;
                    if (m_bRectVisible)
                    {
                        // The finished zoom rectangle gets a dotted outline and 3x3 white handles
                        // at its four corners.
                        HatchBrush myBrush = new HatchBrush(HatchStyle.DottedDiamond, Color.White);
                        Pen myPen = new Pen(myBrush, 2);
                        SolidBrush white = new SolidBrush(Color.White);

                        myGraphics.DrawRectangle(myPen, m_nZoomX1, m_nZoomY1, width, height);
                        myGraphics.FillRectangle(white, m_nZoomX1, m_nZoomY1, 3, 3);
                        myGraphics.FillRectangle(white, m_nZoomX2 - 3, m_nZoomY1, 3, 3);
                        myGraphics.FillRectangle(white, m_nZoomX1, m_nZoomY2 - 3, 3, 3);
                        myGraphics.FillRectangle(white, m_nZoomX2 - 3, m_nZoomY2 - 3, 3, 3);

                        // Side handles appear only when that side is longer than 20 px; for
                        // example X1 10 and X2 60 give width 50 and a midpoint of 35, so the
                        // handle covers 34 to 36. A stored midpoint of 0 means no handle was
                        // drawn.
                        if (width > 20)
                        {
                            m_nZoomMidX = (m_nZoomX1 + m_nZoomX2) / 2;
                            myGraphics.FillRectangle(white, m_nZoomMidX - 1, m_nZoomY1, 3, 3);
                            myGraphics.FillRectangle(white, m_nZoomMidX - 1, (m_nZoomY1 + height - 3), 3, 3);
                        }
                        else
                            m_nZoomMidX = 0;

                        if (height > 20)
                        {
                            m_nZoomMidY = (m_nZoomY1 + m_nZoomY2) / 2;
                            myGraphics.FillRectangle(white, m_nZoomX1, m_nZoomMidY - 1, 3, 3);
                            myGraphics.FillRectangle(white, m_nZoomX1 + width - 3, m_nZoomMidY - 1, 3, 3);
                        }
                        else
                            m_nZoomMidY = 0;
                    }
                    else
                    {
                        // While dragging, the outline is drawn only when all four edges lie more
                        // than 1 px inside the picture box.
                        if ((m_nZoomX1 > 1) && (m_nZoomX2 < m_cDisplayAreaPictureBox.Width - 1)
                            && (m_nZoomY1 > 1) && (m_nZoomY2 < m_cDisplayAreaPictureBox.Height - 1))
                        {
                            HatchBrush myBrush1 = new HatchBrush(HatchStyle.Percent50, Color.White);
                            Pen myPen1 = new Pen(myBrush1, 2);
                            myGraphics.DrawRectangle(myPen1, m_nZoomX1, m_nZoomY1, width, height);
                        }
                    }
                }

                // Mark lines are drawn after the plot and zoom layers so they appear over them.
                DrawMarkLines(ref myGraphics);

                // The selection overlay is drawn after the mark lines so a highlighted series
                // shows on top of them.
                if (m_objSeriesSelectionBitmap != null)// if any thing is present in the bmp
                    myGraphics.DrawImage(m_objSeriesSelectionBitmap, 0, 0);

                // The readouts are drawn last, so no other layer covers them.
                DrawXAxisReadOutValues(myGraphics);
                DrawYAxisReadOutValues(myGraphics);
            }
            catch
            {
                // As in UpdatePermanentMarks, only a trace line records the failure.
                Trace.WriteLine("Exception - m_cDisplayAreaPictureBox_Paint");
            }
        }


        #endregion

    }
}
