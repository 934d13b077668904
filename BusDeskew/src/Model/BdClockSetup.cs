using System;
using System.Collections;

using CommLib.Utils;

namespace BusDeskew.Model
{
	/// <summary>
	/// 
	/// This class handles all the variables and methods related to the Clock Setup
	/// of Bus Deskew. It creates and holds Clock Info objects which hold all the
	/// Clock and Qualifier settings.
	/// 
	/// </summary>

	public class BdClockSetup
	{
		#region Constructor

		/// <summary>
		/// Both lists start empty so the index lookups in CreateClockInfoString have a list to read
		/// before Initialize assigns the instrument's own lists.
		/// </summary>
		public BdClockSetup()
		{
			m_aClockList = new ArrayList();
			m_aQualList = new ArrayList();
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Returns the stored reference, not a copy, so changes made by the caller show up in this
		/// setup. p_nIndex must be 0 to 3.
		/// </summary>
		public void ClockInfo(out BdClockInfo p_objClockInfo, int p_nIndex)
		{
			p_objClockInfo = m_aClockInfo[p_nIndex];
		}
		
		public void SetClockInfo(BdClockInfo p_objBdClockInfo, int p_nIndex)
		{
			m_aClockInfo[p_nIndex] = p_objBdClockInfo;
		}

		/// <summary>
		/// A null instrument leaves the lists and the clock definition as they were. Otherwise the
		/// lists are shared with the instrument, and the definition is rebuilt from the four clock
		/// rows.
		/// </summary>
		public void Initialize(BdInstrument p_objInstrument)
		{
			if(p_objInstrument == null)
				return; // Nothing to do

			m_objInstrument = p_objInstrument;

			/// Assign reference to Clock/Qualifier lists
			m_aClockList = p_objInstrument.ClockQualifierSet.ClockList;
			// These are references, not copies, so any later change to the instrument's lists also
			// changes which names the Clock and Qual indexes resolve to.
			m_aQualList = p_objInstrument.ClockQualifierSet.QualList;

			m_aClockInfo[0].Initialize(p_objInstrument);
			m_aClockInfo[1].Initialize(p_objInstrument);
			m_aClockInfo[2].Initialize(p_objInstrument);
			m_aClockInfo[3].Initialize(p_objInstrument);
			CreateClockDefn();
		}

		/// <summary>
		/// Combines the ClockInfoDefn objects for the four available clocks.
		/// The result is a clock definition string compatible with the commands
		/// CLOCKDEFINITION etc.
		/// </summary>
		public void CreateClockDefn()
		{
			string sClock = "";
			this.ClockDefn = "";

			// Only rows whose Clock is nonzero contribute. A "/" is put before every row after the
			// first, so skipping row 0 still gives a leading "/", e.g. "/1,CK1,rising".
			sClock = CreateClockInfoString(m_aClockInfo[0], 0);
			if(sClock.Length > 0)
			{
				this.ClockDefn += sClock;
			}

			sClock = CreateClockInfoString(m_aClockInfo[1], 1);
			if(sClock.Length > 0)
			{
				this.ClockDefn = this.ClockDefn + "/" + sClock;
			}

			sClock = CreateClockInfoString(m_aClockInfo[2], 2);
			if(sClock.Length > 0)
			{
				this.ClockDefn = this.ClockDefn + "/" + sClock;
			}

			sClock = CreateClockInfoString(m_aClockInfo[3], 3);
			if(sClock.Length > 0)
			{
				this.ClockDefn = this.ClockDefn + "/" + sClock;
			}
		}


		/// <summary>
		/// Clock and Qual values are 1-based positions in ClockList and QualList, and 0 means
		/// unused. For example, Clock 2, falling edge, Qual1 naming "/Q0" and row 1 give
		/// "1,&lt;ClockList[1]&gt;,falling;Q0,activeLow".
		/// </summary>
		public string CreateClockInfoString(BdClockInfo p_objClockInfo, int p_sRow)
		{
			string sClock = p_sRow.ToString();
			int nLen = 0;
			// A row with no clock yields an empty string, and CreateClockDefn leaves that row out
			// entirely, qualifiers included.
			if(p_objClockInfo.Clock == 0)
			{
				sClock = "";
				return sClock;
			}

			sClock = sClock + "," + ClockList[p_objClockInfo.Clock - 1].ToString(); // by default we assume rising

			if((int)p_objClockInfo.Edge == 0)
				sClock += ",rising;";			
			else
				sClock += ",falling;";


			// Each qualifier entry ends in ";" as a separator, and the final one is trimmed below.
			// With no qualifiers, the ";" after the edge is the one trimmed.
			if(p_objClockInfo.Qual1 != 0)
			{
				// If the qualifier starts with "/" assume activeLow and 
				// trim the "/"

				if(QualList[p_objClockInfo.Qual1 - 1].ToString().StartsWith("/"))
				{
					sClock = sClock + (QualList[p_objClockInfo.Qual1 - 1].ToString()).Substring(1) + ",activeLow;"; 
				}
				else
				{
					sClock = sClock + QualList[p_objClockInfo.Qual1 - 1].ToString() + ",activeHigh;";
				}
			}

			if(p_objClockInfo.Qual2 != 0)
			{
				if(QualList[p_objClockInfo.Qual2 - 1].ToString().StartsWith("/"))
				{
					sClock = sClock + (QualList[p_objClockInfo.Qual2 - 1].ToString()).Substring(1) + ",activeLow;";
				}
				else
				{
					sClock = sClock + QualList[p_objClockInfo.Qual2 - 1].ToString() + ",activeHigh;";
				}
			}

			if(p_objClockInfo.Qual3 != 0)
			{
				if(QualList[p_objClockInfo.Qual3 - 1].ToString().StartsWith("/"))
				{
					sClock = sClock + (QualList[p_objClockInfo.Qual3 - 1].ToString()).Substring(1) + ",activeLow;";
				}
				else
				{
					sClock = sClock + QualList[p_objClockInfo.Qual3 - 1].ToString() + ",activeHigh;";
				}
			}

			// Get rid of the last ";"
			if(sClock.EndsWith(";"))
			{
				// This drops only the single trailing separator.
				nLen = sClock.Length;
				sClock = sClock.Substring(0, nLen - 1);
			}

			return sClock;
		}



		/// <summary>
		/// Copy the given clock setup into this clock setup.
		/// </summary>
		/// <param name="p_objSource"></param>
		public void Copy(BdClockSetup p_objSource)
		{
			int nCount = 0;

			// The name lists are copied into new lists so the copy no longer shares them with the
			// source or its instrument.
			this.ClockDefn = p_objSource.ClockDefn;
	
			nCount = p_objSource.ClockList.Count;
			this.ClockList = new ArrayList();
			this.QualList = new ArrayList();

			string sClockName;
			for(int nIndex = 0; nIndex < nCount; nIndex++)
			{
				sClockName = (string)(p_objSource.ClockList[nIndex]);
				this.ClockList.Add(sClockName);
			}

			nCount = p_objSource.QualList.Count;
			for(int nIndex = 0; nIndex < nCount; nIndex++)
			{
				sClockName = (string)(p_objSource.QualList[nIndex]);
				this.QualList.Add(sClockName);
			}

			// The four clock rows are copied by value, so the two setups never share a row.
			for(int nIndex = 0; nIndex < 4; nIndex++)
			{
				this.m_aClockInfo[nIndex] = new BdClockInfo();
				this.m_aClockInfo[nIndex].Clock = p_objSource.m_aClockInfo[nIndex].Clock;
				this.m_aClockInfo[nIndex].Qual1 = p_objSource.m_aClockInfo[nIndex].Qual1;
				this.m_aClockInfo[nIndex].Qual2 = p_objSource.m_aClockInfo[nIndex].Qual2;
				this.m_aClockInfo[nIndex].Qual3 = p_objSource.m_aClockInfo[nIndex].Qual3;
				this.m_aClockInfo[nIndex].Edge = p_objSource.m_aClockInfo[nIndex].Edge;
			}
		}


		/// <summary>
		/// Set all clock info to defaults
		/// </summary>
		public void Default()
		{
			/// The clocklist and quallist of the ClockInfo objects may have to change
			/// when the user selects a new instrument. In order to avoid this, we do not
			/// reset these. Rather, we assume that initialize() is called on the ClockInfo objects
			/// when the newly selected instrument is loaded.
			m_aClockInfo[0].Default();
			m_aClockInfo[1].Default();
			m_aClockInfo[2].Default();
			m_aClockInfo[3].Default();
			// The lists are left alone, so the definition falls back to the manual default instead
			// of one rebuilt from the rows.
			ClockDefn = Utilities.DEFAULT_MANUAL_CLOCKDEFN;
		}

		/// <summary>
		/// Keys join the instrument index and setup index with no separator, so for example
		/// instrument 1 setup 11 and instrument 11 setup 1 both produce "11". LoadData must build
		/// its keys the same way.
		/// </summary>
		public void SaveData(int p_nInstIndex, int p_nSetupIndex)
		{
			string sVariableName = "";
			int nClockCount = 0;
			try 
			{
				System.Runtime.Serialization.SerializationInfo objSerInfo = BusDeskewPlugIn.SerInfo;
				m_aClockInfo[0].SaveData(p_nInstIndex, p_nSetupIndex, 0);
				m_aClockInfo[1].SaveData(p_nInstIndex, p_nSetupIndex, 1);
				m_aClockInfo[2].SaveData(p_nInstIndex, p_nSetupIndex, 2);
				m_aClockInfo[3].SaveData(p_nInstIndex, p_nSetupIndex, 3);

				// The stored definition is written for reference only. LoadData reads it and then
				// replaces it with the string rebuilt by CreateClockDefn.
				objSerInfo.AddValue("BdClockString" + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), ClockDefn);

				//Save the number of clocks
				nClockCount = ClockList.Count;
				// The counts are written before the items so that LoadData knows how many indexed
				// entries to read back.
				objSerInfo.AddValue("BdClockCount" + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), nClockCount );

				for(int nIndex = 0; nIndex < nClockCount; nIndex++)
				{
					sVariableName = (string)(ClockList[nIndex]);
					objSerInfo.AddValue("BdClockList" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + nIndex.ToString(), sVariableName);
				}

				//Save the number of qualifiers
				nClockCount = QualList.Count;
				objSerInfo.AddValue("BdQualCount" + p_nInstIndex.ToString() + p_nSetupIndex.ToString(), nClockCount);

				for(int nIndex = 0; nIndex < nClockCount; nIndex++)
				{
					sVariableName = (string)(QualList[nIndex]);
					objSerInfo.AddValue("BdQualList" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + nIndex.ToString(), sVariableName);
				}
				
																  
			}
			catch(Exception)
			{
				//error will be taken care at class BdComponentManager
			}
		}

