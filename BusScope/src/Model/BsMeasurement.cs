/*
 * Base class for measurements drawn over the eye diagram. It holds the colour, visibility and
 * initialized flag, which subclasses such as Bs4Point read and write directly through the
 * protected fields.
 */
using System.Drawing;

namespace BusScope.Model
{
    public abstract class BsMeasurement
    {
        #region Member Variables

        protected Color m_objColor;
        /// <summary>
        /// Measurements start hidden and uninitialized. Bs4Point.InitializeValues places default
        /// corners unless the initialized flag is set and its corners pass validation.
        /// </summary>
        protected bool m_bVisible = false;
        protected bool m_bInitialized = false;


        #endregion

        #region Public Property
        /// <summary>
        /// Measurement color
        /// </summary>
        public Color MeasurementColor
        {
            get { return m_objColor; }
            set { m_objColor = value; }
        }

        /// <summary>
        /// Enable/Disable measurement
        /// </summary>
        public bool Visible
        {
            get { return m_bVisible; }
            set { m_bVisible = value; }
        }

        public bool IsInitialized
        {
            get { return m_bInitialized; }
            set { m_bInitialized = value; }
        }
        #endregion

        #region Constructor

        public BsMeasurement()
        {
        }
        #endregion
    }
}
