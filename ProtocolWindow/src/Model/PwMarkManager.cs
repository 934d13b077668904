/*
 * Keeps the program's marks in one ArrayList: it builds marks from parameters, finds them by index
 * or id, removes them, and writes them to or reads them from a SerializationInfo under indexed
 * keys. GetPwMarkManager creates one shared instance on first use and returns it after that. A
 * second list holds user-defined marks copied out of the main list, so they can be read back with
 * GetDeletedMark after they are removed. Dispose sets both lists to null, and later calls to
 * AddMarkToArrayList or to the backup methods create them again.
 */
using System;
using System.Collections;

namespace ProtocolWindow.Model
{
	/// <summary>
	/// Manage all marks.
	/// </summary>
	public class PwMarkManager
	{
		#region Field Definition
		
		/// <summary>
		/// Main mark list; the creation methods and LoadMarkPage add to it. The casts below assume
		/// it holds only PwMark objects.
		/// </summary>
		public ArrayList m_aMarksList = new ArrayList();
		/// <summary>
		/// -1 means no cursor id has been set; the value changes only through Cursor1.
		/// </summary>
		private int m_nCursor1ID = -1;
		private int m_nCursor2ID = -1;
		/// <summary>
		/// Backup of user-defined marks. UpdateDeletedAllMarksList and BackUpDeletedMark each clear
		/// it and fill it again.
		/// </summary>
		private ArrayList m_aDeletedMarksList = new ArrayList();
		public ArrayList m_aLoadedMarks = new ArrayList();
        
        #region Definiton Static

        /// <summary>
        /// Shared instance, created when GetPwMarkManager is first called.
        /// </summary>
        private static PwMarkManager m_objPwMarkManager = null;        

        #endregion	

        #endregion

        #region Properties

        public int Cursor1
		{
			get{ return m_nCursor1ID; }
			set { m_nCursor1ID = value; }
		}

		public int Cursor2
		{
			get{ return m_nCursor2ID; }
			set { m_nCursor2ID = value; }
		}

		#endregion

        #region Construction & Destruction

        public PwMarkManager()
		{
		}

		public void Initialize()
		{
		}

		/// <summary>
		/// After this, GetMarkCount and GetDeletedMarkCount return 0 because they check for null.
		/// </summary>
		public void Dispose()
		{
            // Clear the deleted mark list.
            if (m_aDeletedMarksList != null)
            {
                m_aDeletedMarksList.Clear();
                m_aDeletedMarksList = null;
            }

            // Clear the mark list.
            if (m_aMarksList != null)
            {
                m_aMarksList.Clear();
                m_aMarksList = null;

            }
		}

        #endregion

        #region Public Method

        /// <summary>
        /// Builds a mark that is not user-defined, with the caller's type and id. Its comment
        /// starts out equal to its name, and its position stays whatever Initialize set.
        /// </summary>
        public void CreateMark(string p_strMarkName, System.Drawing.Color p_nMarkColor, PwMark.MarkType p_nMarkType, bool p_bShowHairline, int l_nMarkID)
        {
            PwMark l_objPwMark;

            l_objPwMark = new PwMark();
            l_objPwMark.Initialize();
            l_objPwMark.MarkName = p_strMarkName;
            l_objPwMark.MarkColor = p_nMarkColor;
            l_objPwMark.ShowHairLine = p_bShowHairline;
            l_objPwMark.MarkComment = l_objPwMark.MarkName;
            l_objPwMark.UserDefined = false;
            l_objPwMark.MarkId = l_nMarkID;
            l_objPwMark.Type = p_nMarkType;

            AddMarkToArrayList(ref l_objPwMark);
        }

