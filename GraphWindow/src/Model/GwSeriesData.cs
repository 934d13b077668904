  /*
   * Holds one graph series' title, its x and y data ranges, a second pair of logical ranges and
   * integer axis offsets, all as plain get/set properties over private fields. Initialize sets the
   * title and zeroes the data ranges and offsets. Copy and IsDifferent work from another instance.
   * SaveSeriesDataPage and LoadSeriesDataPage write and read the same values in a
   * SerializationInfo under keys suffixed with the series index, so several series can share one
   * store. ClearAll, which Dispose calls, drops only the title.
   */
  using System.Text;
  using System.Runtime.Serialization;
  namespace GraphWindow.Model
  {
    public class GwSeriesData
    {
      #region Member Variables

      //Series Title
      private string m_strSeriesTitleName;
      
      //x-axis Values
      private double m_ulXaxisMinDataRange;
      private double m_ulXaxisMaxDataRange;

      //y-axis Values
      private double m_ulYaxisMinDataRange;
      private double m_ulYaxisMaxDataRange;

      //Logical Values
      private double m_lXaxisLogicalMinDataRange;
      private double m_lXaxisLogicalMaxDataRange;

      private double m_lYaxisLogicalMinDataRange;
      private double m_lYaxisLogicalMaxDataRange;

      //x-axis Offset Values
      private int m_strXaxisOffset;
      private int m_strYaxisOffset;

      #endregion

      #region Constructor and destructor
      public GwSeriesData()
      {
      }

      #endregion

      #region Property

      public string SeriesTitle
      {
        get
        {
          return m_strSeriesTitleName;
        }
        set
        {
          m_strSeriesTitleName = value;
        }
      }

      public double XaxisMinDataRange
      {
        get
        {
          return m_ulXaxisMinDataRange;
        }
        set
        {
          m_ulXaxisMinDataRange = value;
        }
      }

      public double XaxisMaxDataRange
      {
        get
        {
          return m_ulXaxisMaxDataRange;
        }
        set
        {
          m_ulXaxisMaxDataRange = value;
        }
      }

      public double YaxisMinDataRange
      {
        get
        {
          return m_ulYaxisMinDataRange;
        }
        set
        {
          m_ulYaxisMinDataRange = value;
        }
      }

      public double YaxisMaxDataRange
      {
        get
        {
          return m_ulYaxisMaxDataRange;
        }
        set
        {
          m_ulYaxisMaxDataRange = value;
        }
      }

      public double XaxisLogicalMinDataRange
      {
        get
        {
          return m_lXaxisLogicalMinDataRange;
        }
        set
        {
          m_lXaxisLogicalMinDataRange = value;
        }
      }

      public double XaxisLogicalMaxDataRange
      {
        get
        {
          return m_lXaxisLogicalMaxDataRange;
        }
        set
        {
          m_lXaxisLogicalMaxDataRange = value;
        }
      }

      public double YaxisLogicalMinDataRange
      {
        get
        {
          return m_lYaxisLogicalMinDataRange;
        }
        set
        {
          m_lYaxisLogicalMinDataRange = value;
        }
      }

      public double YaxisLogicalMaxDataRange
      {
        get
        {
          return m_lYaxisLogicalMaxDataRange;
        }
        set
        {
          m_lYaxisLogicalMaxDataRange = value;
        }
      }

      public int XaxisOffsetValue
      {
        get
        {
          return m_strXaxisOffset;
        }
        set
        {
          m_strXaxisOffset = value;
        }
      }

      public int YaxisOffsetValue
      {
        get
        {
          return m_strYaxisOffset;
        }
        set
        {
          m_strYaxisOffset = value;
        }
      }

      #endregion

      /// <summary>
      /// Sets the title from the argument, which may be null, and zeroes both data ranges and both
      /// offsets. The logical ranges keep whatever they held. The method always returns 0.
      /// </summary>
      public long Initialize(string p_strSeriesTitle)
      {
        m_strSeriesTitleName = p_strSeriesTitle;

        m_ulXaxisMinDataRange = 0;
        m_ulXaxisMaxDataRange = 0;

        m_ulYaxisMinDataRange = 0;
        m_ulYaxisMaxDataRange = 0;

        m_strXaxisOffset = 0;
        m_strYaxisOffset = 0;
        

        return 0;
      }

      /// <summary>
      /// Copies the title, both data ranges and both offsets through the properties. A null
      /// argument throws NullReferenceException on the first read.
      /// </summary>
      public void Copy(ref GwSeriesData p_objSeriesData)
      {
        this.SeriesTitle = p_objSeriesData.SeriesTitle;
        this.XaxisMaxDataRange = p_objSeriesData.XaxisMaxDataRange;
        this.XaxisMinDataRange = p_objSeriesData.XaxisMinDataRange;
        this.XaxisOffsetValue = p_objSeriesData.XaxisOffsetValue;
        this.YaxisMaxDataRange = p_objSeriesData.YaxisMaxDataRange;
        this.YaxisMinDataRange = p_objSeriesData.YaxisMinDataRange;
        this.YaxisOffsetValue = p_objSeriesData.YaxisOffsetValue;
      }

      #region Save and Load the property values in project file (.xml file)
      /// <summary>
      /// Writes seven values under keys made of a name plus the index; for example, index 2 gives
      /// SeriesTitle2 and XaxisMaxDataRange2. Reusing an index for a second series in the same
      /// SerializationInfo makes AddValue throw SerializationException for the duplicate name.
      /// </summary>
      public void SaveSeriesDataPage(int p_nIndex, SerializationInfo p_info)
      {
        int i=p_nIndex;
        p_info.AddValue("SeriesTitle" + i, SeriesTitle);
        p_info.AddValue("XaxisMaxDataRange" + i, XaxisMaxDataRange);
        p_info.AddValue("XaxisMinDataRange" + i, XaxisMinDataRange);
        p_info.AddValue("YaxisMaxDataRange" + i, YaxisMaxDataRange);
        p_info.AddValue("YaxisMinDataRange" + i, YaxisMinDataRange);
        p_info.AddValue("XaxisOffsetValue" + i, XaxisOffsetValue);
        p_info.AddValue("YaxisOffsetValue" + i, YaxisOffsetValue);
 
      }

      /// <summary>
      /// Reads back the keys SaveSeriesDataPage wrote, so it must be given the same index. A
      /// missing key makes the Get call throw SerializationException. Doubles and Int32 offsets
      /// come back with the values they were saved with.
      /// </summary>
      public void LoadSeriesDataPage(int p_nIndex, SerializationInfo p_info)
      {
        SeriesTitle = p_info.GetString("SeriesTitle" + p_nIndex);
        XaxisMaxDataRange = p_info.GetDouble("XaxisMaxDataRange" + p_nIndex);
        XaxisMinDataRange = p_info.GetDouble("XaxisMinDataRange" + p_nIndex);
         YaxisMaxDataRange = p_info.GetDouble("YaxisMaxDataRange" + p_nIndex);
        YaxisMinDataRange  = p_info.GetDouble("YaxisMinDataRange" + p_nIndex);
       XaxisOffsetValue = p_info.GetInt32("XaxisOffsetValue" + p_nIndex);
        YaxisOffsetValue = p_info.GetInt32("YaxisOffsetValue" + p_nIndex);

       
      }   
      #endregion

      #region CheckIfDifferent

      /// <summary>
      /// Returns true when any of the x or y minimum, maximum or offset values differs, and skips
      /// the remaining checks after the first mismatch. The title and logical ranges are not
      /// compared, so two series that differ only in those count as equal. Because doubles are
      /// compared with !=, a NaN range always reports a difference.
      /// </summary>
      public bool IsDifferent(ref GwSeriesData p_objSeriesData)
      {
        bool bIsDifferent = false;

        if (this.XaxisMinDataRange != p_objSeriesData.XaxisMinDataRange)
        {
          bIsDifferent = true;
        }

        if (!bIsDifferent)
        {
          if (this.XaxisMaxDataRange != p_objSeriesData.XaxisMaxDataRange)
          {
            bIsDifferent = true;
          }
        }

        if (!bIsDifferent)
        {
          if (this.XaxisOffsetValue != p_objSeriesData.XaxisOffsetValue)
          {
            bIsDifferent = true;
          }
        }
        if (!bIsDifferent)
        {
          if (this.YaxisMinDataRange != p_objSeriesData.YaxisMinDataRange)
          {
            bIsDifferent = true;
          }
        }

        if (!bIsDifferent)
        {
          if (this.YaxisMaxDataRange != p_objSeriesData.YaxisMaxDataRange)
          {
            bIsDifferent = true;
          }
        }

        if (!bIsDifferent)
        {
          if (this.YaxisOffsetValue != p_objSeriesData.YaxisOffsetValue)
          {
            bIsDifferent = true;
          }
        }

        return bIsDifferent;
      }

      #endregion

      /// <summary>
      /// Only the title is reset. The numeric fields keep their values, so the object can still be
      /// read after Dispose.
      /// </summary>
      public void ClearAll()
      {
        m_strSeriesTitleName = null;
      }

      public void Dispose()
      {
        ClearAll();
      }
    }
  }
