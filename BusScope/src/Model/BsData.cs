/*
 * Holds one setup's bundle of parts (setup, eye data, eye properties and measurement properties)
 * bound to one instrument, and moves that bundle in and out of a SerializationInfo. Initialize
 * builds fresh default parts, CopyFrom clones another bundle, and LoadData and ReplaceData fill
 * the parts from saved keys addressed by an "instrument-setup" index string such as "0-2".
 * SaveData writes each part under numeric instrument and setup indexes. BsComponentManager's
 * CurrentData setter caches the four parts read through the properties here, so swapping a part
 * afterwards does not reach those cached references.
 */
using System;
using System.Runtime.Serialization;
using BusScope.Model;

namespace BusScope.Model
{
    /// <summary>
    /// One setup's complete state. The manager's list holds one per setup, and the setup name lives
    /// in the Setup part.
    /// </summary>
    public class BsData
    {
        /// <summary>
        /// The four parts stay null until Initialize, CopyFrom or LoadData creates them. ClearData,
        /// ReplaceData and SaveData call into all of them without checking for null.
        /// </summary>
        private BsEyeData           m_objEyeData            = null;
        private BsEyeProperties     m_objEyeProperties      = null;
        private BsMeasurementProperties m_objMeasurementProperties = null;
        private BsSetup             m_objSetup              = null;        
        /// <summary>
        /// Set by Initialize, LoadData or the Instrument property, and handed to the new setup and
        /// eye data parts.
        /// </summary>
        private BsInstrument        m_objInstrument         = null;  

        public BsData()
        {
        }

        /// <summary>
        /// Initialize all the variables.
        /// </summary>
        /// <param name="p_objInstrument"></param>
        public void Initialize(BsInstrument p_objInstrument)
        {
            // Dispose runs first so that re-initializing an existing object releases its previous
            // parts. On a new object every field is null and nothing is released.
            Dispose();

            m_objInstrument = p_objInstrument;

            // Here and in CopyFrom, the eye data gets its instrument before Initialize runs. Keep
            // that order when changing either.
            m_objEyeData = new BsEyeData();
            m_objEyeData.Instrument = p_objInstrument;
            m_objEyeData.Initialize();

            m_objEyeProperties = new BsEyeProperties();
            m_objEyeProperties.Initialize();

            m_objMeasurementProperties = new BsMeasurementProperties();
            m_objMeasurementProperties.Initialize();

			m_objSetup = new BsSetup();
			m_objSetup.Initialize(p_objInstrument);
        }

        /// <summary>
        /// Dispose all resources used
        /// </summary>
        public void Dispose()
        {
            // Each part is disposed and then nulled, so a repeated Dispose, or the one at the
            // start of Initialize, finds nothing left to release.
            if (m_objEyeData != null)
            {
                m_objEyeData.Dispose();
                m_objEyeData = null;
            }
            if (m_objEyeProperties != null)
            {
                m_objEyeProperties.Dispose();
                m_objEyeProperties = null;
            }

            if (m_objMeasurementProperties != null)
            {
                m_objMeasurementProperties.Dispose();
                m_objMeasurementProperties = null;
            }

            if (m_objSetup != null)
            {
                m_objSetup.Dispose();
                m_objSetup = null;
            }
            // Only the reference is dropped. The same instrument is shared by every BsData of its
            // manager and is not disposed here.
            m_objInstrument = null;
        }

        /// <summary>
        /// Copy from another object.
        /// </summary>
        /// <param name="p_objBsData"></param>
        public void CopyFrom(BsData p_objBsData)
        {
            // Uses m_objInstrument as already set through the Instrument property (CopyBsData sets
            // it first), so the copy belongs to the destination instrument even when the source
            // came from another one.
            m_objSetup = new BsSetup();
            m_objSetup.Instrument = m_objInstrument;
            m_objSetup.CopyFrom(p_objBsData.Setup);

            // Eye data is not copied. The copy gets a freshly initialized eye data, while the
            // setup and both property sets take the source's values.
            m_objEyeData = new BsEyeData();
            m_objEyeData.Instrument = m_objInstrument;
            m_objEyeData.Initialize();

            m_objEyeProperties = new BsEyeProperties();
            m_objEyeProperties.CopyFrom(p_objBsData.EyeProperties);

            m_objMeasurementProperties = new BsMeasurementProperties();
            m_objMeasurementProperties.CopyFrom(p_objBsData.MeasurementProperties);
        }