        /// <summary>
        /// Builds a user-defined mark, always of type Mark, at the given position; ClearMarks
        /// removes marks of this type.
        /// </summary>
        public void CreateUserDefinedMark(string p_strMarkName, System.Drawing.Color p_nMarkColor, int p_nMarkId, ulong p_nMarkPosition, bool p_bShowHairline)
        {
            PwMark l_objPwMark;

            l_objPwMark = new PwMark();
            l_objPwMark.Initialize();
            l_objPwMark.MarkName = p_strMarkName;
            l_objPwMark.MarkColor = p_nMarkColor;
            l_objPwMark.ShowHairLine = p_bShowHairline;
            l_objPwMark.MarkComment = l_objPwMark.MarkName;
            l_objPwMark.UserDefined = true;
            l_objPwMark.MarkId = p_nMarkId;
            l_objPwMark.Type = PwMark.MarkType.Mark;
            l_objPwMark.MarkPosition = p_nMarkPosition;

            AddMarkToArrayList(ref l_objPwMark);
        }
        
        /// <summary>
        /// Removes only entries whose Type is Mark and keeps the others in order. For [Mark, X,
        /// Mark]: at i=0 the first entry is removed, i goes back to 0 and the limit drops to 2; X
        /// is kept; at i=1 the second Mark is removed and the limit drops to 1.
        /// </summary>
        public void ClearMarks()
		{
            // Remove m_aMarksList by PwMark Type == PWTYPE_MARK
            if (m_aMarksList != null)
            {
                for (int l_nIndex = m_aMarksList.Count, i = 0; i < l_nIndex; i++)
                {
                    if (((PwMark)m_aMarksList[i]).Type == PwMark.MarkType.Mark) 
                    {
                        m_aMarksList.RemoveAt( i );
                        // RemoveAt moves the next item into slot i, so i steps back to check that
                        // slot again.
                        i--;
                        l_nIndex--;
                    }
                }
            }
            
        }

		public void ClearAllMarks()
		{
            if (m_aMarksList != null)
            {
                m_aMarksList.Clear();
            }
		}

		/// <summary>
		/// Creates the list again if Dispose set it to null, so marks can still be added
		/// afterwards.
		/// </summary>
		public void AddMarkToArrayList(ref PwMark p_objPwMark)
		{
			if(m_aMarksList == null)
			{
				m_aMarksList = new ArrayList();
			}
			m_aMarksList.Add(p_objPwMark);

		}

		/// <summary>
		/// An index out of range returns null instead of throwing.
		/// </summary>
		public PwMark GetMark(int index)
		{
			if(index >= 0 && index < m_aMarksList.Count)
				return (PwMark)(m_aMarksList[index]);
			else 
				return null;
		}

		/// <summary>
		/// Reads the backup list directly; valid indexes run from 0 to GetDeletedMarkCount() - 1.
		/// </summary>
		public PwMark GetDeletedMark(int index)
		{
			return (PwMark)(m_aDeletedMarksList[index]);
		}

		public int GetMarkCount()
		{
			if(m_aMarksList != null)
				return m_aMarksList.Count;
			else
				return 0;
		}

		public int GetDeletedMarkCount()
		{
			if(m_aDeletedMarksList != null)
				return m_aDeletedMarksList.Count;
			else
				return 0;
		}
        /// <summary>
        /// Remove the current mark from the arraylist.
        /// </summary>
        /// <param name="p_nMarkId">the Id of current mark. unique value.</param>
		public void DeleteMark(int p_nMarkId)
		{
            for (int i = 0; i < m_aMarksList.Count; ++i)
            {
                PwMark objPwMark = (PwMark)m_aMarksList[i];
                if (objPwMark.MarkId == p_nMarkId)
                {
                    // Remove is given the object itself, so it removes the first entry equal to
                    // it.
                    m_aMarksList.Remove(objPwMark);
                }
            }
		}

		public ArrayList GetMarksList()
		{
			return m_aMarksList;
		}