		public void LoadData(int p_nInstIndex, int p_nSetupIndex)
		{
			string sVariableName = "";
			int nClockCount = 0;
			try 
			{
				System.Runtime.Serialization.SerializationInfo objSerInfo = BusDeskewPlugIn.SerInfo;
				
				// A missing key throws. Everything loaded before that point stays loaded, and the
				// catch leaves the rest unchanged.
				ClockDefn = objSerInfo.GetString("BdClockString" + p_nInstIndex.ToString() + p_nSetupIndex.ToString());
				m_aClockInfo[0].LoadData(p_nInstIndex, p_nSetupIndex, 0);
				m_aClockInfo[1].LoadData(p_nInstIndex, p_nSetupIndex, 1);
				m_aClockInfo[2].LoadData(p_nInstIndex, p_nSetupIndex, 2);
				m_aClockInfo[3].LoadData(p_nInstIndex, p_nSetupIndex, 3);

				//Load the number of clocks
				nClockCount = objSerInfo.GetInt32("BdClockCount" + p_nInstIndex.ToString() + p_nSetupIndex.ToString());
				// The old list is cleared only when it is not the instrument's shared list.
				if(ClockList != null)
				{
					if(m_objInstrument == null || ClockList != m_objInstrument.ClockQualifierSet.ClockList)
						ClockList.Clear();
					ClockList = null;
				}
				ClockList = new ArrayList();
				for(int nIndex = 0; nIndex < nClockCount; nIndex++)
				{
					sVariableName = objSerInfo.GetString("BdClockList" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + nIndex.ToString());
					CommLib.Utils.HelperFunctions.GetNewProbeName(ref sVariableName);
					ClockList.Add(sVariableName);
				}

				//Load the number of qualifiers
				nClockCount = objSerInfo.GetInt32("BdQualCount" + p_nInstIndex.ToString() + p_nSetupIndex.ToString());

				if(QualList != null)
				{
					if(m_objInstrument == null || QualList != m_objInstrument.ClockQualifierSet.QualList)
						QualList.Clear();
					QualList = null;
				}
				QualList = new ArrayList();
				for(int nIndex = 0; nIndex < nClockCount; nIndex++)
				{
					sVariableName = objSerInfo.GetString("BdQualList" + p_nInstIndex.ToString() + p_nSetupIndex.ToString() + nIndex.ToString());
					CommLib.Utils.HelperFunctions.GetNewProbeName(ref sVariableName);
					QualList.Add(sVariableName);
				}

				// The definition is rebuilt from the loaded rows and names, so it always matches
				// the restored lists.
				CreateClockDefn();
			}
			catch(Exception)
			{
				//error will be taken care at class BdComponentManager
			}
		}
		#endregion Public methods

