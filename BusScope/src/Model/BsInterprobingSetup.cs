/*
 * Stores, for one instrument, which analyzer module and mux channel feeds each of four scope
 * channels, plus a probing module count. Initialize or ClearData takes the count from the
 * instrument's merged module count and resets the routing. GetAnalogRouting refreshes it from the
 * shared BsComponentManager.BsService. Save and Load move the same fourteen values through
 * SerializationInfo under matching keys. Duplicate, RollBack and ClearDuplicate keep a separate
 * backup set that mirrors the live fields one to one. An instrument must be bound through
 * Initialize, the Instrument setter or a load before ClearData or GetModuleSlot is called, or they
 * throw.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace BusScope.Model
{
    /// <summary>
    /// Holds the routing of four scope channels, each to an analyzer module and mux channel, plus a
    /// backup copy for Duplicate and RollBack.
    /// </summary>
    public class BsInterprobingSetup
    {
        #region - Constructor & Deconstructor
        /// <summary>
        /// Leaves every field at its declared default: no instrument, module count 0, analyzer
        /// module and channel -1, and all four scope channels 0 rather than 0 to 3.
        /// </summary>
        public BsInterprobingSetup()
        {

        }
        #endregion

        #region - Public Methods -

        /// <summary>
        /// Only drops the instrument reference and keeps the routing values. A later ClearData or
        /// GetModuleSlot throws until an instrument is bound again.
        /// </summary>
        public void Dispose()
        {
            m_objInstrument = null;
        }

        #endregion

        #region - Public Properties -

        /// <summary>
        /// Write-only, and unlike Initialize it changes neither the module count nor the routing,
        /// so it is a rebind of the reference alone.
        /// </summary>
        public BsInstrument Instrument
        {
            set { m_objInstrument = value; }
        }

        /// <summary>
        /// Requires an instrument to be set first; resets the module count from the instrument and
        /// restores default routing.
        /// </summary>
        public void ClearData()
        {
            m_nModuleCount = m_objInstrument.MergedModuleCount;
            ClearAnalogRouting();
        }

        /// <summary>
        /// The setter changes only the count and leaves routing and backup untouched.
        /// </summary>
        public ushort ProbingModuleCount
        {
            get { return m_nModuleCount; }
            set { m_nModuleCount = value; }
        }

        /// <summary>
        /// -1 here and in the other LA module and channel properties means the scope channel has no
        /// analyzer source, as set by ClearAnalogRouting.
        /// </summary>
        public int FirstLAModule
        {
            get { return m_nFirstLAModule; }
            set { m_nFirstLAModule = value; }
        }

        public int FirstLAChannel
        {
            get { return m_nFirstLAChannel; }
            set { m_nFirstLAChannel = value; }
        }

        /// <summary>
        /// ClearAnalogRouting and GetAnalogRouting force this to 0; the setter allows any value,
        /// and it is saved as given.
        /// </summary>
        public int FirstScopeChannel
        {
            get { return m_nFirstScopeChannel; }
            set { m_nFirstScopeChannel = value; }
        }

        public int SecondLAModule
        {
            get { return m_nSecondLAModule; }
            set { m_nSecondLAModule = value; }
        }

        public int SecondLAChannel
        {
            get { return m_nSecondLAChannel; }
            set { m_nSecondLAChannel = value; }
        }

        public int SecondScopeChannel
        {
            get { return m_nSecondScopeChannel; }
            set { m_nSecondScopeChannel = value; }
        }

        public int ThirdLAModule
        {
            get { return m_nThirdLAModule; }
            set { m_nThirdLAModule = value; }
        }

        public int ThirdLAChannel
        {
            get { return m_nThirdLAChannel; }
            set { m_nThirdLAChannel = value; }
        }

        public int ThirdScopeChannel
        {
            get { return m_nThirdScopeChannel; }
            set { m_nThirdScopeChannel = value; }
        }

        public int FourthLAModule
        {
            get { return m_nFourthLAModule; }
            set { m_nFourthLAModule = value; }
        }

        public int FourthLAChannel
        {
            get { return m_nFourthLAChannel; }
            set { m_nFourthLAChannel = value; }
        }

        public int FourthScopeChannel
        {
            get { return m_nFourthScopeChannel; }
            set { m_nFourthScopeChannel = value; }
        }

        #endregion

        #region - Public Methods -
        /// <summary>
        /// Binds the instrument, then resets count and routing, but leaves the backup values from
        /// an earlier Duplicate in place.
        /// </summary>
        public void Initialize(BsInstrument p_objInstrument)
        {
            m_objInstrument = p_objInstrument;
            m_nModuleCount = m_objInstrument.MergedModuleCount;
            ClearAnalogRouting();
        }

        #region - Loading and Saving Setup -

        /// <summary>
        /// Keys are the save-time name plus the caller's index text, so that text must follow the
        /// "instrument-setup" form written by SaveInterProbingSetup, for example "0-1".
        /// </summary>
        public void LoadInterProbingSetup(string p_sInstrumentSetupIndex, BsInstrument p_objInstrument, SerializationInfo p_objLoadInfo)
        {
            // A missing key or type mismatch stops the reads at that point. Fields read before it
            // keep their new values and the rest keep their old ones, so a failed load can leave a
            // mix.
            try
            {
                // Bound before any read, so the instrument is replaced even when the load then
                // fails.
                m_objInstrument = p_objInstrument;

                // Stored as ushort by the saver, so it is read back as UInt16 to match.
                m_nModuleCount = p_objLoadInfo.GetUInt16("BsModuleCnt" + p_sInstrumentSetupIndex);

                // The routing values were saved as int, so GetInt32 matches their stored type.
                m_nFirstLAModule = p_objLoadInfo.GetInt32("BsFirstLAMod" + p_sInstrumentSetupIndex);
                m_nFirstLAChannel = p_objLoadInfo.GetInt32("BsFirstLAChan" + p_sInstrumentSetupIndex);
                m_nFirstScopeChannel = p_objLoadInfo.GetInt32("BsFirstScopeChan" + p_sInstrumentSetupIndex);

                m_nSecondLAModule = p_objLoadInfo.GetInt32("BsSecondLAMod" + p_sInstrumentSetupIndex);
                m_nSecondLAChannel = p_objLoadInfo.GetInt32("BsSecondLAChan" + p_sInstrumentSetupIndex);
                m_nSecondScopeChannel = p_objLoadInfo.GetInt32("BsSecondScopeChan" + p_sInstrumentSetupIndex);

                m_nThirdLAModule = p_objLoadInfo.GetInt32("BsThirdLAMod" + p_sInstrumentSetupIndex);
                m_nThirdLAChannel = p_objLoadInfo.GetInt32("BsThirdLAChan" + p_sInstrumentSetupIndex);
                m_nThirdScopeChannel = p_objLoadInfo.GetInt32("BsThirdScopeChan" + p_sInstrumentSetupIndex);

                m_nFourthLAModule = p_objLoadInfo.GetInt32("BsFourthLAMod" + p_sInstrumentSetupIndex);
                m_nFourthLAChannel = p_objLoadInfo.GetInt32("BsFourthLAChan" + p_sInstrumentSetupIndex);
                m_nFourthScopeChannel = p_objLoadInfo.GetInt32("BsFourthScopeChan" + p_sInstrumentSetupIndex);
            }

            catch
            {
                // The failure is only traced, and the caller gets no sign that the setup is
                // incomplete.
                Trace.WriteLine("Exception in LoadInterProbinfSetup() BsInterProbingSetup.cs");
            }

        }

        /// <summary>
        /// Each value is keyed by name plus "instrument-setup", for example instrument 2 setup 0
        /// gives "BsFirstLAMod2-0"; the loader must receive the same suffix.
        /// </summary>
        public void SaveInterProbingSetup(int p_nInstIndex, int p_nSetupIndex, SerializationInfo p_objSaveInfo)
        {
            // The suffix is built the same way for every key, so one instrument and setup pair
            // always shares one suffix.
            string sInstIndex_SetupIndex = p_nInstIndex.ToString() + "-" + p_nSetupIndex.ToString();

            p_objSaveInfo.AddValue("BsModuleCnt" + sInstIndex_SetupIndex, m_nModuleCount);

            // These key names must stay identical to those read in LoadInterProbingSetup. A
            // renamed key there makes the load stop at that key.
            p_objSaveInfo.AddValue("BsFirstLAMod" + sInstIndex_SetupIndex, m_nFirstLAModule);
            p_objSaveInfo.AddValue("BsFirstLAChan" + sInstIndex_SetupIndex, m_nFirstLAChannel);
            p_objSaveInfo.AddValue("BsFirstScopeChan" + sInstIndex_SetupIndex, m_nFirstScopeChannel);

            p_objSaveInfo.AddValue("BsSecondLAMod" + sInstIndex_SetupIndex, m_nSecondLAModule);
            p_objSaveInfo.AddValue("BsSecondLAChan" + sInstIndex_SetupIndex, m_nSecondLAChannel);
            p_objSaveInfo.AddValue("BsSecondScopeChan" + sInstIndex_SetupIndex, m_nSecondScopeChannel);

            p_objSaveInfo.AddValue("BsThirdLAMod" + sInstIndex_SetupIndex, m_nThirdLAModule);
            p_objSaveInfo.AddValue("BsThirdLAChan" + sInstIndex_SetupIndex, m_nThirdLAChannel);
            p_objSaveInfo.AddValue("BsThirdScopeChan" + sInstIndex_SetupIndex, m_nThirdScopeChannel);

            p_objSaveInfo.AddValue("BsFourthLAMod" + sInstIndex_SetupIndex, m_nFourthLAModule);
            p_objSaveInfo.AddValue("BsFourthLAChan" + sInstIndex_SetupIndex, m_nFourthLAChannel);
            p_objSaveInfo.AddValue("BsFourthScopeChan" + sInstIndex_SetupIndex, m_nFourthScopeChannel);
        }
        #endregion


        /// <summary>
        /// Copies only the live routing and count. The instrument reference and the backup set stay
        /// as they were, and a null argument throws.
        /// </summary>
        public void CopyFrom(BsInterprobingSetup p_objInterProbingSetup)
        {
            // The module count is read from the field directly since it has no getter with the
            // same meaning as the other values.
            m_nModuleCount = p_objInterProbingSetup.m_nModuleCount;

            m_nFirstLAModule = p_objInterProbingSetup.FirstLAModule;
            m_nFirstLAChannel = p_objInterProbingSetup.FirstLAChannel;
            m_nFirstScopeChannel = p_objInterProbingSetup.FirstScopeChannel;

            m_nSecondLAModule = p_objInterProbingSetup.SecondLAModule;
            m_nSecondLAChannel = p_objInterProbingSetup.SecondLAChannel;
            m_nSecondScopeChannel = p_objInterProbingSetup.SecondScopeChannel;

            m_nThirdLAModule = p_objInterProbingSetup.ThirdLAModule;
            m_nThirdLAChannel = p_objInterProbingSetup.ThirdLAChannel;
            m_nThirdScopeChannel = p_objInterProbingSetup.ThirdScopeChannel;

            m_nFourthLAModule = p_objInterProbingSetup.FourthLAModule;
            m_nFourthLAChannel = p_objInterProbingSetup.FourthLAChannel;
            m_nFourthScopeChannel = p_objInterProbingSetup.FourthScopeChannel;
        }

        /// <summary>
        /// -1 marks a scope channel with no analyzer module or channel; scope channels get their
        /// fixed numbers 0 to 3.
        /// </summary>
        public void ClearAnalogRouting()
        {
            m_nFirstLAModule = -1;
            m_nFirstLAChannel = -1;
            // The fixed scope numbers 0 to 3 are the same indexes GetAnalogRouting passes to the
            // service.
            m_nFirstScopeChannel = 0;

            m_nSecondLAModule = -1;
            m_nSecondLAChannel = -1;
            m_nSecondScopeChannel = 1;

            m_nThirdLAModule = -1;
            m_nThirdLAChannel = -1;
            m_nThirdScopeChannel = 2;

            m_nFourthLAModule = -1;
            m_nFourthLAChannel = -1;
            m_nFourthScopeChannel = 3;
        }

        /// <summary>
        /// Reads current routing from the service for scope channels 0 to 3; when the service is
        /// not valid the routing is cleared rather than left stale.
        /// </summary>
        public void GetAnalogRouting()
        {
            // If the service throws part way, the earlier channels are already updated and the
            // later ones keep their previous values.
            try
            {
                // If BsService itself is null this line throws, the catch only traces it, and the
                // routing is left unchanged rather than cleared.
                if (!BsComponentManager.BsService.IsValid)
                {
                    ClearAnalogRouting();
                    return;
                }

                // The service's module index is stored as returned, with no conversion through
                // GetModuleSlot.
                m_nFirstLAModule = BsComponentManager.BsService.GetLAModuleForDSOChannel(0);
                m_nFirstLAChannel = BsComponentManager.BsService.GetLAMuxChannelForDSOChannel(0);
                m_nFirstScopeChannel = 0;

                m_nSecondLAModule = BsComponentManager.BsService.GetLAModuleForDSOChannel(1);
                m_nSecondLAChannel = BsComponentManager.BsService.GetLAMuxChannelForDSOChannel(1);
                m_nSecondScopeChannel = 1;

                m_nThirdLAModule = BsComponentManager.BsService.GetLAModuleForDSOChannel(2);
                m_nThirdLAChannel = BsComponentManager.BsService.GetLAMuxChannelForDSOChannel(2);
                m_nThirdScopeChannel = 2;
  
                m_nFourthLAModule = BsComponentManager.BsService.GetLAModuleForDSOChannel(3);
                m_nFourthLAChannel = BsComponentManager.BsService.GetLAMuxChannelForDSOChannel(3);
                 m_nFourthScopeChannel = 3;

            }
            catch (Exception)
            {
                Trace.WriteLine("GetAnalogRouting");
            }
        }

        /// <summary>
        /// Turns a logical module index into a slot position relative to the lowest slot, halved,
        /// for example slots 4, 6, 8 give 0, 1, 2 for indexes 0, 1, 2. -1 passes through unchanged.
        /// </summary>
        private int GetModuleSlot(int p_nLogicalIndex)
        {
            // Relies on the bound instrument's module interface and throws if no instrument has
            // been set.
            IPhysicalLAModule[] aModules = m_objInstrument.ModuleInterface.PhysicalLAModules;

            // Index 0 is read before the -1 check, so an instrument with no physical modules
            // throws even for -1.
            int nFirstSlot = ((IPhysicalInternalModule)m_objInstrument.ModuleInterface.PhysicalLAModules[0]).Slot;
            int nModSlot = 0;

            // Checked before the loop, so -1 skips the slot search.
            if (p_nLogicalIndex == -1)
                return -1;
            // Finds the lowest slot among all physical modules, whatever their order in the array.
            for (int i = 0; i < aModules.Length; ++i)
            {
                if (((IPhysicalInternalModule)aModules[i]).Slot < nFirstSlot)
                    nFirstSlot = ((IPhysicalInternalModule)aModules[i]).Slot;
            }

            // For slots 8, 4, 6 in array order the lowest is 4, so index 0 gives (8 - 4) / 2 = 2.
            // Integer division truncates an odd gap, so slot 5 gives 0. An index beyond the array
            // throws.
            nModSlot = (((IPhysicalInternalModule)aModules[p_nLogicalIndex]).Slot - nFirstSlot) / 2;
            return nModSlot;
        }
        /// <summary>
        /// Copies the current routing into the backup so RollBack can restore it after an edit is
        /// cancelled.
        /// </summary>
        public void Duplicate()
        {
            // Overwrites the whole backup set, so only the most recent Duplicate can be rolled
            // back to.
            m_nDupModuleCount = m_nModuleCount;

            m_nDupFirstLAModule = m_nFirstLAModule;
            m_nDupFirstLAChannel = m_nFirstLAChannel;
            m_nDupFirstScopeChannel = m_nFirstScopeChannel;

            m_nDupSecondLAModule = m_nSecondLAModule;
            m_nDupSecondLAChannel = m_nSecondLAChannel;
            m_nDupSecondScopeChannel = m_nSecondScopeChannel;

            m_nDupThirdLAModule = m_nThirdLAModule;
            m_nDupThirdLAChannel = m_nThirdLAChannel;
            m_nDupThirdScopeChannel = m_nThirdScopeChannel;

            m_nDupFourthLAModule = m_nFourthLAModule;
            m_nDupFourthLAChannel = m_nFourthLAChannel;
            m_nDupFourthScopeChannel = m_nFourthScopeChannel;
        }

        /// <summary>
        /// Restores the count and routing from the backup set. Without an earlier Duplicate this
        /// gives the declared defaults: count 0, analyzer -1 and all scope channels 0.
        /// </summary>
        public void RollBack()
        {
            m_nModuleCount = m_nDupModuleCount;

            m_nFirstLAModule = m_nDupFirstLAModule;
            m_nFirstLAChannel = m_nDupFirstLAChannel;
            m_nFirstScopeChannel = m_nDupFirstScopeChannel;

            m_nSecondLAModule = m_nDupSecondLAModule;
            m_nSecondLAChannel = m_nDupSecondLAChannel;
            m_nSecondScopeChannel = m_nDupSecondScopeChannel;

            m_nThirdLAModule = m_nDupThirdLAModule;
            m_nThirdLAChannel = m_nDupThirdLAChannel;
            m_nThirdScopeChannel = m_nDupThirdScopeChannel;

            m_nFourthLAModule = m_nDupFourthLAModule;
            m_nFourthLAChannel = m_nDupFourthLAChannel;
            m_nFourthScopeChannel = m_nDupFourthScopeChannel;
        }

        /// <summary>
        /// Unlike ClearAnalogRouting, this sets all backup scope channels to 0, so a rollback after
        /// this gives four channels all on scope 0.
        /// </summary>
        public void ClearDuplicate()
        {
            // A rollback after this sets the probing module count to 0, not to the instrument's
            // merged module count.
            m_nDupModuleCount = 0;

            m_nDupFirstLAModule = -1;
            m_nDupFirstLAChannel = -1;
            m_nDupFirstScopeChannel = 0;

            m_nDupSecondLAModule = -1;
            m_nDupSecondLAChannel = -1;
            m_nDupSecondScopeChannel = 0;

            m_nDupThirdLAModule = -1;
            m_nDupThirdLAChannel = -1;
            m_nDupThirdScopeChannel = 0;

            m_nDupFourthLAModule = -1;
            m_nDupFourthLAChannel = -1;
            m_nDupFourthScopeChannel = 0;
        }

        #endregion

        #region - Private Variables -

        /// <summary>
        /// Used by ClearData, Initialize and GetModuleSlot, and null until one of the binding calls
        /// sets it.
        /// </summary>
        BsInstrument m_objInstrument = null;

        //Variables
        ushort m_nModuleCount = 0;

        /// <summary>
        /// The declared defaults put every scope channel at 0, as ClearDuplicate does, unlike the 0
        /// to 3 from ClearAnalogRouting.
        /// </summary>
        int m_nFirstLAModule = -1, m_nFirstLAChannel = -1, m_nFirstScopeChannel = 0;
        int m_nSecondLAModule = -1, m_nSecondLAChannel = -1, m_nSecondScopeChannel = 0;
        int m_nThirdLAModule = -1, m_nThirdLAChannel = -1, m_nThirdScopeChannel = 0;
        int m_nFourthLAModule = -1, m_nFourthLAChannel = -1, m_nFourthScopeChannel = 0;

        //Control Duplicate Variables
        ushort m_nDupModuleCount = 0;

        /// <summary>
        /// The backup mirrors the live fields one to one. A new routing field needs matching lines
        /// in Duplicate, RollBack, ClearDuplicate, CopyFrom, the saver and the loader to keep them
        /// in step.
        /// </summary>
        int m_nDupFirstLAModule = -1, m_nDupFirstLAChannel = -1, m_nDupFirstScopeChannel = 0;
        int m_nDupSecondLAModule = -1, m_nDupSecondLAChannel = -1, m_nDupSecondScopeChannel = 0;
        int m_nDupThirdLAModule = -1, m_nDupThirdLAChannel = -1, m_nDupThirdScopeChannel = 0;
        int m_nDupFourthLAModule = -1, m_nDupFourthLAChannel = -1, m_nDupFourthScopeChannel = 0;
        #endregion

    }
}
