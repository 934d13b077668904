/*
 * Builds and keeps a list of CmModule objects, one per physical module reported by
 * CmComponentManager.TlaSystem, and finds them by model name or by mainframe and slot. Loading
 * happens once. A static flag shared by every instance makes later Initialize calls return at once
 * until DeleteAll, Dispose or RestInitializeFlag clears it. The static GetModuleType maps a model
 * name to a ModuleType by exact lookup in fixed name tables, and CmModule uses it while copying a
 * physical module's data.
 */
using System.Collections;
using CommLib.Enums;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace CommLib.Model
{
	public class CmModuleManager
	{
		//----------------
		//STATE MANAGEMENT
		//----------------
		private ArrayList m_aModuleList;			// a list of CmModule
		private ulong m_nModuleCount;
		
		//--------
		//CONSTANT
		//--------
		// Old name : BanjoModuleNames
		private static string[] m_aBanjoModuleNames = 
			{
				"TLA7AA1",	// 0
				"TLA7AA2",	// 1
				"TLA7AA3",	// 2
				"TLA7AA4",	// 3
				"TLA7AB1",
				"TLA7AB2",
				"TLA7AB3",
				"TLA7AB4"
			};


		// 1/7/2003 add A,D Series
		private static string[] m_aSithModuleNames = 
			{
				"TLA5201",
				"TLA5202",
				"TLA5203",
				"TLA5204"									
			};

		private static string[] m_aGreyHoundModuleNames =
			{
			"TLA7NA1",	// 0
			"TLA7NA2",	// 1
			"TLA7NA3",	// 2
			"TLA7NA4"	// 3
			};

		private static string[] m_aStageCoachModuleNames =
			{
				"TLA7N1",	// 0
				"TLA7N2",	// 1
				"TLA7N3",	// 2
				"TLA7N4",	// 3
				"TLA7P2",
				"TLA7P4",
				"TLA7Q2",
				"TLA7Q4"
			};

		private static string[] m_aJediModuleNames =
			{
				"TLA601",	// 0
				"TLA602",	// 1
				"TLA603",	// 2
				"TLA604",	// 3
				"TLA611",
				"TLA612",
				"TLA613",
				"TLA614" ,
				"TLA621",
				"TLA622",
				"TLA623",
				"TLA624"
				
			};

		private static string[] m_aJupiterModuleNames =
			{
				"TLA7L1",	// 0
				"TLA7L2",	// 1
				"TLA7L3",	// 2
				"TLA7L4",	// 3
				"TLA7M1",
				"TLA7M2",
				"TLA7M3",
				"TLA7M4"
			};
		private static string[] m_aDSOModuleNames =
			{
				"TLA7E1",	// 0
				"TLA7E2",	// 1
				"TLA7D1",	// 2
				"TLA7D2",	// 3
			};

		//----------
		//REFERENCES
		//----------
		protected static bool	m_bInitialized	= false;

		//----------
		//CONSTRUCT
		//----------
		public CmModuleManager()
		{
			m_aModuleList = new ArrayList();
			m_nModuleCount = 0;
		}
		
		public void Dispose()
		{
			DeleteAll();
			m_aModuleList = null;
			m_bInitialized = false;			
		}
        
		//---------
		//METHODS
		//---------
		public static void RestInitializeFlag(bool p_bInitialized)
		{
			// Setting false lets the next Initialize load again. Without DeleteAll first, the
			// reload adds to the entries already present.
			m_bInitialized = p_bInitialized;
		}
		public void Initialize()
		{
			// The flag is static, so once any instance has loaded, Initialize on another instance
			// returns here and leaves that instance's list empty.
			if(m_bInitialized)
				return;
			try
			{
				ArrayList aDataSourceList = null; 

				if(CmComponentManager.TlaSystem == null)
					return;

				aDataSourceList = CmComponentManager.TlaSystem.PhysicalLAModules;

				if(aDataSourceList == null)
					return;

				if(m_aModuleList == null)
					m_aModuleList = new ArrayList();												
	
				for(int i=0; i < aDataSourceList.Count; i++)
				{
					CmModule objModule = new CmModule();
					objModule.Initialize((IPhysicalLAModule)aDataSourceList[i]);
					m_aModuleList.Add(objModule);					
				}	

				// The flag is set only after every module has been added. Any exception is
				// swallowed and leaves the flag false, so the next call tries again.
				m_bInitialized = true;
			}
			catch
			{

			}
		}				
				
		public ulong GetModuleCount()
		{
			ulong count = 0;
			if(m_aModuleList != null)
			{
				count = (ulong)m_aModuleList.Count;
			}
			return count;
		}

		public void AddModule(string p_sModuleName)
		{
			
			// A name already present is not added twice. The new module has only its name set and
			// keeps the constructor defaults.
			if(!FindModule(p_sModuleName))
			{
				CmModule objNewModule = new CmModule();
				m_aModuleList.Add(objNewModule);
				objNewModule.ModuleName = p_sModuleName;				
			}
		}

		public void DeleteModule(string p_sModuleName)
		{
			string sCompareModuleName = "";
			for(int i=0; i < m_aModuleList.Count; i++)
			{
				sCompareModuleName = ((CmModule)m_aModuleList[i]).ModuleName;
				if(sCompareModuleName == p_sModuleName)
				{
					// Only the first module with the name is removed, and it is not disposed.
					m_aModuleList.RemoveAt(i);
					return;
				}
			}
		}

		public void DeleteAll()
		{			
			CmModule objModule = null;
			if(m_aModuleList != null)
			{
				for(int i=0; i < m_aModuleList.Count; i++)
				{
					objModule = (CmModule) m_aModuleList[i];
					objModule.Dispose();
				}
				m_aModuleList.Clear();
				// The list becomes null, so FindModule, AddModule, DeleteModule and the GetModule
				// methods need Initialize to recreate it first. Initialize does so only when
				// TlaSystem and its module list exist.
				m_aModuleList = null;
				m_bInitialized = false;
			}
		}

		public bool FindModule(string p_sModuleName)
		{
			string sCompareModuleName = "";
			for(int i=0; i < m_aModuleList.Count; i++)
			{
				sCompareModuleName = ((CmModule)m_aModuleList[i]).ModuleName;
				if(sCompareModuleName == p_sModuleName)
				{
					return true;
				}
			}
			return false;
		}

		public void GetModule(string p_sModuleName, ref CmModule p_refModule)
		{
			string sCompareModuleName = "";
			for(int i=0; i < m_aModuleList.Count; i++)
			{
				sCompareModuleName = ((CmModule)m_aModuleList[i]).ModuleName;
				if(sCompareModuleName == p_sModuleName)
				{
					// With no match, the caller's reference is left unchanged.
					p_refModule = (CmModule) m_aModuleList[i];
					return;
				}
			}
		}
		
		public void GetModule(int p_nMainFrameNumber, int p_nSlotNumber, out CmModule p_objModule)
		{
			int nChassisID = 0;
			int nSlotNumber = 0;				
			// The result stays null when nothing matches. Otherwise it is the first module that
			// matches both the mainframe and the slot.
			p_objModule = null;


			if(m_aModuleList.Count == 0)
			{
				return;
			}

			for(int i=0; i < m_aModuleList.Count; i++)
			{
				nSlotNumber = ((CmModule)m_aModuleList[i]).SlotNumber;
				nChassisID = ((CmModule)m_aModuleList[i]).MainFrameNumber;					
				if(nChassisID == p_nMainFrameNumber && nSlotNumber == p_nSlotNumber)
				{										
					p_objModule = (CmModule) m_aModuleList[i];
					return;
				}
			}
		}
				
		public ulong ModuleCount
		{
			get
			{
				return	GetModuleCount();
			}
		}
		
		public static ModuleType GetModuleType(string p_sModuleType)
		{
			int i;
			// Tables are searched in a fixed order with exact, case-sensitive comparison, so
			// "TLA7NA2" gives GREYHOUND. A name found in no table, or null, gives INVALID.
			for(i=0; i < m_aGreyHoundModuleNames.Length; i++)
			{
				if( m_aGreyHoundModuleNames[i] == p_sModuleType)
					return ModuleType.GREYHOUND;
			}
			
			for(i=0; i < m_aBanjoModuleNames.Length; i++)
			{
				if( m_aBanjoModuleNames[i] == p_sModuleType)
					return ModuleType.BANJO;
			}	

			for(i=0; i < m_aStageCoachModuleNames.Length; i++)
			{
				if( m_aStageCoachModuleNames[i] == p_sModuleType)
					return ModuleType.STAGECOACH;
			}

			for(i=0; i < m_aJupiterModuleNames.Length; i++)
			{
				if( m_aJupiterModuleNames[i] == p_sModuleType)
					return ModuleType.JUPITER;
			}				

			for(i=0; i < m_aDSOModuleNames.Length; i++)
			{
				if( m_aDSOModuleNames[i] == p_sModuleType)
					return ModuleType.DSO;
			}				

			for(i=0; i < m_aSithModuleNames.Length; i++)
			{
				if( m_aSithModuleNames[i] == p_sModuleType)
					return ModuleType.SITH;
			}		
			
			for(i=0; i < m_aJediModuleNames.Length; i++)
			{
				if( m_aJediModuleNames[i] == p_sModuleType)
					return ModuleType.JEDI;
			}		
					
			return ModuleType.INVALID;
		}
	}
	
}
