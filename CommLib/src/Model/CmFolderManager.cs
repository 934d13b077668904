namespace CommLib.Model
{
    using System;
    using System.IO;
    using System.Collections;
    using Microsoft.Win32;
    
	/// <summary>
	/// Reads the tool folder paths from the registry.
	/// </summary>
	public class CmFolderManager
	{
		private RegistryKey hKey;

        public static readonly RegistryKey LocalMachine;

        /// <summary>
        /// Path to get the registry settings of the folder path of project, 
        /// protocol path and setup path.
        /// </summary>
        private string m_sPath = @"SOFTWARE\Zalrotor\TLA700";
        
        /// <summary>
        /// Constructor
        /// </summary>
		public CmFolderManager()
		{
        }

        /// <summary>
        /// Returns the Folder name from the registry
        /// </summary>
        /// <returns>folder name</returns>
        public string GetFramersPath()
        {
            string[] sValueNames;

			string sFolderPath = null;

			// reading the registry for folder setting
			hKey = Registry.LocalMachine.OpenSubKey (m_sPath);

			// getting all the existing key values from the registry	
			sValueNames = hKey.GetValueNames ();
			
			// reading the registry for inserting all the key values
			ArrayList aValues = new ArrayList ();
			// Each value is fetched with an empty-string default, so aValues stays index-aligned
			// with sValueNames and the second loop can use one index for both.
			foreach ( string sVal in sValueNames ) {
				 aValues.Add (hKey.GetValue(sVal, ""));
			}

			// getting the framers path
			for( int nIndex=0; nIndex<aValues.Count; nIndex++ ) {
				// searching for Framers folder name
				if ( sValueNames[nIndex].ToString().Equals(@"FramersPath") ) {
					// The name match is ordinal and case-sensitive, so "framerspath" is not found.
					// If no value has this exact name, null is returned.
					sFolderPath = aValues[nIndex].ToString();
				}
			}

			aValues.Clear();
			aValues = null;

			// Returns null when the value is absent. OpenSubKey also returns null when the key
			// itself is missing, and GetValueNames then throws NullReferenceException before this
			// point.
			return sFolderPath;
		}

        /// <summary>
        /// Returns the Protocol Folder name from the registry
        /// </summary>
        /// <returns>folder name</returns>
		public string GetProtocolsPath()
		{
			string[] sValueNames;

			string sFolderPath = null;

			// reading the registry for folder setting
			hKey = Registry.LocalMachine.OpenSubKey (m_sPath);

			// getting all the existing key values from the registry	
			sValueNames = hKey.GetValueNames ();
			
			// reading the registry for inserting all the key values
			ArrayList aValues = new ArrayList ();
			foreach ( string sVal in sValueNames ) 
			{
				aValues.Add (hKey.GetValue(sVal, ""));
			}

			// getting the protocols path
			for( int nIndex=0; nIndex<aValues.Count; nIndex++ ) 
			{
				// searching for Protocols folder name
				if ( sValueNames[nIndex].ToString().Equals(@"ProtocolsPath") ) 
				{
					// Same lookup as the framers path, keyed on "ProtocolsPath"; null is returned
					// when no value has that exact name.
					sFolderPath = aValues[nIndex].ToString();
				}
			}

			aValues.Clear();
			aValues = null;

			return sFolderPath;
        }
        /// <summary>
        /// Returns the busdefinition Folder name from the registry
        /// </summary>
        /// <returns>folder name</returns>
        public string GetBusDefinitionsPath()
        {
            string[] sValueNames;

            string sFolderPath = null;

            // reading the registry for folder setting
            hKey = Registry.LocalMachine.OpenSubKey(m_sPath);

            // getting all the existing key values from the registry	
            sValueNames = hKey.GetValueNames();

            // reading the registry for inserting all the key values
            ArrayList aValues = new ArrayList();
            foreach (string sVal in sValueNames)
            {
                aValues.Add(hKey.GetValue(sVal, ""));
            }

            // getting the bus definitions path
            for (int nIndex = 0; nIndex < aValues.Count; nIndex++)
            {
                // searching for Bus Definitions folder name
                if (sValueNames[nIndex].ToString().Equals(@"BusDefinitionsPath"))
                {
                    // Keyed on "BusDefinitionsPath"; null is returned when no value has that exact
                    // name.
                    sFolderPath = aValues[nIndex].ToString();
                }
            }

            aValues.Clear();
            aValues = null;

            return sFolderPath;

        }
        /// <summary>
        /// Returns the stacks Folder name from the registry
        /// </summary>
        /// <returns>folder name</returns>
        public string GetStacksPath()
        {
            string[] sValueNames;

            string sFolderPath = null;

            // reading the registry for folder setting
            hKey = Registry.LocalMachine.OpenSubKey(m_sPath);

            // getting all the existing key values from the registry	
            sValueNames = hKey.GetValueNames();

            // reading the registry for inserting all the key values
            ArrayList aValues = new ArrayList();
            foreach (string sVal in sValueNames)
            {
                aValues.Add(hKey.GetValue(sVal, ""));
            }

            // getting the stacks path
            for (int nIndex = 0; nIndex < aValues.Count; nIndex++)
            {
                // searching for stacks folder name
                if (sValueNames[nIndex].ToString().Equals(@"StacksPath"))
                {
                    // Keyed on "StacksPath"; null is returned when no value has that exact name.
                    sFolderPath = aValues[nIndex].ToString();
                }
            }

            aValues.Clear();

            return sFolderPath;
        }

        private void DeleteFolderNamesList()
        {
        }

        /// <summary>
        /// Check for the existance of K-12x controller directory and its files
        /// </summary>
        public void CheckForK12X()
        {
            string sDestPath = @"C:\K12X\loaddll.dll";
            File.Exists(sDestPath);
        }

        /// <summary>
        /// Gets the file title from the complete file path provided
        /// </summary>
        /// <param name="p_sFilePathName">file path and name</param>
        /// <returns>file title</returns>
        public static string GetFileTitleFromPath(ref string p_sFilePathName)
        {
            string sFileTitle = string.Empty;
            // Only the last separator (backslash or slash) counts. For "C:\a\b.txt" the index is
            // 4, so the title is "b.txt".
            int nSlashIndex = p_sFilePathName.LastIndexOfAny( new char[] { '\\', '/' } );
            // A path with no separator (-1) or one starting with it (0) leaves the title empty. It
            // is not treated as a bare file name, so "file.txt" yields "".
            if ( nSlashIndex > 0 && nSlashIndex < p_sFilePathName.Length) {
                sFileTitle = p_sFilePathName.Substring ( nSlashIndex + 1 );
            }

            // Only the last dot is stripped: "a.b.txt" gives "a.b", and ".cfg" gives "".
            int nExtentionIndex = sFileTitle.LastIndexOf('.');
            if (nExtentionIndex == -1)
            {
                return sFileTitle;
            }
            else
            {
                return sFileTitle.Substring(0,nExtentionIndex);
            }
        }
	}
}
