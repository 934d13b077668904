/*
 * Keeps one shared, lazily created list of graph marks: user-defined marks, system trigger marks
 * and module begin/end marks. Marks are created with name-and-type duplicate checks, then looked
 * up by list index, ID or name, repositioned, or removed singly, by kind or all at once. Before a
 * deletion, callers can back up user-defined marks into a separate list and read them back later
 * through GetDeletedMark. SaveMarkPage and LoadMarkPage write and read marks as indexed keys in a
 * SerializationInfo; loaded marks go to a separate public list for graph windows to pick up. Most
 * methods catch any exception and only write a trace line.
 */
using System;
using System.Collections;
using System.Text;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Marks;

namespace GraphWindow.Model
{
	/// <summary>
	/// GwMarksManager holds the mark details.
	/// It lets client to add,delete marks.
	/// </summary>
	public class GwMarksManager
	{
		/// <summary>
		/// Store all Mark.
		/// </summary>
		private ArrayList m_aInstList = new ArrayList();

		/// <summary>
		/// Store/Dynamically bind Mark.
		/// </summary>
		private ArrayList m_aMarksList = new ArrayList();

		/// <summary>
		/// Keeps the working list of GwMark objects; nearly every lookup, add and delete goes
		/// through this list.
		/// </summary>
		private ArrayList m_aBackupMarkList = new ArrayList();
		//--Cursor

		/// <summary>
		/// Holds information about mark that is currently copied.
		/// Using this, we can maintain a list of frequently used
		/// marks.
		/// </summary>
		private GwMark m_objCopiedMark = new GwMark();

		// Holds Cursor mark ID.
		private int m_nCursor1ID = -1;
		/// <summary>
		/// Both cursor IDs start at -1 and are only stored and returned here; this class never
		/// reads them itself.
		/// </summary>
		private int m_nCursor2ID = -1;
		/// <summary>
		/// Set only by CreateUserDefinedMark when it adds a mark; CreateMark leaves it unchanged.
		/// </summary>
		private int m_nCurrentAddedMarkID = -1;

		
		/// <summary>
		/// Written by SaveMarkPage and overwritten by LoadMarkPage after all marks have been read.
		/// </summary>
		public bool m_bActiveCursor = true;
		/// <summary>
		/// Filled by LoadMarkPage and never cleared here, so a second load appends to the first.
		/// </summary>
		public ArrayList m_aLoadedMarks = new ArrayList();
		/// <summary>
		/// Stays null until BackUpDeletedMark or BackUpAllDeletedMarks first runs; GetDeletedMark
		/// and GetDeletedMarkCount need one of those calls first.
		/// </summary>
		private ArrayList m_aDeletedMarksList = null;
		/// <summary>
		/// Underlying Singleton.
		/// </summary>
		private static GwMarksManager m_objGwMarksManager = null; 

		/// <summary>
		/// The constructor is public, so an instance made here is separate from the one returned by
		/// GetGwMarksManager.
		/// </summary>
		public GwMarksManager()
		{

		}

		public int CurrentAddedMarkID
		{
			get{return m_nCurrentAddedMarkID;}
			set{m_nCurrentAddedMarkID = value;}


		}

		public int Cursor1
		{
			get { return m_nCursor1ID; } 
			set { m_nCursor1ID = value; }
		}

		public int Cursor2
		{
			get { return m_nCursor2ID; } 
			set { m_nCursor2ID = value; }
		}

		public void Initialize()
		{

		}

		#region ISupportMark Members

		/// <summary>
		/// Adds a new mark unless one with the same name and type exists.
		/// </summary>
		/// <param name="p_strMarkName"></param>
		/// <param name="p_nMarkColor"></param>
		/// <param name="p_ulXPos"></param>
		/// <param name="p_ulYPos"></param>
		public void CreateMark(string p_strMarkName, Color p_nMarkColor, MarkTypes p_nMarkType,bool p_bShowHairline,int l_nMarkID, ulong p_ulXPos, ulong p_ulYPos)
		{
			try
			{				
				GwMark l_objMark = null;
								
				// The duplicate check needs both name and type to match, so "Mark1" as a Mark and
				// "Mark1" as a Module_Begin can both be present.
				if(!IsMarkPresent(p_strMarkName, p_nMarkType))
				{
					l_objMark = new GwMark();
					l_objMark.Initialize();
					l_objMark.MarkName = p_strMarkName;
					l_objMark.MarkColor = p_nMarkColor;
					l_objMark.ShowHairLine = p_bShowHairline;
					// The comment starts as a copy of the name.
					l_objMark.MarkComment = l_objMark.MarkName;
					// Marks made here are flagged as not user-defined, so user-mark counts,
					// backups and DeleteAllUserMarks skip them.
					l_objMark.UserDefined = false;
					l_objMark.MarkId = l_nMarkID;
					l_objMark.Type = p_nMarkType;
					l_objMark.MarkXpos = p_ulXPos;
					l_objMark.MarkYpos = p_ulYPos;
					AddMarkToArrayList(ref l_objMark);
					
				}
			}
			catch
			{
				Trace.WriteLine("GwMarksManager:CreateMark");
			}
		}

