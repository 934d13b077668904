using Zalrotor.LogicAnalyzer.Common;
using CommLib.Model;

namespace GraphWindow.Model
{
	/// <summary>
	/// The instruments (logic-analyzer modules) the graph windows can plot, shared by all windows.
	/// </summary>
	public class GwInstrumentManager : CmInstrumentManager
	{
		/// <summary>
		/// There is a single shared instance created on first use.
		/// </summary>
		private static GwInstrumentManager m_objGwInstrumentManager = null;

		/// <summary>
		/// Default constructor
		/// </summary>
		public GwInstrumentManager()
		{
		}

		/// <summary>
		/// Returns the instance of GwInstrumentManager
		/// </summary>
		static public GwInstrumentManager GetGwInstrumentManager()
		{
			if (m_objGwInstrumentManager == null)
			{
				m_objGwInstrumentManager = new GwInstrumentManager();
			}
			return m_objGwInstrumentManager;
		}

		override public void AddInstrument(string p_sNewInstrumentName)
		{
		}

		/// <summary>
		/// Creates the Graph window's instrument of a data source
		/// </summary>
		override public CmInstrument CreateInstrument(IDataSource p_objDataSource)
		{
			GwInstrument objGwInstrument = new GwInstrument();
			objGwInstrument.Initialize(p_objDataSource);
			return objGwInstrument;
		}

		/// <summary>
		/// The instrument list holds logic-analyzer modules only, so the position of a data source
		/// is counted among those.
		/// </summary>
		override public int IndexofDataSource(IDataSource p_iDataSource)
		{
			int iLAModuleCount = 0;
			for (int i = 0; i < m_aDataSourceList.Count; i++)
			{
				IDataSource iIDataSource = (IDataSource)m_aDataSourceList[i];
				if (string.CompareOrdinal(iIDataSource.GetType().Name, "LAModule") == 0)
				{
					if (p_iDataSource == iIDataSource)
						return iLAModuleCount;
					iLAModuleCount++;
				}
			}
			return -1;
		}

		/// <summary>
		/// Removes the instrument of a data source that left the system
		/// </summary>
		override public void DeleteInstrument(string p_sInstrumentName)
		{
			CmInstrument objInstrument = GetInstrument(p_sInstrumentName);
			if (objInstrument != null)
			{
				m_aInstrumentList.Remove(objInstrument);
			}
		}
	}
}
