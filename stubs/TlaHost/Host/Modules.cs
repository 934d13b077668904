// Stand-in for the analyzer's module hardware: the card in a slot and the module's settings objects.
using System;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace TlaHost
{
	/// <summary>The acquisition card of a module, in a mainframe slot.</summary>
	public class PhysicalLAModule : IPhysicalLAModule
	{
		private LAModule m_objModule;
		private string m_sModelName;
		private int m_nSlot;
		private int m_nMainframeNumber = 1;
		private string m_sFirmwareVersion = "";
		private int m_nNumberAnalogOutputs = 4;

		public PhysicalLAModule(LAModule p_objModule, string p_sModelName, int p_nSlot)
		{
			m_objModule = p_objModule;
			m_sModelName = p_sModelName;
			m_nSlot = p_nSlot;
		}

		public string ModelName
		{
			get { return m_sModelName; }
		}

		public int Slot
		{
			get { return m_nSlot; }
		}

		public int MainframeNumber
		{
			get { return m_nMainframeNumber; }
			set { m_nMainframeNumber = value; }
		}

		public string FirmwareVersion
		{
			get { return m_sFirmwareVersion; }
			set { m_sFirmwareVersion = value; }
		}

		public int NumberAnalogOutputs
		{
			get { return m_nNumberAnalogOutputs; }
			set { m_nNumberAnalogOutputs = value; }
		}

		public ILAModule LogicalModule
		{
			get { return m_objModule; }
		}
	}

	public class MemoryDepthValue : IMemoryDepth
	{
		private long m_nMemoryDepth;

		public MemoryDepthValue(long p_nMemoryDepth)
		{
			m_nMemoryDepth = p_nMemoryDepth;
		}

		public long MemoryDepth
		{
			get { return m_nMemoryDepth; }
		}
	}

	public class ClockModes : IClockMode
	{
		private ClockModeValue[] m_anModes;

		public ClockModes(ClockModeValue[] p_anModes)
		{
			m_anModes = p_anModes;
		}

		public ClockModeValue[] SupportedClockModes
		{
			get { return m_anModes; }
		}
	}
}