		public void CreateUserDefinedMark(string p_strMarkName, Color p_nMarkColor, int p_nMarkId,ulong p_nMarkXpos,ulong p_nMarkYpos, bool p_bShowHairline)
		{
			try
			{				
				
				// The duplicate check only looks at marks of type Mark, which matches the type set
				// below.
				if(!IsMarkPresent(p_strMarkName,MarkTypes.Mark))
				{
					GwMark l_objMark = new GwMark();
					l_objMark.Initialize();
					l_objMark.MarkName = p_strMarkName;
					l_objMark.MarkColor = p_nMarkColor;
					l_objMark.ShowHairLine = p_bShowHairline;
					l_objMark.MarkComment = l_objMark.MarkName;
					l_objMark.UserDefined = true;
					l_objMark.MarkId = p_nMarkId;
					l_objMark.Type = MarkTypes.Mark;
					l_objMark.MarkXpos = p_nMarkXpos;
					l_objMark.MarkYpos = p_nMarkYpos;
					// The ID is recorded only when the mark is really added; a duplicate name
					// leaves CurrentAddedMarkID as it was.
					m_nCurrentAddedMarkID = p_nMarkId;
					AddMarkToArrayList(ref l_objMark);
					
				}
			}
			catch
			{
				Trace.WriteLine("GwMarksManager:CreateUserDefinedMark");
			}
		}

		public int UserDefinedMarkCount()
		{
			int l_nCountOfMarks = 0;
			try
			{
				for(int nIndex=0;nIndex<m_aMarksList.Count;nIndex++)
				{
					GwMark l_oMark = (GwMark)m_aMarksList[nIndex];
					if(l_oMark.UserDefined)
					{
						l_nCountOfMarks++;
					}
				}
			}
			catch
			{
				Trace.WriteLine("GwMarksManager:UserDefinedMarkCount");
			}
			return l_nCountOfMarks;
		}

		/// <param name="p_objGwMark"></param>
		public void AddMarkToArrayList(ref GwMark p_objGwMark)
		{
			// Appends without any duplicate check; the ref parameter is not reassigned, so the
			// caller's variable is left as it is.
			m_aMarksList.Add(p_objGwMark);

		}

		/// <param name="p_nMarkId"></param>
		public void DeleteMark(int p_nMarkId)
		{
			try
			{
				for(int nIndex = 0;nIndex < m_aMarksList.Count;nIndex++)
				{
					GwMark l_oMark = (GwMark)m_aMarksList[nIndex];

					if(l_oMark.MarkId == p_nMarkId)
					{
						// Only user-defined marks are removed here. Cursors and the trigger, begin and end
						// marks keep their place even when their ID matches.
						switch(l_oMark.Type)
						{
							case MarkTypes.Mark:
								m_aMarksList.Remove(l_oMark);
								break;
						
							case MarkTypes.Module_Begin:
								break;
						
							case MarkTypes.Module_End:
								break;

							case MarkTypes.System_Trigger:
								break;

							case MarkTypes.Module_Trigger:
								break;
						}
					}
				}
			}
			catch
			{
				Trace.WriteLine("GwMarksManager:DeleteMark");
			}
		}

		public void DeleteAllMarks()
		{
			GwMark l_oMark = null;
			try
			{
				for(int l_nMarkIndex = 0; l_nMarkIndex < m_aMarksList.Count;l_nMarkIndex++)
				{
					l_oMark = (GwMark)m_aMarksList[l_nMarkIndex];
					// Every mark is disposed before the list is emptied, so references held
					// elsewhere point to disposed marks.
					l_oMark.Dispose();
				}
				m_aMarksList.Clear();
			}
			catch
			{
				Trace.WriteLine("GwMarksManager:DeleteAllUserMarks");
			}
		}

