namespace GridViewControl
{
    #region /**** Grid column header class ****/

    /// <summary>
    /// Keeps an ordered list of columns, each with a caption and a pixel width. Lookups by position
    /// return "" or 0 for an out-of-range index rather than throwing.
    /// </summary>
    public class GcColumnHeader
    {
        private System.Collections.ArrayList m_aobjColumns = null;
        private ulong m_nHeight = 25;
        /// <summary>
        /// Index of the leftmost column shown after horizontal scrolling; GetVisibleColumnsWidth
        /// starts summing here.
        /// </summary>
        private ulong m_nFirstColumnVisible = 0;

        //---------------------------------------------------------------
        // @function: GcColumnHeader | constructor
        // @parm Nothing.
        // @rdesc Nothing.
        //---------------------------------------------------------------
        public GcColumnHeader()
        {
            // create new column array object
            m_aobjColumns = new System.Collections.ArrayList();
        }

        public ulong Height
        {
            get
            {
                return m_nHeight;
            }
            set
            {
                m_nHeight = value;
            }
        }        

        public ulong FirstColumnVisible
        {
            get
            {
                return m_nFirstColumnVisible;
            }
            set
            {
                m_nFirstColumnVisible = value;
            }
        }


        //---------------------------------------------------------------
        // @function: InsertColumn | Add a new column at the end of the column array.
        // @parm p_nColIndex [in] - Index of the new column (not used).
        // @parm p_sColText [in] - Text of the column.
        // @parm p_nWidth [in] - Width of the column.
        // @rdesc True if the column was added, false otherwise.
        //---------------------------------------------------------------

        public bool InsertColumn(ulong p_nColIndex, string p_sColText,
                                ulong p_nWidth)
        {
            bool l_bSuccess = true;

            // The column is always appended to the end, whatever p_nColIndex holds, so positions
            // follow call order.
            GcColumn l_objColumn = new GcColumn();

            // create new column object
            if (l_objColumn != null)
            {
                // set column properties
                l_objColumn.Text = p_sColText;
                l_objColumn.Width = p_nWidth;

                // save new column object into column array
                m_aobjColumns.Add(l_objColumn);
            }
            else
            {
                l_bSuccess = false;
            }

            return l_bSuccess;
        }


        //---------------------------------------------------------------
        // @function: GetColumnsCount | Retreive the number of columns contained in the column
        //            array.
        // @parm Nothing.
        // @rdesc Number of columns contained in the column array.
        //---------------------------------------------------------------
        public ulong GetColumnsCount()
        {
            // The cast is lossless because ArrayList.Count is a non-negative int.
            return (ulong)m_aobjColumns.Count;
        }

        public ulong ColumnCount
        {
            get
            {
                if (m_aobjColumns != null)
                {
                    return (ulong)m_aobjColumns.Count;
                }
                return 0;
            }
        }



        //---------------------------------------------------------------
        // @function: GetColumnText | Retreive the text of a column using a given the column 
        //            index.
        // @parm p_nIndex [in] - Zero base column index.
        // @rdesc Text of the column. Empty string  if column index not found.
        //---------------------------------------------------------------
        public string GetColumnText(ulong p_nIndex)
        {
            GcColumn l_objColumn = null;

            // check if valid column index
            if (p_nIndex >= 0 && p_nIndex < GetColumnsCount())
            {
                // get column object using index
                l_objColumn = (GcColumn)m_aobjColumns[(int)p_nIndex];

                // return column text
                return l_objColumn.Text;
            }

            return "";
        }

        /// <summary>
        /// Caption match is exact and case-sensitive, and the first match wins when captions
        /// repeat. With no match among one or more columns, l_nSelectedColIdx ends as 0, the same
        /// as a match on the first column. With no columns at all, it keeps the value the caller
        /// passed in.
        /// </summary>
        public void  GetColumnIndex(ref string p_sColumnName, ref ulong l_nSelectedColIdx)
        {
            ulong l_uIndex = 0;
	        ulong l_uColCount = 0;           

	        l_uColCount = (ulong)m_aobjColumns.Count;
            
            for (l_uIndex = 0; l_uIndex < l_uColCount; l_uIndex++)
	        {
                // GetColumnText returns "" only for an out-of-range index, which this loop never
                // produces, so an empty caption matches only a column whose text is empty.
                if (p_sColumnName == (string) GetColumnText(l_uIndex))
                {
		           l_nSelectedColIdx = l_uIndex;
                   return;
	            }
                   // Runs after every non-matching column, so a later match overwrites it and a
                   // miss on all columns leaves 0.
                   l_nSelectedColIdx = 0;
	        }
        }

        //---------------------------------------------------------------
        // @function: GetColumnWidth | Retreive the width of a column using a given the column 
        //            index.
        // @parm p_nIndex [in] - Zero base column index.
        // @rdesc Width of the column in pixel. Zero if column index not found.
        //---------------------------------------------------------------
        public ulong GetColumnWidth(ulong p_nIndex)
        {
            GcColumn l_objColumn = null;

            // check if valid column index
            if (p_nIndex >= 0 && p_nIndex < GetColumnsCount())
            {
                // get column object using index
                l_objColumn = (GcColumn)m_aobjColumns[(int)p_nIndex];

                // return column width
                return l_objColumn.Width;
            }

            return 0;
        }


        //---------------------------------------------------------------
        // @function: GetTotalColumnWidth | Calculate the sum of width of all columns in the
        //            column array.
        // @parm Nothing.
        // @rdesc The sum of width of all columns.
        //---------------------------------------------------------------
        public ulong GetTotalColumnWidth()
        {
            ulong l_nColumnsCount = 0;
            ulong l_nColumnWidth = 0;
            ulong l_nTotalWidth = 0;

            l_nColumnsCount = GetColumnsCount();

            // Example: widths 50, 80 and 100 give a total of 230.
            for (ulong l_nColumnIndex = 0; l_nColumnIndex < l_nColumnsCount; l_nColumnIndex++)
            {
                l_nColumnWidth = GetColumnWidth(l_nColumnIndex);
                l_nTotalWidth += l_nColumnWidth;
            }

            return l_nTotalWidth;
        }


        //---------------------------------------------------------------
        // @function: GetVisibleColumnsWidth | Calculate the sum of visibled column width.
        // @parm Nothing.
        // @rdesc The sum of visibled column width.
        //---------------------------------------------------------------
        public ulong GetVisibleColumnsWidth()
        {
            ulong l_nColumnsCount = 0;
            ulong l_nColumnWidth = 0;
            ulong l_nColumnIndex = 0;
            ulong l_nTotalWidth = 0;

            l_nColumnsCount = GetColumnsCount();

            // Sums from FirstColumnVisible to the last column. With widths 50, 80 and 100 and
            // FirstColumnVisible = 1, the result is 80 + 100 = 180. If FirstColumnVisible is at or
            // past the column count, the loop body never runs and the result is 0.
            for (l_nColumnIndex = FirstColumnVisible;
                 l_nColumnIndex < l_nColumnsCount; l_nColumnIndex++)
            {
                l_nColumnWidth = GetColumnWidth(l_nColumnIndex);
                l_nTotalWidth += l_nColumnWidth;
            }

            return l_nTotalWidth;
        }

    }

    #endregion

}
