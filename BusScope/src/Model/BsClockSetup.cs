using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using Zalrotor.LogicAnalyzer.TpiNet;
using Zalrotor.LogicAnalyzer.Common;
using CommLib.Utils;
using CommLib.Model;

namespace BusScope.Model
{
  /// <summary> 
  /// <para>The Clock model class for holding Clock values of the instrument.
  /// </para>
  /// </summary>
  /// 
  public class BsClockSetup
  {
    /// 
    /// This is to store the intruments affiliated to this selecting List   
    /// It contains name of all the channels for the instrument
    /// 
    private  BsInstrument m_objInstrument = null;

    /// <summary>
    /// 
    /// local variable holding clock group/probe/name selection info
    /// </summary>
    private  Enums.ClockTypeSelection m_eClockSelection = 
                                        Enums.ClockTypeSelection.BY_PROBE;

    /// <summary>
    /// 
    /// This is the string representation of clock channel selected
    /// </summary>
   
    private string m_sClockChannel = "";

    /// <summary>
    /// 
    /// local variable holding clock edge selection info
    /// </summary>
    private Enums.ClockEdgeSelection m_eClockEdge =
                                       Enums.ClockEdgeSelection.RISING;

    /// <summary>
    /// 
    /// local variable holding Qual group/probe/name selection info
    /// </summary>
    private Enums.QualTypeSelection m_eQualSelection =
                                      Enums.QualTypeSelection.BY_PROBE;

    /// <summary>
    /// 
    /// This is the string representation of Qualifier channel selected
    /// </summary>
   
    private string m_sQualChannel = "";

    /// <summary>
    /// 
    /// local variable holding qual edge selection info
    /// </summary>
    private Enums.QualEdgeSelection m_eQualEdge =
      Enums.QualEdgeSelection.RISING;

    /// <summary>
    /// Records whether a qualifier is in use. The qualifier channel and edge are kept even when
    /// this is false.
    /// </summary>
    private bool m_bQualPresent = false;

    private int m_nClkPhysicalModuleSelected = 0;
    private int m_nQualPhysicalModuleSelected = 0;



    //! Setup info: Duplicate  clock Setup member from UI
    private Enums.ClockTypeSelection m_eDupClockSelection =
                                       Enums.ClockTypeSelection.BY_PROBE;

    private string m_sDupClockChannel = "";

    private Enums.ClockEdgeSelection m_eDupClockEdge =
                                      Enums.ClockEdgeSelection.RISING;

    private Enums.QualTypeSelection m_eDupQualSelection =
                                    Enums.QualTypeSelection.BY_PROBE;

    private string m_sDupQualChannel = "";

    private Enums.QualEdgeSelection m_eDupQualEdge =
                                    Enums.QualEdgeSelection.RISING;   

    private bool m_bDupQualPresent = false; 

    private int m_nDupClkPhysicalModuleSelected = 0;

    private int m_nDupQualPhysicalModuleSelected = 0;

    /// <summary>
    /// These are public instance fields, so callers may change them per object. The defaults set
    /// later read whatever value they hold at that moment.
    /// </summary>
    public string MASTER_DEFAULT_CLOCK_CH = "CK0()";
    public string SLAVE1_DEFAULT_CLOCK_CH = "SCK0()";
    public string SLAVE2_DEFAULT_CLOCK_CH = "S2CK0()";
    public string SLAVE3_DEFAULT_CLOCK_CH = "S3CK0()";
    public string SLAVE4_DEFAULT_CLOCK_CH = "S4CK0()";

    /// <summary>
    /// The qualifier defaults follow the same per-module naming as the clock defaults above.
    /// </summary>
    public string MASTER_DEFAULT_QUAL_CH = "CK3()";
    public string SLAVE1_DEFAULT_QUAL_CH = "SCK3()";
    public string SLAVE2_DEFAULT_QUAL_CH = "S2CK3()";
    public string SLAVE3_DEFAULT_QUAL_CH = "S3CK3()";
    public string SLAVE4_DEFAULT_QUAL_CH = "S4CK3()";

    /// <summary>
    ///
    /// Default construstor. 
    /// </summary>
    public BsClockSetup()
    {
    }

    /// <summary>
    /// 
    /// property list returning m_eClockSelection
    /// </summary>
    /// <param name="value"> enum for Clock selection </param>
    /// <returns> enum for Clock selection </returns>
    public Enums.ClockTypeSelection ClockSelection
    {
      get
      {
        return m_eClockSelection;
      }
      set
      {
        m_eClockSelection = value;
      }
    }

