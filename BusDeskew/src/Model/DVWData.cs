using System;
using System.Runtime.Serialization;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace BusDeskew.Model
{
	/// <summary>
	/// Class to hold individual ProbeName and DVW ranges for 3-line info.
	/// </summary>
	public class DVWData
	{
		//Private variable
		private string m_sProbeName = "";
		private TimeRange[] m_aDVWList = null;

		/// <summary>
		/// Consturctor for 3-line info.
		/// </summary>
		public DVWData()
		{
			m_sProbeName = "";
			m_aDVWList = null;
		}

		#region Properties

		/// <summary>
		/// Property to Get/Set ProbeName
		/// </summary>
		public string ProbeName
		{
			get
			{
				return m_sProbeName;
			}

			set
			{
				m_sProbeName = value;
			}
		}

		/// <summary>
		/// Property to Get/Set DVWList
		/// </summary>
		public TimeRange[] DVWList
		{
			get
			{
				return m_aDVWList;
			}

			set
			{
				m_aDVWList = value;
			}
		}
	
		#endregion

		#region SaveData
		/// <summary>
		/// Save DVW Data.
		/// </summary>
		/// <param name="p_nInstIndex">Probe instance index number.</param>
		/// <param name="p_nSetupIndex">Probe setup index number.</param>
		/// <param name="p_nChanIndex">Channel instance index number.</param>
		public void SaveData(int p_nInstIndex, int p_nSetupIndex, int p_nChanIndex)
		{
			SerializationInfo objSerializeInfo = BusDeskewPlugIn.SerInfo;
			
			int nDVWCount = 0;
			if (this.DVWList != null)
			{
				nDVWCount = this.DVWList.Length;
			}

			try
			{				
				//Save DVW
				objSerializeInfo.AddValue("BdDVWCount" + p_nInstIndex.ToString() +
																	p_nSetupIndex.ToString() +
																	p_nChanIndex.ToString(), nDVWCount);

				TimeRange objDVWRange;
				for (int nIndex=0; nIndex<nDVWCount; nIndex++)
				{
					//DVWData - set
					objDVWRange = this.DVWList[nIndex];
					// The key is the prefix followed by the module, setup, channel and range
					// indices. A range index from 10 on follows a '-', or channel 1's range 10
					// and channel 11's range 0 would share a key; below 10 it is joined with no
					// separator, as in the files written before.
					objSerializeInfo.AddValue("BdDVW" + p_nInstIndex.ToString() +
						p_nSetupIndex.ToString() +
						p_nChanIndex.ToString() +
																	(nIndex < 10 ? "" : "-") + nIndex.ToString(), objDVWRange);
				}
			}
			catch
			{
			}
		}
		#endregion

		#region LoadData
		/// <summary>
		/// Load DVW Data.
		/// </summary>
		/// <param name="p_nInstIndex">Probe instance index number.</param>
		/// <param name="p_nSetupIndex">Probe setup index number.</param>
		/// <param name="p_nChanIndex">Channel instance index number.</param>
		public void LoadData(int p_nInstIndex, int p_nSetupIndex, int p_nChanIndex)
		{
			SerializationInfo objSerializeInfo = BusDeskewPlugIn.SerInfo;

			try
			{
				//DVWData
				int nDVWCount = 0;
				nDVWCount = objSerializeInfo.GetInt32("BdDVWCount" + p_nInstIndex.ToString() +
																	p_nSetupIndex.ToString() +
																	p_nChanIndex.ToString());
				// The array is allocated before the entries are read. If a read fails partway, the
				// remaining slots stay at their default TimeRange value instead of making the list
				// shorter.
				this.DVWList = new TimeRange[nDVWCount];
				for (int nIndex=0; nIndex<nDVWCount; nIndex++)
				{
					//DVWData - get
					this.DVWList[nIndex] =
						(TimeRange)objSerializeInfo.GetValue("BdDVW" + p_nInstIndex.ToString()+
																p_nSetupIndex.ToString() +
																p_nChanIndex.ToString() +
																(nIndex < 10 ? "" : "-") + nIndex.ToString(), typeof(TimeRange));
				}
			}
			catch
			{
			}
		}
		#endregion

		/// <summary>
		/// Extend the Copy method.
		/// </summary>
		/// <param name="p_objSource"></param>
		public void Copy(DVWData p_objSource)
		{
			this.ProbeName = p_objSource.ProbeName;
			// When this object already has a list of the source's length, the source is copied
			// into it in place.
			if (this.DVWList != null && p_objSource.DVWList != null &&
				this.DVWList.Length == p_objSource.DVWList.Length)
				p_objSource.DVWList.CopyTo(this.DVWList, 0);
			else
			{
				// Otherwise this object gets a new array of the source's length, or
				// becomes null when the source is null.
				this.DVWList = null;
				if (p_objSource.DVWList != null)
				{
					int nLength = p_objSource.DVWList.Length;
					this.DVWList = new TimeRange[nLength];
					p_objSource.DVWList.CopyTo(this.DVWList, 0);
				}
			}
		}

		#region SaveCustomData helper
		/// <summary>
		/// Save DVW Data.
		/// </summary>
		/// <param name="p_nInstIndex">Probe instance index number.</param>
		/// <param name="p_nChanIndex">Channel instance index number.</param>
		public void SaveCustomData(int p_nInstIndex, int p_nChanIndex)
		{
			SerializationInfo objSerializeInfo = BusDeskewPlugIn.SerInfo;
			
			int nDVWCount = 0;
			if (this.DVWList != null)
			{
				nDVWCount = this.DVWList.Length;
			}

			try
			{				
				//Save DVW
				objSerializeInfo.AddValue("BdCustomDVWCount" + p_nInstIndex.ToString() +
																	p_nChanIndex.ToString(), nDVWCount);

				TimeRange objDVWRange;
				for (int nIndex=0; nIndex<nDVWCount; nIndex++)
				{
					//DVWData - set
					objDVWRange = this.DVWList[nIndex];
					objSerializeInfo.AddValue("BdCustomDVW" + 
						p_nInstIndex.ToString() +
						p_nChanIndex.ToString() +
																	(nIndex < 10 ? "" : "-") + nIndex.ToString(), objDVWRange);
				}
			}
			catch
			{
			}
		}
		#endregion

		#region LoadCustomData helper
		/// <summary>
		/// Load DVW Data.
		/// </summary>
		/// <param name="p_nInstIndex">Probe instance index number.</param>
		/// <param name="p_nChanIndex">Channel instance index number.</param>
		public void LoadCustomData(int p_nInstIndex, int p_nChanIndex)
		{
			SerializationInfo objSerializeInfo = BusDeskewPlugIn.SerInfo;

			try
			{
				//DVWData
				int nDVWCount = 0;
				nDVWCount = objSerializeInfo.GetInt32("BdCustomDVWCount" + 
					p_nInstIndex.ToString() +
																	p_nChanIndex.ToString());
				this.DVWList = new TimeRange[nDVWCount];
				for (int nIndex=0; nIndex<nDVWCount; nIndex++)
				{
					//DVWData - get
					this.DVWList[nIndex] =
						(TimeRange)objSerializeInfo.GetValue("BdCustomDVW" + 
						p_nInstIndex.ToString()+
						p_nChanIndex.ToString() +
																(nIndex < 10 ? "" : "-") + nIndex.ToString(), typeof(TimeRange));
				}
			}
			catch
			{
			}
		}
		#endregion

		#region SaveCustomData helper
		/// <summary>
		/// Save DVW Data.
		/// </summary>
		/// <param name="p_nInstIndex">Probe instance index number.</param>
		/// <param name="p_nSetupIndex">Probe setup index number.</param>
		/// <param name="p_nChanIndex">Channel instance index number.</param>
		public void SaveCustomData(int p_nInstIndex, int p_nSetupIndex, int p_nChanIndex)
		{
			SerializationInfo objSerializeInfo = BusDeskewPlugIn.SerInfo;
			
			int nDVWCount = 0;
			if (this.DVWList != null)
			{
				nDVWCount = this.DVWList.Length;
			}

			try
			{				
				//Save DVW
				objSerializeInfo.AddValue("BdCustomDVWCount" + p_nInstIndex.ToString() +
																	p_nSetupIndex.ToString() +
																	p_nChanIndex.ToString(), nDVWCount);

				TimeRange objDVWRange;
				for (int nIndex=0; nIndex<nDVWCount; nIndex++)
				{
					//DVWData - set
					objDVWRange = this.DVWList[nIndex];
					objSerializeInfo.AddValue("BdCustomDVW" + p_nInstIndex.ToString() +
						p_nSetupIndex.ToString() +
						p_nChanIndex.ToString() +
																	(nIndex < 10 ? "" : "-") + nIndex.ToString(), objDVWRange);
				}
			}
			catch
			{
			}
		}
		#endregion

		#region LoadCustomData helper
		/// <summary>
		/// Load DVW Data.
		/// </summary>
		/// <param name="p_nInstIndex">Probe instance index number.</param>
		/// <param name="p_nSetupIndex">Probe setup index number.</param>
		/// <param name="p_nChanIndex">Channel instance index number.</param>
		public void LoadCustomData(int p_nInstIndex, int p_nSetupIndex, int p_nChanIndex)
		{
			SerializationInfo objSerializeInfo = BusDeskewPlugIn.SerInfo;

			try
			{
				//DVWData
				int nDVWCount = 0;
				nDVWCount = objSerializeInfo.GetInt32("BdCustomDVWCount" + 
					p_nInstIndex.ToString() +
																	p_nSetupIndex.ToString() +
																	p_nChanIndex.ToString());
				this.DVWList = new TimeRange[nDVWCount];
				for (int nIndex=0; nIndex<nDVWCount; nIndex++)
				{
					//DVWData - get
					this.DVWList[nIndex] =
						(TimeRange)objSerializeInfo.GetValue("BdCustomDVW" + 
						p_nInstIndex.ToString()+
						p_nSetupIndex.ToString() +
						p_nChanIndex.ToString() +
																(nIndex < 10 ? "" : "-") + nIndex.ToString(), typeof(TimeRange));
				}
			}
			catch
			{
			}
		}
		#endregion

		/// <summary>
		/// For disposing the object
		/// </summary>
		public void Dispose()
		{
			if (this.DVWList != null)
			{
				this.DVWList = null;
			}
		}
	}

	
}
