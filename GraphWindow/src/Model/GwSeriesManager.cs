/*
 * Keeps the ordered list of graph series for one window and works with a component manager, which
 * creates and deletes each series' data and supplies the data manager. CreateSeries builds a
 * series with a running "Series N" title and a style taken from a format that every manager
 * shares. A series joins the window only when it is passed to AddSeries, and DeleteSeries undoes
 * both steps. Axis queries answer from the first series alone. SaveSeriesManager and
 * LoadSeriesManager write and read the series, their data sources and the normalization settings
 * through SerializationInfo keys.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.Serialization;
using CommLib;

namespace GraphWindow.Model
{
    /// <summary>
    /// Manage hundreds of graph series.
    /// One single window may contains more than one series, which should 
    /// be managed by the SeriesManager class.
    /// </summary>
    public class GwSeriesManager
    {
        #region class variables

        /// <summary>
        /// Holds copies of series made by the BackUp methods. It is created only on the first
        /// backup, so GetDeletedList returns null and GetDeletedSeriesCount returns 0 until then.
        /// ClearAll drops it again.
        /// </summary>
        private ArrayList m_aDeletedSeriesList = null;
        /// <summary>
        /// The window's live series in display order. The indexes used throughout, by GetSeries and
        /// by the per-series save keys, are positions in this list. The constructor creates it and
        /// only ClearAll sets it to null; after that, every method that reads it throws.
        /// </summary>
        private ArrayList m_SeriesList = null;

        /// <summary>
        /// Keys for the data-source block. The name and path keys get the entry index appended, so
        /// the first pair is stored under the name key plus "0". SaveVirtualDataSources and
        /// LoadVirtualDataSources must build keys the same way.
        /// </summary>
        private const string STR_DATA_SOURCES_COUNT = "DataSources Count";
        private const string STR_DATA_SOURCE_NAME = "DataSource Name";
        private const string STR_DATA_SOURCE_FILE_NAME = "DataSource FileName";
        private const string STR_DATA_SOURCE_FILE_PATH = "DataSource FilePath";

        /// <summary>
        /// Number used for the next default title. It starts at 1, and within this class only
        /// CreateSeries raises it, so numbers are not reused after deletion. For example, after two
        /// series are created and one is deleted, the next series is still "Series 3".
        /// </summary>
        public int m_nSeriesTitleCount = 1;
        /// <summary>
        /// Owner of each series' data. AddSeries, DeleteSeries, CreateSeries and the normalization
        /// pass call it without a null check, so Initialize or SetComponentManager must set it
        /// first. ClearAll sets it back to null.
        /// </summary>
        private GwComponentManager m_objGwComponentManager = null;
        private int m_cSelectedDataSourceIndex = 0;

        /// <summary>
        /// These fields only store values. GetXAxisType and GetYAxisType below answer from the
        /// first series, not from these fields.
        /// </summary>
        AxisType m_nXPrevAxisType;
        AxisType m_nYPrevAxisType, m_eXAxisType, m_eYAxisType;

        /// <summary>
        /// Set by SetLoadWindowFilePath before a load. LoadVirtualDataSources uses it in place of a
        /// data-source path that was saved as the empty string.
        /// </summary>
        private string m_sLoadFilePathName = null;

        
        #endregion
        
        #region interface fxns
        public int SelectedDataSourceIndex
        {
            get {
                return m_cSelectedDataSourceIndex;
            }
            set{
                m_cSelectedDataSourceIndex=value;
            }
        }
        public AxisType XpreviousType
        {
            get{return m_nXPrevAxisType;} 
            set{m_nXPrevAxisType=value;}
        }

        public AxisType YpreviousType
        {
            get { return m_nYPrevAxisType; }
            set { m_nYPrevAxisType = value; }
        }

        public AxisType XAxisType
        {
            get{return m_eXAxisType;} 
            set{m_eXAxisType=value;}
        }

        public AxisType YAxisType
        {
            get{ return m_eYAxisType;} 
            set{m_eYAxisType=value;}
        }
        #endregion
        /// <summary>
        /// Only the live list is made here. The backup list is created on demand, and the component
        /// manager is attached later through Initialize or SetComponentManager.
        /// </summary>
        public GwSeriesManager()
        {
            m_SeriesList = new ArrayList();
        }

        #region global normalization fxns

        /// <summary>
        /// Gets or sets the NormalizedXchkState.
        /// </summary>
        public bool NormalizedXchkState
        {
            get
            {
                return m_bNormalizedXchkState;
            }
            set
            {
                m_bNormalizedXchkState = value;
            }
        }

        /// <summary>
        /// Gets or sets the NormalizedYchkState.
        /// </summary>
        public bool NormalizedYchkState
        {
            get
            {
                return m_bNormalizedYchkState;
            }
            set
            {
                m_bNormalizedYchkState = value;
            }
        }

        /// <summary>
        /// Gets or sets the NormalizedXminRange.
        /// </summary>
        public int NormalizedXminRange
        {
            get
            {
                return m_NormalizedXminRange;
            }
            set
            {
                m_NormalizedXminRange = value;
            }
        }

        /// <summary>
        /// Gets or sets the NormalizedXmaxRange.
        /// </summary>
        public int NormalizedXmaxRange
        {
            get
            {
                return m_NormalizedXmaxRange;
            }
            set
            {
                m_NormalizedXmaxRange = value;
            }
        }

        /// <summary>
        /// Gets or sets the NormalizedYminRange.
        /// </summary>
        public int NormalizedYminRange
        {
            get
            {
                return m_NormalizedYminRange;
            }
            set
            {
                m_NormalizedYminRange = value;
            }
        }

        /// <summary>
        /// Gets or sets the NormalizedYmaxRange.
        /// </summary>
        public int NormalizedYmaxRange
        {
            get
            {
                return m_NormalizedYmaxRange;
            }
            set
            {
                m_NormalizedYmaxRange = value;
            }
        }

        #endregion //global normalization fxns


        public GwSeriesFormat PrevSeriesFormat
        {
            get { return m_objPrevSeriesFormat; } 
        }

        /// <summary>
        /// Sets both axes to unchecked normalization with a range of -1 to 1 and reinitializes the
        /// shared previous-series format. Because that format is static, the reset affects series
        /// created afterwards by every manager. Any exception is only traced, and the method
        /// returns 0 in every case.
        /// </summary>
        public long Initialize(ref GwComponentManager p_objGwComponentManager)
        {
            #region set variables

            try
            {
                m_objGwComponentManager = p_objGwComponentManager;

                m_NormalizedXminRange = -1;
                m_NormalizedXmaxRange = 1;
                m_NormalizedYminRange = -1;
                m_NormalizedYmaxRange = 1;

                m_bNormalizedXchkState = false;
                m_bNormalizedYchkState = false;

                if (this.PrevSeriesFormat != null)
                {
                    this.PrevSeriesFormat.Initialize(1);
                }
            }

            catch
            {
                System.Diagnostics.Trace.WriteLine("GwSeriesManager:Initialize");
            }
            #endregion            

            return 0;
        }

        /// <summary>
        /// This fxn is required as the filter name may change during strip file saving..
        /// </summary>
        public void UpdateFilterNames(String p_sPreviousSeriesName, String p_sCurrentSeriesName)
        {
            try
            {
                // Equal names would only rewrite each match to itself, so the loop is skipped. The
                // comparisons are ordinal, so a rename that differs only in case still updates the
                // matches.
                if (p_sPreviousSeriesName != p_sCurrentSeriesName)
                {
                    for (int i = 0; i < m_SeriesList.Count; i++)
                    {
                        GwSeries tempSeries = GetSeries(i);
                        // Each axis is checked on its own, so a series that uses the renamed
                        // filter on both X and Y gets both names updated.
                        if (0 == String.CompareOrdinal(tempSeries.XaxisFilterName,p_sPreviousSeriesName))
                        {
                            tempSeries.XaxisFilterName = p_sCurrentSeriesName;
                        }

                        if (0 == String.CompareOrdinal(tempSeries.YaxisFilterName, p_sPreviousSeriesName))
                        {
                            tempSeries.YaxisFilterName = p_sCurrentSeriesName;
                        }
                    }
                }
            }

            catch
            {
                System.Diagnostics.Trace.WriteLine("GwSeriesManager:UpdateFilterNames");
            }
        }

        /// <summary>
        /// Set Component Manager
        /// </summary>
        /// <param name="p_objGwComponentManager">GwComponentManager</param>

        public void SetComponentManager(ref GwComponentManager p_objGwComponentManager)
        {
            // Replaces only the reference. Series already added keep the data manager that
            // AddSeries or CreateSeries gave them.
            m_objGwComponentManager = p_objGwComponentManager;
        }

        /// <summary>
        /// Query for the number of series in this window.
        /// </summary>
        /// <returns>The number of series in this window</returns>
        public int GetSeriesCount()
        {
            return m_SeriesList.Count;
        }

        /// <summary>
        /// Get the series specified by the index, index start from 0.
        /// </summary>
        /// <param name="index">index of the series to be get, start from 0.</param>
        /// <returns>the series specified by the index,
        /// if the index is invalid, return NULL.
        /// </returns>
        public GwSeries GetSeries(int index)
        {
            // Any index out of range, including a negative one, gives null instead of an
            // exception. The loops below check for that null.
            if (index >= 0 && index < m_SeriesList.Count)
            {
                return (GwSeries)m_SeriesList[index];
            }
            return null;
        }

        /// <summary>
        /// Returns the lowest-index series whose IsDataAvailable is true, or null when no series
        /// has data or the list is empty.
        /// </summary>
        public GwSeries GetFirstSeriesWithData()
        {
            if (m_SeriesList.Count > 0)
            {
                GwSeries pGwSeries = null;
                for (int i = 0; i < m_SeriesList.Count; i++)
                {
                    pGwSeries = (GwSeries)m_SeriesList[i];
                    if (pGwSeries.IsDataAvailable)
                    {
                        return pGwSeries;        
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Add the series to the window
        /// </summary>
        /// <param name="p_objGwSeries">series to be added</param>
        public void AddSeries(ref GwSeries p_objGwSeries)
        {
            // The series is appended before its data is created. It is then flagged modified so
            // the next data pass computes it, and it receives the component manager's data
            // manager. If the component manager is null, the call throws after the series has
            // already been appended.
            m_SeriesList.Add(p_objGwSeries);
            m_objGwComponentManager.CreateSeriesData(p_objGwSeries);
            p_objGwSeries.IsDataModified = true;
            p_objGwSeries.DataManager = m_objGwComponentManager.GetGwDataManager();            
        }

        /// <summary>
        /// Delete the series from the window
        /// </summary>
        /// <param name="p_objGwSeries">series to be deleted</param>
        public void DeleteSeries(ref GwSeries p_objGwSeries)
        {
            // Data is removed through the component manager while the series is still intact. The
            // series then leaves the list and is disposed, so callers must not use the reference
            // afterwards. Remove does nothing if the series is not in the list.
            m_objGwComponentManager.DeleteSeriesData(p_objGwSeries);
            m_SeriesList.Remove(p_objGwSeries);
            p_objGwSeries.Dispose();
        }

        /// <summary>
        /// Returns the live list itself, so any change the caller makes changes this window's
        /// series directly.
        /// </summary>
        public ArrayList GetSeriesList()
        {
            return m_SeriesList;
        }

        /// <summary>
        /// Create a new series from the given axis settings
        /// </summary>
        public void CreateSeries
           (
          string p_strXaxisInstName,
          string p_strXaxisGroupname,
           AxisType p_strXaxisInfo,
          string p_strYaxisInstname,
          string p_strYaxisGroupname,
           AxisType p_strYaxisInfo,
          string p_strXaxisFiltername,
          string p_strYaxisFiltername,
          string p_strXaxisFilename, 
          string p_strYaxisFilename, 
        string p_strXaxisFilePathName,
        string p_strYaxisFilePathName,
          ref GwSeries p_objGwSeries
           )
        {
            // Builds a new series into the ref parameter but does not add it to the window;
            // callers pass it to AddSeries afterwards. Any exception is traced and swallowed, and
            // the caller is left with whatever was assigned up to that point.
            try
            {
                p_objGwSeries = new GwSeries();
                p_objGwSeries.XAxisInstrumentName = p_strXaxisInstName;
                p_objGwSeries.YAxisInstrumentName = p_strYaxisInstname;
                p_objGwSeries.XAxisGroupName = p_strXaxisGroupname;
                p_objGwSeries.YAxisGroupName = p_strYaxisGroupname;
                p_objGwSeries.XAxisInfo = (AxisType)p_strXaxisInfo;
                p_objGwSeries.YAxisInfo = (AxisType)p_strYaxisInfo;
                p_objGwSeries.XAxisFileName = p_strXaxisFilename;
                p_objGwSeries.YAxisFileName = p_strYaxisFilename;
                p_objGwSeries.XaxisFilterName = p_strXaxisFiltername;
                p_objGwSeries.YaxisFilterName = p_strYaxisFiltername;
                p_objGwSeries.XAxisFilePathName = p_strXaxisFilePathName;
                p_objGwSeries.YAxisFilePathName = p_strYaxisFilePathName;

                // The first call gives "Series 1" with index 1 and the next gives "Series 2". The
                // counter rises only after both initialization steps return, so if either throws,
                // the same number is used on the next call.
                String strSeriesTitle = "Series " + this.m_nSeriesTitleCount;
                p_objGwSeries.Initialize(strSeriesTitle, this.m_nSeriesTitleCount);

                // The static previous format is passed by reference, so the style step can read
                // and replace the format that all managers share.
                p_objGwSeries.InitializeSeriesStyle(ref m_objPrevSeriesFormat);

                ++this.m_nSeriesTitleCount;
                p_objGwSeries.DataManager = m_objGwComponentManager.GetGwDataManager();
            }

            catch
            {
                System.Diagnostics.Trace.WriteLine("GwSeriesManager:CreateSeries");
            }
            
        }
        /// <summary>
        /// Removes all items from the list
        /// </summary>
        public void ClearSeries()
        {
            // Only drops the references. Unlike DeleteAllSeries, it neither removes data through
            // the component manager nor disposes the series.
            m_SeriesList.Clear();
        }

        /// <summary>
        /// Delete all the series in this window.
        /// </summary>
        public void DeleteAllSeries()
        {
            // The decrement and increment cancel out, so i stays 0 and each pass deletes the
            // current first series. DeleteSeries shrinks the list, and the loop ends when Count
            // reaches 0. For example, three series are removed in three passes, each at index 0.
            for (int i = 0; i < m_SeriesList.Count; i--, i++)
            {
                GwSeries pGwSeries = (GwSeries)m_SeriesList[i];
                DeleteSeries(ref pGwSeries);
            }
        }

        /// <summary>
        /// Update the series, calculate its data, etc
        /// </summary>
        public void UpdateSeries()
        {
            // Empties the window through DeleteAllSeries, which removes each series' data and
            // disposes the series.
            DeleteAllSeries();
        }

        #region serialize

        /// <summary>
        /// manage series with serialization and de-serialization
        /// </summary>
        /// <param name="p_info"></param>
        public void SaveSeriesManager(SerializationInfo p_info)
        {
            // Writes the data sources, then "SeriesCount" and each series under its list index,
            // then the six normalization values; LoadSeriesManager reads the same keys. A null
            // entry is counted in SeriesCount but writes nothing. An exception stops writing at
            // that point and is only traced.
            try
            {
                int m_nCount = this.m_SeriesList.Count;
                                
                SaveVirtualDataSources(ref  p_info);
                p_info.AddValue("SeriesCount", m_nCount);
                for (int i = 0; i < this.m_SeriesList.Count; i++)
                {
                    GwSeries series = (GwSeries)m_SeriesList[i];
                    if (null != series)
                    {
                        series.SaveSeries(i, p_info);    
                    }
                }        
     
                p_info.AddValue("NormalizedXchkState", this.NormalizedXchkState);
                p_info.AddValue("NormalizedXmaxRange", this.NormalizedXmaxRange);
                p_info.AddValue("NormalizedXminRange", this.NormalizedXminRange);
                p_info.AddValue("NormalizedYchkState", this.NormalizedYchkState);
                p_info.AddValue("NormalizedYmaxRange", this.NormalizedYmaxRange);
                p_info.AddValue("NormalizedYminRange", this.NormalizedYminRange);
            }

            catch
            {
                System.Diagnostics.Trace.WriteLine("GwSeriesManager:SaveSeriesManager");
            }
        }

        /// <summary>
        /// Collects the distinct pairs of instrument name and path through GetDataSources and
        /// writes each pair under indexed keys, with the count written last. The count key is
        /// written only when GetDataSources returns 0, which happens here because both lists are
        /// freshly created and non-null.
        /// </summary>
        void SaveVirtualDataSources(ref SerializationInfo p_info)
        {
            int nIndex = 0;
            int nDataSourceCount = 0;

            ArrayList asDataSourceNames = new ArrayList();
            ArrayList asDataSourcePathNames = new ArrayList();

            int nReportedDataSourceCount = 0;

            if(0 == GetDataSources(ref asDataSourceNames, ref asDataSourcePathNames))
            {                
                    nDataSourceCount = asDataSourceNames.Count;

                    for (nIndex = 0; nIndex < nDataSourceCount; nIndex++)
                    {
                    // For example, two sources are written under name and path keys ending in 0
                    // and 1, and the count key holds 2. The loader depends on this numbering
                    // having no gaps.
                    p_info.AddValue(STR_DATA_SOURCE_NAME + nReportedDataSourceCount, (string)asDataSourceNames[nIndex]);
                        p_info.AddValue(STR_DATA_SOURCE_FILE_PATH + nReportedDataSourceCount, (string)asDataSourcePathNames[nIndex]);
                        ++nReportedDataSourceCount;        
                    }

                    //Save the count of data sources
                p_info.AddValue(STR_DATA_SOURCES_COUNT, nReportedDataSourceCount);
                                
            }

            asDataSourceNames.Clear();
            asDataSourcePathNames.Clear();

            asDataSourceNames = null;
            asDataSourcePathNames = null;
        }

        /// <summary>
        /// Must be called before LoadSeriesManager for this path to replace empty saved data-source
        /// paths.
        /// </summary>
        public void SetLoadWindowFilePath(string p_sFilePath)
        {
            m_sLoadFilePathName = p_sFilePath;
        }
        /// <summary>
        /// Restores the data sources, then rebuilds each saved series. A temporary series reads its
        /// saved values, and CreateSeries makes a new series from its axis settings. The saved data
        /// and format are copied onto the new series, and AddSeries puts it in the window. Each
        /// loaded series therefore also takes the next default title number and the shared style
        /// before the copy.
        /// </summary>
        public void LoadSeriesManager(SerializationInfo p_info)
        {
            int nCount = 0;
            GwSeries pGwSeries = null;
            GwSeries pGwSeriesNew = null;
            

            try
            {
                // Reading the data-source count throws if the key is absent. That ends the whole
                // load before any series is read, with only a trace message.
                LoadVirtualDataSources(ref p_info);
                
                nCount = p_info.GetInt32("SeriesCount");
    
                for (int i = 0; i < nCount; i++)
                {
                    pGwSeries = new GwSeries();
                    if (null != pGwSeries)
                    {
                        // The window load path is handed to each temporary series as it reads its
                        // own saved values.
                        pGwSeries.LoadSeries(i, ref p_info, ref m_sLoadFilePathName);

                        // The temporary series only supplies constructor values here; the series
                        // actually added to the window is the new one.
                        CreateSeries(
                            pGwSeries.XAxisInstrumentName,
                            pGwSeries.XAxisGroupName,
                            pGwSeries.XAxisInfo,
                            pGwSeries.YAxisInstrumentName,
                            pGwSeries.YAxisGroupName,
                            pGwSeries.YAxisInfo,
                            pGwSeries.XaxisFilterName,
                            pGwSeries.YaxisFilterName,
                            pGwSeries.XAxisFileName,//file name -x
                            pGwSeries.YAxisFileName,//file name -y
                            pGwSeries.XAxisFilePathName,//file path -x
                            pGwSeries.YAxisFilePathName,//file path -y
                            ref pGwSeriesNew);
 
                        GwSeriesData pGwSeriesLoad = null;
                        GwSeriesFormat pGwFormatLoad = null;
                        pGwSeries.GetSeriesData(ref pGwSeriesLoad);
                        pGwSeries.GetSeriesFormat(ref pGwFormatLoad);
                        
                        
                        
                        GwSeriesData pGwSeriesCreate = null;
                        GwSeriesFormat pGwFormatCreate = null;
                        pGwSeriesNew.GetSeriesData(ref pGwSeriesCreate);
                        pGwSeriesNew.GetSeriesFormat(ref pGwFormatCreate);


                        // Copy is called on the new series' data and format with the loaded ones
                        // as argument. This happens after CreateSeries has applied its default
                        // title and style.
                        pGwSeriesCreate.Copy(ref pGwSeriesLoad);
                        pGwFormatCreate.Copy(ref pGwFormatLoad);



                        // Adding last means the component manager creates the series data only
                        // after the copy, and the series is then flagged modified.
                        AddSeries(ref pGwSeriesNew);
                        
                    }
                }

                // These values are read only after every series has loaded. If an earlier step
                // throws, they keep their previous values, and any series already added stay in
                // the window.
                this.NormalizedXchkState = p_info.GetBoolean("NormalizedXchkState");
                this.NormalizedXmaxRange = p_info.GetInt32("NormalizedXmaxRange");
                this.NormalizedXminRange = p_info.GetInt32("NormalizedXminRange");
                this.NormalizedYchkState = p_info.GetBoolean("NormalizedYchkState");
                this.NormalizedYmaxRange = p_info.GetInt32("NormalizedYmaxRange");
                this.NormalizedYminRange = p_info.GetInt32("NormalizedYminRange");               
            }

            catch
            {
                System.Diagnostics.Trace.WriteLine("GwSeriesManager:LoadSeriesManager");
            }
        }

        /// <summary>
        /// For each saved source, asks the plug-in system for it by path and name. If that lookup
        /// returns null or throws, it asks the system to load the source. Nothing is done when the
        /// component manager or its plug-in support is null, and the reference obtained is not
        /// stored by this class.
        /// </summary>
        void LoadVirtualDataSources(ref SerializationInfo p_info)
    {
            int nCount = 0;
            int nDataSourceCount = 0;

            String sDataSourceName = String.Empty;
            String sPluginDataSourceName = String.Empty;
            
            Zalrotor.LogicAnalyzer.TpiNet.ITlaSystem TlaSystem = null;
            Zalrotor.LogicAnalyzer.Common.IDataSource PluginDataSource = null;

            // The count key is read first. Entries are then fetched by index from 0 up to count
            // minus one, matching the numbering written by SaveVirtualDataSources.
            nDataSourceCount = p_info.GetInt32(STR_DATA_SOURCES_COUNT);

            for (nCount = 0; nCount < nDataSourceCount; nCount++)
            {
                sDataSourceName = p_info.GetString(STR_DATA_SOURCE_NAME + nCount);
                sPluginDataSourceName = p_info.GetString(STR_DATA_SOURCE_FILE_PATH + nCount);


                // A saved path equal to the empty string is replaced by the window load path,
                // unless that load path is itself the empty string.
                if (m_sLoadFilePathName == null || 0 != String.CompareOrdinal(m_sLoadFilePathName, string.Empty))
                {
                    if (0 == String.CompareOrdinal(sPluginDataSourceName, string.Empty))
                    {
                        sPluginDataSourceName = m_sLoadFilePathName;
                    }
                }



                // Entries whose path is still the empty string are skipped, so no lookup or load
                // is attempted for them.
                if (0 == String.CompareOrdinal(sPluginDataSourceName, string.Empty))
                {
                    continue;
                }

                if (0 != String.CompareOrdinal(sPluginDataSourceName, string.Empty))
                {
                    //Check if the plugin data source already exists,
                    //else load it

                    if (m_objGwComponentManager != null && m_objGwComponentManager.PlugInSupport != null)
                    {


                        TlaSystem = m_objGwComponentManager.PlugInSupport.System;
                        try
                        {
                            // A lookup failure of any kind, including an ArgumentException, is
                            // treated the same as not found, so the load below is attempted.
                            PluginDataSource = TlaSystem.GetDataSourceByName(sPluginDataSourceName, sDataSourceName);
                        }
                        catch (System.ArgumentException)
                        {
                            PluginDataSource = null;
                        }
                        catch 
                        {
                            PluginDataSource = null;
                        }

                        if (null == PluginDataSource)
                        {
                            try
                            {
                                // A load failure is swallowed, and the loop moves on to the next
                                // saved source.
                                PluginDataSource = TlaSystem.LoadDataSource(sPluginDataSourceName, sDataSourceName);
                            }

                            catch
                            {
                                PluginDataSource = null;
                            }
                        }

                    }
                }                
            }
}
        /// <summary>
        /// Flags every series so the next data pass recomputes all of them. The count is read once
        /// before the loop, and null entries are skipped.
        /// </summary>
        public void SetModifiedForAllSeries()
        {
            try
            {
                GwSeries series = null;
                for (int index = GetSeriesCount(), i = 0; i < index; ++i)
                {
                    series = GetSeries(i);
                    if (series != null)
                    {
                        series.IsDataModified = true;
                    }
                }
            }

            catch
            {
                System.Diagnostics.Trace.WriteLine("GwSeriesManager:SetModifiedForAllSeries");
            }
        }

        /// <summary>
        /// Reset the modified status for all series in the window after the data is calculated.
        /// </summary>
        public void ResetModifiedForAllSeries()
        {
            try
            {
                GwSeries series = null;
                // Mirrors SetModifiedForAllSeries. The count is read once, and each non-null
                // series has its flag cleared.
                for (int index = GetSeriesCount(), i = 0; i < index; ++i)
                {
                    series = GetSeries(i);
                    if (series != null)
                    {
                        series.IsDataModified = false;
                    }
                }
            }

            catch
            {
                System.Diagnostics.Trace.WriteLine("GwSeriesManager:SetModifiedForAllSeries");
            }
        }
        #endregion
        #region get

        #region indexes
        /// <summary>
        /// Get the selected series index
        /// </summary>
        /// <returns>selected series index, 
        /// return -1, if no series are selected.
        /// </returns>
        public long GetSelectedSeriesIndex()
        {
            // Returns the position of the first selected series, so if several are selected only
            // the lowest index is reported.
            if (m_SeriesList.Count > 0)
            {
                for (int index = 0; index < m_SeriesList.Count; index++)
                {
                    GwSeries series = GetSeries(index);
                    if (series.IsSelected)
                    {
                        return index;
                    
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Uses the same scan as GetSelectedSeriesIndex but returns the series itself, or null when
        /// no series is selected.
        /// </summary>
        public GwSeries GetSelectedSeries()
        {
            if (m_SeriesList.Count > 0)
            {
                for (int index = 0; index < m_SeriesList.Count; index++)
                {
                    GwSeries series = GetSeries(index);
                    if (series.IsSelected)
                    {
                        return series;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The series at index 0 governs every window-wide axis query below. The method returns
        /// null for an empty list.
        /// </summary>
        public GwSeries GetFirstSeries()
        {
            GwSeries pGwSeries = null;
            if (m_SeriesList.Count > 0)
            {
                pGwSeries = (GwSeries)m_SeriesList[0];
            }

            return pGwSeries;
        }       

        /// <returns>xaxis type of the first series</returns>

        public AxisType GetXAxisType()
        {
            // An empty window reports AxisType.None, which CanLockXAxis and OptimizeFirstGraph
            // handle through their default cases.
            AxisType eXAxisType = AxisType.None;
            GwSeries pGwSeries = this.GetFirstSeries();
            if (pGwSeries != null)
            {
                eXAxisType = pGwSeries.XAxisInfo;
            }

            return eXAxisType;
        }

        /// <returns>yaxis type of the first series</returns>
        public AxisType GetYAxisType()
        {
            AxisType eYAxisType = AxisType.None;
            GwSeries pGwSeries = this.GetFirstSeries();
            if (pGwSeries != null)
            {
                eYAxisType = pGwSeries.YAxisInfo;
            }

            return eYAxisType;
        }

        /// <returns>xaxis moduletrigger pos....</returns>
        public ulong GetXModuleTriggerPos()
        {
            // Reads the trigger position from the first series' X data. For example, a first
            // series whose X data trigger is 500 yields 500, and an empty window yields 0.
            ulong nModuleTriggerPos = 0;
            GwSeries pGwSeries = this.GetFirstSeries();
            if (pGwSeries != null)
            {
                nModuleTriggerPos = (ulong)pGwSeries.XGwData.Module_Trigger;
            }

            return nModuleTriggerPos;
        }

        public ulong GetYModuleTriggerPos()
        {
            // Same as GetXModuleTriggerPos but reads the first series' Y data.
            ulong nModuleTriggerPos = 0;
            GwSeries pGwSeries = this.GetFirstSeries();
            if (pGwSeries != null)
            {
                nModuleTriggerPos = (ulong)pGwSeries.YGwData.Module_Trigger;
            }

            return nModuleTriggerPos;
        }
        #endregion
        #endregion

        #region data operation
        public void UpdateData()
        {

            // Asks each series in list order to update its data. An exception in one series stops
            // the loop for the rest and is only traced.
            try
            {
                GwSeries pGwSeries = null;
                for (int index = GetSeriesCount(), i = 0; i < index; ++i)
                {
                    pGwSeries = GetSeries(i);
                    if (pGwSeries != null)
                    {
                        pGwSeries.UpdateData();
                    }
                }
            }

            catch
            {
                System.Diagnostics.Trace.WriteLine("GwSeriesManager:UpdateData");
            }
        }

        public void ClearAllSeriesBitmaps()
        {
            try
            {
                GwSeries pGwSeries = null;
                for (int index = GetSeriesCount(), i = 0; i < index; ++i)
                {
                    pGwSeries = GetSeries(i);
                    if (pGwSeries != null)
                    {
                        // Each bitmap is disposed and its reference cleared, so a second call
                        // finds null and does not dispose it again.
                        if (pGwSeries.SeriesBitmap != null)
                        {
                            pGwSeries.SeriesBitmap.Dispose();
                            pGwSeries.SeriesBitmap = null;
                        }

                        if (pGwSeries.DataPointsBitmap != null)
                        {
                            pGwSeries.DataPointsBitmap.Dispose();
                            pGwSeries.DataPointsBitmap = null;
                        }
                    }
                }
            }

            catch
            {
                System.Diagnostics.Trace.WriteLine("GwSeriesManager:ClearAllSeriesBitmaps");
            }

        }
        #endregion

        #region model changes
        public void SetChannelGroupNameChanged(ref String p_sOldGroupName, ref String p_sChannelGroupName)
        {
            // Forwards the rename to every series; each series decides whether the old group name
            // applies to it.
            try
            {
                GwSeries pGwSeries = null;
                for (int index = GetSeriesCount(), i = 0; i < index; ++i)
                {
                    pGwSeries = GetSeries(i);
                    if (pGwSeries != null)
                    {
                        pGwSeries.SetChannelGroupNameChanged(ref p_sOldGroupName, ref p_sChannelGroupName);
                    }
                }
            }

            catch
            {
                System.Diagnostics.Trace.WriteLine("GwSeriesManager:SetChannelGroupNameChanged");
            }
        }

        public void SetModuleNameChanged(ref String p_sOldModuleName, ref String p_sNewModuleName)
        {
            // Forwards the module rename to every series in list order. An exception stops the
            // loop for the rest.
            try
            {
                GwSeries pGwSeries = null;
                for (int index = GetSeriesCount(), i = 0; i < index; ++i)
                {
                    pGwSeries = GetSeries(i);
                    if (pGwSeries != null)
                    {
                        pGwSeries.SetModuleNameChanged(ref p_sOldModuleName, ref p_sNewModuleName);
                    }
                }
            }

            catch
            {
                System.Diagnostics.Trace.WriteLine("GwSeriesManager:SetChannelGroupNameChanged");
            }
        }

        public void DeleteMergedModule(String p_sLAModule)
        {
            try
            {
                GwSeries pGwSeries = null;
                for (int index = GetSeriesCount(), i = 0; i < index; ++i)
                {
                    pGwSeries = GetSeries(i);
                    if (pGwSeries != null)
                    {
                        if (pGwSeries.IsModuleFoundInSeries(p_sLAModule))
                        {
                            DeleteSeries(ref pGwSeries);
                            // After a deletion the remaining series shift left, so both i and the
                            // bound are lowered to examine the series that moved into the freed
                            // slot. For example, with three series, deleting the one at index 1
                            // makes the old index 2 the new index 1, which is checked next.
                            --i;
                            --index;
                        }
                    }
                }
            }

            catch
            {
                System.Diagnostics.Trace.WriteLine("GwSeriesManager:DeleteMergedModule");
            }
        }

        public void SetChannelGroupListChanged(ref String p_sLAModuleName, ref ArrayList m_aGroupList)
        {
            try
            {
                GwSeries pGwSeries = null;
                for (int index = GetSeriesCount(), i = 0; i < index; ++i)
                {
                    pGwSeries = GetSeries(i);
                    if (pGwSeries != null)
                    {
                        // A series not found among the module's current groups is deleted, with
                        // the same index adjustment as in DeleteMergedModule.
                        bool bIsFound = pGwSeries.IsGroupFoundInSeries(ref p_sLAModuleName, ref m_aGroupList, pGwSeries);

                        if (bIsFound !=  true)
                        {
                            DeleteSeries(ref pGwSeries);
                            pGwSeries.IsDataModified = true;
                            --i;
                            --index;
                        }
                    }
                }
            }

            catch
            {
                System.Diagnostics.Trace.WriteLine("GwSeriesManager:SetChannelGroupListChanged");
            }
        }

        #endregion // model changes

        #region  data source functions
        /// <summary>
        /// Gets if the x axis of overall graph can be locked or not?
        /// base don x axis type!
        /// </summary>
        /// <returns></returns>
        public Boolean CanLockXAxis()
        {
            // Locking depends only on the first series' X axis type. The sample-number, row-line
            // and time-stamp types allow it; every other type does not, including None for an
            // empty window.
            AxisType nXAxisType = GetXAxisType();
            Boolean bCanLockXAxis;

            switch (nXAxisType)
            {
                case AxisType.SampleNumberBegin:
                case AxisType.SampleNumberTrigger:
                case AxisType.SampleNumberEnd:
                case AxisType.RowLineNumber:
                case AxisType.TimeStampPrevious:
                case AxisType.TimeStampAbsolute:
                    {
                        bCanLockXAxis = true;
                    }
                    break;

                default:
                    {
                        bCanLockXAxis = false;
                    }
                    break;
            }

            return bCanLockXAxis;
        }

        /// <summary>
        /// Gets if the y axis of overall graph can be locked or not?
        /// </summary>
        /// <returns></returns>
        public Boolean CanLockYAxis()
        {
            // Same rule as CanLockXAxis, applied to the first series' Y axis type.
            AxisType nYAxisType = GetYAxisType();
            Boolean bCanLockYAxis;

            switch (nYAxisType)
            {
                case AxisType.SampleNumberBegin:
                case AxisType.SampleNumberTrigger:
                case AxisType.SampleNumberEnd:
                case AxisType.RowLineNumber:
                case AxisType.TimeStampPrevious:
                case AxisType.TimeStampAbsolute:
                    {
                        bCanLockYAxis = true;
                    }
                    break;

                default:
                    {
                        bCanLockYAxis = false;
                    }
                    break;
            }

            return bCanLockYAxis;
        }

        public void UpdateFilterData(GwInstrument p_objGwInstrument, Zalrotor.LogicAnalyzer.TpiNet.IFilter p_objFilter)
        {
            // A series is flagged when both the instrument name and the filter name match on
            // either axis. Matching on both axes just sets the same flag twice.
            for (int i = 0; i < m_SeriesList.Count; i++)
            {
                GwSeries pGwSeries = (GwSeries)m_SeriesList[i];
                if ((String.CompareOrdinal(pGwSeries.XAxisInstrumentName, p_objGwInstrument.InstrumentName) == 0) &&
                     (String.CompareOrdinal(pGwSeries.XaxisFilterName, p_objFilter.Name) == 0))
                {
                    pGwSeries.IsDataModified = true;
                }

                if ((String.CompareOrdinal(pGwSeries.YAxisInstrumentName, p_objGwInstrument.InstrumentName) == 0) &&
                    (String.CompareOrdinal(pGwSeries.YaxisFilterName, p_objFilter.Name) == 0))
                {
                    pGwSeries.IsDataModified = true;
                }
            }
        }
        #endregion

        #region deleted series functions
        public ArrayList GetDeletedList()
        {
            // Returns the live backup list, or null before the first backup or after ClearAll.
            if (m_aDeletedSeriesList != null)
            {
                return m_aDeletedSeriesList;
            }

            return null;
        }

        public void BackUpDeletedSeries(GwSeries p_objGwSeries, String p_sSeriesTitle)
        {
            // The list is created on first use. Each backup is a new series, initialized with the
            // given title and index 1, and then filled by Copy from the source.
            if (m_aDeletedSeriesList == null)
            {
                m_aDeletedSeriesList = new ArrayList();
            }
            GwSeries pGwTempSeries = new GwSeries();
            pGwTempSeries.Initialize(p_sSeriesTitle, 1);
            pGwTempSeries.Copy(ref p_objGwSeries);
            m_aDeletedSeriesList.Add(pGwTempSeries);
        }

        public void BackUpAllDeletedSeries()
        {
            // Replaces any earlier backups with one copy of every current series, in list order.
            // Each copy is initialized with an empty title and its 1-based position. For example,
            // three live series give three backups with indexes 1, 2 and 3.
            if (m_aDeletedSeriesList != null)
            {
                m_aDeletedSeriesList.Clear();
            }

            if (m_aDeletedSeriesList == null)
            {
                m_aDeletedSeriesList = new ArrayList();
            }

            GwSeries pGwSeries = null;
            for (int nSize = m_SeriesList.Count, i = 0; i < nSize; ++i)
            {
                pGwSeries = (GwSeries)m_SeriesList[i];
                GwSeries pGwTempSeries = new GwSeries();
                pGwTempSeries.Initialize("", i + 1);
                pGwTempSeries.Copy(ref pGwSeries);
                m_aDeletedSeriesList.Add(pGwTempSeries);
            }

        }

        public int GetDeletedSeriesCount()
        {
            if (m_aDeletedSeriesList != null)
            {
                return m_aDeletedSeriesList.Count;
            }

            return 0;
        }

        public GwSeries GetDeletedSeries(int p_nIndex)
        {
            // Range-checked like GetSeries. Returns null for a bad index or when no backup has
            // been made yet.
            if ((m_aDeletedSeriesList != null) && (p_nIndex >= 0) && (p_nIndex < m_aDeletedSeriesList.Count))
            {
                return (GwSeries)m_aDeletedSeriesList[p_nIndex];
            }
            return null;
        }
        #endregion

        #region governing series functions

        /// <summary>
        /// This fxn indicates if the first graph can be optimized or not
        /// depending on the x-axis/y-axis info..
        /// </summary>
        /// <param name="p_eOptimizedGraphAxis">gives which axis is fixed...Req only if opt=true.</param>
        /// <returns>TRUE / FALSE</returns>
        public Boolean OptimizeFirstGraph(ref CommLib.Enums.GraphAxisType p_eOptimizedGraphAxis)
        {
            GwSeries pGwSeriesTemp = null;
            Boolean bOptimizeFirstGraph = false;

            try
            {
                // X is tried first and Y only when X does not qualify, so when both would qualify
                // the out value is XAXIS. Sample-number types qualify outright; row-line numbering
                // qualifies only when the first series uses no filter. For example, X of
                // TimeStampAbsolute with Y of SampleNumberEnd gives true with YAXIS.
                switch (this.GetXAxisType())
                {
                    case AxisType.SampleNumberBegin:
                    case AxisType.SampleNumberTrigger:
                    case AxisType.SampleNumberEnd:
                        {
                            bOptimizeFirstGraph = true;
                            p_eOptimizedGraphAxis = CommLib.Enums.GraphAxisType.XAXIS;
                        }
                        break;

                    case AxisType.RowLineNumber:
                        {
                            pGwSeriesTemp = this.GetFirstSeries();
                            if ((pGwSeriesTemp != null) && !(pGwSeriesTemp.IsFilterUsed()))
                            {
                                //Filters are not used.
                                //the x axis is not a filter in this case

                                bOptimizeFirstGraph = true;
                                p_eOptimizedGraphAxis = CommLib.Enums.GraphAxisType.XAXIS;
                            }
                        }
                        break;

                    default:
                        {
                            bOptimizeFirstGraph = false;
                        }
                        break;
                }
                // On a false result the out parameter is left as the caller passed it, so callers
                // should read it only after true.
                if (bOptimizeFirstGraph == false)
                {
                    switch (this.GetYAxisType())
                    {
                        case AxisType.SampleNumberBegin:
                        case AxisType.SampleNumberTrigger:
                        case AxisType.SampleNumberEnd:
                            {
                                bOptimizeFirstGraph = true;
                                p_eOptimizedGraphAxis = CommLib.Enums.GraphAxisType.YAXIS;
                            }
                            break;

                        case AxisType.RowLineNumber:
                            {
                                pGwSeriesTemp = this.GetFirstSeries();
                                if ((pGwSeriesTemp != null) && !(pGwSeriesTemp.IsFilterUsed()))
                                {
                                    //Filters are not used.
                                    //the y axis is not a filter in this case

                                    bOptimizeFirstGraph = true;
                                    p_eOptimizedGraphAxis = CommLib.Enums.GraphAxisType.YAXIS;
                                }
                            }
                            break;

                        default:
                            {
                                bOptimizeFirstGraph = false;
                            }
                            break;
                    }
                }
            }

            catch
            {
                bOptimizeFirstGraph = false;
                System.Diagnostics.Trace.WriteLine("Exception - GwSeriesManager::OptimizeFirstGraph");
            }

            return bOptimizeFirstGraph;
        }

        public Boolean IsDataAvailableInSingleSeries()
        {
            // Returns true as soon as any series has data available, and false for an empty window
            // or when no series has data.
            if (m_SeriesList.Count > 0)
            {
                for (int index = 0; index < m_SeriesList.Count; index++)
                {
                    GwSeries pGwSeries = (GwSeries)m_SeriesList[index];
                    if (pGwSeries.IsDataAvailable)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool IsSeriesPresent(String p_sSeriesTitle)
        {
            if (m_SeriesList.Count > 0)
            {
                GwSeriesData pGwSeriesData = null;
                for (int index = 0; index < m_SeriesList.Count; index++)
                {
                    GwSeries pGwSeries = (GwSeries)m_SeriesList[index];
                    // The same data variable is refilled for each series through the ref argument.
                    // The title test uses ==, an ordinal, case-sensitive string comparison.
                    pGwSeries.GetSeriesData(ref pGwSeriesData);
                    if (pGwSeriesData.SeriesTitle == p_sSeriesTitle)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region normalize series in window
        public void CalculateNormalizationFactorForSeries()
        {
            GwData pXAxisData = null;
            GwData pYAxisData = null;
            // Throws if the component manager is not set, before any factor is reset.
            GwDataManager pGwDataManager = this.m_objGwComponentManager.GetGwDataManager();
            // The minimums start at double.MaxValue and the maximums at double.MinValue, the most
            // negative double, so the first series always replaces them.
            double nXAxisDataMinValue = double.MaxValue;
            double nXAxisDataMaxValue = double.MinValue;
            double nYAxisDataMinValue = double.MaxValue;
            double nYAxisDataMaxValue = double.MinValue;
            int nCount = 0;
            // Every factor is first reset to 1.0, so with both checkboxes off the method leaves
            // every series unscaled.
            ResetNormalization();

            if ((this.NormalizedXchkState == true) ||(this.NormalizedYchkState == true))
            {
                nCount = this.GetSeriesCount();
                for (int i = 0; i < nCount; i++)
                {
                    GwSeries pGwSeries = this.GetSeries(i);
                    // RetrieveSeriesData fills the X and Y data for the series through the ref
                    // arguments, and the same two variables are reused for each series.
                    pGwDataManager.RetrieveSeriesData(pGwSeries, ref pXAxisData, ref pYAxisData);

                    if (pXAxisData.MinValue < nXAxisDataMinValue)
                    {
                        nXAxisDataMinValue = pXAxisData.MinValue;
                    }

                    if (pXAxisData.MaxValue > nXAxisDataMaxValue)
                    {
                        nXAxisDataMaxValue = pXAxisData.MaxValue;
                    }
                    if (pYAxisData.MinValue < nYAxisDataMinValue)
                    {
                        nYAxisDataMinValue = pYAxisData.MinValue;
                    }

                    if (pYAxisData.MaxValue > nYAxisDataMaxValue)
                    {
                        nYAxisDataMaxValue = pYAxisData.MaxValue;
                    }
                }

                // Each series gets the ratio of the largest maximum across all series to its own
                // maximum. For example, Y maxima of 10 and 40 give factors 4.0 and 1.0, so both
                // series peak at 40. A series whose maximum is 0 gets an infinite or NaN factor
                // from double division.
                for (int i = 0; i < nCount; i++)
                {
                    GwSeries pGwSeries = this.GetSeries(i);
                    if (pGwSeries != null)
                    {
                        pGwSeries.NormalizedScaleFactorForXAxis = 1.0;
                        pGwSeries.NormalizedScaleFactorForYAxis = 1.0;
                        pGwDataManager.RetrieveSeriesData(pGwSeries, ref pXAxisData, ref pYAxisData);
                        // Only the axes whose checkbox is set are rescaled; the other axis keeps
                        // the factor of 1.0 set just above.
                        if (NormalizedXchkState == true)
                        {
                            pGwSeries.NormalizedScaleFactorForXAxis = nXAxisDataMaxValue / pXAxisData.MaxValue;
                        }

                        if (NormalizedYchkState == true)
                        {
                            pGwSeries.NormalizedScaleFactorForYAxis = nYAxisDataMaxValue / pYAxisData.MaxValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reset the normalization to 1.0
        /// </summary>
        private void ResetNormalization()
        {
            int nCount = 0;
            GwSeries pGwSeries = null;

            nCount = this.GetSeriesCount();
            for (int i = 0; i < nCount; i++)
            {
                pGwSeries = this.GetSeries(i);
                if (pGwSeries != null)
                {
                    pGwSeries.NormalizedScaleFactorForXAxis = 1.0;
                    pGwSeries.NormalizedScaleFactorForYAxis = 1.0;
                }
            }
        }

        #endregion

        #region clean up functions
        /// <summary>
        /// Clear all series in this window
        /// </summary>
        public void ClearAll()
        {
            // DeleteAllSeries needs both the list and the component manager, so both are set to
            // null only after it runs. Afterwards the manager cannot be reused, because methods
            // that read the list throw.
            if (m_aDeletedSeriesList != null)
            {
                m_aDeletedSeriesList.Clear();
                m_aDeletedSeriesList = null;
            }
            DeleteAllSeries();
            if (m_SeriesList != null)
            {
                m_SeriesList.Clear();
                m_SeriesList = null;
            }
            m_objGwComponentManager = null;
        }

        public void Dispose()
        {
            // Does all its work through ClearAll, so the manager cannot be used after Dispose
            // either.
            ClearAll();
        }
        #endregion

        #region Internal generic functions


        public long GetDataSources(ref ArrayList p_asDataSourceNames, ref ArrayList p_asDataSourcePathNames)
        {
            int nIndex1 = 0;
            int nDataSourceCount = 0;
            Boolean bCanAddDataSource = true;
            GwSeries pGwSeries = null;

            // Returns -1 without changing anything when either list is null, and otherwise returns
            // 0.
            if (p_asDataSourceNames == null || p_asDataSourcePathNames==null)
            {
                return -1;
            }

            // Appends to the caller's lists each distinct pair of instrument name and file path
            // used by any series axis, keeping the two lists aligned by index. A pair already
            // present, including one the caller supplied, is not added again. For example, a
            // series using (I1, p1) on both axes adds one pair, and a second series with X of (I2,
            // p2) adds a second.
            if (m_SeriesList.Count > 0)
            {
                for (int index = 0; index < m_SeriesList.Count; index++)
                {
                    pGwSeries = (GwSeries)m_SeriesList[index];
                    if (pGwSeries != null)
                    {
                        bCanAddDataSource = true;
                        nDataSourceCount = p_asDataSourceNames.Count;
                        for (nIndex1 = 0; nIndex1 < nDataSourceCount; nIndex1++)
                        {
                            if ((0 == String.CompareOrdinal(pGwSeries.XAxisInstrumentName, (string)p_asDataSourceNames[nIndex1])) &&
                                (0 == String.CompareOrdinal(pGwSeries.XAxisFilePathName, (string)p_asDataSourcePathNames[nIndex1])))
                            {
                                //Already added so no need to add it again
                                bCanAddDataSource = false;
                                break;
                            }
                        }

                        if (bCanAddDataSource == true)
                        {
                            p_asDataSourceNames.Add(pGwSeries.XAxisInstrumentName);
                            p_asDataSourcePathNames.Add(pGwSeries.XAxisFilePathName);
                        }

                        bCanAddDataSource = true;
                        // The count is read again so that a pair just added for X is found when
                        // the Y pair is tested.
                        nDataSourceCount = p_asDataSourceNames.Count;
                        for (nIndex1 = 0; nIndex1 < nDataSourceCount; nIndex1++)
                        {
                            if ((0 == String.CompareOrdinal(pGwSeries.YAxisInstrumentName, (string)p_asDataSourceNames[nIndex1])) &&
                                (0 == String.CompareOrdinal(pGwSeries.YAxisFilePathName, (string)p_asDataSourcePathNames[nIndex1])))
                            {
                                //Already added so no need to add it again
                                bCanAddDataSource = false;
                                break;
                            }
                        }

                        if (bCanAddDataSource == true)
                        {
                            p_asDataSourceNames.Add(pGwSeries.YAxisInstrumentName);
                            p_asDataSourcePathNames.Add(pGwSeries.YAxisFilePathName);
                        }
                    }
                }
            }
            return 0;
        }

        public ArrayList GetDataSourcesUsedInSeries()
        {
            ArrayList alDataSources = new ArrayList();
            // Resolves each axis' instrument through the shared instrument manager and collects
            // each instrument's DataSource once; Contains compares with Equals.
            GwInstrumentManager objGwInstrumentManager = GwInstrumentManager.GetGwInstrumentManager();
            for (int nSeriesIndex = 0; nSeriesIndex < this.m_SeriesList.Count; ++nSeriesIndex)
            {
                GwSeries objGwSeries = this.GetSeries(nSeriesIndex);

                if (objGwSeries.XAxisInstrumentName != null)
                {
                    GwInstrument objXAxisGwInstrument = (GwInstrument)objGwInstrumentManager.GetInstrument(objGwSeries.XAxisInstrumentName, objGwSeries.XAxisFilePathName);
                    if (objXAxisGwInstrument != null)
                    {

                        if (!alDataSources.Contains(objXAxisGwInstrument.DataSource))
                            alDataSources.Add(objXAxisGwInstrument.DataSource);
                    }
                }

                // The Y axis is looked up only when its instrument name differs from X's. Two axes
                // with the same name but different paths therefore contribute only the X
                // instrument's source.
                if (objGwSeries.XAxisInstrumentName != objGwSeries.YAxisInstrumentName)
                {

                    GwInstrument objYAxisGwInstrument = (GwInstrument)objGwInstrumentManager.GetInstrument(objGwSeries.YAxisInstrumentName, objGwSeries.YAxisFilePathName);
                    if (objYAxisGwInstrument != null)
                    {

                        if (!alDataSources.Contains(objYAxisGwInstrument.DataSource))
                            alDataSources.Add(objYAxisGwInstrument.DataSource);
                    }
                }
            }

            return alDataSources;

        }
        #endregion

        #region data source functions

        /// <summary>
        /// Marks as modified every series whose x or y axis has no file name and file path.
        /// </summary>
        /// <returns></returns>
        public long SetModifiedForRealSeries()
        {
            long nRet = 0;

            int nIndex = 0;
            GwSeries pGwSeries = null;

            try
            {
                // A series is flagged when either axis has both its file path and file name equal
                // to the empty string. Under ordinal comparison a null name or path is not equal
                // to the empty string, so it does not count. Returns 0, or -1 after a traced
                // exception.
                for (nIndex = 0; nIndex < m_SeriesList.Count; nIndex++)
                {
                    pGwSeries = GetSeries(nIndex);
                    if (pGwSeries != null)
                    {
                        if ((0 == String.CompareOrdinal(pGwSeries.XAxisFilePathName, string.Empty) &&
                             0 == String.CompareOrdinal(pGwSeries.XAxisFileName, string.Empty)) ||
                             (0 == String.CompareOrdinal(pGwSeries.YAxisFilePathName, string.Empty) &&
                             0 == String.CompareOrdinal(pGwSeries.YAxisFileName, string.Empty)))
                        {
                            pGwSeries.IsDataModified = true;
                        }

                    }

                }

            }

            catch
            {
                System.Diagnostics.Trace.WriteLine("Exception - GwSeriesManager::SetModifiedForRealSeries");
                nRet = -1;
            }

            return nRet;

        }

        /// <summary>
        /// checks if any of the series datasource is recently modified??
        /// </summary>
        public bool AtleaseOneSeriesModified
        {
            get
            {
                int nIndex = 0;
                GwSeries pGwSeries = null;
                Boolean bIsDataModified = false;

                // Stops at the first modified series, and returns false for an empty window.
                for (nIndex = 0; nIndex < m_SeriesList.Count; nIndex++)
                {
                    pGwSeries = GetSeries(nIndex);
                    if (pGwSeries != null)
                    {
                        if (pGwSeries.IsDataModified == true)
                        {
                            bIsDataModified = true;
                            break;                            
                        }
                    }
                }

                return bIsDataModified;
            }
        }



        public long ResetAcquisitionData(bool p_bPersistenceStatus)
        {
            long nRet = 0;

            int nIndex = 0;
            GwSeries pGwSeries = null;

            try
            {
                // Passes the persistence flag to every series. Returns 0, or -1 if a series
                // throws, in which case the later series are skipped.
                for (nIndex = 0; nIndex < m_SeriesList.Count; nIndex++)
                {
                    pGwSeries = GetSeries(nIndex);
                    if (pGwSeries != null)
                    {
                        pGwSeries.ResetAcquisitionData( p_bPersistenceStatus);
                    }
                }
            }

            catch
            {
                System.Diagnostics.Trace.WriteLine("Exception - GwSeriesManager::SetModifiedForRealSeries");
                nRet = -1;
            }

            return nRet;
        }


        #endregion



        #region variable declarations
        /// <summary>
        /// Static, so one format object is shared by every manager in the process. CreateSeries
        /// passes it by reference to each new series, and Initialize reinitializes it.
        /// </summary>
        static GwSeriesFormat m_objPrevSeriesFormat = new GwSeriesFormat();

        /// <summary>
        /// Normalization settings, which Initialize sets to unchecked with ranges of -1 to 1 and
        /// which save and load write and read. CalculateNormalizationFactorForSeries reads only the
        /// two checkbox states.
        /// </summary>
        private bool m_bNormalizedXchkState;
        private bool m_bNormalizedYchkState;
        private int m_NormalizedXminRange;
        private int m_NormalizedXmaxRange;
        private int m_NormalizedYminRange;
        private int m_NormalizedYmaxRange;

        #endregion
    }
}
