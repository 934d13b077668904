/*
 * Keeps two sorted indexes over an instrument's channel bits: one keyed by user name, one by
 * hardware name, both ordered by a shared CompareString comparer. Initialize fills both from the
 * instrument's channel grouping and hooks each bit's NameChanged event. A rename rebuilds only the
 * user-name index and then tells the instrument its user channel list changed. Lookups translate
 * between names, positions in either index and channel objects, bridging the two indexes through a
 * channel's hardware name. Most methods return ErrorCode.OK, or -1 when an exception was caught,
 * and hand results back through ref parameters.
 */
namespace CommLib.Utils
{
	using System;
	using System.Collections;
	using CommLib.Enums;
	using CommLib.Model;
    using Zalrotor.LogicAnalyzer.Common;

	/// <summary>
	/// Summary description for SortedChannels.
	/// </summary>
    public class SortedChannels
    {
        // Sorted Channel arraies 
        SortedList m_asUserNameSorted = null;
        /// <summary>
        /// Keyed by HardwareName, while the list above is keyed by Name; because each list skips
        /// empty and repeated keys on its own, a channel can be present in one list and absent from
        /// the other.
        /// </summary>
        SortedList m_asHardwareNameSorted = null;

 		/// <summary>
 		/// Set by Initialize and read again by ChannelNameChanged and ClearAll to reach the same
 		/// channel grouping.
 		/// </summary>
 		private CmInstrument m_objInstrument;