		/// <summary>
		/// Scans the list in order and returns the first mark with that id, or null if none
		/// matches.
		/// </summary>
		public PwMark GetMarkById(int p_nMarkId)
		{
			PwMark aMarkObj = null;
			for(int i = 0, l_nCountTotal = m_aMarksList.Count; i < l_nCountTotal; i++)
			{
				PwMark l_objMark = (PwMark)m_aMarksList[i];
				if(p_nMarkId == l_objMark.MarkId)
				{
					aMarkObj = l_objMark;
					break;
				}
			}
			return aMarkObj;
		}

		/// <summary>
		/// Finds the smallest positive N such that no user-defined mark is named "Mark" followed by
		/// text that int.Parse reads as N. With names Mark1, Mark2 and Mark4, the loop finds 1,
		/// then 2, finds no 3 and returns 3. It scans the whole list again for each candidate.
		/// </summary>
		public void GetEmptyMark(ref int p_nEmptyMarkID)
		{
			try	{
				int nListCount = m_aMarksList.Count;
				int nSN = 1;
				int nIndex = 0;
				PwMark objMark = null;
				string sName = "";
				bool bFind = false;
				int nNumber = 0;
				// If an exception reaches the outer catch, the result stays -1.
				p_nEmptyMarkID = -1;
				while(true)
				{
					bFind = false;
					nIndex = 0;
					for(; nIndex < nListCount; nIndex++)
					{
						objMark = (PwMark)m_aMarksList[nIndex];
						if(objMark.UserDefined)
						{
							sName = objMark.MarkName;
							if(sName.StartsWith( "Mark" ))
							{
								// Removes the four-character "Mark" prefix and keeps the rest for
								// parsing.
								sName = sName.Substring(4, sName.Length-4);
								try
								{
									// A suffix that does not parse throws, and the empty catch
									// below skips that mark.
									nNumber = int.Parse(sName);
									if(nSN == nNumber)
									{
										bFind = true;
										break;
									}
								}
								catch
								{
								}
							}
						}
					}
					if(!bFind)
					{
						break;
					}
					nSN++;
				}
				p_nEmptyMarkID = nSN;
			}
			catch	{
			}
		}

        #endregion

        /// <summary>
        /// There is just one mark manager.
        /// </summary>
        /// <returns></returns>
        #region get instance

        public static PwMarkManager GetPwMarkManager()
        {
            if( m_objPwMarkManager == null )
            {
                m_objPwMarkManager = new PwMarkManager();                
            }
            return m_objPwMarkManager;
        }

        #endregion

        #region Save Mark page Serialization Methods

        /// <summary>
        /// Writes MarkCount, then eight values for each mark under keys ending in the mark's index;
        /// for example, the second mark is saved as "MarkName1", "MarkId1" and so on. LoadMarkPage
        /// reads the same key names, so the two methods must change together.
        /// </summary>
        public void SaveMarkPage(System.Runtime.Serialization.SerializationInfo p_info)
        {
            PwMark objPwMark;

            int l_nCount = m_aMarksList.Count;
            int i = 0;
            int type = 0;

            // Save the count of m_aMarksList.
            p_info.AddValue("MarkCount", l_nCount);

            // Save each group of the current m_aMarksList.
            for (i = 0; i < l_nCount; i++)
            {
                objPwMark = null;
                objPwMark = (PwMark)m_aMarksList[i];
                System.Drawing.Color l_objColor = objPwMark.MarkColor;
                // The color is stored as a single ARGB integer.
                int l_nColor = ConverColorToInt(l_objColor);
                // The enum is stored as its integer value and cast back to the enum on load.
                type = System.Convert.ToInt32(objPwMark.Type);

                p_info.AddValue("MarkName" + i, objPwMark.MarkName);
                p_info.AddValue("MarkComment" + i, objPwMark.MarkComment);
                p_info.AddValue("MarkHairline" + i, objPwMark.ShowHairLine);
                p_info.AddValue("MarkId" + i, objPwMark.MarkId);
                p_info.AddValue("MarkPosition" + i, objPwMark.MarkPosition);
                p_info.AddValue("MarkColor" + i, l_nColor);
                p_info.AddValue("MarkType" + i, type);
                p_info.AddValue("MarkUserdefined" + i, objPwMark.UserDefined);
            }
        }