		public void DeleteAllUserMarks()
		{
			try
			{
				for(int nIndex = 0;nIndex < m_aMarksList.Count;nIndex++)
				{
					GwMark l_oMark = (GwMark)m_aMarksList[nIndex];
					if(l_oMark.UserDefined)
					{
						m_aMarksList.Remove(l_oMark);
						// Removing shifts the next mark into the current slot; stepping the index
						// back makes the loop check that slot again. Marks are only removed here,
						// not disposed.
						nIndex--;
					}
				}
			}
			catch
			{
				Trace.WriteLine("GwMarksManager:DeleteAllUserMarks");
			}
		}

		/// <param name="p_nMarkId"></param>
		/// <param name="p_nXPos"></param>
		/// <param name="p_nYPos"></param>
		public void SetMarkPosition(int p_nMarkId,ulong p_nXPos,ulong p_nYPos)
		{
			try
			{
				for(int nIndex=0;nIndex<m_aMarksList.Count;nIndex++)
				{
					GwMark l_oMark = (GwMark)m_aMarksList[nIndex];
					// Only the first mark with this ID is moved; an unknown ID changes nothing.
					if(l_oMark.MarkId == p_nMarkId)
					{
						l_oMark.MarkXpos = p_nXPos;
						l_oMark.MarkYpos = p_nYPos;
						break;
					}
				}
			}
			catch
			{
				Trace.WriteLine("GwMarksManager:SetMarkPosition");
			}
		}

		#endregion

		#region ISupportSeacrh Members

		/// <param name="p_nEmptyMarkID"></param>
		public void GetEmptyMark(ref int p_nEmptyMarkID)
		{
			try
			{
				int l_nMarksCount = m_aMarksList.Count;
				int l_nCounter = 1;
				int nIndex = 0;
				GwMark l_oTempMark = null;
				string l_sMarkId = "";
				bool l_bIsFound = false;
				int l_nMarkNumber = 0;
		
				// Preset to -1 so the caller gets -1 if the search throws.
				p_nEmptyMarkID = -1;
				// Finds the smallest number N from 1 upward for which no user-defined mark is
				// named "Mark" + N. For example, with Mark1, Mark2 and Mark4 present, 1 and 2 are
				// found, 3 is not, so the result is 3. The whole list is scanned again for each
				// candidate.
				while(true)
				{
					l_bIsFound = false;
					for(nIndex=0; nIndex<l_nMarksCount; nIndex++)
					{
						l_oTempMark = (GwMark)m_aMarksList[nIndex];
						if(l_oTempMark.UserDefined)
						{
							l_sMarkId = l_oTempMark.MarkName;
							if(l_sMarkId.StartsWith("Mark"))
							{
								// Drops the four-letter "Mark" prefix and parses the rest; names
								// whose rest is not an integer throw here, are caught and ignored.
								l_sMarkId = l_sMarkId.Substring(4, l_sMarkId.Length-4);
								try
								{
									l_nMarkNumber = Int32.Parse(l_sMarkId);
									if(l_nCounter == l_nMarkNumber)
									{
										l_bIsFound = true;
										break;
									}
								}
								catch{}
							}
						}
					} // for
			
					if(!l_bIsFound)
					{
						break;
					}
					l_nCounter++;
				} // while

				{
					p_nEmptyMarkID = l_nCounter;
				}
			}
			catch
			{
				Trace.WriteLine("GwMarksManager:GetEmptyMark");
			}
		}

		#endregion

		#region ISupportMarksManager Members

		/// <param name="p_nIndex"></param>
		/// <returns></returns>
		public GwMark GetMark(int p_nIndex)
		{
			// Out-of-range indexes give null rather than an exception.
			if((p_nIndex >= 0) &&
				(p_nIndex < m_aMarksList.Count))
			{
				return (GwMark)m_aMarksList[p_nIndex];
			}
			else
				return null;
		}

		/// <param name="p_nIndex"></param>
		/// <returns></returns>
		public GwMark GetDeletedMark(int p_nIndex)
		{
			if((p_nIndex >= 0) &&
				(p_nIndex < m_aDeletedMarksList.Count))
			{
				return (GwMark)m_aDeletedMarksList[p_nIndex];
			}
			else
				return null;
		}

