using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;
using CommLib.Utils;
using CommLib.Model;

namespace BusScope.Model
{
  /// <summary>
  /// 
  /// Class BsChannelSetup is to represents the Channel Selecting List          
  /// This class (in conjucture with BsChannelDialog and BsAnalysisChannels)
  /// takes care of Channel Filtering 
  /// 
  /// </summary>
       
  public class BsChannelSetup
  {
    /// <summary>
    /// One entry per instrument channel, indexed by the channel's position in the instrument; each
    /// entry carries the Analysis, Show and ShowToolTip flags for that channel.
    /// </summary>
    private BsChannelSelections[] m_aChannelList = null;

    /// <summary>
    /// Snapshot taken by Duplicate and restored by RollBack; it stays null until Duplicate runs.
    /// </summary>
    private BsChannelSelections[] m_aDupChannelList = null;

    /// <summary>
    /// Must equal the number of entries whose Analysis flag is set, because SaveChannelSetup sizes
    /// its saved array from this count and fills it by walking the flags.
    /// </summary>
    private int m_nAnalysisCount = 0;

    private int m_nDupAnalysisCount = 0;

    /// <summary>
    /// Must equal the number of entries whose Show flag is set, for the same reason as the analysis
    /// count.
    /// </summary>
    private int m_nShowCount = 0;

    private int m_nDupShowCount = 0;

    /// <summary>
    /// 
    /// This is to store the intruments affiliated to this selecting List   
    /// It contains name of all the channels for the instrument
    /// </summary>  
    private BsInstrument m_objInstrument = null;
    /// <summary>
    /// Set by GetIndex to the position of the last matching channel, or -1 when no hardware name
    /// matches.
    /// </summary>
    private int m_nUpdatedIndex = 0;


    /// <summary>
    ///
    /// Default constructor. 
    /// </summary>
    public BsChannelSetup()
    {
    }

