/*
 * Holds a snapshot of one physical logic-analyzer module. Initialize copies the model name, slot,
 * mainframe number and firmware version from the IPhysicalLAModule, classifies the name through
 * CmModuleManager.GetModuleType, and keeps the interface itself.
 */
using CommLib.Enums;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace CommLib.Model
{
	public class CmModule
	{
		//----------------
		//STATE MANAGEMENT
		//----------------
		private string				m_sModuleName;
		private ModuleType			m_nModuleType;
		private int					m_nSlotNumber;
		private int					m_nMainFrameNumber;

		private string				m_sFirmwareVersion;

		private IPhysicalLAModule	m_objPhysicalModuleInterface;
		public IPhysicalLAModule PhysicalModuleInterface
		{
			get	{ return m_objPhysicalModuleInterface; }
			set { m_objPhysicalModuleInterface = value; }
		}

		public string ModuleName
		{
			get { return m_sModuleName; }
			set { m_sModuleName = value; }
		}

		public ModuleType Type
		{
			get { return m_nModuleType; }
			set { m_nModuleType = value; }
		}

		public int SlotNumber
		{
			get { return m_nSlotNumber; }
			set { m_nSlotNumber = value; }
		}

		public int MainFrameNumber
		{
			get { return m_nMainFrameNumber; }
			set { m_nMainFrameNumber = value; }
		}

		public string FirmwareVersion
		{
			get { return m_sFirmwareVersion; }
			set { m_sFirmwareVersion = value; }
		}

		public CmModule()
		{
			ModuleName	=	"";
			// Defaults before Initialize: type BANJO, empty name and firmware, slot and mainframe
			// 0.
			Type = ModuleType.BANJO;
			SlotNumber = 0;
			
			FirmwareVersion = "";
			m_objPhysicalModuleInterface = null;
		}
		public void Initialize(IPhysicalLAModule p_objPhysicalLAModule)
		{																	
			// A null module leaves every field as it was, including values from an earlier call.
			if(p_objPhysicalLAModule == null)
				return;
			
			ClearAll();
			
			PhysicalModuleInterface = p_objPhysicalLAModule;
			ModuleName				= p_objPhysicalLAModule.ModelName;
			Type					= CmModuleManager.GetModuleType(ModuleName);
			SlotNumber				= p_objPhysicalLAModule.Slot;
			MainFrameNumber			= p_objPhysicalLAModule.MainframeNumber;
			
			FirmwareVersion			= p_objPhysicalLAModule.FirmwareVersion;
		}
		
		/// <summary>
		/// Only the reference fields are cleared. Type, slot and mainframe number keep their
		/// values.
		/// </summary>
		public void ClearAll()
		{
			m_sModuleName			= null;			
			m_sFirmwareVersion		= null;			
			m_objPhysicalModuleInterface = null;		
		}

		public void Dispose()
		{
			ClearAll();
		}		
	}	
}