        #endregion


        #region Load Serialization Methods.

        /// <summary>
        /// Replaces the whole list with the saved marks. Each GetXxx call throws
        /// SerializationException if its key is missing. Initialize is not called on the loaded
        /// marks.
        /// </summary>
        public void LoadMarkPage(System.Runtime.Serialization.SerializationInfo p_info)
        {
            int l_nCount = p_info.GetInt32("MarkCount");
            int i = 0;
            int l_nColour = 0;
            PwMark objPwMark = null;

            // Clear the current list first before it load page.
            m_aMarksList.Clear();

            // Load page by specified count.
            for (i = 0; i < l_nCount; i++)
            {
                objPwMark = new PwMark();
                objPwMark.MarkName = p_info.GetString("MarkName" + i);
                objPwMark.MarkComment = p_info.GetString("MarkComment" + i);
                objPwMark.ShowHairLine = p_info.GetBoolean("MarkHairline" + i);
                objPwMark.MarkId = p_info.GetInt32("MarkId" + i);
                l_nColour = p_info.GetInt32("MarkColor" + i);
                // FromArgb reverses the ToArgb packing that SaveMarkPage used.
                objPwMark.MarkColor = System.Drawing.Color.FromArgb(l_nColour);
                objPwMark.Type = (PwMark.MarkType)p_info.GetInt32("MarkType" + i);
                objPwMark.UserDefined = p_info.GetBoolean("MarkUserdefined" + i);
                objPwMark.MarkPosition = p_info.GetUInt64("MarkPosition" + i);
                m_aMarksList.Add(objPwMark);
            }
            
        }

        /// <summary>
        /// ToArgb packs alpha, red, green and blue into one int.
        /// </summary>
        private int ConverColorToInt(System.Drawing.Color p_objBkColor)
        {
            int l_nBkColor=p_objBkColor.ToArgb();
            return l_nBkColor;
        }
      

        #endregion

        #region Removed Mark list Methods.

        /// <summary>
        /// Move the current m_aMarksList whose userdefined member is true to the m_aDeletedMarksList.
        /// </summary>
        public void UpdateDeletedAllMarksList()
        {
            // Clear it if m_aDeletedMarksList is not null.
            if(m_aDeletedMarksList != null)
            {
                m_aDeletedMarksList.Clear();
            }
            if (m_aDeletedMarksList == null)
            {
                m_aDeletedMarksList = new ArrayList();
            }
            PwMark objPwMark = null;
            // Copies references to the user-defined marks; the main list itself is not changed.
            int l_nCount = m_aMarksList.Count;
            for (int i = 0; i < l_nCount; i++)
            {
                objPwMark = (PwMark)m_aMarksList[i];
                if (objPwMark.UserDefined) // Just back the userdefined mark.
                {
                    m_aDeletedMarksList.Add(objPwMark);
                }
            }
        }

        /// <summary>
        /// Replaces the backup with at most one mark: the user-defined mark with this id. An
        /// unknown id, or a mark that is not user-defined, leaves the backup empty. This must run
        /// before DeleteMark, because afterwards GetMarkById no longer finds the mark.
        /// </summary>
        public void BackUpDeletedMark(int p_nMarkId)
        {
            if (m_aDeletedMarksList != null)
            {
                m_aDeletedMarksList.Clear();
            }
            if (m_aDeletedMarksList == null)
            {
                m_aDeletedMarksList = new ArrayList();
            }
            PwMark objPwMark = this.GetMarkById(p_nMarkId);
            if (objPwMark != null)
            {
                if (objPwMark.UserDefined) // Just back the userdefined mark.
                {
                    m_aDeletedMarksList.Add(objPwMark);
                }

            }
        }
        #endregion


    }
}