    /// <summary>
    /// 
    /// This is to hide the given channel from the show list
    /// </summary>
    /// <param name="p_sHardwareName"> Hardware name of the non counter 
    ///                                      channel</param>
    public void HideChannel(String p_sHardwareName)
    {
      int l_Index = 0;
      SortedChannels l_objSortedChannels = null;

      // The sorted channel list maps a hardware name to the same index used by the selection
      // array, so the instrument must be set before this call.
      l_objSortedChannels = m_objInstrument.SortChannels;
      l_objSortedChannels.GetChannelIndexByHardwareName(p_sHardwareName, 
                                                        ref l_Index);
      m_aChannelList[l_Index].Show = false;
      m_aChannelList[l_Index].ShowToolTip = true;
      // The count is decremented even if the channel was already hidden, so it is only kept in
      // step with the flags when the caller hides a shown channel.
      m_nShowCount--;
    }

    
    /// <summary>
    /// 
    /// This method is used to check whether the channel can be shown to
    /// the user or not.
    /// </summary>
    /// <param name="p_iIChannelBit"> channel bit </param>
    /// <returns> bool </returns>
    public bool IsShowEnabled(IChannelBit p_iIChannelBit)
    {
      String l_sHardName = "";
      int l_Index = 0;
      // A null channel or an instrument that has not been set both read as not shown, so this
      // method can be called before Initialize.
      if (p_iIChannelBit == null) 
      {
        return false;
      }
      if (m_objInstrument == null)
      {
        return false;
      }
      l_sHardName = p_iIChannelBit.HardwareName;
      m_objInstrument.SortChannels.GetChannelIndexByHardwareName(l_sHardName,
      ref l_Index);
      // If the hardware name is not found, the index stays at 0 and the first channel's flag is
      // returned.
      if (m_aChannelList[l_Index].Show)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// 
    /// property list returning SelectionList
    /// </summary>
    /// <param name="value"> Bus Scope Channels selection array </param>
    /// <returns>Bus Scope Channels selection array </returns>
    public BsChannelSelections[] SelectionList
    {
      get
      {
        return m_aChannelList;
      }
      set
      {
        m_aChannelList = value;
      }
    }
    /// <summary>
    /// 
    /// property list returning m_nAnalysisCount
    /// </summary>
    /// <param name="value"> number of channels selcted for analysis </param>
    /// <returns> number of channels selcted for analysis </returns>
    public int AnalysisChannelsCount
    {
      get
      {
        return m_nAnalysisCount;
      }
      set
      {
        m_nAnalysisCount = value;
      }
    }

    /// <summary>
    /// 
    /// property list returning m_nShowCount
    /// </summary>
    /// <param name="value"> number of channels to show </param>
    /// <returns> number of channels to show </returns>
    public int ShowChannelsCount
    {
      get
      {
        return m_nShowCount;
      }
      set
      {
        m_nShowCount = value;
      }
    }

    /// <summary>
    /// 
    /// property list to set Instrument
    /// </summary>
    /// <param name="value"> BsInstrument object containing Instrument to which
    ///                          BsChannelSetup has to copied</param>
    public BsInstrument Instrument
    {
      set
      {
        m_objInstrument = value;
      }     
    }

    /// <summary>
    /// 
    /// This method iniatilizes the Channelist to number of channels present
    /// in the given Instrument.This need to be done whenever the Instrument
    /// in the BsInstruments list is referenced with a different BsInstrument
    /// object
    /// </summary>
    /// <param name="p_objInstrument">BsInstrument object for which the 
    ///                                   Channel Selection List is
    ///                                       constructed</param>
    public void Initialize(BsInstrument p_objInstrument)
    {
      m_objInstrument = p_objInstrument;
      // The array is created with default entries, so every channel starts with Analysis and Show
      // both false. This matches the counts being zeroed below.
      m_aChannelList = new BsChannelSelections[m_objInstrument.InstrumentChannels.Count];
      m_nAnalysisCount = 0;
      m_nShowCount = 0;
    }

    /// <summary>
    /// 
    /// This method does the cleanup of the Channel Setup List after it is
    /// not required. 
    /// </summary>
    public void Dispose()
    {
      m_aChannelList = null;
      m_aDupChannelList = null;
      m_objInstrument = null;
    }

    /// <summary>
    /// 
    /// This is used load the existing analysis and count
    /// </summary>
    /// <param name="p_sInstrumentSetupIndex"> index string of 
    ///                                              instrument configuration</param>
    /// <param name="p_objInstrument"> corresponding Instrument</param>
    /// <param name="p_objLoadInfo"> parameter to hold load information</param>
    public void LoadChannelSetup(String p_sInstrumentSetupIndex,
                                    BsInstrument p_objInstrument, 
                                    SerializationInfo p_objLoadInfo)
    {
      int l_nAnalyzedIndex = 0; 
      int[] l_aiChannelIndex = null;
      int[] l_aiShowIndex = null;
      int l_nDisplayIndex = 0;
      try
      {
        m_objInstrument = p_objInstrument;
        // Keys carry the setup index string, so several instrument setups can share one
        // SerializationInfo. SaveChannelSetup builds that string as "instrument-setup", for
        // example "2-0".
        m_nAnalysisCount = 
          p_objLoadInfo.GetInt32("BsAnalysisCnt" + p_sInstrumentSetupIndex);
        m_nShowCount = 
          p_objLoadInfo.GetInt32("BsShowCnt" + p_sInstrumentSetupIndex);

        // The array is sized from the instrument and not from the saved data. A saved channel
        // index at or beyond the current channel count throws, and the catch below clears the
        // selections and both counts.
        m_aChannelList = new BsChannelSelections[p_objInstrument.
                                                  InstrumentChannels.Count];
      
        l_aiChannelIndex = new int[m_nAnalysisCount];
        l_aiShowIndex = new int[m_nShowCount];
        // SaveChannelSetup writes the index array only when the count is nonzero, so the array key
        // is read only in that case. Reading it when the count is zero would throw on a missing
        // key.
        if (m_nAnalysisCount != 0)
        {
          l_aiChannelIndex = (int[]) p_objLoadInfo.GetValue("BsAnalyzedChannels" 
                                                          + p_sInstrumentSetupIndex,
                                                              typeof(int[]));
          for (int l_nIndex=0; l_nIndex < m_nAnalysisCount; l_nIndex++)
          {
            l_nAnalyzedIndex = l_aiChannelIndex[l_nIndex];
            // Assignment through the array index updates the element in place.
            m_aChannelList[l_nAnalyzedIndex].Analysis = true;
          }
        }
        l_aiChannelIndex = null;
        l_aiShowIndex = null;
        if (m_nShowCount != 0)
        {
          l_aiShowIndex = (int[])p_objLoadInfo.GetValue("BsShownChannels" + 
                                                           p_sInstrumentSetupIndex,
                                                           typeof(int[]));
          for (int l_nIndex = 0; l_nIndex < m_nShowCount; l_nIndex++)
          {
            l_nDisplayIndex = l_aiShowIndex[l_nIndex];
            m_aChannelList[l_nDisplayIndex].Show = true;
          }
        }
      }
      catch 
      {
        Trace.WriteLine("Exception in LoadChannelSetup() " +
                        "BsChannelSetup.cs");
        m_nAnalysisCount = 0;
        m_nShowCount = 0;
        if (m_objInstrument != null)
        {
          m_aChannelList = new BsChannelSelections[m_objInstrument.InstrumentChannels.Count];
        }
      }
    }

    /// <summary>
    /// 
    /// This is used save the existing analysis and count
    /// </summary>
    /// <param name="p_nInstIndex"> instrument index</param>
    /// <param name="p_nSetupIndex"> setup index of each instrument</param>
    /// <param name="p_objSaveInfo"> parameter to hold save information</param>
    public void SaveChannelSetup(int p_nInstIndex, int p_nSetupIndex, 
                                    SerializationInfo p_objSaveInfo)
    {
      // The key suffix must match the p_sInstrumentSetupIndex string that LoadChannelSetup is
      // later given.
      string l_sIndexString = p_nInstIndex.ToString() + "-" + p_nSetupIndex.ToString();
      uint l_lAnalysisIndex = 0;
      uint l_lShownIndex = 0;

      p_objSaveInfo.AddValue("BsAnalysisCnt" + l_sIndexString, 
                                m_nAnalysisCount);
      p_objSaveInfo.AddValue("BsShowCnt" + l_sIndexString, 
                                m_nShowCount);

      // An empty channel list still records both counts, so a later load reads zero and skips the
      // index arrays.
      if (m_aChannelList.Length == 0)
      {
        return;
      }
      int[] l_nAnalyzedChan = null;
      int[] l_nShownChan = null;
      // Each array is sized from its stored count. If more flags are set than the count says, the
      // fill loop below overruns the array.
      l_nAnalyzedChan = new int[m_nAnalysisCount];
      l_nShownChan = new int[m_nShowCount];
      // Indices are written in ascending channel order, which is the order LoadChannelSetup
      // replays them in.
      for (int l_nIndex = 0; 
            l_nIndex < m_objInstrument.InstrumentChannels.Count; 
              l_nIndex++)
      {
        if (m_aChannelList[l_nIndex].Analysis)
        {
          l_nAnalyzedChan[l_lAnalysisIndex] = l_nIndex;
          l_lAnalysisIndex++;
        }
        if (m_aChannelList[l_nIndex].Show)
        {
          l_nShownChan[l_lShownIndex] = l_nIndex;
          l_lShownIndex++;
        }
      }

      // An empty array is left out, and the load side relies on the count being zero to skip
      // reading it.
      if (l_nAnalyzedChan.Length != 0)
      {
        p_objSaveInfo.AddValue("BsAnalyzedChannels" + l_sIndexString, 
                                l_nAnalyzedChan);
      }
      if (l_nShownChan.Length != 0)
      {
        p_objSaveInfo.AddValue("BsShownChannels" + l_sIndexString, 
                                l_nShownChan);
      }
    }
  
    /// <summary>
    /// 
    /// This method is used to clear all the data.
    /// </summary>
    public void ClearData()
    {
      m_aChannelList = new BsChannelSelections[m_objInstrument.
                                                 InstrumentChannels.Count];
      m_nAnalysisCount = 0;
      m_nShowCount = 0;
    }

    /// <summary>
    /// 
    /// This method is used to copy data from another Channel Setup object.
    /// </summary>
    /// <param name="p_objBsChannelSetup"> Bs channel setup object to copy 
    ///                                       information from.</param>
    public void CopyFrom(BsChannelSetup p_objBsChannelSetup)
    {
      m_aChannelList = new BsChannelSelections[p_objBsChannelSetup.
                                               SelectionList.Length];
      // Array.CopyTo copies the elements into a new array, so this object's array can be changed
      // without touching the source's array.
      p_objBsChannelSetup.SelectionList.CopyTo(m_aChannelList, 0);
      // Tooltip flags describe the source's own analysis state, so they are reset on the copy.
      ClearToolTip();
      m_nAnalysisCount = p_objBsChannelSetup.AnalysisChannelsCount;
      m_nShowCount = p_objBsChannelSetup.ShowChannelsCount;
    }

    /// <summary>
    /// 
    /// This method is used to clear tooltip of non merged modules.
    /// </summary>
    public void ClearToolTip()
    {
      for (int l_nIndex = 0, 
                 l_nSize = m_aChannelList.Length; 
               l_nIndex < l_nSize; 
               l_nIndex++)
      {
        // Setting a field through the array index changes the stored element.
        m_aChannelList[l_nIndex].ShowToolTip = false;
      }
    }

    /// <summary>
    /// 
    /// This method is used to update the tooltip for each channel depending
    /// on where they are connected on the DUT.
    /// </summary>
    /// <param name="p_aAnalyzedChannels"> channels to be analyzed </param>
    public void UpdateToolTip(IChannelBit[] p_aAnalyzedChannels)
    {
      int l_nVirtualIndex = 0;
      int l_nIndex = 0;
      if (p_aAnalyzedChannels == null)
      {
        return;
      }

      for (l_nIndex = 0; l_nIndex < m_aChannelList.Length; l_nIndex++)
      {
        // Tooltips are reset first, so only the channels in the argument end up flagged.
        m_aChannelList[l_nIndex].ShowToolTip = false;
        if (!m_aChannelList[l_nIndex].Analysis)
        {
          // Channels that are not analyzed are also hidden. ShowChannelsCount is reduced for
          // each one that was shown, so it keeps matching the flags.
          if (m_aChannelList[l_nIndex].Show)
          {
            m_nShowCount--;
          }
          m_aChannelList[l_nIndex].Show = false;
        }
      }
      for (l_nIndex = 0; l_nIndex < p_aAnalyzedChannels.Length; l_nIndex++)
      {
        // A hardware name that is not found leaves the index from the previous pass, or 0 on the
        // first pass.
        m_objInstrument.SortChannels.GetChannelIndexByHardwareName(p_aAnalyzedChannels[l_nIndex].
                                                                   HardwareName, 
                                                                   ref l_nVirtualIndex);
        m_aChannelList[l_nVirtualIndex].ShowToolTip = true;
      }
    }

    /// <summary>
    /// 
    /// This method is used to get index of the channels used depending on
    /// where they are connected on the DUT.
    /// </summary>
    /// <param name="l_sProbeName"> probe to be analyzed </param>
    public void GetIndex(string l_sProbeName)
    {
      string l_sHardwareName = null;
      int l_nChannels = 0;
      int l_nIndex = 0;
      m_nUpdatedIndex = -1;
      
      l_nChannels = m_objInstrument.InstrumentChannels.Count;
      for (l_nIndex = 0; l_nIndex < l_nChannels; l_nIndex ++)
      {
        l_sHardwareName = ((IChannelBit)m_objInstrument.InstrumentChannels[l_nIndex]).HardwareName;
        // The loop does not stop on a match, so a duplicated hardware name resolves to its last
        // occurrence.
        if (l_sProbeName == l_sHardwareName)
        {
          m_nUpdatedIndex = l_nIndex;
        }
      }
    }

    /// <summary>
    /// 
    /// This method is to duplicate to selected channel selections
    /// </summary>
    public void Duplicate()
    {
      // Duplicate must run before RollBack, or RollBack dereferences a null snapshot.
      m_aDupChannelList = new BsChannelSelections[m_aChannelList.Length];
      m_aChannelList.CopyTo(m_aDupChannelList, 0);
      m_nDupAnalysisCount = m_nAnalysisCount;
      m_nDupShowCount = m_nShowCount;
    }

    /// <summary>
    /// 
    /// This method is to rollback to old channel selections
    /// </summary>
    public void RollBack()
    {
      // The snapshot is copied into the existing array, so the channel count must not have grown
      // since Duplicate was called.
      m_aDupChannelList.CopyTo(m_aChannelList, 0);
      // The snapshot is single use: a second RollBack without a new Duplicate fails.
      m_aDupChannelList = null;
      m_nAnalysisCount = m_nDupAnalysisCount;
      m_nShowCount = m_nDupShowCount;
    }

    /// <summary>
    /// 
    /// This is to clear duplicate objects
    /// </summary>
    public void ClearDuplicate()
    {
      m_aDupChannelList = null;
      m_nDupAnalysisCount = 0;
      m_nDupShowCount = 0;
    }
  }
}
