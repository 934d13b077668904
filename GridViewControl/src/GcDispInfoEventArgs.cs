/*
 * Carries one grid cell's column and row indexes, its text and its back and fore colors as an
 * event payload. Each value sits in a public field and is also reached through a property over
 * that same field, so writes by either route are seen by both.
 */
using System;
using System.Drawing;

namespace GridViewControl
{
    public class GcDispInfoEventArgs : EventArgs
    {
        public ulong m_nColumn;
        public ulong m_nRow;
        public string m_sText;
        /// <summary>
        /// Neither color has an initializer, so each starts as default(Color), which equals
        /// Color.Empty, until a handler sets it.
        /// </summary>
        public Color m_BackColor;
        public Color m_ForeColor;

        public ulong ColumnIndex
        {
            set { m_nColumn = value; }
            get { return m_nColumn; }
        }

        public ulong RowIndex
        {
            set { m_nRow = value; }
            get { return m_nRow; }
        }

        public string GridText
        {
            set { m_sText = value; }
            get { return m_sText; }
        }

        public System.Drawing.Color GridBackColor
        {
            set { m_BackColor = value; }
            get { return m_BackColor; }
        }

        public System.Drawing.Color GridForeColor
        {
            set { m_ForeColor = value; }
            get { return m_ForeColor; }
        }
    }
}
