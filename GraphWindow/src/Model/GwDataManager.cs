using System;
using System.Collections;
using System.Diagnostics;
using Zalrotor.LogicAnalyzer.TpiNet;
using CommLib.Model;

namespace GraphWindow.Model
{
	/// <summary>
	/// Owns the column data (GwData) of every series of every graph window. Series that plot the
	/// same module, group, filter and file share one GwData, counted with AddRef/Release; ReadData
	/// fills a GwData from the module's acquisition.
	/// </summary>
	public class GwDataManager
	{
		#region Data Members

		/// <summary>
		/// There is a single shared instance created on first use.
		/// </summary>
		private static GwDataManager m_objGwDataManager = null;
		private GwInstrumentManager m_objGwInstrumentManager = null;
		private GwComponentManager m_objGwComponentManager = null;
		/// <summary>
		/// Every GwData in use, each one listed once however many series share it.
		/// </summary>
		private ArrayList m_aGwDataList = new ArrayList();

		#endregion

		#region Constructor

		public GwDataManager()
		{
		}

		/// <summary>
		/// Returns the instance of GwDataManager
		/// </summary>
		public static GwDataManager GetGwDataManager()
		{
			if (m_objGwDataManager == null)
			{
				m_objGwDataManager = new GwDataManager();
			}
			return m_objGwDataManager;
		}

		#endregion

		#region Methods

		public void Initialize(ref GwInstrumentManager p_objGwInstrumentManager, GwComponentManager p_objGwComponentManager)
		{
			m_objGwInstrumentManager = p_objGwInstrumentManager;
			m_objGwComponentManager = p_objGwComponentManager;
			if (m_aGwDataList == null)
				m_aGwDataList = new ArrayList();
		}

		public GwComponentManager GetGwComponentManager()
		{
			return m_objGwComponentManager;
		}

		/// <summary>
		/// Gives the series the column data of its X and Y axes, shared with any series that plots
		/// the same column.
		/// </summary>
		public void CreateSeriesData(GwSeries p_objGwSeries)
		{
			p_objGwSeries.XGwData = GetGwData(p_objGwSeries.XAxisInstrumentName, p_objGwSeries.XAxisGroupName,
				p_objGwSeries.XaxisFilterName, p_objGwSeries.XAxisFilePathName);
			p_objGwSeries.YGwData = GetGwData(p_objGwSeries.YAxisInstrumentName, p_objGwSeries.YAxisGroupName,
				p_objGwSeries.YaxisFilterName, p_objGwSeries.YAxisFilePathName);
		}

		/// <summary>
		/// Releases the series' column data; a GwData no series uses any more is disposed.
		/// </summary>
		public void DeleteSeriesData(GwSeries p_objGwSeries)
		{
			ReleaseGwData(p_objGwSeries.XGwData);
			ReleaseGwData(p_objGwSeries.YGwData);
		}

		/// <summary>
		/// Reads the column of the acquisition into the GwData: module, group (or sample number,
		/// row number, timestamp column) and filter.
		/// </summary>
		public void ReadData(ref GwData p_objGwData, string p_sInstrumentName, string p_sGroupName, string p_sFilterName, string p_sFilePath)
		{
			try
			{
				IFilter iFilter = null;
				CmInstrument objInstrument = m_objGwInstrumentManager.GetInstrument(p_sInstrumentName, p_sFilePath == null ? "" : p_sFilePath);
				if (objInstrument == null)
					return;
				if (p_sFilterName != null && p_sFilterName != "")
				{
					iFilter = objInstrument.GetFilterObject(p_sFilterName);
					if (iFilter != null && iFilter.Name != p_sFilterName)
						iFilter = null;
				}
				p_objGwData.ClearTempDataBuffer();
				p_objGwData.CreateGwData(p_sFilePath == null ? "" : p_sFilePath, p_sInstrumentName, p_sGroupName,
					m_objGwComponentManager.PlugInSupport.System, iFilter);
			}
			catch (Exception x)
			{
				Trace.WriteLine("Exception - GwDataManager::ReadData " + x.Message);
			}
		}

		/// <summary>
		/// The column data of the series' X and Y axes
		/// </summary>
		public void RetrieveSeriesData(GwSeries p_objGwSeries, ref GwData p_objXGwData, ref GwData p_objYGwData)
		{
			p_objXGwData = p_objGwSeries.XGwData;
			p_objYGwData = p_objGwSeries.YGwData;
		}

		public void Dispose()
		{
			if (m_aGwDataList != null)
			{
				foreach (GwData objGwData in m_aGwDataList)
					objGwData.Dispose();
				m_aGwDataList.Clear();
			}
			m_objGwComponentManager = null;
			m_objGwInstrumentManager = null;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// The GwData of a column, a new one when no series plots that column yet
		/// </summary>
		private GwData GetGwData(string p_sInstrumentName, string p_sGroupName, string p_sFilterName, string p_sFilePath)
		{
			string sFilePath = p_sFilePath == null ? "" : p_sFilePath;
			string sFilterName = p_sFilterName == null ? "" : p_sFilterName;
			GwData objGwData = null;
			foreach (GwData objListed in m_aGwDataList)
			{
				if (objListed.InstrumentName == p_sInstrumentName && objListed.GroupName == p_sGroupName
					&& objListed.FilterName == sFilterName && objListed.FilePathName == sFilePath)
				{
					objGwData = objListed;
					break;
				}
			}
			if (objGwData == null)
			{
				objGwData = new GwData();
				objGwData.InstrumentName = p_sInstrumentName;
				objGwData.GroupName = p_sGroupName;
				objGwData.FilterName = sFilterName;
				objGwData.FilterFlag = sFilterName != "";
				objGwData.Instrument = (GwInstrument)m_objGwInstrumentManager.GetInstrument(p_sInstrumentName, sFilePath);
				m_aGwDataList.Add(objGwData);
			}
			objGwData.AddRef();
			return objGwData;
		}

		private void ReleaseGwData(GwData p_objGwData)
		{
			if (p_objGwData == null)
				return;
			p_objGwData.Release();
			if (p_objGwData.RefCount <= 0)
			{
				m_aGwDataList.Remove(p_objGwData);
				p_objGwData.Dispose();
			}
		}

		#endregion
	}
}
