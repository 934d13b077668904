/*
 * Keeps two string lookup tables behind a lazily created shared instance. The first maps data
 * source names to instrument names. The second maps data source list box names to filter names.
 * Callers fill the tables with the Add methods and read them back with the Get methods, which
 * return null instead of throwing. Dispose empties both tables and drops the shared instance.
 */
using System;

namespace ProtocolWindow.Dialogs
{
	/// <summary>
	/// Summary description for PwInstrumentName.
	/// </summary>
	public class PwInstrumentName
    {
        //
        // member data
        //
        protected static PwInstrumentName m_objInstrumentName = null;
        protected System.Collections.Hashtable m_aInstrumentNameTable = new System.Collections.Hashtable();
        protected System.Collections.Hashtable m_aFilterNameTable = new System.Collections.Hashtable();

        public PwInstrumentName()
        {
        }

        /// <summary>
        /// The first call creates the shared instance and later calls return that same object until
        /// Dispose sets the static back to null. The public constructor still allows separate
        /// instances with their own tables.
        /// </summary>
        static public PwInstrumentName GetPwInstrumentName()
        {
            if(m_objInstrumentName == null)
            {
                m_objInstrumentName = new PwInstrumentName(); 
            }
            return m_objInstrumentName;
        }

        //
        // This table simply add a new name for the corresponding device name
        // 
        public void AddName(string p_sDataSourceName, string p_sInstrumentName)
        {
            try
            {
                // Hashtable.Add throws on a null or repeated key, and the empty catch swallows
                // that, so the first name stored for a source is kept and later ones are lost.
                m_aInstrumentNameTable.Add(p_sDataSourceName, p_sInstrumentName);
            }
            catch(Exception)
            {
            }
        }

		public void AddFilterName(string p_sDataSourceListBoxName, string p_sFilterName)
		{
			try
			{
				m_aFilterNameTable.Add(p_sDataSourceListBoxName, p_sFilterName);
			}
			catch(Exception)
			{
			}
		}
			

        public string GetInstrumentName(string p_sDataSourceName)
        {
            try
            {
                // For an unknown key the indexer returns null and ToString throws, and a null key
                // makes the indexer throw. Both land in the catch, so the caller gets null either
                // way.
                return m_aInstrumentNameTable[p_sDataSourceName].ToString();
            }
            catch(Exception)
            {
            }
            return null;
        }

		public string GetFilterName(string p_sDataSourceListBoxName)
		{
			try
			{
				return m_aFilterNameTable[p_sDataSourceListBoxName].ToString();
			}
			catch(Exception)
			{
			}
			return null;
		}

        /// <summary>
        /// Called on any instance, this clears the static shared reference, so the next
        /// GetPwInstrumentName builds a new empty object. Holders of the old reference still see
        /// its now cleared tables.
        /// </summary>
        public void Dispose()
        {
            //
            // NULL the pointer.
            //
            if (m_objInstrumentName != null)
            {
                m_objInstrumentName = null;
            }
            //
            // Clear the hash table
            //
            if ((m_aInstrumentNameTable != null) && (m_aInstrumentNameTable.Count > 0))
            {
                m_aInstrumentNameTable.Clear();
            }

			//
			// Clear the hash table
			//
			if ((m_aFilterNameTable != null) && (m_aFilterNameTable.Count > 0))
			{
				m_aFilterNameTable.Clear();
			}
		}
	}
}