		#region Destructor

		public void Dispose()
		{
			if(ClockList != null)
			{
				if(m_objInstrument == null || ClockList != m_objInstrument.ClockQualifierSet.ClockList)
					ClockList.Clear();
				ClockList = null;
			}

			if(QualList != null)
			{
				if(m_objInstrument == null || QualList != m_objInstrument.ClockQualifierSet.QualList)
					QualList.Clear();
				QualList = null;
			}

			if(m_aClockInfo != null)
			{
				m_aClockInfo = null;
			}
		}

		#endregion


		#region Private members

		//BdInstrument obj to intialize
        private BdInstrument m_objInstrument = null;
		// An array of four ClockInfoDefn variables.
		public BdClockInfo [] m_aClockInfo = new BdClockInfo[4] {
															new BdClockInfo(),
															new BdClockInfo(),
															new BdClockInfo(),
															new BdClockInfo()
														};

		// A clock defn string that will be passed to the TLA library.
		// It is created by using the ClockDefn 's from the above four
		// objects
		private string m_sClockDefn;


		// Clock Lists
		private ArrayList m_aClockList;
		private ArrayList m_aQualList;

		#endregion Private members


		#region Public properties
		public string ClockDefn
		{
			get
			{
				return this.m_sClockDefn;
			}
			set
			{
				this.m_sClockDefn = value;
			}
		}

		public ArrayList ClockList
		{
			get
			{
				return this.m_aClockList;
			}
			set
			{
				this.m_aClockList = value;
			}
		}

		public ArrayList QualList
		{
			get
			{
				return this.m_aQualList;
			}
			set
			{
				this.m_aQualList = value;
			}
		}

		#endregion Public properties
	}
}