    /// <summary>
    /// 
    /// property list returning m_sClockChannel
    /// </summary>
    /// <param name="value"> string for Clock (if by probe or by name) 
    ///                           or integer in string (if by group)</param>
    /// <returns> string for Clock (if by probe or by name) 
    ///                          or integer in string (if by group) </returns>
    public string ClockChannelSelected
    {
      get
      {
        return m_sClockChannel;
      }
      set
      {
        m_sClockChannel = value;
      }
    }
  
    /// <summary>
    /// 
    /// property list returning m_eClockEdge
    /// </summary>
    /// <param name="value"> enum for Clock edge selection </param>
    /// <returns> enum for Clock edge selection </returns>
    public Enums.ClockEdgeSelection ClockEdge
    {
      get
      {
        return m_eClockEdge;
      }
      set
      {
        m_eClockEdge = value;
      }
    }

    /// <summary>
    /// 
    /// property list returning m_eQualSelection
    /// </summary>
    /// <param name="value"> enum for Qual selection </param>
    /// <returns> enum for Qual selection </returns>
    public Enums.QualTypeSelection QualSelection
    {
      get
      {
        return m_eQualSelection;
      }
      set
      {
        m_eQualSelection = value;
      }
    }

    /// <summary>
    /// 
    /// property list returning m_nClkPhysicalModuleSelected
    /// </summary>
    /// <param name="value"> index of the physical module selected for clock </param>
    /// <returns> index of the physical module selected for clock </returns>
    public int ClkPhysicalModuleSelected
    {
      get
      {
        return m_nClkPhysicalModuleSelected;
      }
      set
      {
        m_nClkPhysicalModuleSelected = value;
      }
    }

    public int QualPhysicalModuleSelected
    {
      get
      {
        return m_nQualPhysicalModuleSelected;
      }
      set
      {
        m_nQualPhysicalModuleSelected = value;
      }
    }

    /// <summary>
    /// 
    /// property list returning m_sQualChannel
    /// </summary>
    /// <param name="value"> string for Qual (if by probe or by name) 
    ///                           or integer in string (if by group)</param>
    /// <returns> string for Qual (if by probe or by name) 
    ///                          or integer in string (if by group) </returns>
    public string QualChannelSelected
    {
      get
      {
        return m_sQualChannel;
      }
      set
      {
        m_sQualChannel = value;
      }
    }
    
    /// <summary>
    /// 
    /// property list returning m_eQualEdge
    /// </summary>
    /// <param name="value"> enum for Qual edge selection </param>
    /// <returns> enum for Qual edge selection </returns>
    public Enums.QualEdgeSelection QualEdge
    {
      get
      {
        return m_eQualEdge;
      }
      set
      {
        m_eQualEdge = value;
      }
    }

    /// <summary>
    /// 
    /// property list returning m_bQualPresent
    /// </summary>
    /// <param name="value"> indicates whether Qual has bee selected </param>
    /// <returns> indicates whether Qual has bee selected </returns>
    public bool QualPresent
    {
      get
      {
        return m_bQualPresent;
      }
      set
      {
        m_bQualPresent = value;
      }
    }

    /// <summary>
    /// 
    /// property list to set Instrument
    /// </summary>
    /// <param name="value"> BsInstrument object containing Instrument to which
    ///                          BsClockSetup has to copied</param>
    public BsInstrument Instrument
    {
      set
      {
        m_objInstrument = value;
      }
    }

    /// <summary>
    /// 
    /// This method iniatilizes the Clock Setup to its default
    /// in the given Instrument.This need to be done whenever the Instrument
    /// in the BsInstruments list is referenced with a different BsInstrument
    /// object
    /// </summary>
    /// <param name="p_objInstrument">BsInstrument object for which the 
    ///                                   Clock Selection is initialized</param>
    public void Initialize(BsInstrument p_objInstrument)
    {
      m_objInstrument = p_objInstrument;
      
      m_eClockSelection = Enums.ClockTypeSelection.BY_PROBE;
      // The master default is written first and is kept when the instrument has one merged module,
      // or when no module of the 203X200 type is found.
      m_sClockChannel = MASTER_DEFAULT_CLOCK_CH;

      // overwrite the above default value according to module number and
      // what type of module it is.
      SetDefaultClockChannel();
      m_eClockEdge = Enums.ClockEdgeSelection.RISING;



      m_eQualSelection = Enums.QualTypeSelection.BY_PROBE;
      m_sQualChannel = MASTER_DEFAULT_QUAL_CH;
      SetDefaultQualChannel();
      m_eQualEdge = Enums.QualEdgeSelection.RISING;
      m_bQualPresent = false;
      m_nClkPhysicalModuleSelected = 0;
      m_nQualPhysicalModuleSelected = 0;
    }