		/// <param name="p_nMarkId"></param>
		/// <returns></returns>
		public GwMark GetMarkById(int p_nMarkId)
		{
			GwMark l_oGwMarkFound = null;
			
			try
			{
				// Loop thru marks for a specific MarkID
				int nElement = m_aMarksList.Count;
		
				for(int nIndex = 0; nIndex < nElement; nIndex++) 
				{
					l_oGwMarkFound = (GwMark)m_aMarksList[nIndex];
					// The first mark with the ID wins.
					if(p_nMarkId == l_oGwMarkFound.MarkId)
						return l_oGwMarkFound;
				}
			}
			catch
			{
				Trace.WriteLine("GwMarksManager:GetMarkById");
			}

			return null;
		}

		/// <param name="p_sMarkName"></param>
		/// <returns></returns>
		public GwMark GetMarkByName(string p_sMarkName)
		{
			GwMark l_oGwMarkFound = null;
			
			try
			{
				// Loop thru marks for a specific mark name
				int nElement = m_aMarksList.Count;
		
				for(int nIndex = 0; nIndex < nElement; nIndex++) 
				{
					l_oGwMarkFound = (GwMark)m_aMarksList[nIndex];
					// Plain string equality, so the match is case-sensitive, and the first mark
					// with the name wins whatever its type.
					if(p_sMarkName == l_oGwMarkFound.MarkName)
						return l_oGwMarkFound;
				}
			}
			catch
			{
				Trace.WriteLine("GwMarksManager:GetMarkByName");
			}

			return null;
		}

		/// <returns></returns>
		public int GetMarkCount()
		{
			return m_aMarksList.Count;
		}

		/// <returns></returns>
		public int GetDeletedMarkCount()
		{
			return m_aDeletedMarksList.Count;
		}

		#endregion
		//--------------------------------------------

		/// <returns></returns>
		public static GwMarksManager GetGwMarksManager()
		{
			// Created on first call and reused on every later call.
			try
			{
				// Never return a null
				if(m_objGwMarksManager == null)
				{
					m_objGwMarksManager = new GwMarksManager();
				}
			}
			catch
			{
				Trace.WriteLine("GwMarksManager:GetGwMarksManager");
			}
			return m_objGwMarksManager ;
		}

		//--------------------------------------------
		// Usefull to store most frequently used mark
		//	     
		/// <param name="p_strMarkName"></param>
		/// <param name="p_nMarkColor"></param>
		/// <param name="p_bSHowHarirLine"></param>
		/// <returns></returns>
		public long CopyMark(string p_strMarkName,Color p_nMarkColor,Boolean p_bSHowHarirLine)
		{
			try
			{
				// Overwrites the fields of the one stored mark rather than making a new one; the
				// return value is always 0.
				m_objCopiedMark.MarkName = p_strMarkName;
				m_objCopiedMark.MarkColor = p_nMarkColor;
				m_objCopiedMark.ShowHairLine = p_bSHowHarirLine;

			}
			catch
			{
				Trace.WriteLine("GwMarksManager:CopyMark");
			}
			return 0;
		}

		/// <returns></returns>
		public GwMark GetCopiedMark()
		{
			// Returns the stored instance itself, so changes made by the caller show up in later
			// calls.
			return m_objCopiedMark;
		}

		/// <param name="p_info"></param>
		public void SaveMarkPage(SerializationInfo p_info)
		{
			try
			{
				// Get Marks count & loop thru it
				int l_nMarksCount = m_aMarksList.Count;
				int l_nLoopIndex = 0;

				int l_nTempColor = 0;
				int l_nTempType = 0;
				int l_nIndex = 0;

				GwMark l_objMark = null;

				Trace.WriteLine("Saving marks:");

				// Insert total marks
				p_info.AddValue("MarkCount", l_nMarksCount);

				// Keys carry the mark's list index as a suffix, e.g. "MarkName0", "MarkName1";
				// LoadMarkPage rebuilds the same keys from 0 to MarkCount - 1. The mark ID and the
				// user-defined flag are not written.
				for(l_nLoopIndex = 0; l_nLoopIndex < l_nMarksCount; l_nLoopIndex++)
				{
					l_objMark = (GwMark)m_aMarksList[l_nLoopIndex];

					// Convert to int, since Color are struct
					Color l_objColor = l_objMark.MarkColor;
					// Color is stored as its 32-bit ARGB value, e.g. opaque red becomes -65536,
					// which Color.FromArgb turns back into the same colour.
					l_nTempColor = ConverColorToInt(l_objColor);

					l_nTempType = Convert.ToInt32(l_objMark.Type);

					// Insert mark name
					p_info.AddValue("MarkName"+l_nIndex, l_objMark.MarkName);
					p_info.AddValue("MarkComment"+l_nIndex, l_objMark.MarkComment);
					p_info.AddValue("MarkHairline"+l_nIndex, l_objMark.ShowHairLine);
					p_info.AddValue("MarkXpos"+l_nIndex, l_objMark.MarkXpos);
					p_info.AddValue("MarkYpos"+l_nIndex, l_objMark.MarkYpos);
					p_info.AddValue("MarkColor"+l_nIndex, l_nTempColor);
					p_info.AddValue("MarkType"+l_nIndex, l_nTempType);
					
					l_nIndex++;

					Trace.WriteLine("Saving "+l_objMark.MarkName+":"+l_objMark.MarkXpos+","+l_objMark.MarkYpos);
				}
				// Written after all marks, so if saving throws partway this key is missing.
				p_info.AddValue("ActiveCursor", m_bActiveCursor);
			}
			catch
			{
				Trace.WriteLine("GwMarksManager:SaveMarkPage");
			}
		}

