using System.Collections;

namespace CommLib.Model
{
	/// <summary>
	/// The clock and qualifier channel names of an instrument, such as "CK0()" and "/Q0()"
	/// </summary>
	public class CmClockQualifierSet
	{
		private ArrayList m_aClockList = new ArrayList();
		private ArrayList m_aQualList = new ArrayList();

		public CmClockQualifierSet()
		{
		}

		public void AddClock(string p_sClockName)
		{
			m_aClockList.Add(p_sClockName);
		}

		public void AddQualifier(string p_sQualifierName)
		{
			m_aQualList.Add(p_sQualifierName);
		}

		public void DeleteAll()
		{
			m_aClockList.Clear();
			m_aQualList.Clear();
		}

		public ArrayList ClockList
		{
			get { return m_aClockList; }
		}

		public ArrayList QualList
		{
			get { return m_aQualList; }
		}
	}
}
