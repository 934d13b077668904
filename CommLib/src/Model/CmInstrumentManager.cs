/*
 * Keeps an ordered list of instruments built from the system's data sources and answers lookups by
 * name, by name and file path, or by position. Real instruments are kept ahead of read-only ones.
 * Initialize must run first. It creates the list, takes the data-source list from
 * CmComponentManager.TlaSystem, and passes each matching source to AddInstrument, which gets the
 * object from the subclass's CreateInstrument and places it. A current position selects
 * CurrentInstrument. IsIdentical compares two instruments by their merged modules and channel
 * count, or hands read-only ones to the overridable IsCompatible.
 */
using System;
using System.Collections;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace CommLib.Model
{
	public abstract class CmInstrumentManager	
	{
		//------- Members -----------------------
		protected ArrayList		m_aInstrumentList		= null; //an array of CmInstrument
		/// <summary>
		/// Index of the current instrument in the instrument list. -1 means none, and Initialize
		/// sets it to 0 when at least one instrument was added.
		/// </summary>
		protected int			m_nCurrentInstrumentPos = -1;
		/// <summary>
		/// Data sources in the system's order. AddInstrument uses a source's position here to place
		/// a real instrument.
		/// </summary>
		protected ArrayList		m_aDataSourceList = null;

 
		//-------- Constructors ------------------------		
		/// <summary> Default Constructor 
		/// </summary>
		public CmInstrumentManager()
		{
			;
		}

		//------- Methods -----------------------
		public void AddInstrument(IDataSource p_iDataSource)
		{
			int nIndex = 0;
			CmInstrument objInstrument = CreateInstrument(p_iDataSource);
			
			// A null from CreateInstrument means nothing is added.
			if( objInstrument != null)
			{
				// Read-only instruments are appended after everything already held, so they stay
				// behind the real ones.
				if(objInstrument.ReadOnly == true)
					//add a read-only instrument to a list
					m_aInstrumentList.Add(objInstrument);
				else
				{
					// A real instrument goes to its data-source position, clamped to the number of
					// real instruments already held, so it lands ahead of the read-only entries.
					// For example, a source at index 5 with 2 real instruments present is inserted
					// at 2. A source not found in the data-source list is not added.
					nIndex = this.IndexofDataSource(p_iDataSource);
					//add a real instrument to a list
					if(nIndex != -1)
						m_aInstrumentList.Insert(Math.Min(nIndex, RealInstrumentCount), objInstrument);
				}
			}
		}

		public virtual int IndexofDataSource(IDataSource p_iDataSource)
		{
			return(m_aDataSourceList.IndexOf(p_iDataSource));
		}
        
		public abstract void AddInstrument(string p_sNewInstrumentName);

		/// <summary>
		/// Subclass hook that builds the instrument for a data source. Returning null makes
		/// AddInstrument skip that source.
		/// </summary>
		public abstract CmInstrument CreateInstrument(IDataSource p_objDataSource);

		public void DeleteAll()
		{
			CmInstrument objInstrument = null;
			string sInstrumentName = "";
			if(m_aInstrumentList != null)
			{
				int nCount = m_aInstrumentList.Count;
				// Walks from the last entry down, so the lower indices stay valid even if an
				// override of DeleteInstrument removes the entry. Each instrument is then
				// disposed, and the list is emptied at the end.
				for(int i = (nCount-1); i >=0; i--)
				{
					objInstrument = (CmInstrument) m_aInstrumentList[i];
					sInstrumentName = objInstrument.InstrumentName;
					DeleteInstrument(sInstrumentName);
					objInstrument.Dispose();
				}
				m_aInstrumentList.Clear();
			}
		}
				
		public int InstrumentCount
		{
			get
			{				
				// Throws if Initialize has not yet created the list.
				return m_aInstrumentList.Count;
			}
		}

		//----------------
		//STATE MANAGEMENT
		//----------------
		/// <returns>null, if instrument doesn't exist. otherwise, an instrument</returns>
		public CmInstrument GetInstrument(int p_nIndex)
		{
			if(m_aInstrumentList != null)
			{
				// An index at or past the end gives null. A negative index is not guarded and
				// makes ArrayList throw, which is why CurrentInstrument checks for negatives
				// first.
				if(m_aInstrumentList.Count <= p_nIndex)
				{
					return null;
				}
				else
				{
					return ((CmInstrument) m_aInstrumentList[p_nIndex]);
				}
			}
			else 
			{
				return null;
			}
		}

		/// <returns>null, if instrument doesn't exist. otherwise, an instrument</returns>
		public CmInstrument GetInstrument(string p_sInstrumentName)
		{
			for(int i = 0; i < m_aInstrumentList.Count; i++)
			{
				CmInstrument objInstrument = (CmInstrument) m_aInstrumentList[i];
				if(objInstrument.InstrumentName == p_sInstrumentName)
				{
					return objInstrument;
				}
			}
			return null;
		}

		/// <returns>null, if instrument doesn't exist. otherwise, an instrument</returns>
		public CmInstrument GetInstrument(string p_sInstrumentName , string p_sFilePath)
		{
			for(int i = 0; i < m_aInstrumentList.Count; i++)
			{
				CmInstrument objInstrument = (CmInstrument) m_aInstrumentList[i];
				// Both the name and the file path must match, so instruments with the same name
				// from different files are told apart.
				if(objInstrument.InstrumentName == p_sInstrumentName && objInstrument.FilePath == p_sFilePath)
				{
					return objInstrument;
				}
			}
			return null;
		}

		/// <returns>-1, if instrument doesn't exist. otherwise, position of an instrument</returns>
		public int GetInstrumentPosition(string p_sInstrumentName)
		{
			for(int i = 0; i < m_aInstrumentList.Count; i++)
			{
				CmInstrument objInstrument = (CmInstrument) m_aInstrumentList[i];
				if(objInstrument.InstrumentName == p_sInstrumentName)
				{
					return i;
				}
			}
			return -1;
		}


		public CmInstrument CurrentInstrument
		{
			get
			{			 
				if(m_nCurrentInstrumentPos < 0) return null;
				return GetInstrument(m_nCurrentInstrumentPos);
			}
		}

		public int CurrentInstrumentPos
		{
			set
			{
				// No range check is made here, so a position past the end makes CurrentInstrument
				// return null.
				m_nCurrentInstrumentPos = value;
			}
		}

		public ArrayList DataSourceList
		{
			get
			{
				return m_aDataSourceList;
			}

			set
			{
				m_aDataSourceList = value;
			}
		}
		
		public void Initialize()
		{
			// The instrument list is recreated on each call. If TlaSystem or its data sources are
			// missing, it stays empty and the current position is left unchanged.
			m_aInstrumentList = new ArrayList();
			if(CmComponentManager.TlaSystem == null)
				return;

			// The data-source list must be set before AddInstrument runs, because
			// IndexofDataSource searches it. Positions count every source, LAModule or not. With
			// sources [other, LA, LA], the first LA module is at index 1 and is clamped to 0, and
			// the second is at index 2 and is clamped to 1.
			m_aDataSourceList = CmComponentManager.TlaSystem.DataSources;			
			if(m_aDataSourceList == null)
			{
				return;
			}
			for(int i=0; i < m_aDataSourceList.Count; i++)
			{
				IDataSource temp = (IDataSource)m_aDataSourceList[i];
				string sTemp = temp.GetType().Name;
				// Only data sources whose type name equals "LAModule" become instruments.
				if(sTemp == "LAModule")
				{
					AddInstrument((IDataSource) m_aDataSourceList[i]);						
				}
			}
			if(m_aInstrumentList.Count > 0)
				m_nCurrentInstrumentPos = 0;
				
		}

		/// <returns>null, if instrument doesn't exist. otherwise, a group list</returns>
		public ArrayList GetGroupList(string p_sInstrumentName)
		{
			ArrayList objGroupList = null; 
			CmInstrument objInstrument = GetInstrument(p_sInstrumentName);
			if(objInstrument != null)
			{
				objGroupList = objInstrument.GetGroupList();
			}
			return objGroupList;
		}

		/// <returns>null, if instrument doesn't exist. otherwise, a group list</returns>
		public ArrayList GetGroupList(string p_sInstrumentName, string p_sFilePath)
		{
			ArrayList objGroupList = null; 
			CmInstrument objInstrument = GetInstrument(p_sInstrumentName, p_sFilePath);
			if(objInstrument != null)
			{
				objGroupList = objInstrument.GetGroupList();
			}
			return objGroupList;
		}

		/// <returns>null, if instrument doesn't exist. otherwise, a arraylist of slot numbers</returns>
		public ArrayList GetSlotNumber(string p_sInstrumentName)
		{
			ArrayList objList = null;
			IEnumerator objEnumeratorList = m_aInstrumentList.GetEnumerator();
			while (objEnumeratorList.MoveNext())
			{
				CmInstrument objInstrument = (CmInstrument) objEnumeratorList.Current;
				if (objInstrument.InstrumentName == p_sInstrumentName)
				{
					// The loop does not stop at a match, so when names repeat, the slots of the
					// last matching instrument are returned.
					objList = objInstrument.GetSlotsNumber();
				}
			}
			return objList;
		}

		/// <returns>null, if instrument doesn't exist. otherwise, a arraylist of slot numbers</returns>
		public ArrayList GetSlotNumber(string p_sInstrumentName, string p_sFilePath)
		{
			ArrayList objList = null;

			IEnumerator objEnumeratorList = m_aInstrumentList.GetEnumerator();
			while (objEnumeratorList.MoveNext())
			{
				CmInstrument objInstrument = (CmInstrument) objEnumeratorList.Current;
				if (objInstrument.InstrumentName == p_sInstrumentName && objInstrument.FilePath == p_sFilePath)
				{
					objList = objInstrument.GetSlotsNumber();
				}
			}
			return objList;
		}

		public string GetSlotNumberString(string p_sInstrumentName, string p_sFilePath )
		{
			IEnumerator objEnumeratorList = m_aInstrumentList.GetEnumerator();
			while (objEnumeratorList.MoveNext())
			{
				// A non-empty file path ends the loop on the first pass, and the method returns an
				// empty string. Only with an empty path is the first instrument with the exact
				// name (ordinal comparison) asked for its slot string. An empty list also gives an
				// empty string.
				if (string.CompareOrdinal(p_sFilePath, String.Empty) != 0)
					break;
				
				CmInstrument objInstrument = (CmInstrument) objEnumeratorList.Current;
				if (string.CompareOrdinal(objInstrument.InstrumentName, p_sInstrumentName) == 0)
					return(objInstrument.GetSlotNumberString());
			}

			return String.Empty;
		}
		
		/// <summary>
		///  this method returns True, if two instruments are identical
		/// </summary>
		public bool IsIdentical(string p_sOldInstrument,string p_sFilePath, int p_nInstrumentIndex, string p_sNewInstrument)
		{
			string sOldInstrument = "";
			int nIndex = 0;
			string sOldModuleName = "";
			string sNewModuleName = "";
			//7/14/2004 fix the old instrument name bug
			int lngth = p_sOldInstrument.Length;
			
			// A name containing a colon is cut two characters after it, which drops the colon and
			// the character that follows. For example, "X: name1" becomes "name1". A name without
			// a colon is used as it is.
			nIndex = p_sOldInstrument.IndexOf(":");

			if (nIndex == -1)
			{
				sOldInstrument = p_sOldInstrument;

			} 
			else
			{
				sOldInstrument = p_sOldInstrument.Substring(nIndex + 2);
			}


			p_sOldInstrument = sOldInstrument;


			// The old instrument is matched by name and file path, the new one by name only. If
			// either is missing, the result is false.
			CmInstrument objOldInstrument = GetInstrument(p_sOldInstrument, p_sFilePath);
			CmInstrument objNewInstrument = GetInstrument(p_sNewInstrument);
			
			
			
			if (objOldInstrument == null)
				return false;
			else if (objNewInstrument == null)
				return false;
			else
			{		
				// 08/11/2004 readonly instr.
				if (objOldInstrument.ReadOnly == true)
				{
					int nInstrumentIndexinFile = 0;

					// Read-only instruments sit after all real ones, so subtracting the real count
					// turns a list index into a position among the file's instruments. For
					// example, index 4 with 3 real instruments gives 1.
					nInstrumentIndexinFile = p_nInstrumentIndex - RealInstrumentCount;
					return IsCompatible(p_sNewInstrument,
									nInstrumentIndexinFile,
									p_sFilePath);
				}
				
				// 01/22/2004 check merged module
				if (objOldInstrument.MergedModuleCount != objNewInstrument.MergedModuleCount)
					return false;

				// Physical modules are compared by model name, pair by pair in order, so the same
				// models in a different order count as different. Both data sources are cast to
				// ILAModule.
				for (int i = 0; i < objNewInstrument.MergedModuleCount; i++)
				{
					sOldModuleName = ((ILAModule)objOldInstrument.DataSource).PhysicalLAModules[i].ModelName;
					sNewModuleName = ((ILAModule)objNewInstrument.DataSource).PhysicalLAModules[i].ModelName;
					if (sOldModuleName != sNewModuleName)
						return false;
				}
		
				if (objOldInstrument.ChannelCount != objNewInstrument.ChannelCount)
					return false;

				return true;
			}		
		}

		/// <summary>
		/// The default accepts any pairing for a read-only instrument. Subclasses override it to
		/// check against the file.
		/// </summary>
		public virtual bool IsCompatible(string p_sInstrument, int p_nInstrumentIndexinFile, string p_sFilePath)
		{
			return true;
		}

		/// <summary>
		/// Hook called by DeleteAll for each instrument name before that instrument is disposed. It
		/// is empty here.
		/// </summary>
		public virtual void DeleteInstrument(string p_sInstrumentName)
		{

		}

		public string GetPhysicalModuleNames(string p_sInstrumentName)
		{
			string sTemp = "";
			for (int i = 0; i < m_aInstrumentList.Count; i++)
			{
				CmInstrument objInstrument = (CmInstrument) m_aInstrumentList[i];
				if (objInstrument.InstrumentName == p_sInstrumentName)
				{
					// Model names are joined with " +", so modules A and B give "A +B". Only the
					// first instrument with the name is used, and an unknown name gives an empty
					// string.
					int nLength = objInstrument.ModuleInterface.PhysicalLAModules.Length;
					
					for (int j = 0; j < nLength; j++ )
					{
						if ( j != 0)
							sTemp += " +";

						sTemp += objInstrument.ModuleInterface.PhysicalLAModules[j].ModelName;								
					}	
					
					break;
				}
			}	
			return sTemp;
		}


		//7/15/2004 add RealInstrumentCount
		public int RealInstrumentCount
		{
			get
			{
				int nRcount = 0;

				// Counted again on every read by scanning the whole list. AddInstrument reads it
				// once per real instrument it inserts.
				for(int i = 0; i < this.m_aInstrumentList.Count; i++)
				{
					if( !((CmInstrument)m_aInstrumentList[i]).ReadOnly ) 
						nRcount++;	
				}

				return nRcount;
			}			
		}

		public virtual void Dispose()
		{
			// After Dispose both lists are null, so Initialize must run again before any lookup.
			DeleteAll();
			m_aInstrumentList =	null;
			m_nCurrentInstrumentPos =  -1;
			m_aDataSourceList = null;
		}
		
	}
}