        /// <summary>
        /// Reinitialze all data to their orig. value.
        /// </summary>
        public void ClearData()
        {
            // Resets each part in place, which requires all four to exist.
            m_objEyeProperties.ClearData();
            m_objMeasurementProperties.ClearData();
            m_objSetup.ClearData();
            m_objEyeData.ClearData();
        }

		
        /// <summary>
        /// Load Setup & respective Eye Data.
        /// </summary>
        /// <param name="p_sInstrumentSetupIndex">Index of the Instrument & Setup separated by "-" separator</param>
        /// <param name="p_objLoadInfo">From file.</param>
        /// <param name="p_sNewSetupName"></param>
        public void LoadData(string p_sInstrumentSetupIndex, 
			                 BsInstrument p_objInstrument,
			                 SerializationInfo p_objLoadInfo,
			                 string p_sNewSetupName,
			                 bool p_bLoadData)
        {
            try
            {
				// Fresh parts are created for ReplaceData to fill. The eye and measurement
				// properties skip Initialize because ReplaceData loads both of them from the info
				// on either path.
				m_objInstrument = p_objInstrument;

				m_objSetup = new BsSetup();
				m_objSetup.Instrument = p_objInstrument;

                m_objEyeData = new BsEyeData();
                m_objEyeData.Instrument = p_objInstrument;


                m_objEyeProperties = new BsEyeProperties();
                m_objMeasurementProperties = new BsMeasurementProperties();

                // An empty new name passes the replace flag as false. Any other name is passed on
                // with the flag set.
                if (p_sNewSetupName == "")
                {
                    ReplaceData(p_sInstrumentSetupIndex, p_objLoadInfo, "", false, p_bLoadData);
                }
                else
                {
                    ReplaceData(p_sInstrumentSetupIndex, p_objLoadInfo, p_sNewSetupName, true, p_bLoadData);
                }
            }
            catch
            {
                // A failed load is traced and then passed on to the caller.
                System.Diagnostics.Trace.WriteLine("Exception in LoadData() BsData.cs");
                throw;
            }
        }


        /// <summary>
        /// Replace a data.
        /// </summary>
        /// <param name="p_sInstrumentSetupIndex"></param>
        /// <param name="p_objLoadInfo"></param>
        /// <param name="p_sNewSetupName"></param>
        /// <param name="p_bReplace"></param>
        public void ReplaceData(string p_sInstrumentSetupIndex,
		                        SerializationInfo p_objLoadInfo, 
			                    string p_sNewSetupName,
			                    bool p_bReplace,
			                    bool p_bLoadData)
        {
            // With p_bLoadData true, the saved eye data is read too. With false, the setup and
            // both property sets are loaded but the eye data is reset through Initialize.
            if (p_bLoadData)
            {
		    	m_objSetup.LoadSetup(p_sInstrumentSetupIndex, p_objLoadInfo, p_sNewSetupName, p_bReplace);

				// The channel setup is loaded before the eye data, and both before
				// UpdateShowResults and UpdateToolTip, which combine the loaded channel setup with
				// the loaded eye data.
				m_objEyeData.LoadEyeData(p_sInstrumentSetupIndex, p_objLoadInfo);                

                m_objEyeData.UpdateShowResults(m_objSetup.ChannelSetup);
                m_objSetup.ChannelSetup.UpdateToolTip(m_objEyeData.AnalyzedChannels);

				m_objEyeProperties.LoadEyeProperties(p_sInstrumentSetupIndex, p_objLoadInfo);
                // MaxHit is set after the saved eye properties are read, so the loaded eye data
                // decides its value.
                m_objEyeProperties.MaxHit = m_objEyeData.MaxHits;

                m_objMeasurementProperties.LoadMeasurementProperties(p_sInstrumentSetupIndex, p_objLoadInfo);
            }
            else
            {
		    	m_objSetup.LoadSetup(p_sInstrumentSetupIndex, p_objLoadInfo, p_sNewSetupName, p_bReplace);
                m_objEyeData.Initialize();
                m_objEyeProperties.LoadEyeProperties(p_sInstrumentSetupIndex, p_objLoadInfo);
                m_objMeasurementProperties.LoadMeasurementProperties(p_sInstrumentSetupIndex, p_objLoadInfo);
            }
        }
        
        /// <summary>
        /// Save the current data.
        /// </summary>
        /// <param name="p_nInstIndex">Current instrument index</param>
        /// <param name="p_nSetupIndex">Current setup index</param>
        /// <param name="p_objSaveInfo">For File</param>
        public void SaveData(int p_nInstIndex, int p_nSetupIndex, SerializationInfo p_objSaveInfo)
        {
		    // Each part writes its own keys under the given indexes. For instrument 1, setup 2,
		    // the load side reaches the same entry with the index string "1-2".
		    m_objSetup.SaveSetup(p_nInstIndex, p_nSetupIndex, p_objSaveInfo);

            m_objEyeData.SaveEyeData(p_nInstIndex, p_nSetupIndex, p_objSaveInfo);

            m_objEyeProperties.SaveEyeProperties(p_nInstIndex, p_nSetupIndex, p_objSaveInfo);

            m_objMeasurementProperties.SaveMeasurementProperties(p_nInstIndex, p_nSetupIndex, p_objSaveInfo);
        }
        
        #region Public Prorperties
        /// <summary>
        /// Instrument this data belongs to.
        /// </summary>
        public BsInstrument Instrument
        {
            // Write-only. CopyBsData sets it before CopyFrom to bind the copy to its new
            // instrument.
            set {m_objInstrument = value;}
        }

        public BsEyeData EyeData
        {
            set {m_objEyeData = value;}
            get {return m_objEyeData;}
        }

        public BsEyeProperties EyeProperties
        {
            set {m_objEyeProperties = value;}
            get {return m_objEyeProperties;}
        }

        public BsMeasurementProperties MeasurementProperties
        {
            set {m_objMeasurementProperties = value;}
            get {return m_objMeasurementProperties;}
        }

    
        public BsSetup Setup
        {
            set {m_objSetup = value;}
            get {return m_objSetup;}
        }
        #endregion
        
        #region Local Methods
        private void InitializeScopeInfo()
        {
        }
        #endregion
    }
}