    /// <summary>
    /// 
    /// This method does the cleanup of the Clock Setup List after it is
    /// not required. 
    /// </summary>
    /// 
    public void Dispose()
    {
      m_sClockChannel = null;
      m_sQualChannel = null;
      m_sDupClockChannel = null;
      m_sDupQualChannel = null;
    }

    /// <summary>
    /// 
    /// This is used to load existing clock stuff
    /// </summary>
    /// <param name="p_sInstrumentSetupIndex">instrument index string of 
    ///                                              setup</param>
    /// <param name="p_objInstrument"> corresponding instrument</param>
    /// <param name="p_objLoadInfo"> parameter to hold load information</param>
    public void LoadClockSetup(String p_sInstrumentSetupIndex,
                                    BsInstrument p_objInstrument, 
                                    SerializationInfo p_objLoadInfo)
    {
      uint l_nIndex = 0;
	    uint l_lEdgeIndex = 0;
      m_objInstrument = p_objInstrument;
      try
      { 
        // Stored as the enum's integer value. Values 0, 1 and 2 map to group, probe and name, and
        // any other value leaves the current selection unchanged. If the enum order is changed,
        // setups saved earlier load with a different meaning.
        l_nIndex = p_objLoadInfo.GetUInt32("BsClockSel" + p_sInstrumentSetupIndex);           
        if (l_nIndex == 0)
        {
          m_eClockSelection = Enums.ClockTypeSelection.BY_GROUP;
        }
        if (l_nIndex == 1)
        {
          m_eClockSelection = Enums.ClockTypeSelection.BY_PROBE;
        }
        if (l_nIndex == 2)
        {
          m_eClockSelection = Enums.ClockTypeSelection.BY_NAME;
        }
        // Only 0 and 1 are recognised. Any other value keeps the previous edge.
        l_lEdgeIndex = p_objLoadInfo.GetUInt32("BsClockEdge" + 
                                                  p_sInstrumentSetupIndex);
        if (l_lEdgeIndex == 0)
        {
          m_eClockEdge = Enums.ClockEdgeSelection.RISING;
        }          
        if (l_lEdgeIndex == 1)
        {
          m_eClockEdge = Enums.ClockEdgeSelection.FALLING;
        }
        l_nIndex = p_objLoadInfo.GetUInt32("BsQualSel" + p_sInstrumentSetupIndex);           
        if (l_nIndex == 0)
        {
          m_eQualSelection = Enums.QualTypeSelection.BY_GROUP;
        }
        if (l_nIndex == 1)
        {
          m_eQualSelection = Enums.QualTypeSelection.BY_PROBE;
        }
        if (l_nIndex == 2)
        {
          m_eQualSelection = Enums.QualTypeSelection.BY_NAME;
        }
        l_lEdgeIndex = p_objLoadInfo.GetUInt32("BsQualEdge" + 
                                                  p_sInstrumentSetupIndex);
        if (l_lEdgeIndex == 0)
        {
          m_eQualEdge = Enums.QualEdgeSelection.RISING;
        }          
        if (l_lEdgeIndex == 1)
        {
          m_eQualEdge = Enums.QualEdgeSelection.FALLING;
        }
        m_sClockChannel = p_objLoadInfo.GetString("BsClockChannel" +
                                                        p_sInstrumentSetupIndex);
        //if probe is not present and alternate probe name is present change 
        //yhe probe name to hardware name. 
        HelperFunctions.GetNewProbeName(ref m_sClockChannel) ;

        m_sQualChannel = p_objLoadInfo.GetString("BsQualChannel" +
                                                      p_sInstrumentSetupIndex);
        //if probe is not present and alternate probe name is present change 
        //yhe probe name to hardware name. 
        HelperFunctions.GetNewProbeName(ref m_sQualChannel) ;

        m_bQualPresent = p_objLoadInfo.GetBoolean("BsQualPresent" + 
                                                       p_sInstrumentSetupIndex);

        m_nClkPhysicalModuleSelected = p_objLoadInfo.GetInt32("BsClkModuleSelect" +
                                                                p_sInstrumentSetupIndex);
        m_nQualPhysicalModuleSelected = p_objLoadInfo.GetInt32("BsQualModuleSelect" +
                                                                    p_sInstrumentSetupIndex);
      }
      catch 
      {
        Trace.WriteLine("Exception in Load4Point() " +
                        "Bs4Point.cs");
      }
    }

