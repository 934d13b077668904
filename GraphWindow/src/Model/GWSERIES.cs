using System;
using System.Collections;
using System.Drawing;
using System.Diagnostics;
using CommLib.Enums;
using CommLib.Model;
using System.Runtime.Serialization;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace GraphWindow.Model
{
	/// <summary>
	/// Summary description for GwSeries.
	/// </summary>
	public class GwSeries
	{
		/// <summary>
		/// These strings are not used by any member of this class; the axis types are held in
		/// XAxisInfo and YAxisInfo.
		/// </summary>
		public string Xaxistype;
		public string Yaxistype;

		public GwSeries()
		{
		}
		/// <summary>
		/// This function creates the data and format pages of the series
		/// </summary>
		/// <param name="p_strSeriesTilte"></param>
		/// <param name="p_nSeriesTitleCount"></param>
		/// <returns></returns>
		public long Initialize( string p_strSeriesTilte, int p_nSeriesTitleCount )
		{
			try
			{
				m_objGwSeriesData = new GwSeriesData();
				m_objGwSeriesData.Initialize( p_strSeriesTilte );
				m_objGwSeriesFormat = new GwSeriesFormat();
				m_objGwSeriesFormat.Initialize( p_nSeriesTitleCount );
			}
			catch
			{
				Trace.WriteLine( "GwSeries:Initialize" );
			}
			// Success is returned even when creating the pages throws; the failure is only written
			// to the trace.
			return (long)ErrorCode.OK;
		}

		#region --- Console Routines ---

		public void InitializeSeriesStyle(ref GwSeriesFormat p_objSeriesFormat)
		{
			m_objGwSeriesFormat.CopyStyle(ref p_objSeriesFormat);
		}

		/// <summary>
		/// this function gets the data page associated with the series
		/// </summary>
		/// <param name="p_objGwSeriesData"></param>
		public void GetSeriesData( ref GwSeriesData p_objGwSeriesData )
		{
			p_objGwSeriesData = this.m_objGwSeriesData;
		}
		/// <summary>
		/// This function gets the format page of the associated series
		/// </summary>
		/// <param name="p_objGwSeriesFormat"></param>
		public void GetSeriesFormat( ref GwSeriesFormat p_objGwSeriesFormat )
		{
			p_objGwSeriesFormat = this.m_objGwSeriesFormat;
		}

		#endregion

		#region --- Session Routines ---

		/// <summary>
		/// This function saves the series into the session file
		/// </summary>
		/// <param name="p_nIndex"></param>
		/// <param name="p_info"></param>
		public void SaveSeries( int p_nIndex, SerializationInfo p_info )
		{
			try
			{
				// Every key gets the series index appended, for example "XaxisFileName2" for index
				// 2, so several series can share one SerializationInfo without clashing.
				int nSeriesCnt = p_nIndex;

				p_info.AddValue( "XaxisFilterName" + nSeriesCnt, this.XaxisFilterName );
				p_info.AddValue( "YaxisFilterName" + nSeriesCnt, this.YaxisFilterName );

				p_info.AddValue( "XaxisInstrumentName" + nSeriesCnt, this.XAxisInstrumentName );
				p_info.AddValue( "YaxisInstrumentName" + nSeriesCnt, this.YAxisInstrumentName );
            
				p_info.AddValue( "XaxisFileName" + nSeriesCnt, this.XAxisFileName );
				p_info.AddValue( "YaxisFileName" + nSeriesCnt, this.YAxisFileName );
            
				p_info.AddValue( "XaxisFilePathName" + nSeriesCnt, this.XAxisFilePathName );
				p_info.AddValue( "YaxisFilePathName" + nSeriesCnt, this.YAxisFilePathName );
            
				p_info.AddValue( "XaxisGroupName" + nSeriesCnt, this.XAxisGroupName );
				p_info.AddValue( "YaxisGroupName" + nSeriesCnt, this.YAxisGroupName );

				p_info.AddValue( "XaxisInfo" + nSeriesCnt, (int) this.XAxisInfo );
				p_info.AddValue( "YaxisInfo" + nSeriesCnt, (int) this.YAxisInfo );

				p_info.AddValue( "GraphTiltle" + nSeriesCnt, this.GraphTitle );

				// Format and data pages are written with the same index so LoadSeries can read
				// them back by that index.
				this.m_objGwSeriesFormat.SaveSeriesFormatPage( nSeriesCnt, p_info );
				this.m_objGwSeriesData.SaveSeriesDataPage( nSeriesCnt, p_info );
			}
			catch
			{
				Trace.WriteLine( "GwSeries:SaveSeries" );
			}
		}
		/// <summary>
		/// This function loads the series from session file
		/// </summary>
		/// <param name="p_nIndex"></param>
		/// <param name="p_info"></param>
		/// <returns></returns>
		public void LoadSeries( int p_nIndex, ref SerializationInfo p_info, ref string p_sLoadFilePathName )
		{
			try
			{

				this.XAxisFileName = p_info.GetString( "XaxisFileName" + p_nIndex );
				// A series saved with an empty file name takes its name from the session file
				// being loaded, so it still shows which file it came from.
				if ( String.CompareOrdinal( this.XAxisFileName, string.Empty ) == 0 )
				{
					this.XAxisFileName = CmFolderManager.GetFileTitleFromPath( ref p_sLoadFilePathName );
				}

				this.YAxisFileName = p_info.GetString( "YaxisFileName" + p_nIndex );
				if ( String.CompareOrdinal( this.YAxisFileName, string.Empty ) == 0 )
				{
					this.YAxisFileName = CmFolderManager.GetFileTitleFromPath( ref p_sLoadFilePathName );
				}

				this.XAxisFilePathName = p_info.GetString( "XaxisFilePathName" + p_nIndex );
				// An empty saved path falls back to the session file path; ClearTempDataBuffer
				// treats a non-empty path as file data rather than live acquisition.
				if ( String.CompareOrdinal( this.XAxisFilePathName, string.Empty ) == 0 )
				{
					this.XAxisFilePathName = p_sLoadFilePathName;
				}

				this.YAxisFilePathName = p_info.GetString( "YaxisFilePathName" + p_nIndex );
				if ( String.CompareOrdinal( this.YAxisFilePathName, string.Empty ) == 0 )
				{
					this.YAxisFilePathName = p_sLoadFilePathName;
				}

				this.XaxisFilterName = p_info.GetString( "XaxisFilterName" + p_nIndex );
				this.YaxisFilterName = p_info.GetString( "YaxisFilterName" + p_nIndex );

				this.XAxisInstrumentName = p_info.GetString( "XaxisInstrumentName" + p_nIndex );
				this.YAxisInstrumentName = p_info.GetString( "YaxisInstrumentName" + p_nIndex );

				this.XAxisGroupName = p_info.GetString( "XaxisGroupName" + p_nIndex );
				this.YAxisGroupName = p_info.GetString( "YaxisGroupName" + p_nIndex );

				// Axis types are stored as int in SaveSeries, so the enum member order must stay
				// stable or older sessions load the wrong axis type.
				this.XAxisInfo = (AxisType) p_info.GetInt32( "XaxisInfo" + p_nIndex );
				this.YAxisInfo = (AxisType) p_info.GetInt32( "YaxisInfo" + p_nIndex );

				// The key is spelled "GraphTiltle" in both save and load; changing one spelling
				// alone makes older session files fail to load their title.
				this.GraphTitle = p_info.GetString( "GraphTiltle" + p_nIndex );


				// The old data and format pages are released before new ones are read, so a
				// failure part way leaves them null rather than holding the previous series.
				this.m_objGwSeriesData		= null;
				this.m_objGwSeriesFormat	= null;

				// The format page is read before the data page; both read keys built from the same
				// p_nIndex that SaveSeries used.
				this.m_objGwSeriesFormat = new GwSeriesFormat();
				this.m_objGwSeriesFormat.LoadSeriesFormatPage( p_nIndex, p_info );

				this.m_objGwSeriesData = new GwSeriesData();
				this.m_objGwSeriesData.LoadSeriesDataPage( p_nIndex, p_info );
			}
			catch
			{
				Trace.WriteLine( "GwSeries:LoadSeries" );
			}
		}

		#endregion
		#region --- Data Session Routines ---
		/// <summary>
		/// This function copied the series info
		/// </summary>
		/// <param name="p_objGwSeries"></param>
		public void Copy( ref GwSeries p_objGwSeries )
		{
			try
			{
				this.GraphTitle = p_objGwSeries.GraphTitle;

				this.XAxisFileName = p_objGwSeries.XAxisFileName;
				this.XAxisFilePathName = p_objGwSeries.XAxisFilePathName;
				this.XaxisFilterName = p_objGwSeries.XaxisFilterName;
				this.XAxisGroupName = p_objGwSeries.XAxisGroupName;
				this.XAxisInfo = p_objGwSeries.XAxisInfo;
				this.XAxisInstrumentName = p_objGwSeries.XAxisInstrumentName;
				// GwData objects are shared by reference, not copied, so both series then read and
				// filter the same data.
				this.XGwData = p_objGwSeries.XGwData;

				this.YAxisFileName = p_objGwSeries.YAxisFileName;
				this.YAxisFilePathName = p_objGwSeries.YAxisFilePathName;
				this.YaxisFilterName = p_objGwSeries.YaxisFilterName;
				this.YAxisGroupName = p_objGwSeries.YAxisGroupName;
				this.YAxisInfo = p_objGwSeries.YAxisInfo;
				this.YAxisInstrumentName = p_objGwSeries.YAxisInstrumentName;
				this.YGwData = p_objGwSeries.YGwData;

				GwSeriesFormat l_objGwSeriesFormat = null;
				p_objGwSeries.GetSeriesFormat( ref l_objGwSeriesFormat );
				// Copies into this series' existing pages, so Initialize or LoadSeries must have
				// created them first; otherwise the call throws and is only traced.
				this.m_objGwSeriesFormat.Copy( ref l_objGwSeriesFormat );

				GwSeriesData l_objGwSeriesData = null;
				p_objGwSeries.GetSeriesData( ref l_objGwSeriesData );
				this.m_objGwSeriesData.Copy( ref l_objGwSeriesData );
			}
			catch
			{
				Trace.WriteLine( "GwSeries:Copy" );
			}
		}
		/// <summary>
		/// This function checks for any modified data in XZoom range, value ranges
		/// </summary>
		/// <param name="p_objGwSeries"></param>
		public void CheckDifference( ref GwSeries p_objGwSeries )
		{
			try
			{
				GwSeriesFormat l_objGwSeriesFormat = null;
				p_objGwSeries.GetSeriesFormat( ref l_objGwSeriesFormat );

				GwSeriesData l_objGwSeriesData = null;
				p_objGwSeries.GetSeriesData( ref l_objGwSeriesData );

				// Format differences are compared only when the data pages match; a data change
				// already forces a full redraw.
				IsDataModified = this.m_objGwSeriesData.IsDifferent( ref l_objGwSeriesData );
				if (!IsDataModified)
				{
					// The result of the format comparison is not stored in this series.
					this.m_objGwSeriesFormat.IsDataDifferent( ref l_objGwSeriesFormat );
				}
			}
			catch
			{
				Trace.WriteLine( "GwSeries:CheckDifference" );
			}
		}
		#endregion

		#region --- Manager Routines ---
		public bool IsSeriesFoundInCurrentView()
		{
			try
			{
				int nX = 0, nY = 0;
				// With no cached bitmap the series counts as not in view and false is returned.
				if ( m_objSeriesBitmap != null )
				{
					int nWidth = m_objSeriesBitmap.Width;
					int nHeight = m_objSeriesBitmap.Height;

					//loop thru the window and find if the any series pixel are there
					bool bFoundSeries = false;
					int nRGB = 0;

					// The scan stops at the first matching pixel; the worst case reads every pixel
					// through GetPixel, which is slow on large bitmaps.
					for ( nX = 0; nX < nWidth; nX++ )
					{
						for ( nY = 0; nY < nHeight; nY++ )
						{
							nRGB = m_objSeriesBitmap.GetPixel( nX, nY ).ToArgb();
							// A pixel counts as part of the series when it exactly matches the
							// line color or the data point color, alpha included, so another
							// series drawn in the same color also matches.
							if ( ( nRGB == m_objGwSeriesFormat.SeriesLineColor.ToArgb() ) || ( nRGB == m_objGwSeriesFormat.DataPointColor.ToArgb() ) )
							{
								bFoundSeries = true;
								break;
							}
						}
						if ( bFoundSeries )
						{
							break;
						}
					}
					return bFoundSeries;
				}
			}
			catch
			{
				return false;
			}
			return false;

		}
		/// <summary>
		/// gets the first point of the series
		/// </summary>
		/// <param name="l_ulXValue"></param>
		/// <param name="l_ulYValue"></param>
		/// <returns></returns>
		public ErrorCode GetFirstSeriesPoint( ref ulong l_ulXValue, ref ulong l_ulYValue )
		{
			ErrorCode l_eErrorCode = ErrorCode.OK;
			GwData l_objGwXData = null;
			GwData l_objGwYData = null;

			l_objGwXData = this.XGwData;
			l_objGwYData = this.YGwData;

			// Both axes must have data; if either is missing the result is Fail and
			// neither output is written.
			if ( l_objGwXData != null && l_objGwYData != null )
			{
				l_eErrorCode = GetFirstDataPoint( ref l_objGwXData, ref l_ulXValue );
				// The Y value is read only when the X read succeeds, so on failure l_ulYValue
				// keeps the caller's value.
				if ( l_eErrorCode == ErrorCode.OK )
				{
					l_eErrorCode = GetFirstDataPoint( ref l_objGwYData, ref l_ulYValue );
				}
			}
			else
			{
				l_eErrorCode = ErrorCode.Fail;
			}
			return l_eErrorCode;
		}
		/// <summary>
		/// This function retruns the first sample in the data if no filter is used 
		/// else it returns	the first filtered sample
		/// </summary>
		/// <param name="p_objGwData"></param>
		/// <param name="p_ulValue"></param>
		/// <returns></returns>
		ErrorCode GetFirstDataPoint( ref GwData p_objGwData, ref ulong p_ulValue )
		{
			ErrorCode l_eErrorCode = ErrorCode.OK;
			// The search starts at index 0, so a filtered axis returns its first sample that
			// passes the filter.
			ulong l_ulIndex = 0;

			if ( p_objGwData != null )
			{
				//if the filter is used get the first filtered data point
				if ( p_objGwData.FilterFlag )
				{
					l_eErrorCode = p_objGwData.GetNextFilteredSampleData( ref l_ulIndex, ref p_ulValue );
				}
					//else get the firts point in the data
				else
				{
					// An unfiltered axis simply returns sample 0 of the acquisition data.
					l_eErrorCode = p_objGwData.GetAcqData( 0, ref p_ulValue );
				}
			}
			else
			{
				l_eErrorCode = ErrorCode.Fail;
			}
			return l_eErrorCode;
		}
		/// <summary>
		/// This function loads the data for the series
		/// </summary>
		/// <returns></returns>
		public long UpdateData()
		{

			if ( m_objXGwData != null )
			{
				// Each axis reloads with its own module, group, filter and file path, so X and Y
				// can come from different sources.
				DataManager.ReadData( ref m_objXGwData, m_objXGwData.InstrumentName, m_objXGwData.GroupName, XaxisFilterName, XAxisFilePathName );
			}

			if ( m_objYGwData != null )
			{
				DataManager.ReadData( ref m_objYGwData, m_objYGwData.InstrumentName, m_objYGwData.GroupName, YaxisFilterName, YAxisFilePathName );
			}

			// The data ranges are copied from both axes, so this expects both GwData objects to be
			// set whenever the series data page exists.
			if ( m_objGwSeriesData != null )
			{
				m_objGwSeriesData.XaxisMinDataRange = m_objXGwData.MinValue;
				m_objGwSeriesData.XaxisMaxDataRange = m_objXGwData.MaxValue;

				m_objGwSeriesData.YaxisMinDataRange = m_objYGwData.MinValue;
				m_objGwSeriesData.YaxisMaxDataRange = m_objYGwData.MaxValue;
			}

			return (long)ErrorCode.OK;
		}
		/// <summary>
		/// This function check if the module slected is referenced by this series
		/// </summary>
		/// <param name="p_sLAModule"></param>
		/// <returns></returns>
		public bool IsModuleFoundInSeries( string p_sLAModule )
		{
			bool l_bSeriesFound = false;

			// Either axis using the module is enough; both names are compared ordinally, so the
			// match is case sensitive.
			if ( String.CompareOrdinal( m_objXGwData.InstrumentName, p_sLAModule ) == 0 )
			{
				l_bSeriesFound = true;
			}

			if ( String.CompareOrdinal( m_objYGwData.InstrumentName, p_sLAModule ) == 0 )
			{
				l_bSeriesFound = true;
			}
			return l_bSeriesFound;
		}
		/// <summary>
		/// This function changes the changed module name refernced by the series
		/// </summary>
		/// <param name="p_sOldModuleName"></param>
		/// <param name="p_sNewModuleName"></param>
		public void SetModuleNameChanged( ref string p_sOldModuleName, ref string p_sNewModuleName )
		{
			// The stored axis name and the GwData instrument name are checked separately, so each
			// is renamed when it alone holds the old name.
			if ( String.CompareOrdinal( p_sOldModuleName, this.XAxisInstrumentName ) == 0 )
			{
				this.XAxisInstrumentName = p_sNewModuleName;
			}
			if ( String.CompareOrdinal( m_objXGwData.InstrumentName, p_sOldModuleName ) == 0 )
			{
				m_objXGwData.InstrumentName = p_sNewModuleName;
			}

			if ( String.CompareOrdinal( p_sOldModuleName, this.YAxisInstrumentName ) == 0 )
			{
				this.YAxisInstrumentName = p_sNewModuleName;
			}

			if ( String.CompareOrdinal( m_objYGwData.InstrumentName, p_sOldModuleName ) == 0 )
			{
				m_objYGwData.InstrumentName = p_sNewModuleName;
			}
		}
		/// <summary>
		/// This function changes the changed grouip name refernced byt the series
		/// </summary>
		/// <param name="p_sOldGroupName"></param>
		/// <param name="p_sChannelGroupName"></param>
		public void SetChannelGroupNameChanged( ref string p_sOldGroupName, ref string p_sChannelGroupName )
		{
			// Group names are only followed on axes that show channel groups; Time and SampleIndex
			// axes have no group to rename.
			if ( m_sXAxisType == AxisType.Groups )
			{
				if ( String.CompareOrdinal( p_sOldGroupName, this.XAxisGroupName ) == 0 )
				{
					this.XAxisGroupName = p_sChannelGroupName;
				}

				if ( String.CompareOrdinal( m_objXGwData.GroupName, p_sOldGroupName ) == 0 )
				{
					m_objXGwData.GroupName = p_sChannelGroupName;
				}
			}

			if ( m_sYAxisType == AxisType.Groups )
			{
				if ( String.CompareOrdinal( p_sOldGroupName, this.YAxisGroupName ) == 0 )
				{
					this.YAxisGroupName = p_sChannelGroupName;
				}

				if ( String.CompareOrdinal( m_objYGwData.GroupName, p_sOldGroupName ) == 0 )
				{
					m_objYGwData.GroupName = p_sChannelGroupName;
				}
			}
		}
		/// <summary>
		/// This function searches the group name list of the mainframe
		/// </summary>
		/// <param name="p_sLAModuleName"></param>
		/// <param name="m_aGroupList"></param>
		/// <returns></returns>
		public bool IsGroupFoundInSeries( ref string p_sLAModuleName, ref ArrayList m_aGroupList, GwSeries p_objGwSeries )
		{
			bool l_bSeriesFound = false;
			int nIndex = 0;
			CmChannelGroup l_objCmChgrp;

			// A non-group axis needs no group, so it counts as found; a group axis must name this
			// module and one of the listed groups.
			if ( m_sXAxisType == AxisType.Groups )
			{
				if ( String.CompareOrdinal( p_sLAModuleName, XAxisInstrumentName ) == 0 )
				{
					for ( nIndex = 0; nIndex < m_aGroupList.Count; nIndex++ )
					{
						l_objCmChgrp = (CmChannelGroup) m_aGroupList[ nIndex ];
						if ( String.CompareOrdinal( XAxisGroupName, l_objCmChgrp.GroupName ) == 0 )
						{
							l_bSeriesFound = true;
							break;
						}
					}
				}
			}
			else
			{
				l_bSeriesFound = true;
			}

			//search in Yaxis only if series is found in Xaxis
			if ( l_bSeriesFound )
			{
				l_bSeriesFound = false;
				if ( m_sYAxisType == AxisType.Groups )
				{
					if ( String.CompareOrdinal( p_sLAModuleName, YAxisInstrumentName ) == 0 )
					{
						for ( nIndex = 0; nIndex < m_aGroupList.Count; nIndex++ )
						{
							l_objCmChgrp = (CmChannelGroup) m_aGroupList[ nIndex ];
							if ( String.CompareOrdinal( YAxisGroupName, l_objCmChgrp.GroupName ) == 0 )
							{
								l_bSeriesFound = true;
								break;
							}
						}
					}
				}
				else
				{
					l_bSeriesFound = true;
				}
			}
			return l_bSeriesFound;
		}
		/// <summary>
		/// This function gets the series for the title of the window
		/// </summary>
		/// <returns></returns>
		public string GetFormattedSeriesName()
		{
			string l_sSeries = "";
			string l_sXFilterName = "";
			string l_sYFilterName = "";
			string l_sXFileName = "";
			string l_sYFileName = "";

			string l_sXInstrumentName;
			string l_sYInstrumentName;

			string l_sXGroupName;
			string l_sYGroupName;

			l_sXFilterName = XaxisFilterName;
			l_sYFilterName = YaxisFilterName;

			l_sXInstrumentName = XAxisInstrumentName;
			l_sYInstrumentName = YAxisInstrumentName;

			l_sXGroupName = XAxisGroupName;
			l_sYGroupName = YAxisGroupName;

			GwInstrument l_objGwXInstrument = ( GwInstrument ) GwInstrumentManager.GetGwInstrumentManager().GetInstrument( XAxisInstrumentName, XAxisFilePathName );
			GwInstrument l_objGwYInstrument = ( GwInstrument ) GwInstrumentManager.GetGwInstrumentManager().GetInstrument( YAxisInstrumentName, YAxisFilePathName );

			// A file name is shown only for read-only instruments, meaning data loaded from a
			// file; live modules show just the module name.
			if ( l_objGwXInstrument.ReadOnly )
			{
				l_sXFileName = XAxisFileName;
			}

			if ( l_objGwYInstrument.ReadOnly )
			{
				l_sYFileName = YAxisFileName;
			}

			// Builds "file:module:filter" with missing parts left out, for example "run1:LA1:F2",
			// or just "LA1" for a live axis with no filter.
			if ( String.CompareOrdinal( l_sXFilterName, string.Empty ) != 0 )
			{
				l_sXInstrumentName = l_sXInstrumentName + ":" + l_sXFilterName;
			}

			if ( String.CompareOrdinal( l_sXFileName, string.Empty ) != 0 )
			{
				l_sXInstrumentName = l_sXFileName + ":" + l_sXInstrumentName;
			}

			if ( String.CompareOrdinal( l_sYFilterName, string.Empty ) != 0 )
			{
				l_sYInstrumentName = l_sYInstrumentName + ":" + l_sYFilterName;
			}

			if ( String.CompareOrdinal( l_sYFileName, string.Empty ) != 0 )
			{
				l_sYInstrumentName = l_sYFileName + ":" + l_sYInstrumentName;
			}


			if ( XAxisInfo == AxisType.Groups && YAxisInfo == AxisType.Groups )
			{
				l_sSeries = l_sXInstrumentName + ":" + l_sXGroupName + " vs. " + l_sYInstrumentName + ":" + l_sYGroupName;
			}
			else if ( XAxisInfo != AxisType.Groups && YAxisInfo == AxisType.Groups )
			{
				l_sSeries = l_sXGroupName + " vs. " + l_sYInstrumentName + ":" + l_sYGroupName;
			}
			else if ( XAxisInfo == AxisType.Groups && YAxisInfo != AxisType.Groups )
			{
				l_sSeries = l_sXInstrumentName + ":" + l_sXGroupName + " vs. " + l_sYGroupName;
			}
			else if ( XAxisInfo != AxisType.Groups && YAxisInfo != AxisType.Groups )
			{
				l_sSeries = l_sXGroupName + " vs. " + l_sYGroupName;
			}
			return l_sSeries;
		}
		/// <summary>
		/// This function checks if a filter is used by either axis
		/// </summary>
		/// <returns></returns>
		public bool IsFilterUsed()
		{
			// Both GwData objects must be set, because either flag alone decides the result.
			return ( XGwData.FilterFlag || YGwData.FilterFlag );
		}
		#endregion

		#region --- UI Helper Routines ---
		/// <summary>
		/// this function disposes the series garbage
		/// </summary>
		public void ClearAll()
		{
			// Strings are set to null rather than empty; later CompareOrdinal checks against
			// string.Empty then see them as not empty.
			this.m_sXAxisInstrumentName = null;
			this.m_sXAxisGroupName = null;
			this.m_sYAxisInstrumentName = null;
			this.m_sYAxisGroupName = null;
			this.m_sGraphTitle = null;
			this.m_strXFilterName = null;
			this.m_strYFilterName = null;
			this.m_sXFileName = null;
			this.m_sYFileName = null;
			this.m_sXFilePathName = null;
			this.m_sYFilePathName = null;
			// The cached bitmaps are only released, not disposed, so their handles stay held until
			// they are collected.
			this.m_objSeriesBitmap = null;
			this.m_objDataPointsBitmap = null;
			this.m_nDataPoints = null;

			// The pages are disposed because this series owns them; the GwData objects are only
			// released, since Copy may share them with another series.
			if ( m_objGwSeriesData != null )
			{
				m_objGwSeriesData.Dispose();
				m_objGwSeriesData = null;
			}

			if ( m_objGwSeriesFormat != null )
			{
				m_objGwSeriesFormat.Dispose();
				m_objGwSeriesFormat = null;
			}

			if ( m_objXGwData != null )
			{
				m_objXGwData = null;
			}
			if ( m_objYGwData != null )
			{
				m_objYGwData = null;
			}

		}
		/// <summary>
		/// Disposes the objects assicuated with this class
		/// </summary>
		public void Dispose()
		{
			// Disposing just clears the fields, so the series can be set up again with Initialize
			// or LoadSeries.
			ClearAll();
		}
		#endregion

		#region --- Temporary Data Routines ---
		/// <summary>
		/// This function clears the ttemporary data buffer in GwData
		/// </summary>
		/// <param name="p_iDataSource"></param>
		/// <param name="p_objCmChannelGroup"></param>
		public void ClearTempDataBuffer( IDataSource p_iDataSource, CmChannelGroup p_objCmChannelGroup )
		{
			ITlaSystem l_objPluginSystem = HelpTopic.PluginSupport.System;

			// Only axes with no file name and no file path are treated as live acquisition data;
			// axes loaded from a file are left untouched.
			if ( String.CompareOrdinal( XAxisFilePathName, string.Empty ) == 0 && String.CompareOrdinal( XAxisFileName, string.Empty ) == 0 )
			{
				// Both the module user name and the group name must match, so a change in another
				// group of the same module does not rebuild this axis.
				if ( String.CompareOrdinal( XAxisInstrumentName, p_iDataSource.UserName ) == 0 && String.CompareOrdinal( XAxisGroupName, p_objCmChannelGroup.GroupName ) == 0 )
				{
					// Setting this first discards the cached bitmaps while m_bDisposeWhenModified
					// is true, so the next paint redraws from the rebuilt data.
					IsDataModified = true;
					this.XGwData.ClearTempDataBuffer();
					// The existing filter reference is passed back in, so a rebuilt axis keeps the
					// filter it had before the buffer was cleared.
					this.XGwData.CreateGwData( XAxisFilePathName, XAxisInstrumentName, p_objCmChannelGroup.GroupName, l_objPluginSystem, XGwData.FilterRef );

					// With no channels left in the group there is nothing to plot, so the cached
					// series image is dropped while the data object is kept.
					if ( p_objCmChannelGroup.GetChannelCount() == 0 )
					{
						SeriesBitmap = null;
					}

				}
			}

			if ( String.CompareOrdinal( YAxisFilePathName, string.Empty ) == 0 && String.CompareOrdinal( YAxisFileName, string.Empty ) == 0 )
			{
				if ( String.CompareOrdinal( YAxisInstrumentName, p_iDataSource.UserName ) == 0 && String.CompareOrdinal( YAxisGroupName, p_objCmChannelGroup.GroupName ) == 0 )
				{
					IsDataModified = true;
					this.YGwData.ClearTempDataBuffer();
					this.YGwData.CreateGwData( YAxisFilePathName, YAxisInstrumentName, p_objCmChannelGroup.GroupName, l_objPluginSystem, YGwData.FilterRef );

					if ( p_objCmChannelGroup.GetChannelCount() == 0 )
					{
						SeriesBitmap = null;
					}
				}
			}
		}
		/// <summary>
		/// This function gets the data source of the xaxis data
		/// </summary>
		public IDataSource XDataSource
		{
			get
			{
				if ( m_objXGwData != null )
				{
					return m_objXGwData.DataSource;
				}
				return null;
			}
		}
		/// <summary>
		/// This function gets the data source of the yaxis data
		/// </summary>
		public IDataSource YDataSource
		{
			get
			{
				if ( m_objYGwData != null )
				{
					return m_objYGwData.DataSource;
				}
				return null;
			}
		}
		/// <summary>
		/// This function resets the filters of the series which are no longer in the filter list of the instrument
		/// </summary>
		/// <param name="p_objInstrument"></param>
		/// <returns></returns>
		public long FilterListChanged( ref GwInstrument p_objInstrument )
		{
			bool l_bFilterFound = false;
			string l_sXFilterName = string.Empty;
			string l_sYFilterName = string.Empty;
			CmInstrument l_objXInstrument = null;
			CmInstrument l_objYInstrument = null;
			ILAModule l_objXModule = null;
			ILAModule l_objYModule = null;
			IFilters l_objXFilters = null;
			IFilters l_objYFilters = null;
			ArrayList l_aXFilterList = null;
			ArrayList l_aYFilterList = null;

			try
			{
				l_bFilterFound = false;
				l_sXFilterName = XaxisFilterName;
				l_sYFilterName = YaxisFilterName;

				l_objXInstrument = m_objXGwData.Instrument;
				l_objYInstrument = m_objYGwData.Instrument;

				l_objXModule = l_objXInstrument.ModuleInterface;
				l_objYModule = l_objYInstrument.ModuleInterface;

				l_objXFilters = l_objXModule.GetFiltersObject();
				l_objYFilters = l_objYModule.GetFiltersObject();

				l_aXFilterList = l_objXFilters.List;
				l_aYFilterList = l_objYFilters.List;

				// Instruments are compared by reference, so only the exact instance that changed
				// its filter list is checked, and only when this axis has a filter set.
				if ( (object) l_objXInstrument == (object) p_objInstrument && String.CompareOrdinal( l_sXFilterName, string.Empty ) != 0 )
				{
					// An empty filter list means the current filter is gone, so the filter is
					// reset without searching.
					if ( l_aXFilterList.Count > 0 )
					{
						l_bFilterFound = false;
						IFilter l_objFilter = null;
						for ( int nIndex = 0; nIndex < l_aXFilterList.Count; nIndex++ )
						{
							l_objFilter = (IFilter) l_aXFilterList[ nIndex ];
							// The GwData filter name is searched for, not the saved
							// XaxisFilterName, and == on strings compares them ordinally.
							if ( m_objXGwData.FilterName == l_objFilter.Name )
							{
								l_bFilterFound = true;
								break;
							}
						}
						if ( !l_bFilterFound )
						{
							// Marking the data modified before the reset discards the cached
							// images, so the series is redrawn without the removed filter.
							IsDataModified = true;
							ResetXFilter();
						}
					}
					else
					{
						IsDataModified = true;
						ResetXFilter();
					}
				}

				if ( (object) l_objYInstrument == (object) p_objInstrument && String.CompareOrdinal( l_sYFilterName, string.Empty ) != 0 )
				{
					l_bFilterFound = false;
					IFilter l_objFilter = null;
					if ( l_aYFilterList.Count > 0 )
					{
						for ( int nIndex = 0; nIndex < l_aYFilterList.Count; nIndex++ )
						{
							l_objFilter = (IFilter) l_aYFilterList[ nIndex ];
							if ( m_objYGwData.FilterName == l_objFilter.Name )
							{
								l_bFilterFound = true;
								break;
							}
						}
						if ( !l_bFilterFound )
						{
							IsDataModified = true;
							ResetYFilter();
						}
					}
					else
					{
						IsDataModified = true;
						ResetYFilter();
					}
				}
			}
			catch
			{
				Trace.WriteLine( "Exception - GwSeries::FilterListChanged" );
				// Returns -1 if either axis has no GwData, instrument, module or filter list, even
				// when only one axis is affected.
				return -1;
			}
			return 0;
		}
		/// <summary>
		/// This function resets the xaxis filter
		/// </summary>
		/// <returns></returns>
		public long ResetXFilter()
		{
			// The stored name is cleared first, so the series title and saved session lose the
			// filter even if the GwData reset reports an error.
			XaxisFilterName = "";
			return m_objXGwData.ResetFilter();
		}
		/// <summary>
		/// This function resets the yaxis filter
		/// </summary>
		/// <returns></returns>
		public long ResetYFilter()
		{
			YaxisFilterName = "";
			return m_objYGwData.ResetFilter();
		}
		/// <summary>
		/// This function clears the acquisition data of the axes which are not read only
		/// </summary>
		/// <param name="p_bPersistance"></param>
		/// <returns></returns>
		public long ResetAcquisitionData( bool p_bPersistance )
		{
			// Only live acquisition axes are cleared; an axis whose data is read only keeps its
			// buffer and does not mark the series modified.
			if ( !XGwData.ReadOnly )
			{
				// This assignment is overwritten two lines below before anything reads it, so the
				// cached bitmaps are always disposed here whatever p_bPersistance says.
				m_bDisposeWhenModified = !p_bPersistance;
				IsDataModified = true;
				// Leaves the dispose flag true after each axis, so later IsDataModified
				// assignments elsewhere always drop the cached bitmaps.
				m_bDisposeWhenModified = true;
				m_objXGwData.ClearTempDataBuffer();
			}

			if ( !YGwData.ReadOnly )
			{
				m_bDisposeWhenModified = !p_bPersistance;
				IsDataModified = true;
				m_bDisposeWhenModified = true;
				m_objYGwData.ClearTempDataBuffer();
			}
			return 0;
		}
		#endregion


		#region --- Getters/Setters ---
		/// <summary>
		/// This function gets the series operation type
		/// </summary>
		public SeriesOperationType SeriesOperation
		{
			get
			{
				return m_eSeriesOperation;
			}
			set
			{
				m_eSeriesOperation = value;
			}
		}
		/// <summary>
		/// This function returns the flag identifying whether series can be drawn
		/// </summary>
		public bool CanDraw
		{
			get
			{
				return m_bCanDraw;
			}
			set
			{
				m_bCanDraw = value;
			}
		}
		/// <summary>
		/// True if the data is available
		/// </summary>
		public bool IsDataAvailable
		{
			get
			{
				// Data counts as available only when both axes have valid acquisition data and
				// their channels are present; one missing axis makes it false.
				if ( m_objXGwData != null && m_objYGwData != null && m_objXGwData.IsAcqDataValid() && m_objYGwData.IsAcqDataValid() && m_objXGwData.IsChannelAvailable() && m_objYGwData.IsChannelAvailable() )
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Gets and sets the normalized scale factor
		/// </summary>
		public double NormalizedScaleFactorForXAxis
		{
			get
			{
				return m_dNormalizedScaleFactorForXAxis;
			}
			set
			{
				m_dNormalizedScaleFactorForXAxis = value;
			}
		}
		/// <summary>
		/// Gets and sets the normalized scale factor
		/// </summary>
		public double NormalizedScaleFactorForYAxis
		{
			get
			{
				return m_dNormalizedScaleFactorForYAxis;
			}
			set
			{
				m_dNormalizedScaleFactorForYAxis = value;
			}
		}
		/// <summary>
		/// get and set the selcted state of the series
		/// </summary>
		public bool IsSelected
		{
			get
			{
				return m_bSeriesSelected;
			}
			set
			{
				m_bSeriesSelected = value;
			}
		}
		/// <summary>
		/// This function gets and sets the XZoom series bitmap
		/// </summary>
		public Bitmap SeriesBitmap
		{
			get
			{
				return m_objSeriesBitmap;
			}
			set
			{
				m_objSeriesBitmap = value;
			}
		}
		/// <summary>
		/// This function gets or sets the data points bitmap
		/// </summary>
		public Bitmap DataPointsBitmap
		{
			get
			{
				return m_objDataPointsBitmap;
			}
			set
			{
				m_objDataPointsBitmap = value;
			}
		}
		/// <summary>
		/// This function gets or sets the data points
		/// </summary>
		public int[,] DataPoints
		{
			get
			{
				return m_nDataPoints;
			}
			set
			{
				m_nDataPoints = value;
			}
		}

		/// <summary>
		/// This function gets and sets the XZoom filter name
		/// </summary>
		public string XaxisFilterName
		{
			get
			{
				return m_strXFilterName;
			}
			set
			{
				m_strXFilterName = value;
			}
		}
		/// <summary>
		/// This function gets and sets the YZoom filter name
		/// </summary>
		public string YaxisFilterName
		{
			get
			{
				return m_strYFilterName;
			}
			set
			{
				m_strYFilterName = value;
			}
		}
		/// <summary>
		/// This function gets and sets the XZoom GwData
		/// </summary>
		public GwData XGwData
		{
			get
			{
				return m_objXGwData;
			}
			set
			{
				m_objXGwData = value;
			}
		}
		/// <summary>
		/// This function gets and sets the YZoom GwData
		/// </summary>
		public GwData YGwData
		{
			get
			{
				return m_objYGwData;
			}
			set
			{
				m_objYGwData = value;
			}
		}
		/// <summary>
		/// This function gets or sets series graph title
		/// </summary>
		public string GraphTitle
		{
			get
			{
				return m_sGraphTitle;
			}
			set
			{
				m_sGraphTitle = value;
			}
		}
		/// <summary>
		/// This function gets and sets the type of information used in the Xaxis
		/// </summary>
		public AxisType XAxisInfo
		{
			get
			{
				return m_sXAxisType;
			}
			set
			{
				m_sXAxisType = value;
			}
		}
		/// <summary>
		/// This function gets and sets the type of information used in the YAxis
		/// </summary>
		public AxisType YAxisInfo
		{
			get
			{
				return m_sYAxisType;
			}
			set
			{
				m_sYAxisType = value;
			}
		}
		/// <summary>
		/// This series gets and sets the Xaxis instrument name
		/// </summary>
		public string XAxisInstrumentName
		{
			get
			{
				return m_sXAxisInstrumentName;
			}
			set
			{
				m_sXAxisInstrumentName = value;
			}
		}
		/// <summary>
		/// This series gets and sets the Xaxis group name
		/// </summary>
		public string XAxisGroupName
		{
			get
			{
				return m_sXAxisGroupName;
			}
			set
			{
				m_sXAxisGroupName = value;
			}
		}
		/// <summary>
		/// This series gets and sets the Yaxis instrument name
		/// </summary>
		public string YAxisInstrumentName
		{
			get
			{
				return m_sYAxisInstrumentName;
			}
			set
			{
				m_sYAxisInstrumentName = value;
			}
		}
		/// <summary>
		/// This series gets and sets the Yaxis group name
		/// </summary>
		public string YAxisGroupName
		{
			get
			{
				return m_sYAxisGroupName;
			}
			set
			{
				m_sYAxisGroupName = value;
			}
		}
		/// <summary>
		/// This series gets and sets the XAxisFileName
		/// </summary>
		public string XAxisFileName
		{
			get
			{
				return m_sXFileName;
			}
			set
			{
				m_sXFileName = value;
			}
		}
		/// <summary>
		/// This series gets and sets the YAxisFileName
		/// </summary>
		public string YAxisFileName
		{
			get
			{
				return m_sYFileName;
			}
			set
			{
				m_sYFileName = value;
			}
		}
		/// <summary>
		/// This function gets and sets the XZoom file path name
		/// </summary>
		public string XAxisFilePathName
		{
			get
			{
				return m_sXFilePathName;
			}
			set
			{
				m_sXFilePathName = value;
			}
		}
		/// <summary>
		/// This function gets and sets the YZoom file path name
		/// </summary>
		public string YAxisFilePathName
		{
			get
			{
				return m_sYFilePathName;
			}
			set
			{
				m_sYFilePathName = value;
			}
		}
		/// <summary>
		/// This function gets or sets the data modification flag
		/// </summary>
		public bool IsDataModified
		{
			get
			{
				return m_bDataModified;
			}
			set
			{
				m_bDataModified = value;
				// Bitmaps are dropped only while m_bDisposeWhenModified is true and only when the
				// flag is being set to true; setting it to false never touches the cached images.
				if ( m_bDisposeWhenModified )
				{
					if ( m_bDataModified && SeriesBitmap != null )
					{
						SeriesBitmap.Dispose();
						SeriesBitmap = null;
					}
					if ( m_bDataModified && DataPointsBitmap != null )
					{
						DataPointsBitmap.Dispose();
						DataPointsBitmap = null;
					}
				}
			}
		}
		/// <summary>
		/// This function gets or sets the data point modified flag
		/// </summary>
		public bool IsDataPtModified
		{
			get
			{
				return m_bFormatModified;
			}
			set
			{
				m_bFormatModified = value;
				// Only the data point image is discarded here; the series bitmap is kept because a
				// format change does not alter the plotted line.
				if ( m_bFormatModified && DataPointsBitmap != null )
				{
					DataPointsBitmap.Dispose();
					DataPointsBitmap = null;
				}
			}
		}

		/// <summary>
		/// This function gets and sets the GwDataManager
		/// </summary>
		public GwDataManager DataManager
		{
			get
			{
				return m_objDataManager;
			}
			set
			{
				m_objDataManager = value;
			}
		}

		/// <summary>
		/// Get or set the series format of the current session
		/// </summary>
		public GwSeriesFormat SeriesFormat
		{
			get
			{
				return m_objGwSeriesFormat;
			}
			set
			{
				m_objGwSeriesFormat = value;
			}
		}

		/// <summary>
		/// get or set the series data of the current sessionb
		/// </summary>
		public GwSeriesData SeriesData
		{
			get
			{
				return m_objGwSeriesData;
			}
			set
			{
				m_objGwSeriesData = value;
			}
		}

		/// <summary>
		/// This function gets or sets the data points redraw flag
		/// </summary>
		public bool CanRedraw
		{
			get
			{
				return m_bCanRedraw;
			}
			set
			{
				m_bCanRedraw = value;
			}
		}
		#endregion



		#region --- Private Member Variables ---
		/// <summary>
		/// This enum stores the type of information used in the xaxis
		/// </summary>
		private AxisType m_sXAxisType;
		/// <summary>
		/// This enum stores the type of information used in the yaxis
		/// </summary>
		private AxisType m_sYAxisType;
		/// <summary>
		/// This string stores the graph title of the series
		/// </summary>
		private string m_sGraphTitle;
		/// <summary>
		/// This object is the channel manager class
		/// </summary>
		private GwDataManager m_objDataManager = null;
		/// <summary>
		/// This string stores the logic analyzers module name for xaxis
		/// </summary>
		private string m_sXAxisInstrumentName = "";
		/// <summary>
		/// This string stores the channel group name for xaxis
		/// </summary>
		private string m_sXAxisGroupName = "";
		/// <summary>
		/// This string stores the logic analyzers instrument name for yaxis
		/// </summary>
		private string m_sYAxisInstrumentName = "";
		/// <summary>
		/// This string stores the channel group name for yaxis
		/// </summary>
		private string m_sYAxisGroupName = "";
		/// <summary>
		/// This object stores the series data
		/// </summary>
		private GwSeriesData m_objGwSeriesData = null;
		/// <summary>
		/// This object stores the gw series format
		/// </summary>
		private GwSeriesFormat m_objGwSeriesFormat = null;
		/// <summary>
		/// This object stores the xaxis waveform
		/// </summary>
		private GwData m_objXGwData = null;
		/// <summary>
		/// This object stores the yaxis waveform
		/// </summary>
		private GwData m_objYGwData = null;
		/// <summary>
		/// This string stores the current filter name being used by xaxis
		/// </summary>
		private string m_strXFilterName = "";
		/// <summary>
		/// This string stores the current filter name being used by yaxis
		/// </summary>
		private string m_strYFilterName = "";
		/// <summary>
		/// This string stores the current loaded session file name
		/// </summary>
		private string m_sXFileName = "";
		/// <summary>
		/// This string stores the current loaded session file name
		/// </summary>
		private string m_sYFileName = "";
		/// <summary>
		/// This string stores the current loaded session files path name
		/// </summary>
		private string m_sXFilePathName = "";
		/// <summary>
		/// This string stores the current loaded session file path name
		/// </summary>
		private string m_sYFilePathName = "";
		/// <summary>
		/// This bitmap stores series bitmap
		/// </summary>
		private Bitmap m_objSeriesBitmap = null;
		/// <summary>
		/// This bitmap stores data points bitmap
		/// </summary>
		private Bitmap m_objDataPointsBitmap = null;
		/// <summary>
		/// This flag stores the data modification state
		/// </summary>
		private bool m_bDataModified = true;
		/// <summary>
		/// This flag stores the data point modification state
		/// </summary>
		private bool m_bFormatModified = true;
		/// <summary>
		/// This flag stores the canredraw flag state
		/// </summary>
		private bool m_bCanRedraw = true;
		/// <summary>
		/// This points store the data poiints
		/// </summary>
		private int[,]  m_nDataPoints = null;
		/// <summary>
		/// This flag indicates wether the series is selected
		/// </summary>
		private bool m_bSeriesSelected = false;
		/// <summary>
		/// Flag indicating whether we can draw the series
		/// </summary>
		private bool m_bCanDraw = false;
		/// <summary>
		/// variable hold the normalized scale factor
		/// </summary>
		private double m_dNormalizedScaleFactorForXAxis = 1.0f;
		/// <summary>
		/// variable hold the normalized scale factor
		/// </summary>
		private double m_dNormalizedScaleFactorForYAxis = 1.0f;
		/// <summary>
		/// This enum stores the currently modified series operation
		/// </summary>
		private SeriesOperationType m_eSeriesOperation = SeriesOperationType.None;
		/// <summary>
		/// This variable indicates the whether the bitmap data needs to be disposed when data is modified
		/// </summary>
		private bool m_bDisposeWhenModified = true;
		#endregion

#if GWSERIES_NESTED_ENUMS	// never defined: the top-level SeriesOperationType and AxisType are the built copies
		#region --- Enums ---
		/// <summary>
		/// This enum indicates the modification of the series
		/// </summary>
		public enum SeriesOperationType
		{
			/// <summary>
			/// No Modification
			/// </summary>
			None,
			/// <summary>
			/// Used when filters are modified
			/// </summary>
			FilterModification,
			/// <summary>
			/// used wehn modules groups are modified
			/// </summary>
			ModuleGroupModification,
			/// <summary>
			/// User when different session is previously loaded and it is modified
			/// </summary>
			OlderSessionModification,
			/// <summary>
			/// Used when we are refreshing the acquisition data
			/// </summary>
			AcqDataModification,
			/// <summary>
			/// Used when we are refreshing the acquisition type data
			/// </summary>
			AcqTypeModification,
			/// <summary>
			/// Used when graph offset is changed
			/// </summary>
			GraphOffsetModification
		}
		#endregion

		#region --- Axis Type ---
		/// <summary>
		/// Various options available for Axis.
		/// </summary>
		public enum AxisType
		{
			/// <summary>
			/// Axis is mapped with data. 
			/// </summary>
			Groups,
			/// <summary>
			/// Axis is mapped with time. 
			/// </summary>
			Time,
			/// <summary>
			/// Axis is mapped with sample index. 
			/// </summary>
			SampleIndex
		}
		#endregion
#endif
	}
}