        public SortedChannels()
        {
            // One comparer instance orders both lists, so key order and key equality follow
            // CompareString rather than the default comparer.
            CompareString objCompareString = new CompareString();
            // Runs before the lists exist and with no instrument set, so here it does nothing; the
            // lists are created just after.
            ClearAll();
            m_asUserNameSorted = new SortedList(objCompareString);
            m_asHardwareNameSorted = new SortedList(objCompareString);
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Returns OK without touching the lists when the instrument is null; any exception, such
        /// as ModuleInterface not being an IStandardDataSource, stops the loop and yields -1,
        /// leaving whatever channels were already added.
        /// </summary>
        public long Initialize(CmInstrument p_objInstrument)
        {
            long nResult = (long)ErrorCode.OK;
            int nCount = 0;
            ArrayList objChannelList = null;
			IChannelGrouping objChannelGrouping = null;

            try 
            {
                m_objInstrument = p_objInstrument;
                if (m_objInstrument != null)
                {
                    objChannelGrouping = ((IStandardDataSource)m_objInstrument.ModuleInterface).GetChannelGroupingObject();
					objChannelList = objChannelGrouping.Bits;
					nCount = objChannelList.Count;

					for (int i = 0; i < nCount; i++)
                    {
                        IChannelBit objChannelBit = (IChannelBit)objChannelList[i];

                        // Each call adds another handler, so calling Initialize twice on the same
                        // instrument makes one rename run ChannelNameChanged twice.
                        objChannelBit.NameChanged += new ObjectEventHandler( ChannelNameChanged );

						// Empty names are not indexed and the first channel with a given name
						// wins; a later channel with the same name stays reachable only through
						// its hardware name.
						if ("" != objChannelBit.Name && !m_asUserNameSorted.ContainsKey( objChannelBit.Name ) )
						{
							m_asUserNameSorted.Add( objChannelBit.Name, objChannelBit ); 
						}

						if ("" != objChannelBit.HardwareName && !m_asHardwareNameSorted.ContainsKey( objChannelBit.HardwareName ) )
						{
							m_asHardwareNameSorted.Add( objChannelBit.HardwareName, objChannelBit ); 
						}
					}
                }

            }
            catch 
            {
                nResult = -1;
            }

            return( nResult );
        }

        public long SubscribeNameChanged( int p_nIndex )
        {
            long nResult = (long)ErrorCode.OK;

            return( nResult );
        }

        /// <summary>
        /// Rebuilds the user-name list from scratch from the current channel grouping, because the
        /// renamed channel's old key is still in the list and the event does not give its previous
        /// name. The hardware-name list is left as it is.
        /// </summary>
        private void ChannelNameChanged(object sender, ObjectEventArgs e)
        {
            IChannelBit objChannelBit = null;
            int nCount = 0;
            ArrayList objChannelList = null;

            if( null != m_asUserNameSorted )
            {
                // Cleared first so the old key of the renamed channel does not survive the
                // rebuild.
                m_asUserNameSorted.Clear();
            }
            
            try
            {
                objChannelList = ((IStandardDataSource)m_objInstrument.ModuleInterface).GetChannelGroupingObject().Bits;
				if (m_objInstrument != null)
				{
                    nCount = objChannelList.Count;

					for (int i = 0; i < nCount; i++)
					{
						objChannelBit = (IChannelBit)objChannelList[i];

						if ("" != objChannelBit.Name && !m_asUserNameSorted.ContainsKey( objChannelBit.Name ) )
						{
							m_asUserNameSorted.Add( objChannelBit.Name, objChannelBit ); 
						}
					}
				}
            }
            catch 
            {
            }

            // Called even when the rebuild hit an exception, so listeners may see a partly filled
            // user-name list.
            m_objInstrument.UserChannelListUpdated();
        }

        /// <summary>
        /// Returns -1 for a null channel and OK otherwise, even when both names were empty or
        /// already present and nothing was added.
        /// </summary>
        private long AddChannel(IChannelBit p_objChannelBit)
        {
            long nResult = -1;

            try
            {
                if (null != p_objChannelBit)
                {
			    	if ("" != p_objChannelBit.Name && !m_asUserNameSorted.ContainsKey( p_objChannelBit.Name ) )
				    {
					    m_asUserNameSorted.Add( p_objChannelBit.Name, p_objChannelBit ); 
				    }

    				if ("" != p_objChannelBit.HardwareName && !m_asHardwareNameSorted.ContainsKey( p_objChannelBit.HardwareName ) )
	    			{
					    m_asHardwareNameSorted.Add( p_objChannelBit.HardwareName, p_objChannelBit ); 
				    }

                    nResult = (long)ErrorCode.OK;
                }
            }
            catch
            {
                nResult = -1;
            }
            return( nResult );
        }

        /// <summary>
        /// Counts indexed user names, which can be fewer than the instrument's channels because
        /// empty and duplicate names are skipped.
        /// </summary>
        public long GetChannelsCount_UserName()
        {
            return( m_asUserNameSorted.Count );
        }

        public long GetChannelsCount_HardwareName()
        {
            return( m_asHardwareNameSorted.Count );
        }

        /// <summary>
        /// An out-of-range index is not an error: it returns OK with both strings set to empty, so
        /// callers must check the strings rather than the result.
        /// </summary>
        public long GetChannelNamesByUserNameIndex( int p_nIndex, ref string p_sUserName, ref string p_sHWName )
        {
            long nResult = (long)ErrorCode.OK;
            IChannelBit objChannelBit = null;

            try
            {
                p_sUserName = "";
                p_sHWName = "";
                if( p_nIndex >= 0 && p_nIndex < m_asUserNameSorted.Count )
                {
                    objChannelBit = (IChannelBit)m_asUserNameSorted.GetByIndex(p_nIndex);

				    p_sUserName = objChannelBit.Name;
                    p_sHWName = objChannelBit.HardwareName;
                }
            }
            catch
            {
                nResult = -1;
            }

            return( nResult );
        }

        /// <summary>
        /// Same contract as the user-name version, but the index is a position in the hardware-name
        /// order; for example, index 0 gives the channel whose hardware name sorts first.
        /// </summary>
        public long GetChannelNamesByHWNameIndex( int p_nIndex, ref string p_sUserName, ref string p_sHWName )
        {
            long nResult = (long)ErrorCode.OK;
            IChannelBit objChannelBit = null;

            try
            {
                p_sUserName = "";
                p_sHWName = "";

                if( p_nIndex >= 0 && p_nIndex < m_asHardwareNameSorted.Count )
                {
                    objChannelBit = (IChannelBit)m_asHardwareNameSorted.GetByIndex(p_nIndex);

				    p_sUserName = objChannelBit.Name;
                    p_sHWName = objChannelBit.HardwareName;
                }
            }
            catch
            {
                nResult = -1;
            }

            return( nResult );
        }

        /// <summary>
        /// A name that is not present leaves the channel null and still returns OK; a null name
        /// makes IndexOfKey throw, which gives -1.
        /// </summary>
        public long GetChannelByHardwareName( string p_sHWName, ref IChannelBit p_objChannelBit )
        {
            long nResult = (long)ErrorCode.OK;
            int nIndex = -1;

            try
            {
                p_objChannelBit = null;
                nIndex = m_asHardwareNameSorted.IndexOfKey( p_sHWName );
                if( nIndex >= 0 && nIndex < m_asHardwareNameSorted.Count )
                {
                    p_objChannelBit = (IChannelBit)m_asHardwareNameSorted.GetByIndex(nIndex);
                }
            }
            catch
            {
                nResult = -1;
            }

            return( nResult );
        }

		/// <summary>
		/// The index is -1 when the name is absent, with the result still OK, so the index alone
		/// tells whether it was found.
		/// </summary>
		public long GetChannelIndexByHardwareName( string p_sHWName, ref int p_nIndex )
		{
			long nResult = (long)ErrorCode.OK;

			try
			{
				p_nIndex = -1;
				p_nIndex = m_asHardwareNameSorted.IndexOfKey( p_sHWName );
			}
			catch
			{
				nResult = -1;
			}

			return( nResult );
		}

        /// <summary>
        /// Returns null for any index outside 0 to Count - 1 rather than failing.
        /// </summary>
        public long GetChannelByHardwareNameIndex( int p_nIndex, ref IChannelBit p_objChannelBit )
        {
            long nResult = (long)ErrorCode.OK;

            try
            {
                p_objChannelBit = null;
                if( p_nIndex >= 0 && p_nIndex < m_asHardwareNameSorted.Count )
                {
                    p_objChannelBit = (IChannelBit)m_asHardwareNameSorted.GetByIndex(p_nIndex);
                }
            }
            catch
            {
                nResult = -1;
            }

            return( nResult );
        }

        /// <summary>
        /// The ref index is reused: it first holds the user-name position, then is overwritten with
        /// the hardware-name position. If the user name is missing it stays -1; for example, a user
        /// name at user position 0 whose hardware name sorts fourth yields 3.
        /// </summary>
        public long GetHWNameChannelIndexByUserName( string p_sName, ref int p_nIndex )
        {
            long nResult = (long)ErrorCode.OK;
            IChannelBit objChannelBit = null;

            try
            {
                p_nIndex = -1;
                p_nIndex = m_asUserNameSorted.IndexOfKey( p_sName );
                if( p_nIndex >= 0 && p_nIndex < m_asUserNameSorted.Count )
                {
                    objChannelBit = (IChannelBit)m_asUserNameSorted.GetByIndex(p_nIndex);
                    if( null != objChannelBit )
	                {
						p_nIndex = m_asHardwareNameSorted.IndexOfKey( objChannelBit.HardwareName );
					}
                }
            }
            catch
            {
                nResult = -1;
            }

            return( nResult );
        }

		/// <summary>
		/// Like GetChannelByHardwareName, but searching the user-name list.
		/// </summary>
		public long GetChannelByUserName( string p_sName, ref IChannelBit p_objChannelBit )
		{
			long nResult = (long)ErrorCode.OK;
			int nIndex = -1;

			try
			{
				p_objChannelBit = null;
				nIndex = m_asUserNameSorted.IndexOfKey( p_sName );
				if( nIndex >= 0 && nIndex < m_asUserNameSorted.Count )
				{
					p_objChannelBit = (IChannelBit)m_asUserNameSorted.GetByIndex(nIndex);
				}
			}
			catch
			{
				nResult = -1;
			}

			return( nResult );
		}

		/// <summary>
		/// Gives the channel's position in the user-name order, or -1 if absent.
		/// </summary>
		public long GetChannelIndexByUserName( string p_sUserName, ref int p_nIndex )
		{
			long nResult = (long)ErrorCode.OK;

			try
			{
				p_nIndex = -1;
				p_nIndex = m_asUserNameSorted.IndexOfKey( p_sUserName );
			}
			catch
			{
				nResult = -1;
			}
			return( nResult );
		}

		/// <summary>
		/// Returns null for any index outside 0 to Count - 1 rather than failing.
		/// </summary>
		public long GetChannelByUserNameIndex( int p_nIndex, ref IChannelBit p_objChannelBit )
        {
            long nResult = (long)ErrorCode.OK;

            try
            {
                p_objChannelBit = null;
                if( p_nIndex >= 0 && p_nIndex < m_asUserNameSorted.Count )
                {
                    p_objChannelBit = (IChannelBit)m_asUserNameSorted.GetByIndex(p_nIndex);
                }
            }
            catch
            {
                nResult = -1;
            }

            return( nResult );
        }
			

		/// <summary>
		/// Maps a position in the user-name order to the same channel's position in the
		/// hardware-name order, giving -1 if the index is out of range or the hardware name was not
		/// indexed, such as when it was empty.
		/// </summary>
		public long GetHWNameChannelIndexByUserNameIndex( int p_nUserNameIndex, ref int p_nHWNameIndex )
		{
			long nResult = (long)ErrorCode.OK;
			IChannelBit objChannelBit = null;
			string sHardwareName = "";

			try
			{
				p_nHWNameIndex = -1;
				if( p_nUserNameIndex >= 0 && p_nUserNameIndex < m_asUserNameSorted.Count )
				{
					objChannelBit = (IChannelBit)m_asUserNameSorted.GetByIndex(p_nUserNameIndex);
					if( null != objChannelBit )
					{
						sHardwareName = objChannelBit.HardwareName;
						p_nHWNameIndex = m_asHardwareNameSorted.IndexOfKey( sHardwareName );
					}
				}
			}
			catch
			{
				nResult = -1;
			}

			return( nResult );
		}

        /// <summary>
        /// Copies the channels into a new ArrayList in hardware-name order, so callers can change
        /// that list without disturbing the index; the channel objects themselves are the same ones
        /// the index holds.
        /// </summary>
        public ArrayList GetHardwareNameList()
        {
            IList tempArray = m_asHardwareNameSorted.GetValueList();
            ArrayList objChannelList = new ArrayList();
            for (int i = 0; i < tempArray.Count; i++)
            {
                objChannelList.Add(tempArray[i]);
            }
            return objChannelList;
        }

        /// <summary>
        /// Same copy as above, in user-name order.
        /// </summary>
        public ArrayList GetUserNameList()
        {
            IList tempArray = m_asUserNameSorted.GetValueList();
            ArrayList objChannelList = new ArrayList();
            for (int i = 0; i < tempArray.Count; i++)
            {
                objChannelList.Add(tempArray[i]);
            }
            return objChannelList;
        }

        /// <summary>
        /// Detaches ChannelNameChanged from every bit of the current instrument, then empties both
        /// lists and sets them to null. Removing a newly built delegate works because delegates
        /// compare equal by target and method. Exceptions are swallowed.
        /// </summary>
        public void ClearAll()
        {
			ArrayList objChannelList = null;
			try{
                if (m_objInstrument != null)
                {
                    IChannelGrouping objChannelGrouping = ((IStandardDataSource)m_objInstrument.ModuleInterface).GetChannelGroupingObject();
                    objChannelList = objChannelGrouping.Bits;
                    int nCount = objChannelList.Count;

                    for (int i = 0; i < nCount; i++)
                    {
                        IChannelBit objChannelBit = (IChannelBit)objChannelList[i];

                        objChannelBit.NameChanged -= new ObjectEventHandler(ChannelNameChanged);
                    }
                }

                if (m_asUserNameSorted != null)
                {
                    m_asUserNameSorted.Clear();
                    m_asUserNameSorted = null;
                }

                if (m_asHardwareNameSorted != null)
                {
                    m_asHardwareNameSorted.Clear();
                    m_asHardwareNameSorted = null;
                }
			}catch{
			}
        }

    }
}