    /// <summary>
    /// 
    /// This is used save the existing clock
    /// </summary>
    /// <param name="p_nInstIndex"> instrument index</param>
    /// <param name="p_nSetupIndex"> setup index of each instrument</param>
    /// <param name="p_objSaveInfo"> parameter to hold save information</param>
    public void SaveClockSetup(int p_nInstIndex, int p_nSetupIndex, 
                                  SerializationInfo p_objSaveInfo)
    {
      string l_sIndexString = p_nInstIndex.ToString() + "-" + 
                              p_nSetupIndex.ToString();
      // Saved as int but read back with GetUInt32. SerializationInfo converts between the two, so
      // any nonnegative enum value round-trips.
      p_objSaveInfo.AddValue("BsClockSel" + l_sIndexString, 
                             (int) m_eClockSelection);
      p_objSaveInfo.AddValue("BsClockChannel" + l_sIndexString, 
                                m_sClockChannel);
      p_objSaveInfo.AddValue("BsClockEdge" + l_sIndexString, 
                                (int) m_eClockEdge);


      p_objSaveInfo.AddValue("BsQualSel" + l_sIndexString, 
        (int)m_eQualSelection);
      p_objSaveInfo.AddValue("BsQualChannel" + l_sIndexString, 
                                m_sQualChannel);
      p_objSaveInfo.AddValue("BsQualEdge" + l_sIndexString, 
                                (int) m_eQualEdge);
      p_objSaveInfo.AddValue("BsQualPresent" + l_sIndexString, 
                                m_bQualPresent);
      p_objSaveInfo.AddValue("BsClkModuleSelect" + l_sIndexString,
                              m_nClkPhysicalModuleSelected);
      p_objSaveInfo.AddValue("BsQualModuleSelect" + l_sIndexString,
                              m_nQualPhysicalModuleSelected);
    }

    /// <summary>
    /// 
    /// This method is used to clear all the data.
    /// </summary>
    public void ClearData()
    {
      m_eClockSelection = Enums.ClockTypeSelection.BY_PROBE;
      m_sClockChannel = MASTER_DEFAULT_CLOCK_CH;
      SetDefaultClockChannel();
      m_eClockEdge = Enums.ClockEdgeSelection.RISING;


      m_eQualSelection = Enums.QualTypeSelection.BY_PROBE;
      int l_nIndex = 0;
      // The index found here is never used; the qualifier default is taken from the lines below.
      // This call still requires a non-null instrument.
      m_objInstrument.SortChannels.GetChannelIndexByHardwareName("CK0()",
                                                         ref l_nIndex);
      m_sQualChannel = MASTER_DEFAULT_QUAL_CH;
      SetDefaultQualChannel();
      m_eQualEdge = Enums.QualEdgeSelection.RISING;
      m_bQualPresent = false;
      m_nClkPhysicalModuleSelected = 0;
      m_nQualPhysicalModuleSelected = 0;
    }

    /// <summary>
    /// 
    /// This method is used to copy data from another Clock Setup object.
    /// </summary>
    /// <param name="p_objClockSetup"> Clock setup object to copy information 
    ///                                       from.</param>
    public void CopyFrom(BsClockSetup p_objClockSetup)
    {
      m_eClockSelection = p_objClockSetup.ClockSelection;
      m_sClockChannel = p_objClockSetup.ClockChannelSelected;
      m_eClockEdge = p_objClockSetup.ClockEdge;
      m_eQualSelection = p_objClockSetup.QualSelection;
      m_sQualChannel = p_objClockSetup.QualChannelSelected;
      m_eQualEdge = p_objClockSetup.QualEdge;
      m_bQualPresent = p_objClockSetup.QualPresent;
      m_nClkPhysicalModuleSelected = p_objClockSetup.ClkPhysicalModuleSelected;
      m_nQualPhysicalModuleSelected = p_objClockSetup.QualPhysicalModuleSelected;

    }
    /// <summary>
    /// 
    /// This method is to duplicate the Clock Setup Widget
    /// </summary>
    public void Duplicate()
    {
      m_sDupClockChannel = m_sClockChannel;
      m_eDupClockEdge = m_eClockEdge;
      m_eDupClockSelection = m_eClockSelection;

      m_sDupQualChannel = m_sQualChannel;
      m_eDupQualEdge = m_eQualEdge;
      m_eDupQualSelection = m_eQualSelection;
      m_bDupQualPresent = m_bQualPresent;
      m_nDupClkPhysicalModuleSelected = m_nClkPhysicalModuleSelected;
      m_nDupQualPhysicalModuleSelected = m_nQualPhysicalModuleSelected;
    }