		/// <param name="p_info"></param>
		public void LoadMarkPage(SerializationInfo p_info)
		{
			try
			{
				int l_nMarksCount = 0;
				int l_nLoopIndex = 0;
				int l_nTempColor = 0;

				// A missing key makes SerializationInfo throw; the catch then leaves marks already
				// read in m_aLoadedMarks and m_bActiveCursor unchanged.
				l_nMarksCount = p_info.GetInt32("MarkCount");

				GwMark l_objMark = null;
				
				Trace.WriteLine("Loading marks:");

				// Get mark name
				for(l_nLoopIndex = 0; l_nLoopIndex < l_nMarksCount; l_nLoopIndex++)
				{								
					l_objMark = new GwMark();
					l_objMark.MarkName = p_info.GetString("MarkName"+l_nLoopIndex);
					l_objMark.MarkComment = p_info.GetString("MarkComment"+l_nLoopIndex);
					l_objMark.ShowHairLine = p_info.GetBoolean("MarkHairline"+l_nLoopIndex);
					
					l_nTempColor = p_info.GetInt32("MarkColor"+l_nLoopIndex);
					// Convert to Color
					l_objMark.MarkColor = Color.FromArgb(l_nTempColor);

					l_objMark.Type = (MarkTypes)p_info.GetInt32("MarkType"+l_nLoopIndex);
					l_objMark.MarkXpos = p_info.GetUInt64("MarkXpos"+l_nLoopIndex);
					l_objMark.MarkYpos = p_info.GetUInt64("MarkYpos"+l_nLoopIndex);
					// Every loaded mark is flagged user-defined whatever type was saved, and its
					// ID keeps the value GwMark starts with, as no ID is stored.
					l_objMark.UserDefined = true;
					
					// Store it in temp List.On initialize, each Graph window
					// will check it for loaded marks.
					m_aLoadedMarks.Add(l_objMark);
					
					Trace.WriteLine("Loading "+l_objMark.MarkName+":"+l_objMark.MarkXpos+","+l_objMark.MarkYpos);
				}
				m_bActiveCursor = p_info.GetBoolean("ActiveCursor");
			}
			catch
			{
				Trace.WriteLine("GwMarksManager:LoadMarkPage");
			}
		}
		
		
		// Convert from Color to int - to save Color
		// were not serializable, save in int as ARGB.
		/// <param name="p_objBkColor"></param>
		/// <returns></returns>
		private int ConverColorToInt(Color p_objBkColor)
		{
			int l_nColor = 0;

			try
			{
				// ToArgb packs alpha, red, green and blue into one int; a known colour's name is
				// not kept, only its values.
				l_nColor = p_objBkColor.ToArgb();
			}
			catch
			{
				Trace.WriteLine("GwMarksManager:ConverColorToInt");
			}
			return l_nColor;
		}

		/// <returns></returns>
		public bool IsUserDefinedMarkPresent()
		{
			bool bFound = false;
			try
			{
				int l_nMarksCount = 0;
				int l_nIndex = 0;
				GwMark l_objMark = null;

				l_nMarksCount = m_aMarksList.Count;

				for(l_nIndex = 0; l_nIndex < l_nMarksCount ;l_nIndex++)
				{
					l_objMark = (GwMark)m_aMarksList[l_nIndex];

					if(l_objMark != null)
					{
						if(l_objMark.UserDefined)
						{
							bFound = true;
							break;
						}
					}
				}
			}
			catch
			{
				Trace.WriteLine("GwMarksManager:IsUserDefinedMarkPresent");
			}
			
			return bFound;
		}

