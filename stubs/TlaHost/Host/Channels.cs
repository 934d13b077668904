// Stand-in for the analyzer's channel grouping: the groups and channels of a module, as the
// acquisition file names them.
using System;
using System.Collections;
using Zalrotor.LogicAnalyzer.Common;

namespace TlaHost
{
	/// <summary>One acquisition channel.</summary>
	public class ChannelBit : IChannelBit
	{
		private string m_sName;
		private string m_sHardwareName;
		private string m_sPolarity = "+";
		private string m_sThreshold = "1.50V";
		private string m_sCompare = "X";

		public ChannelBit(string p_sHardwareName, string p_sName)
		{
			m_sHardwareName = p_sHardwareName;
			m_sName = p_sName;
		}

		public string Name
		{
			get { return m_sName; }
			set
			{
				m_sName = value;
				if (NameChanged != null)
					NameChanged(this, new ObjectEventArgs(this));
			}
		}

		public string HardwareName
		{
			get { return m_sHardwareName; }
		}

		/// <summary>The channel's setup, written and read by the channel setup export and import.</summary>
		public string Polarity
		{
			get { return m_sPolarity; }
			set { m_sPolarity = value; }
		}

		public string Threshold
		{
			get { return m_sThreshold; }
			set { m_sThreshold = value; }
		}

		public string Compare
		{
			get { return m_sCompare; }
			set { m_sCompare = value; }
		}

		/// <summary>Every channel of the stand-in is acquired through a probe.</summary>
		public bool FromProbe
		{
			get { return true; }
		}

		public event ObjectEventHandler NameChanged;
	}

	/// <summary>A named group of channels, most significant first.</summary>
	public class ChannelGroup : IChannelGroup
	{
		private string m_sName;
		private ArrayList m_aBits = new ArrayList();

		public ChannelGroup(string p_sName)
		{
			m_sName = p_sName;
		}

		public string Name
		{
			get { return m_sName; }
			set
			{
				m_sName = value;
				if (NameChanged != null)
					NameChanged(this, new ObjectEventArgs(this));
			}
		}

		public int NumberOfBits
		{
			get { return m_aBits.Count; }
		}

		public IChannelBit BitOfGroup(short p_nIndex)
		{
			return (IChannelBit)m_aBits[p_nIndex];
		}

		/// <summary>Assigns the group's channels and tells the subscribers.</summary>
		public void AssignBits(ArrayList p_aBits)
		{
			m_aBits = p_aBits;
			if (BitsAssignedChanged != null)
				BitsAssignedChanged(this, new ObjectEventArgs(this));
		}

		public event ObjectEventHandler NameChanged;
		public event ObjectEventHandler BitsAssignedChanged;
	}

	/// <summary>The channels and groups of a module.</summary>
	public class ChannelGrouping : IChannelGrouping
	{
		private ArrayList m_aBits = new ArrayList();
		private ArrayList m_aGroups = new ArrayList();

		public ArrayList Bits
		{
			get { return m_aBits; }
		}

		public ArrayList Groups
		{
			get { return m_aGroups; }
		}

		public event ObjectEventHandler GroupsChanged;

		/// <summary>Adds a group from a "group name bit bit ..." statement of the acquisition file.</summary>
		public void AddGroup(string[] p_asToken)
		{
			ChannelGroup objGroup = new ChannelGroup(p_asToken[1]);
			ArrayList aBits = new ArrayList();
			for (int i = 2; i < p_asToken.Length; i++)
			{
				string[] asName = p_asToken[i].Split('=');
				ChannelBit objBit = GetBit(asName[0]);
				if (objBit == null)
				{
					objBit = new ChannelBit(asName[0], asName.Length > 1 ? asName[1] : asName[0]);
					m_aBits.Add(objBit);
				}
				aBits.Add(objBit);
			}
			objGroup.AssignBits(aBits);
			m_aGroups.Add(objGroup);
			if (GroupsChanged != null)
				GroupsChanged(this, new ObjectEventArgs(objGroup));
		}

		/// <summary>
		/// Adds the channels of the card that no group names: eight of each pod A0-A3, C0-C3,
		/// D0-D3 and E0-E3, the clocks CK0-CK3 and the qualifiers Q0-Q3 (a channel written
		/// "CK0()" on a group line is the clock CK0).
		/// </summary>
		public void AddCardChannels()
		{
			ArrayList aNames = new ArrayList();
			foreach (string sPod in new string[] { "A", "C", "D", "E" })
				for (int nPod = 0; nPod < 4; nPod++)
					for (int nBit = 0; nBit < 8; nBit++)
						aNames.Add(sPod + nPod + "(" + nBit + ")");
			for (int nClock = 0; nClock < 4; nClock++)
				aNames.Add("CK" + nClock);
			for (int nQualifier = 0; nQualifier < 4; nQualifier++)
				aNames.Add("Q" + nQualifier);
			foreach (string sName in aNames)
				if (GetBit(sName) == null && GetBit(sName + "()") == null)
					m_aBits.Add(new ChannelBit(sName, sName));
		}

		/// <summary>Replaces the groups: those named again get their new channels, the others go, new ones are added.</summary>
		public void SetGroups(ArrayList p_aNames, ArrayList p_aBitLists)
		{
			ArrayList aGroups = new ArrayList();
			for (int i = 0; i < p_aNames.Count; i++)
			{
				ChannelGroup objGroup = GetGroup((string)p_aNames[i]);
				if (objGroup == null)
					objGroup = new ChannelGroup((string)p_aNames[i]);
				objGroup.AssignBits((ArrayList)p_aBitLists[i]);
				aGroups.Add(objGroup);
			}
			m_aGroups = aGroups;
			if (GroupsChanged != null)
				GroupsChanged(this, new ObjectEventArgs(this));
		}

		public ChannelBit GetBit(string p_sHardwareName)
		{
			foreach (ChannelBit objBit in m_aBits)
				if (objBit.HardwareName == p_sHardwareName)
					return objBit;
			return null;
		}

		public ChannelGroup GetGroup(string p_sName)
		{
			foreach (ChannelGroup objGroup in m_aGroups)
				if (objGroup.Name == p_sName)
					return objGroup;
			return null;
		}
	}
}