    /// <summary>
    /// 
    /// This method is to rollback to old Clock Setup Widget
    /// </summary>
    public void RollBack()
    {
      m_sClockChannel = m_sDupClockChannel;
      m_eClockEdge = m_eDupClockEdge;
      m_eClockSelection = m_eDupClockSelection;

      m_sQualChannel = m_sDupQualChannel;
      m_eQualEdge = m_eDupQualEdge;
      m_eQualSelection = m_eDupQualSelection;
      m_bQualPresent = m_bDupQualPresent;
      m_nClkPhysicalModuleSelected = m_nDupClkPhysicalModuleSelected;
      m_nQualPhysicalModuleSelected = m_nDupQualPhysicalModuleSelected;
    }
    /// <summary>
    /// 
    /// This is to clear duplicate objects
    /// </summary>
    public void ClearDuplicate()
    {
      m_sDupClockChannel = "";
      m_eDupClockEdge = Enums.ClockEdgeSelection.RISING;
      m_eDupClockSelection = Enums.ClockTypeSelection.BY_PROBE;
      m_sDupQualChannel = "";
      m_eDupQualEdge = Enums.QualEdgeSelection.RISING;
      m_eDupQualSelection = Enums.QualTypeSelection.BY_PROBE;
      // Unlike the other backup fields, this one takes the current qualifier flag instead of a
      // fixed default.
      m_bDupQualPresent = m_bQualPresent;
      m_nDupClkPhysicalModuleSelected = 0;
      m_nDupQualPhysicalModuleSelected = 0;
    }

    /// <summary>
    /// Only applies when more than one module is merged. The first module of the 203X200 type, in
    /// PhysicalLAModules order, picks the default clock name.
    /// </summary>
    private void SetDefaultClockChannel()
    {
      string l_sModuleName = "";
      int l_nModuleCount = 0;
      string l_sClockString = "";

      // With one module or none the loop is skipped, and the caller's master default stays.
      l_nModuleCount = m_objInstrument.MergedModuleCount;
      if (l_nModuleCount > 1)
      {
        for (int i = 0; i < l_nModuleCount; i++)
        {
          l_sModuleName = ((IPhysicalModule)((ILAModule)m_objInstrument.DataSource).PhysicalLAModules[i]).ModelName;
          if (CmModuleManager.GetModuleType(l_sModuleName) == CommLib.Enums.ModuleType.BANJO)
          {
            GetDefaultClockForModuleRef(i, ref l_sClockString);
            m_sClockChannel = l_sClockString;
            return;
          }

        }
      }
    }

    /// <summary>
    /// Mirrors SetDefaultClockChannel, using the qualifier name table in place of the clock table.
    /// </summary>
    private void SetDefaultQualChannel()
    {
      string l_sModuleName = "";
      int l_nModuleCount = 0;
      string l_sQualString = "";


      l_nModuleCount = m_objInstrument.MergedModuleCount;
      if (l_nModuleCount > 1)
      {
        for (int i = 0; i < l_nModuleCount; i++)
        {
          l_sModuleName = ((IPhysicalModule)((ILAModule)m_objInstrument.DataSource).PhysicalLAModules[i]).ModelName;
          if (CmModuleManager.GetModuleType(l_sModuleName) == CommLib.Enums.ModuleType.BANJO)
          {
            GetDefaultQualForModuleRef(i, ref l_sQualString);
            m_sQualChannel = l_sQualString;
            return;
          }

        }
      }
    }

