  /*
   * Describes how one graph series is drawn: the kind of series, the line colour, style and
   * thickness, the data-point colour, style and thickness, a selected index, and flags for line
   * and point bitmaps. Initialize picks default styles and takes both colours from an eight-entry
   * palette by series number. Copy, CopyStyle and the private CopyColor move values across from
   * another instance. SaveSeriesFormatPage and LoadSeriesFormatPage store the settings in a
   * SerializationInfo as integers under index-suffixed keys, with colours packed as ARGB. The
   * comparison methods report whether any drawn setting differs, and ClearAll drops the palette.
   */
  using System;
  using System.Runtime.Serialization;
  using System.Drawing;
  namespace GraphWindow.Model
  {
    public class GwSeriesFormat
    {

      /// <summary>
      /// Stored as its int value by SaveSeriesFormatPage and cast back on load, so reordering or
      /// inserting members changes what existing saved data means.
      /// </summary>
      public enum SeriesTypeStyle
      {
        DataPointsOnly = 0,
        StraightLineWithDataPoints,
        StraightLIneWithOutDataPoints,
        CurvedLinesWithDataPoints,
        CurvedLinesWithoutDataPoints
      }
      /// <summary>
      /// One label per SeriesTypeStyle member, listed in the same order as the enum.
      /// </summary>
      public const String STR_DATA_POINTS_ONLY = "Data points only";
      public const String STR_STRAIGHT_LINES_WITH_DATA_POINTS = "Straight lines with Data points";
      public const String STR_STRAIGHT_LINES_WITHOUT_DATA_POINTS = "Straight lines without Data points";
      public const String STR_CURVED_LINES_WITH_DATA_POINTS = "Curved lines with Data points";
      public const String STR_CURVED_LINES_WITHOUT_DATA_POINTS = "Curved lines without Data points";
      
      /// <summary>
      /// Saved as an int like SeriesTypeStyle, so the same member-order rule holds.
      /// </summary>
      public enum LineStyle
      {
        SolidLine = 0,
        DottedLine,
        DashedLine,
      }
      /// <summary>
      /// Also saved as an int. For example, Cross, the Initialize default, is stored as 3.
      /// </summary>
      public enum DataPointStyle
      {
        Diamond = 0,
        Dot,
        Plus,
        Cross,
        Square,
        Triangle
      }

      #region Member Variables

        private SeriesTypeStyle m_strSeriesType;
        /// <summary>
        /// Copied and saved along with the other settings, but every comparison method leaves it
        /// out.
        /// </summary>
        private int m_nSelectedIndex;
              
        //Series Points
        private Color[] m_anSeriesColors = new Color[]{Color.Yellow,
                                              Color.White, 
                                              Color.Red,
                                              Color.Green,
                                              Color.Blue,
                                              Color.Gold,
                                              Color.Cyan,
                                              Color.Orange};

        //Format Option Values
        //Series Curve
        private Color m_nLineColor;
        private int m_strLineThickness;
        private LineStyle m_nLineStyle;

        //Series Data Point
        private Color m_nDataPtColor;
        private int m_strDataPtThickness;
        private DataPointStyle m_nDataPointStyle;

        //Status Info
        private bool m_bSeriesBitmapVisible = true;
        /// <summary>
        /// Both visibility flags start true. The private IsDifferent clears them and then sets them
        /// again from the series type.
        /// </summary>
        private bool m_bDataPtBitmapVisible = true;

        /// <summary>
        /// The availability flags start false and change only through their setters. IsDifferent
        /// reads them.
        /// </summary>
        private bool m_bSeriesBitmapAvailable = false;
        private bool m_bDataPtBitmapAvailable = false;
        #endregion

      #region Constructor and destructor
      public GwSeriesFormat()
      {
      }

      public GwSeriesFormat(int p_nColorIndex)
      {
      }
   
      #endregion

      #region Properties
      public bool SeriesBitmapVisible
      {
        get
        {
          return m_bSeriesBitmapVisible;
        }
        set
        {
          m_bSeriesBitmapVisible = value;
        }
      }

      public bool DataPtBitmapVisible
      {
        get
        {
          return m_bDataPtBitmapVisible;
        }
        set
        {
          m_bDataPtBitmapVisible = value;
        }
      }

      public bool SeriesBitmapAvailable
      {
        get
        {
          return m_bSeriesBitmapAvailable;
        }
        set
        {
          m_bSeriesBitmapAvailable = value;
        }
      }

      public bool DataPtBitmapAvailable
      {
        get
        {
          return m_bDataPtBitmapAvailable;
        }
        set
        {
          m_bDataPtBitmapAvailable = value;
        }
      }

      public SeriesTypeStyle SeriesType
      {
        get
        {
          return m_strSeriesType;
        }
        set
        {
          m_strSeriesType = value;
        }
      }

      public int SlectedSeries
      {
        get
        {
          return m_nSelectedIndex;
        }
        set
        {
          m_nSelectedIndex = value;
        }
      }

      public Color SeriesLineColor
      {
        get
        {
          return m_nLineColor;
        }
        set
        {
          m_nLineColor = value;
        }
      }

      public Color DataPointColor
      {
        get
        {
          return m_nDataPtColor;
        }
        set
        {
          m_nDataPtColor = value;
        }
      }

      public LineStyle SeriesLineStyle
      {
        get
        {
          return m_nLineStyle;
        }
        set
        {
          m_nLineStyle = value;
        }
      }

      public DataPointStyle SeriesDataPointStyle
      {
        get
        {
          return m_nDataPointStyle;
        }
        set
        {
          m_nDataPointStyle = value;
        }
      }

      public int SeriesLineThickness
      {
        get
        {
          return m_strLineThickness;
        }
        set
        {
          m_strLineThickness = value;
        }
      }

      public int SeriesDataPtThickness
      {
        get
        {
          return m_strDataPtThickness;
        }
        set
        {
          m_strDataPtThickness = value;
        }
      }
      #endregion

      #region Methods

      /// <summary>
      /// The palette index is (p_nSeriesTitleCount - 1) % 8, so count 1 maps to Yellow, 3 to Red
      /// and 9 back to Yellow. A count of 0 or less gives a negative index, because C# % keeps the
      /// dividend's sign, and throws IndexOutOfRangeException. Line and point share that colour.
      /// The other defaults are straight lines with points, solid, thickness 1, cross points of
      /// thickness 2 and selected index 0. Always returns 0.
      /// </summary>
      public long  Initialize(int p_nSeriesTitleCount)
      {
        m_nLineColor = m_anSeriesColors[(p_nSeriesTitleCount - 1) %8];
        m_strSeriesType = SeriesTypeStyle.StraightLineWithDataPoints;
        m_nLineStyle = LineStyle.SolidLine;
        m_strLineThickness = 1;

        m_nDataPointStyle = DataPointStyle.Cross;
        m_nDataPtColor = m_anSeriesColors[(p_nSeriesTitleCount - 1) % 8];
        m_strDataPtThickness = 2;
         m_nSelectedIndex = 0;
        return 0;
      }

      /// <summary>
      /// A null argument is ignored. Copies styles, colours and the selected index, but not the
      /// visibility or availability flags.
      /// </summary>
      public void Copy(ref GwSeriesFormat p_objGwSeriesFormat)
      {
        if (p_objGwSeriesFormat != null)
        {
          this.CopyStyle(ref p_objGwSeriesFormat);
          this.CopyColor(ref p_objGwSeriesFormat);
          SlectedSeries = p_objGwSeriesFormat.SlectedSeries;
        }
      }

      /// <summary>
      /// Copies the series type, the line style and thickness, and the point style and thickness.
      /// Colours and the selected index stay as they were, so this serves on its own when only the
      /// styling should change.
      /// </summary>
      public void CopyStyle(ref GwSeriesFormat p_objGwSeriesFormat)
      {
        if (p_objGwSeriesFormat != null)
        {
          this.SeriesType = p_objGwSeriesFormat.SeriesType;
          this.SeriesLineStyle = p_objGwSeriesFormat.SeriesLineStyle;
          this.SeriesLineThickness = p_objGwSeriesFormat.SeriesLineThickness;

          this.SeriesDataPointStyle = p_objGwSeriesFormat.SeriesDataPointStyle;
          this.SeriesDataPtThickness = p_objGwSeriesFormat.SeriesDataPtThickness;
        }
      }

      /// <summary>
      /// Copies both colours and nothing else. Being private, it is reached only through Copy.
      /// </summary>
      private void CopyColor(ref GwSeriesFormat p_objGwSeriesFormat)
      {
        if (p_objGwSeriesFormat != null)
        {
          this.SeriesLineColor = p_objGwSeriesFormat.SeriesLineColor;
          this.DataPointColor = p_objGwSeriesFormat.DataPointColor;
        }
      }

      #region Save and Load the property values in project file (.xml file)
      /// <summary>
      /// Colours are written as ARGB ints and enums as ints; for example,
      /// StraightLineWithDataPoints is saved as 1 under SeriesType plus the index. The visibility
      /// and availability flags are not saved.
      /// </summary>
      public void SaveSeriesFormatPage(int p_nIndex,SerializationInfo p_info)
      {
        int i = p_nIndex;
        int nLineColor=ConverColorToInt(SeriesLineColor);
        int nDataColor= ConverColorToInt(DataPointColor);

         p_info.AddValue("LineColor" + i, nLineColor);
        p_info.AddValue("DataPtColor" + i, nDataColor);
        p_info.AddValue("SeriesType" + i, (int)SeriesType);
        p_info.AddValue("SlectedSeries" + i, SlectedSeries);
        p_info.AddValue("SeriesLineStyle" + i, (int)SeriesLineStyle);

        p_info.AddValue("SeriesDataPointStyle" + i, (int)SeriesDataPointStyle);
        p_info.AddValue("SeriesLineThickness" + i, SeriesLineThickness);
        p_info.AddValue("SeriesDataPtThickness" + i, SeriesDataPtThickness);
      }

      /// <summary>
      /// Must be given the index used by SaveSeriesFormatPage. Color.FromArgb rebuilds each colour
      /// from its ARGB value, so a named colour comes back without its name; the comparisons allow
      /// for this by using ToArgb. The enum casts accept any stored int, including one with no
      /// matching member.
      /// </summary>
      public void LoadSeriesFormatPage(int p_nIndex, SerializationInfo p_info)
      {
        int nLineColor = p_info.GetInt32("LineColor" + p_nIndex);
        int nDataColor = p_info.GetInt32("DataPtColor" + p_nIndex);
        SlectedSeries = p_info.GetInt32("SlectedSeries" + p_nIndex);
        SeriesType = (SeriesTypeStyle)p_info.GetInt32("SeriesType" + p_nIndex);
        SeriesLineStyle = (LineStyle)p_info.GetInt32("SeriesLineStyle" + p_nIndex);
        SeriesLineColor  = Color.FromArgb(nLineColor);
        SeriesLineThickness = p_info.GetInt32("SeriesLineThickness" + p_nIndex);
        DataPointColor= Color.FromArgb(nDataColor);
          SeriesDataPtThickness = p_info.GetInt32("SeriesDataPtThickness" + p_nIndex);

        SeriesDataPointStyle = (DataPointStyle)p_info.GetInt32("SeriesDataPointStyle" + p_nIndex);
    
       
      }   

      /// <summary>
      /// ToArgb packs alpha, red, green and blue into one int. Opaque colours give negative values
      /// because alpha sits in the top byte.
      /// </summary>
      private int ConverColorToInt(Color p_objColor)
      {
        int nColor = p_objColor.ToArgb();
        return nColor;
      }

      #endregion

      #region CheckIfDifferent
      /// <summary>
      /// Sets p_eSeriesOperationType to None and clears both visibility flags. Only when the
      /// original and current series types match does the switch turn flags back on: the point type
      /// shows the point bitmap, the line-only types show the series bitmap, and the types with
      /// lines and points show both. It returns 0 whatever the later comparisons find, so callers
      /// see only the flag and operation-type changes.
      /// </summary>
      private long IsDifferent(ref GwSeriesFormat p_objOrigSeriesFormat,
                                    ref SeriesOperationType p_eSeriesOperationType)
      {
        bool bIsDifferent = false;
        p_eSeriesOperationType = SeriesOperationType.None;
        
                //Series Type
        bIsDifferent = (p_objOrigSeriesFormat.SeriesType == this.SeriesType) ? true : false;

          // Clearing both flags first means only the matching switch case can turn either one back
          // on.
          SeriesBitmapVisible=false;
          DataPtBitmapVisible=false;
        if (bIsDifferent)
        {
          switch (p_objOrigSeriesFormat.SeriesType)
          {
            case SeriesTypeStyle.DataPointsOnly:
                DataPtBitmapVisible=true;
                if (!DataPtBitmapAvailable)
                {
                    bIsDifferent = true;
                }
              break;
            case SeriesTypeStyle.StraightLineWithDataPoints:
                SeriesBitmapVisible=true;
                DataPtBitmapVisible=true;
                if ((!SeriesBitmapAvailable) || (!DataPtBitmapAvailable))
                {
                    bIsDifferent = true;
                }
              break;

            case SeriesTypeStyle.StraightLIneWithOutDataPoints:
                 SeriesBitmapVisible=true;
                if (!SeriesBitmapAvailable)
                {
                    bIsDifferent = true;
                }
              break;

            case SeriesTypeStyle.CurvedLinesWithDataPoints:
                 SeriesBitmapVisible=true;
                DataPtBitmapVisible=true;
                if ((!SeriesBitmapAvailable) || (!DataPtBitmapAvailable))
                {
                    bIsDifferent = true;
                }
              break;

            case SeriesTypeStyle.CurvedLinesWithoutDataPoints:
                SeriesBitmapVisible=true;
                 if (!SeriesBitmapAvailable)
                {
                    bIsDifferent = true;
                }
              break;
          
          
          }

        }

        if (!bIsDifferent)
        {
          if (this.SeriesLineStyle != p_objOrigSeriesFormat.SeriesLineStyle)
          {
            bIsDifferent = true;
          }
        }

        if (!bIsDifferent)
        {
          if (this.SeriesLineColor.ToArgb() != p_objOrigSeriesFormat.SeriesLineColor.ToArgb())
          {
            bIsDifferent = true;
          }
        }

        if (!bIsDifferent)
        {
          if (this.SeriesLineThickness != p_objOrigSeriesFormat.SeriesLineThickness)
          {
            bIsDifferent = true;
          }
        }

        //Series Point Format
        if (!bIsDifferent)
        {
          if (this.SeriesDataPointStyle != p_objOrigSeriesFormat.SeriesDataPointStyle)
          {
            bIsDifferent = true;
          }
        }

        if (!bIsDifferent)
        {
          if (this.DataPointColor.ToArgb() != p_objOrigSeriesFormat.DataPointColor.ToArgb())
          {
            bIsDifferent = true;
          }
        }

        if (!bIsDifferent)
        {
          if (this.SeriesDataPtThickness != p_objOrigSeriesFormat.SeriesDataPtThickness)
          {
            bIsDifferent = true;
          }
        }

        return 0;
      }

      /// <summary>
      /// Returns true as soon as one of seven settings differs: the series type, the line style,
      /// colour and thickness, or the point style, colour and thickness. The selected index and the
      /// bitmap flags take no part. A null argument throws NullReferenceException.
      /// </summary>
      public bool IsDataDifferent(ref GwSeriesFormat p_objGwSeriesFormat)
      {
        bool bIsDifferent = false;
        #region Series Format


        //Series Type
        if (this.SeriesType != p_objGwSeriesFormat.SeriesType)
        {
          bIsDifferent = true;
        }

        if (!bIsDifferent)
        {
            if (this.SeriesLineStyle != p_objGwSeriesFormat.SeriesLineStyle)
            {
                bIsDifferent = true;
            }
        }

        if (!bIsDifferent)
        {
          // Colours are compared by ToArgb because Color equality also compares names, so
          // Color.Red would not equal Color.FromArgb(Color.Red.ToArgb()) after a load.
          if (this.SeriesLineColor.ToArgb() != p_objGwSeriesFormat.SeriesLineColor.ToArgb())
          {
            bIsDifferent = true;
          }
        }

        if (!bIsDifferent)
        {
          if (this.SeriesLineThickness != p_objGwSeriesFormat.SeriesLineThickness)
          {
            bIsDifferent = true;
          }
        }  
        #endregion

        #region Title Format

        if (!bIsDifferent)
        {
          if (this.SeriesDataPointStyle != p_objGwSeriesFormat.SeriesDataPointStyle)
          {
            bIsDifferent = true;
          }
        }

        if (!bIsDifferent)
        {
          if (this.DataPointColor.ToArgb() != p_objGwSeriesFormat.DataPointColor.ToArgb())
          {
            bIsDifferent = true;
          }
        }

        if (!bIsDifferent)
        {
          if (this.SeriesDataPtThickness != p_objGwSeriesFormat.SeriesDataPtThickness)
          {
            bIsDifferent = true;
          }
        }

        #endregion

        return bIsDifferent;
      }

      /// <summary>
      /// Checks the same seven settings in the same order as IsDataDifferent, so both methods give
      /// the same answer for the same pair, including a NullReferenceException for a null argument.
      /// </summary>
      public bool IsFormatDifferent(ref GwSeriesFormat p_objGwSeriesFormat)
      {
        bool bIsDifferent = false;
        #region Series Format


        //Series Type
        if (this.SeriesType != p_objGwSeriesFormat.SeriesType)
        {
          bIsDifferent = true;
        }

        if (!bIsDifferent)
        {
          if (this.SeriesLineStyle != p_objGwSeriesFormat.SeriesLineStyle)
          {
            bIsDifferent = true;
          }
        }

        if (!bIsDifferent)
        {
          if (this.SeriesLineColor.ToArgb() != p_objGwSeriesFormat.SeriesLineColor.ToArgb())
          {
            bIsDifferent = true;
          }
        }

        if (!bIsDifferent)
        {
          if (this.SeriesLineThickness != p_objGwSeriesFormat.SeriesLineThickness)
          {
            bIsDifferent = true;
          }
        }
        #endregion

        #region Title Format

        if (!bIsDifferent)
        {
          if (this.SeriesDataPointStyle != p_objGwSeriesFormat.SeriesDataPointStyle)
          {
            bIsDifferent = true;
          }
        }

        if (!bIsDifferent)
        {
          if (this.DataPointColor.ToArgb() != p_objGwSeriesFormat.DataPointColor.ToArgb())
          {
            bIsDifferent = true;
          }
        }

        if (!bIsDifferent)
        {
          if (this.SeriesDataPtThickness != p_objGwSeriesFormat.SeriesDataPtThickness)
          {
            bIsDifferent = true;
          }
        }

        #endregion

        return bIsDifferent;
      }

      #endregion

      /// <summary>
      /// Nulls the palette only. After this, Initialize throws NullReferenceException when it
      /// indexes the palette, while colours already assigned keep their values.
      /// </summary>
      public void ClearAll()
      {
              
        if (this.m_anSeriesColors != null)
        {
          
          this.m_anSeriesColors = null;
         
        }
      }

      /// <summary>
      /// Runs ClearAll, so the instance keeps every setting except the palette.
      /// </summary>
      public void Dispose()
      {
        ClearAll();
      }
      #endregion

  }
}
