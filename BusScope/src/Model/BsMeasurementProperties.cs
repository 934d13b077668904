/*
 * Groups seven measurement objects for one instrument setup: four-point, six-point, EL cursor,
 * slope, UL mask, horizontal and vertical histogram. Each operation is passed on to every object
 * or a subset of them. Initialize, LoadMeasurementProperties and CopyFrom create the objects.
 * InitializeMeasurements, saving, the offset changes, ClearData and Dispose work on existing ones
 * and throw NullReferenceException while the fields are null. After Dispose the fields are null
 * again, so only the creating methods can be used before the others.
 */
using System.Runtime.Serialization;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace BusScope.Model
{
    #region - Measurement Properties -
    public class BsMeasurementProperties
    {
        #region - Constructor and Deconstructor -

        public BsMeasurementProperties()
        {
        }

        #endregion

        #region - Public Methods -

        /// <summary>
        /// Resets values in the existing objects through InitializeValues, whereas Initialize
        /// replaces them with new objects.
        /// </summary>
        public void InitializeMeasurements()
        {
            m_c4Point.InitializeValues();
            m_c6Point.InitializeValues();
            m_cELCursor.InitializeValues();
            m_cSlope.InitializeValues();
            m_cULMask.InitializeValues();
            m_cHorzHistogram.InitializeValues();
            m_cVertHistogram.InitializeValues();
        }

        /// <summary>
        /// Replaces all seven fields with new objects, each set up through its own Initialize.
        /// </summary>
        public void Initialize()         
        {
            m_c4Point = new Bs4Point();
            m_c4Point.Initialize();

            m_c6Point = new Bs6Point();
            m_c6Point.Initialize();

            m_cELCursor = new BsELCursor();
            m_cELCursor.Initialize();

            m_cSlope = new BsSlope();
            m_cSlope.Initialize();

            m_cULMask = new BsULMask();
            m_cULMask.Initialize();

            m_cHorzHistogram = new BsHorzHistogram();
            m_cHorzHistogram.Initialize();

            m_cVertHistogram = new BsVertHistogram();
            m_cVertHistogram.Initialize();
        }

        /// <summary>
        /// Each object is disposed and then its field is nulled, so a second call throws
        /// NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            m_c4Point.Dispose();
            m_c6Point.Dispose();
            m_cELCursor.Dispose();
            m_cSlope.Dispose();
            m_cULMask.Dispose();
            m_cHorzHistogram.Dispose();
            m_cVertHistogram.Dispose();

            m_c4Point = null;
            m_c6Point = null;
            m_cELCursor = null;
            m_cSlope = null;
            m_cULMask = null;
            m_cHorzHistogram = null;
            m_cVertHistogram = null;
        }

        #region - Loading and Saving Setup -

        /// <summary>
        /// Creates new objects, so this works on a fresh instance. Each object reads its own
        /// entries for the given setup index string.
        /// </summary>
        public void LoadMeasurementProperties(string p_sInstrumentSetupIndex, SerializationInfo p_objLoadInfo)
        {
            m_c4Point = new Bs4Point();
            m_c4Point.Load4Point(p_sInstrumentSetupIndex, p_objLoadInfo);
            
            m_c6Point = new Bs6Point();
            m_c6Point.Load6Point(p_sInstrumentSetupIndex, p_objLoadInfo);
            
            m_cELCursor = new BsELCursor();
            m_cELCursor.LoadELCursor(p_sInstrumentSetupIndex, p_objLoadInfo);
            
            m_cSlope = new BsSlope();
            m_cSlope.LoadSlope(p_sInstrumentSetupIndex, p_objLoadInfo);
            
            m_cULMask = new BsULMask();
            m_cULMask.LoadULMask(p_sInstrumentSetupIndex, p_objLoadInfo);
            
            m_cHorzHistogram = new BsHorzHistogram();
            m_cHorzHistogram.LoadHorzHistogram(p_sInstrumentSetupIndex, p_objLoadInfo);
            
            m_cVertHistogram = new BsVertHistogram();
            m_cVertHistogram.LoadVertHistogram(p_sInstrumentSetupIndex, p_objLoadInfo);
        }

        /// <summary>
        /// Each object writes its own entries under the instrument and setup indices; all seven
        /// must already exist.
        /// </summary>
        public void SaveMeasurementProperties(int p_nInstIndex, int p_nSetupIndex, SerializationInfo p_objSaveInfo)
        {
            m_c4Point.Save4Point(p_nInstIndex, p_nSetupIndex, p_objSaveInfo);
            m_c6Point.Save6Point(p_nInstIndex, p_nSetupIndex, p_objSaveInfo);
            m_cELCursor.SaveELCursor(p_nInstIndex, p_nSetupIndex, p_objSaveInfo);
            m_cSlope.SaveSlope(p_nInstIndex, p_nSetupIndex, p_objSaveInfo);
            m_cULMask.SaveULMask(p_nInstIndex, p_nSetupIndex, p_objSaveInfo);
            m_cHorzHistogram.SaveHorzHistogram(p_nInstIndex, p_nSetupIndex, p_objSaveInfo);
            m_cVertHistogram.SaveVertHistogram(p_nInstIndex, p_nSetupIndex, p_objSaveInfo);
        }
        #endregion
        #endregion

        #region - Public Methods -
        /// <summary>
        /// Builds new objects and fills each from the matching object of the source, so none of the
        /// source's object references are shared. The source's fields must be non-null.
        /// </summary>
        public void CopyFrom(BsMeasurementProperties p_objBsMeasurementProperties)
        {
            m_c4Point = new Bs4Point();
            m_c4Point.CopyFrom(p_objBsMeasurementProperties.m_c4Point);

            m_c6Point = new Bs6Point();
            m_c6Point.CopyFrom(p_objBsMeasurementProperties.m_c6Point);

            m_cELCursor = new BsELCursor();
            m_cELCursor.CopyFrom(p_objBsMeasurementProperties.m_cELCursor);

            m_cSlope = new BsSlope();
            m_cSlope.CopyFrom(p_objBsMeasurementProperties.m_cSlope);

            m_cULMask = new BsULMask();
            m_cULMask.CopyFrom(p_objBsMeasurementProperties.m_cULMask);

            m_cHorzHistogram = new BsHorzHistogram();
            m_cHorzHistogram.CopyFrom(p_objBsMeasurementProperties.m_cHorzHistogram);

            m_cVertHistogram = new BsVertHistogram();
            m_cVertHistogram.CopyFrom(p_objBsMeasurementProperties.m_cVertHistogram);
        }

        /// <summary>
        /// Only five objects receive the time shift; the UL mask and horizontal histogram are not
        /// called.
        /// </summary>
        public void TimeOffsetChange(decimal p_nOffsetChange)
        {
            m_c4Point.TimeOffsetChange(p_nOffsetChange);
            m_c6Point.TimeOffsetChange(p_nOffsetChange);
            m_cELCursor.TimeOffsetChange(p_nOffsetChange);
            m_cSlope.TimeOffsetChange(p_nOffsetChange);
            m_cVertHistogram.TimeOffsetChange(p_nOffsetChange);
        }

        /// <summary>
        /// Six objects receive the voltage shift; the vertical histogram is not called.
        /// </summary>
        public void VoltOffsetChange(decimal p_nOffsetChange)
        {
            m_c4Point.VoltOffsetChange(p_nOffsetChange);
            m_c6Point.VoltOffsetChange(p_nOffsetChange);
            m_cELCursor.VoltOffsetChange(p_nOffsetChange);
            m_cHorzHistogram.VoltOffsetChange(p_nOffsetChange);
            m_cSlope.VoltOffsetChange(p_nOffsetChange);
            m_cULMask.VoltOffsetChange(p_nOffsetChange);
        }

        /// <summary>
        /// Re-initializes the existing objects before setting Visible and IsInitialized, so both
        /// flags end false whatever Initialize sets.
        /// </summary>
        public void ClearData()
        {
            m_c4Point.Initialize();
            m_c6Point.Initialize();
            m_cELCursor.Initialize();
            m_cHorzHistogram.Initialize();
            m_cSlope.Initialize();
            m_cULMask.Initialize();
            m_cVertHistogram.Initialize();

            m_c4Point.Visible = false;
            m_c6Point.Visible = false;
            m_cELCursor.Visible = false;
            m_cHorzHistogram.Visible = false;
            m_cSlope.Visible = false;
            m_cULMask.Visible = false;
            m_cVertHistogram.Visible = false;

            m_c4Point.IsInitialized = false;
            m_c6Point.IsInitialized = false;
            m_cELCursor.IsInitialized = false;
            m_cHorzHistogram.IsInitialized = false;
            m_cSlope.IsInitialized = false;
            m_cULMask.IsInitialized = false;
            m_cVertHistogram.IsInitialized = false;
        }

        #endregion

        #region - Public Properties -

        /// <summary>
        /// Each property returns the current object, which is null before creation and after
        /// Dispose.
        /// </summary>
        public Bs4Point FourPointMeasurement
        {
            get { return m_c4Point; }
        }

        public Bs6Point SixPointMeasurement
        {
            get { return m_c6Point; }
        }

        public BsELCursor ELCursorMeasurement
        {
            get { return m_cELCursor; }
        }

        public BsSlope SlopeMeasurement
        {
            get { return m_cSlope; }
        }

        public BsULMask ULMaskMeasurement
        {
            get { return m_cULMask; }
        }

        public BsHorzHistogram HorzHistogramMeasurement
        {
            get { return m_cHorzHistogram; }
        }

        public BsVertHistogram VertHistogramMeasurement
        {
            get { return m_cVertHistogram; }
        }

        #endregion

        #region - Private Variables -

        /// <summary>
        /// Set only by Initialize, LoadMeasurementProperties and CopyFrom, and cleared by Dispose.
        /// </summary>
        Bs4Point m_c4Point;
        Bs6Point m_c6Point;
        BsELCursor m_cELCursor;
        BsSlope m_cSlope;
        BsULMask m_cULMask;
        BsHorzHistogram m_cHorzHistogram;
        BsVertHistogram m_cVertHistogram;

        #endregion
    }

    #endregion

}