    /// <summary>
    /// Maps the module's position to a default clock name that depends on the merged count. For
    /// example, with 3 modules, index 0 gives S2CK0(), 1 gives CK0() and 2 gives SCK0(). A count
    /// outside 2 to 5 leaves the passed string unchanged.
    /// </summary>
    private void GetDefaultClockForModuleRef(int p_nModuleIndex, ref string p_sClockString)
    {
      switch (m_objInstrument.MergedModuleCount)
      {
        case 2:
          {
            if (p_nModuleIndex == 0)
            {
              p_sClockString = MASTER_DEFAULT_CLOCK_CH;
            }
            else
            {
              p_sClockString = SLAVE1_DEFAULT_CLOCK_CH;
            }
            break;
          }

        case 3:
          {
            if (p_nModuleIndex == 0)
            {
              p_sClockString = SLAVE2_DEFAULT_CLOCK_CH;
            }
            else if (p_nModuleIndex == 1)
            {
              p_sClockString = MASTER_DEFAULT_CLOCK_CH;
            }
            else
            {
              p_sClockString = SLAVE1_DEFAULT_CLOCK_CH;
            }
            break;
          }

        case 4:
          {
            if (p_nModuleIndex == 0)
            {
              p_sClockString = SLAVE2_DEFAULT_CLOCK_CH;
            }
            else if (p_nModuleIndex == 1)
            {
              p_sClockString = MASTER_DEFAULT_CLOCK_CH;
            }
            else if (p_nModuleIndex == 2)
            {
              p_sClockString = SLAVE1_DEFAULT_CLOCK_CH;
            }
            else 
            {
              p_sClockString = SLAVE3_DEFAULT_CLOCK_CH;
            }
            break;
          }

        case 5:
          {
            if (p_nModuleIndex == 0)
            {
              p_sClockString = SLAVE4_DEFAULT_CLOCK_CH;
            }
            else if (p_nModuleIndex == 1)
            {
              p_sClockString = SLAVE2_DEFAULT_CLOCK_CH;
            }
            else if (p_nModuleIndex == 2)
            {
              p_sClockString = MASTER_DEFAULT_CLOCK_CH;
            }
            else if (p_nModuleIndex == 3)
            {
              p_sClockString = SLAVE1_DEFAULT_CLOCK_CH;
            }
            else 
            {
              p_sClockString = SLAVE3_DEFAULT_CLOCK_CH;
            }
            break;
          }
      }
    }

    /// <summary>
    /// Same position table as GetDefaultClockForModuleRef, with the qualifier names. For example,
    /// with 4 modules, index 3 gives S3CK3(). Counts outside 2 to 5 leave the string unchanged.
    /// </summary>
    private void GetDefaultQualForModuleRef(int p_nModuleIndex, ref string p_sQualString)
    {
      switch (m_objInstrument.MergedModuleCount)
      {
        case 2:
          {
            if (p_nModuleIndex == 0)
            {
              p_sQualString = MASTER_DEFAULT_QUAL_CH;
            }
            else
            {
              p_sQualString = SLAVE1_DEFAULT_QUAL_CH;
            }
            break;
          }

        case 3:
          {
            if (p_nModuleIndex == 0)
            {
              p_sQualString = SLAVE2_DEFAULT_QUAL_CH;
            }
            else if (p_nModuleIndex == 1)
            {
              p_sQualString = MASTER_DEFAULT_QUAL_CH;
            }
            else
            {
              p_sQualString = SLAVE1_DEFAULT_QUAL_CH;
            }
            break;
          }

        case 4:
          {
            if (p_nModuleIndex == 0)
            {
              p_sQualString = SLAVE2_DEFAULT_QUAL_CH;
            }
            else if (p_nModuleIndex == 1)
            {
              p_sQualString = MASTER_DEFAULT_QUAL_CH;
            }
            else if (p_nModuleIndex == 2)
            {
              p_sQualString = SLAVE1_DEFAULT_QUAL_CH;
            }
            else
            {
              p_sQualString = SLAVE3_DEFAULT_QUAL_CH;
            }
            break;
          }

        case 5:
          {
            if (p_nModuleIndex == 0)
            {
              p_sQualString = SLAVE4_DEFAULT_QUAL_CH;
            }
            else if (p_nModuleIndex == 1)
            {
              p_sQualString = SLAVE2_DEFAULT_QUAL_CH;
            }
            else if (p_nModuleIndex == 2)
            {
              p_sQualString = MASTER_DEFAULT_QUAL_CH;
            }
            else if (p_nModuleIndex == 3)
            {
              p_sQualString = SLAVE1_DEFAULT_QUAL_CH;
            }
            else 
            {
              p_sQualString = SLAVE3_DEFAULT_QUAL_CH;
            }
            break;
          }
      }
    }

  }
}
