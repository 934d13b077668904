/*
 * Pairs a BdViolationWindowSetup with a BdDataValidWindowSetup and forwards copy, default, save,
 * load and dispose to both, DVW first and then SHVW. Save and load pass the instrument index and
 * setup index to both parts unchanged, so both parts are keyed by the same pair.
 */
using Microsoft.Win32;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Zalrotor.LogicAnalyzer;

using Zalrotor.LogicAnalyzer.TpiNet;

namespace BusDeskew.Model
{
    /// <summary>
    /// Represents all the analysis variables.
    /// </summary>
    public class BdAnalysisSetup
    {
        private BdViolationWindowSetup m_objSHVWSetup;
        private BdDataValidWindowSetup m_objDVWSetup;

        public BdViolationWindowSetup SHVWSetup
        {
            get { return m_objSHVWSetup; }
            set { m_objSHVWSetup = value; }
        }

        public BdDataValidWindowSetup DVWSetup
        {
            get { return m_objDVWSetup;  }
            set { m_objDVWSetup = value; }
        }

        public BdAnalysisSetup()
        {
            m_objSHVWSetup = new BdViolationWindowSetup();
            m_objDVWSetup = new BdDataValidWindowSetup();
        }

        /// <summary>
        /// Only the SHVW part receives the instrument; the DVW part stays as constructed.
        /// </summary>
        public void Initialize(BdInstrument p_objInstrument)
        {
            m_objSHVWSetup.Initialize(p_objInstrument);
        }

        /// <summary>
        /// Each part copies from its counterpart in p_objSource, so both of the source's parts must
        /// be non-null.
        /// </summary>
        public void Copy(BdAnalysisSetup p_objSource)
        {
            this.DVWSetup.Copy(p_objSource.DVWSetup);
            this.SHVWSetup.Copy(p_objSource.SHVWSetup);
        }

        public void Default()
        {
            this.DVWSetup.Default();
            this.SHVWSetup.Default();
        }

        public void SaveData(int p_nInstIndex, int p_nSetupIndex)
        {
            this.DVWSetup.SaveData(p_nInstIndex, p_nSetupIndex);
            this.SHVWSetup.SaveData(p_nInstIndex, p_nSetupIndex);
        }

        public void LoadData(int p_nInstIndex, int p_nSetupIndex)
        {
            this.DVWSetup.LoadData(p_nInstIndex, p_nSetupIndex);
            this.SHVWSetup.LoadData(p_nInstIndex, p_nSetupIndex);
        }

        /// <summary>
        /// Both parts are nulled after disposal, so a second call skips them; later Copy, Default,
        /// SaveData or LoadData calls would then meet null parts.
        /// </summary>
        public void Dispose()
        {
            if (this.DVWSetup != null)
            {
                this.DVWSetup.Dispose();
                this.DVWSetup = null;
            }
            if (this.SHVWSetup != null)
            {
                this.SHVWSetup.Dispose();
                this.SHVWSetup = null;
            }
        }
    }
}