		/// <param name="p_sMarkName"></param>
		/// <param name="p_eMarkType"></param>
		/// <returns></returns>
		public bool IsMarkPresent(string p_sMarkName, MarkTypes p_eMarkType)
		{
			bool bFound = false;
			try
			{
				int l_nMarksCount = 0;
				int l_nIndex = 0;
				GwMark l_objMark = null;

				l_nMarksCount = m_aMarksList.Count;

				for(l_nIndex = 0; l_nIndex < l_nMarksCount ;l_nIndex++)
				{
					l_objMark = (GwMark)m_aMarksList[l_nIndex];

					if(l_objMark != null)
					{
						// Both name and type must match; null entries are skipped.
						if((p_sMarkName == l_objMark.MarkName) &&
							(p_eMarkType == l_objMark.Type))
						{
							bFound = true;
							break;
						}
					}
				}
			}
			catch
			{
				Trace.WriteLine("GwMarksManager:IsMarkPresent");
			}
			
			return bFound;
		}

		/// <param name="p_nMarkId"></param>
		public void BackUpDeletedMark(int p_nMarkId)
		{
			if(m_aDeletedMarksList != null)
			{
				// Clearing first means the backup holds at most one mark after this call.
				m_aDeletedMarksList.Clear();
			}
			if(m_aDeletedMarksList == null)
			{
				m_aDeletedMarksList = new ArrayList();
			}

			// Must run before DeleteMark removes the mark, since the lookup only searches the
			// working list.
			GwMark l_markTobeBackedUp = GetMarkById(p_nMarkId);


			// Marks that are not user-defined, or an ID that no mark has, are never backed up, so
			// the list can be left empty.
			if(l_markTobeBackedUp != null && l_markTobeBackedUp.UserDefined)
			{
				// The same object is stored, not a copy, so later changes to the mark also show in
				// the backup.
				m_aDeletedMarksList.Add(l_markTobeBackedUp);
			}
		}

		public void BackUpAllDeletedMarks()
		{
			if(m_aDeletedMarksList != null)
			{
				m_aDeletedMarksList.Clear();
			}
			if(m_aDeletedMarksList == null)
			{
				m_aDeletedMarksList = new ArrayList();
			}

			GwMark l_objMark = null;
			// Takes references to every user-defined mark; call before DeleteAllUserMarks so they
			// can still be found.
			for(int nIndex = 0;nIndex < m_aMarksList.Count;nIndex++)
			{
				l_objMark = (GwMark)m_aMarksList[nIndex];
				if(l_objMark.UserDefined)
				{
					m_aDeletedMarksList.Add(l_objMark);
				}
			}
		}

		public void ClearAll()
		{
			DeleteAllMarks();
		}

		/// <summary>
		/// Disposes and removes every mark through ClearAll and DeleteAllMarks; the instance stays
		/// usable and can take new marks.
		/// </summary>
		public void Dispose()
		{
			ClearAll();
		}

		public void DeleteAllSystemMarks()
		{
			GwMark l_oMark = null;
			try
			{
				for(int l_nMarkIndex = 0;l_nMarkIndex < m_aMarksList.Count;l_nMarkIndex++)
				{
					l_oMark = (GwMark)m_aMarksList[l_nMarkIndex];
				
					// The trigger, begin and end marks are the system marks. Cursors, user-defined
					// marks and any other type stay in the list.
					switch(l_oMark.Type)
					{
						case MarkTypes.System_Trigger:
							m_aMarksList.Remove(l_oMark);
							l_oMark.Dispose();
							l_oMark = null;
							// Removal shifts later marks down one place, so the index is stepped
							// back to check the mark now in this slot; the same holds for the
							// three cases below.
							l_nMarkIndex--;
							break;
						case MarkTypes.Module_Trigger:
							m_aMarksList.Remove(l_oMark);
							l_oMark.Dispose();
							l_oMark = null;
							l_nMarkIndex--;
							break;
						case MarkTypes.Module_Begin:
							m_aMarksList.Remove(l_oMark);
							l_oMark.Dispose();
							l_oMark = null;
							l_nMarkIndex--;
							break;
						case MarkTypes.Module_End:
							m_aMarksList.Remove(l_oMark);
							l_oMark.Dispose();
							l_oMark = null;
							l_nMarkIndex--;
							break;
					}
				}
			}
			catch
			{
				Trace.WriteLine("GwMarksManager:DeleteAllSystemMarks");
			}
		}
	}
}
