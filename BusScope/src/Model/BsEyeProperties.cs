/*
 * Holds the display settings for an eye diagram: the time and volt axis settings, the graticule,
 * background, clock and highlight colors, the color scheme, and two eight-entry color tables. One
 * table maps hit counts to colors and the other holds user-chosen colors. The tables stay null
 * until Initialize, LoadEyeProperties or CopyFrom creates them, and most methods depend on that.
 * The MaxHit setter fills the hit thresholds and HitColor reads them to color each point. Load and
 * Save pair up through keys built from a base name plus an instrument-setup suffix, and nearly
 * every method catches any exception and only writes a trace line.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

using CommLib.Utils;

using BusScope.Enums;

namespace BusScope.Model
{
    /// <summary>
    /// This class is used to maintain systemwise properties, the current properties are
    /// set when the system is shipped as well as after enhancements the strucutre will 
    /// enable easy maintainence of these properties
    /// </summary>
    public class BsEyeProperties
    {
        #region Data members

        /// <summary>
        /// Time axis settings. This is null until Initialize, LoadEyeProperties or CopyFrom
        /// replaces it with a new object, and Dispose sets it back to null.
        /// </summary>
        private VisualSettings m_objTimeSettings;
        /// <summary>
        /// Volt axis settings, created and dropped at the same points as the time settings.
        /// </summary>
        private VisualSettings m_objVoltSettings;

        private bool m_bShowGraticule = true;
        private Color m_objGraticuleColor = Color.Olive;
        private Color m_objBkColor = Color.Black;
        private Color m_objClockColor = Color.Orange;
        private Color m_objHighlightColor = Color.White;
        /// <summary>
        /// Default highlight channel name, used both as the field initializer and as the value
        /// Initialize and ClearData restore.
        /// </summary>
        public const string DefaultHighlightChannel = "None";

        private ColorSchemeType m_eColorScheme = ColorSchemeType.TEMPERATURE_GRADING;
        /// <summary>
        /// Hit-count color table. Each entry pairs a color with an upper bound m_nUpto, and the
        /// bounds rise with the index so that HitColor can take the first entry whose bound covers
        /// a count.
        /// </summary>
        private ColorRange[] m_aEyeColors = null;
        /// <summary>
        /// User-chosen colors. They are kept apart from the hit-count table and are saved, loaded,
        /// copied and reset along with it.
        /// </summary>
        private Color[] m_aUserDefinedColors = null;
        /// <summary>
        /// Sets the size of both color tables and the index limits checked in the Set and Get
        /// methods. LoadEyeProperties sizes its table with its own literal 8, and HitColor falls
        /// back to index 7, so both follow this count.
        /// </summary>
        public const int TotalColors = 8;

        private bool m_bInvertColor = false;
        private string m_sHighligtedChannel = DefaultHighlightChannel;

        public VisualSettings VoltSettings
        {
            get { return m_objVoltSettings; }
        }

        public VisualSettings TimeSettings
        {
            get { return m_objTimeSettings; }
        }

        public bool ShowGraticule
        {
            get { return m_bShowGraticule; }
            set { m_bShowGraticule = value; }
        }

        public Color GraticuleColor
        {
            get { return m_objGraticuleColor; }
            set { m_objGraticuleColor = value; }
        }

        public Color BkColor
        {
            get { return m_objBkColor; }
            set { m_objBkColor = value; }
        }

        public Color ClockColor
        {
            get { return m_objClockColor; }
            set { m_objClockColor = value; }
        }

        public Color HighlightColor
        {
            get { return m_objHighlightColor; }
            set { m_objHighlightColor = value; }
        }

        public ColorSchemeType ColorScheme
        {
            get { return m_eColorScheme; }
            set { m_eColorScheme = value; }
        }

        /// <summary>
        /// Returns the table array itself rather than a copy, so a caller that changes an element
        /// changes this object's thresholds or colors.
        /// </summary>
        public ColorRange[] GetColorRange
        {
            get { return m_aEyeColors; }
        }

        public string HighlightedChannel
        {
            get { return m_sHighligtedChannel; }
            set { m_sHighligtedChannel = value; }
        }

        public bool InvertColor
        {
            get { return m_bInvertColor; }
            set { m_bInvertColor = value; }
        }

        /// <summary>
        /// Set-only property that rebuilds every threshold in the hit-count table from the largest
        /// expected hit count. The table must already exist, because this setter has no try block.
        /// </summary>
        public uint MaxHit
        {
            set
            {
                // All bounds are cleared first, so slots that neither branch below sets stay at
                // zero, and HitColor never picks them for a count above zero.
                int nCountIndex = 0;
                for (nCountIndex = 0; nCountIndex < TotalColors; nCountIndex++)
                {
                    m_aEyeColors[nCountIndex].m_nUpto = 0;
                }

                // A small maximum puts the bounds 1..value into the top slots. For value 3: index
                // 7 gets 3, index 6 gets 2, index 5 gets 1, and indices 0-4 stay 0. Hit counts 1,
                // 2 and 3 then map to indices 5, 6 and 7.
                if (value < TotalColors)
                {
                    for ( nCountIndex = (int)value; nCountIndex > 0; nCountIndex-- )
                    {
                        m_aEyeColors[TotalColors - 1 + nCountIndex - (int)value].m_nUpto = (uint)nCountIndex;
                    }
                    return;
                }

                // A larger maximum walks down from the top slot, halving each time. For value 100
                // the bounds from index 7 down to 0 become 100, 50, 25, 12, 6, 3, 2, 1.
                for (nCountIndex = TotalColors - 1; nCountIndex >= 0; nCountIndex--)
                {
                    m_aEyeColors[nCountIndex].m_nUpto = value;
                    // Halving changes the setter's own value parameter, so each lower slot sees
                    // half of the previous bound, rounded down by uint division.
                    value /= 2;
                    // Once the halved value drops below the current index, the lower slots are
                    // filled with 1..index so that every bound stays distinct and rising. For
                    // value 8: index 7 gets 8, the halved value 4 is below 7, and indices 6..0 get
                    // 7..1.
                    if (value < nCountIndex)
                    {
                        for (int nInner = nCountIndex - 1; nInner >= 0; nInner--)
                        {
                            m_aEyeColors[nInner].m_nUpto = (uint)(nInner + 1);
                        }
                        break;
                    }
                }

                return;
            }
        }

        #endregion

        #region Constructor and Destructor
        public BsEyeProperties()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the complete data member
        /// </summary>
        public void Initialize()
        {
            try
            {
                // Fresh settings objects replace any earlier ones, so references that callers took
                // before this call no longer track this instance.
                m_objTimeSettings = new VisualSettings();
                m_objVoltSettings = new VisualSettings();

                // Default hit-count palette, running from pure blue at index 0 to pure red at
                // index 7. Only the colors are set here; the thresholds come from MaxHit.
                m_aEyeColors = new ColorRange[TotalColors];
                m_aEyeColors[0].m_objColor = Color.FromArgb(0, 0, 255);
                m_aEyeColors[1].m_objColor = Color.FromArgb(0, 143, 255);
                m_aEyeColors[2].m_objColor = Color.FromArgb(0, 255, 220);
                m_aEyeColors[3].m_objColor = Color.FromArgb(0, 255, 77);
                m_aEyeColors[4].m_objColor = Color.FromArgb(72, 255, 0);
                m_aEyeColors[5].m_objColor = Color.FromArgb(218, 255, 0);
                m_aEyeColors[6].m_objColor = Color.FromArgb(255, 148, 0);
                m_aEyeColors[7].m_objColor = Color.FromArgb(255, 0, 0);

                // Default user palette, one color per slot.
                m_aUserDefinedColors = new Color[TotalColors];
                m_aUserDefinedColors[0] = Color.Yellow;
                m_aUserDefinedColors[1] = Color.White;
                m_aUserDefinedColors[2] = Color.Gold;
                m_aUserDefinedColors[3] = Color.Green;
                m_aUserDefinedColors[4] = Color.Blue;
                m_aUserDefinedColors[5] = Color.Aqua;
                m_aUserDefinedColors[6] = Color.Red;
                m_aUserDefinedColors[7] = Color.Orange;

                // These assignments repeat the field initializers, so calling Initialize again
                // also serves as a full reset of the display options.
                m_bShowGraticule = true;
                m_objGraticuleColor = Color.Olive;
                m_objBkColor = Color.Black;
                m_objClockColor = Color.Orange;
                m_objHighlightColor = Color.White;
                m_eColorScheme = ColorSchemeType.TEMPERATURE_GRADING;

                m_bInvertColor = false;
                m_sHighligtedChannel = DefaultHighlightChannel;
            }
            catch
            {  
                // Any failure is only traced, and fields assigned before the failure keep their
                // new values.
                System.Diagnostics.Trace.WriteLine("Exeption");
             }
        }

        /// <summary>
        /// Deallocate the objects created by the class
        /// </summary>
        public void Dispose()
        {
            // Only references are dropped. After this, the Set methods do nothing, the Get methods
            // and HitColor return Black through their catch blocks, and MaxHit throws, until a
            // table is created again.
            m_objTimeSettings = null;
            m_objVoltSettings = null;
            m_aEyeColors = null;
            m_aUserDefinedColors = null;
        }

        #region Load and Save
        /// <summary>
        /// Loads the object from a serialized object - Special constructor
        /// </summary>
        /// <param name="p_sInstrumentSetupIndex"></param>
        /// <param name="p_objLoadInfo"></param>
        public void LoadEyeProperties( string p_sInstrumentSetupIndex, SerializationInfo p_objLoadInfo)
        {
            try
            {                
                // Every key is a base name plus the caller's suffix, which must match the one
                // SaveEyeProperties built; for instrument 2, setup 0 that suffix is "2-0".
                m_bShowGraticule = p_objLoadInfo.GetBoolean( "BsPropShowGrat" + p_sInstrumentSetupIndex );
            
                // The hit-count table is replaced with a new eight-slot array before any colors
                // are read into it.
                Int32 nNoOfColors = 8;
                m_aEyeColors = new ColorRange[nNoOfColors];
                int[] anColorArgb = new int[nNoOfColors];

                uint nColorType = p_objLoadInfo.GetUInt32( "BsPropColorScheme" + p_sInstrumentSetupIndex );
                // Save writes the scheme as its Int32 enum value, so a round trip keeps the scheme
                // only while the enum values are 0-4 in this order. Any other stored number leaves
                // the current scheme unchanged.
                if( nColorType == 0 ) m_eColorScheme = ColorSchemeType.TEMPERATURE_GRADING;
                else if( nColorType == 1 ) m_eColorScheme = ColorSchemeType.SPECTRAL_GRADING;
                else if( nColorType == 2 ) m_eColorScheme = ColorSchemeType.MONOCHROME_GRAY;
                else if( nColorType == 3 ) m_eColorScheme = ColorSchemeType.MONOCHROME_GREEN;
                else if( nColorType == 4 ) m_eColorScheme = ColorSchemeType.USER_DEFINED;

                m_bInvertColor = p_objLoadInfo.GetBoolean( "BsPropInvert" + p_sInstrumentSetupIndex );
                m_sHighligtedChannel = p_objLoadInfo.GetString( "BsPropHighLight" + p_sInstrumentSetupIndex );
                // The name is passed by ref, so the helper can replace the loaded channel name in
                // place.
                HelperFunctions.GetNewProbeName(ref m_sHighligtedChannel);

                // Colors
                m_objGraticuleColor = Color.FromArgb( p_objLoadInfo.GetInt32( "BsPropGratColor" + p_sInstrumentSetupIndex ) );
                m_objBkColor = Color.FromArgb( p_objLoadInfo.GetInt32( "BsPropBkColor" + p_sInstrumentSetupIndex ) );
                m_objClockColor = Color.FromArgb( p_objLoadInfo.GetInt32( "BsPropClockColor" + p_sInstrumentSetupIndex ) );
                m_objHighlightColor = Color.FromArgb( p_objLoadInfo.GetInt32( "BsPropHighlightColor" + p_sInstrumentSetupIndex ) );
                // The loop length comes from the stored array. A stored array longer than eight
                // throws, which skips the user colors and the axis settings that follow.
                anColorArgb = (int[]) ( p_objLoadInfo.GetValue( "BsPropEyeColors" + p_sInstrumentSetupIndex, typeof( int[] ) ) );
                for (int sCountIndex = 0; sCountIndex < anColorArgb.Length; sCountIndex++)
                {
                    m_aEyeColors[sCountIndex].m_objColor = Color.FromArgb( anColorArgb[sCountIndex] );
                }

                anColorArgb = (int[]) ( p_objLoadInfo.GetValue( "BsPropUserColors" + p_sInstrumentSetupIndex, typeof( int[] ) ) );
                // The user table is reallocated at full size, so a shorter stored array leaves its
                // trailing slots at the default Color value.
                m_aUserDefinedColors = new Color[TotalColors];
                for (int nCountIndex = 0; nCountIndex < anColorArgb.Length; nCountIndex++ )
                {
                    m_aUserDefinedColors[nCountIndex] = Color.FromArgb( anColorArgb[nCountIndex] );
                }
                
                // The axis settings are rebuilt only after every color loads. If an earlier step
                // throws, the previous settings objects stay in place.
                m_objTimeSettings = new VisualSettings();
                m_objVoltSettings = new VisualSettings();

                m_objTimeSettings.SettingsMax = p_objLoadInfo.GetDecimal( "BsTimeMax" + p_sInstrumentSetupIndex );
                m_objTimeSettings.SettingsMin = p_objLoadInfo.GetDecimal( "BsTimeMin" + p_sInstrumentSetupIndex );
                m_objTimeSettings.SettingsPerDiv = p_objLoadInfo.GetDecimal( "BsTimePerDiv" + p_sInstrumentSetupIndex );
                m_objTimeSettings.SettingsOffset = p_objLoadInfo.GetDecimal( "BsTimeOffset" + p_sInstrumentSetupIndex );

                m_objVoltSettings.SettingsMax = p_objLoadInfo.GetDecimal( "BsVoltMax" + p_sInstrumentSetupIndex );
                m_objVoltSettings.SettingsMin = p_objLoadInfo.GetDecimal( "BsVoltMin" + p_sInstrumentSetupIndex );
                m_objVoltSettings.SettingsPerDiv = p_objLoadInfo.GetDecimal( "BsVoltPerDiv" + p_sInstrumentSetupIndex );
                m_objVoltSettings.SettingsOffset = p_objLoadInfo.GetDecimal( "BsVoltOffset" + p_sInstrumentSetupIndex );
            }
            catch
            {
                // Loading is not atomic: fields read before an exception keep their new values,
                // and the rest keep their old ones.
                System.Diagnostics.Trace.WriteLine( "Exception in LoadEyeProperties() BsEyeProperties.cs" );
            }
        }

        /// <summary>
        /// Saves the object for serialization
        /// </summary>
        /// <param name="p_nInstIndex"></param>
        /// <param name="p_nSetupIndex"></param>
        /// <param name="p_objSaveInfo"></param>
        public void SaveEyeProperties(int p_nInstIndex, int p_nSetupIndex, SerializationInfo p_objSaveInfo)
        {
            try
            {
                // Builds the key suffix from the instrument index, a dash and the setup index;
                // instrument 1, setup 3 gives "1-3".
                string sPropertyIndex = p_nInstIndex.ToString() + "-" + p_nSetupIndex.ToString();

                // These key names must stay identical to the ones LoadEyeProperties reads.
                p_objSaveInfo.AddValue( "BsTimeMax" + sPropertyIndex, m_objTimeSettings.SettingsMax );
                p_objSaveInfo.AddValue( "BsTimeMin" + sPropertyIndex, m_objTimeSettings.SettingsMin );
                p_objSaveInfo.AddValue( "BsTimePerDiv" + sPropertyIndex, m_objTimeSettings.SettingsPerDiv );
                p_objSaveInfo.AddValue( "BsTimeOffset" + sPropertyIndex, m_objTimeSettings.SettingsOffset );

                p_objSaveInfo.AddValue( "BsVoltMax" + sPropertyIndex, m_objVoltSettings.SettingsMax );
                p_objSaveInfo.AddValue( "BsVoltMin" + sPropertyIndex, m_objVoltSettings.SettingsMin );
                p_objSaveInfo.AddValue( "BsVoltPerDiv" + sPropertyIndex, m_objVoltSettings.SettingsPerDiv );
                p_objSaveInfo.AddValue( "BsVoltOffset" + sPropertyIndex, m_objVoltSettings.SettingsOffset );

                p_objSaveInfo.AddValue( "BsPropShowGrat" + sPropertyIndex, m_bShowGraticule );
                // The scheme is stored as its underlying integer, which Load maps back through its
                // 0-4 chain.
                p_objSaveInfo.AddValue("BsPropColorScheme" + sPropertyIndex, (Int32)m_eColorScheme);
                p_objSaveInfo.AddValue( "BsPropInvert" + sPropertyIndex, m_bInvertColor );
                p_objSaveInfo.AddValue( "BsPropHighLight" + sPropertyIndex, m_sHighligtedChannel );

                p_objSaveInfo.AddValue( "BsPropGratColor" + sPropertyIndex, m_objGraticuleColor.ToArgb() );
                p_objSaveInfo.AddValue( "BsPropBkColor" + sPropertyIndex, m_objBkColor.ToArgb() );
                p_objSaveInfo.AddValue( "BsPropClockColor" + sPropertyIndex, m_objClockColor.ToArgb() );
                p_objSaveInfo.AddValue( "BsPropHighlightColor" + sPropertyIndex, m_objHighlightColor.ToArgb() );
                // Exactly TotalColors values are written, and the bounds are not saved, so after a
                // load the thresholds need MaxHit again.
                int[] anColorArgb = new int[TotalColors];
                int nIndex;

                /********** Eye colors */
                for (nIndex = 0; nIndex < anColorArgb.Length; nIndex++)
                {
                    anColorArgb[nIndex] = m_aEyeColors[nIndex].m_objColor.ToArgb();
                }
                p_objSaveInfo.AddValue( "BsPropEyeColors" + sPropertyIndex, anColorArgb );

                /********** User defined colors */
                anColorArgb = new int[TotalColors];
                for (int nCountIndex = 0; nCountIndex < anColorArgb.Length; nCountIndex++ )
                {
                    anColorArgb[nCountIndex] = m_aUserDefinedColors[nCountIndex].ToArgb();
                }
                p_objSaveInfo.AddValue( "BsPropUserColors" + sPropertyIndex, anColorArgb );
            }
            catch
            {
                // Values added before an exception remain in the SerializationInfo, so a failed
                // save can leave a partial set of keys.
                System.Diagnostics.Trace.WriteLine("Exeption");
            }
        }

        #endregion

        /// <summary>
        /// to copy the property members from the src data
        /// </summary>
        /// <param name="p_objBsEyeProperties"></param>
        public void CopyFrom(BsEyeProperties p_objBsEyeProperties)
        {
            try
            {
                // New settings objects receive copies of the four values, so this instance and the
                // source do not share VisualSettings.
                m_objTimeSettings = new VisualSettings();
                m_objVoltSettings = new VisualSettings();

                m_objTimeSettings.SettingsMax = p_objBsEyeProperties.TimeSettings.SettingsMax;
                m_objTimeSettings.SettingsMin = p_objBsEyeProperties.TimeSettings.SettingsMin;
                m_objTimeSettings.SettingsOffset = p_objBsEyeProperties.TimeSettings.SettingsOffset;
                m_objTimeSettings.SettingsPerDiv = p_objBsEyeProperties.TimeSettings.SettingsPerDiv;

                m_objVoltSettings.SettingsMax = p_objBsEyeProperties.VoltSettings.SettingsMax;
                m_objVoltSettings.SettingsMin = p_objBsEyeProperties.VoltSettings.SettingsMin;
                m_objVoltSettings.SettingsOffset = p_objBsEyeProperties.VoltSettings.SettingsOffset;
                m_objVoltSettings.SettingsPerDiv = p_objBsEyeProperties.VoltSettings.SettingsPerDiv;

                // New arrays are filled by CopyTo, so the two instances never share a table. If a
                // source table is null, the exception skips the scalar fields below.
                m_aEyeColors = new ColorRange[TotalColors];
                if (m_aEyeColors != null)
                {
                    p_objBsEyeProperties.m_aEyeColors.CopyTo(m_aEyeColors, 0);
                }

                m_aUserDefinedColors = new Color[TotalColors];
                if (m_aUserDefinedColors != null)
                {
                    p_objBsEyeProperties.m_aUserDefinedColors.CopyTo(m_aUserDefinedColors, 0);
                }

                // Colors, flags and the scheme are plain value copies, and the channel name is a
                // string reference copy.
                m_bShowGraticule = p_objBsEyeProperties.ShowGraticule;
                m_objGraticuleColor = p_objBsEyeProperties.GraticuleColor;
                m_objBkColor = p_objBsEyeProperties.BkColor;
                m_objClockColor = p_objBsEyeProperties.ClockColor;
                m_objHighlightColor = p_objBsEyeProperties.HighlightColor;
                m_eColorScheme = p_objBsEyeProperties.ColorScheme;

                m_bInvertColor = p_objBsEyeProperties.InvertColor;
                m_sHighligtedChannel = p_objBsEyeProperties.HighlightedChannel;
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("Exeption");
            }
        }

        /// <summary>
        /// Used to clean exisiting Data and create an empty grf data
        /// </summary>
        public void ClearData()
        {
            try
            {
                // Colors are reset in the existing hit-count array, which must already exist. Its
                // bounds and the axis settings are left unchanged.
                m_aEyeColors[0].m_objColor = Color.FromArgb(0, 0, 255);
                m_aEyeColors[1].m_objColor = Color.FromArgb(0, 143, 255);
                m_aEyeColors[2].m_objColor = Color.FromArgb(0, 255, 220);
                m_aEyeColors[3].m_objColor = Color.FromArgb(0, 255, 77);
                m_aEyeColors[4].m_objColor = Color.FromArgb(72, 255, 0);
                m_aEyeColors[5].m_objColor = Color.FromArgb(218, 255, 0);
                m_aEyeColors[6].m_objColor = Color.FromArgb(255, 148, 0);
                m_aEyeColors[7].m_objColor = Color.FromArgb(255, 0, 0);

                // The user table is reallocated rather than overwritten, so arrays taken earlier
                // through CopyFrom or elsewhere are not affected.
                m_aUserDefinedColors = new Color[TotalColors];
                m_aUserDefinedColors[0] = Color.Yellow;
                m_aUserDefinedColors[1] = Color.White;
                m_aUserDefinedColors[2] = Color.Gold;
                m_aUserDefinedColors[3] = Color.Green;
                m_aUserDefinedColors[4] = Color.Blue;
                m_aUserDefinedColors[5] = Color.Aqua;
                m_aUserDefinedColors[6] = Color.Red;
                m_aUserDefinedColors[7] = Color.Orange;

                m_bShowGraticule = true;
                m_objGraticuleColor = Color.Olive;
                m_objBkColor = Color.Black;
                m_objClockColor = Color.Orange;
                m_objHighlightColor = Color.White;
                m_eColorScheme = ColorSchemeType.TEMPERATURE_GRADING;

                m_bInvertColor = false;
                m_sHighligtedChannel = DefaultHighlightChannel;
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("Exeption");
            }
        }

        /// <summary>
        /// This function updates the display properties - 
        /// </summary>
        public void UpdateDisplayProperties()
        {
            try
            {
                // Fits both axes to the current eye data and clears both offsets. Time gets 10
                // divisions and volts get 4; for MinTime 0 and MaxTime 2, the time per division is
                // 0.2.
                BsEyeData objBsEyeData = BsComponentManager.CurrentEyeData;
                
                m_objTimeSettings.SettingsMin = objBsEyeData.MinTime;
                m_objTimeSettings.SettingsMax = objBsEyeData.MaxTime;
                m_objTimeSettings.SettingsOffset = 0;
                m_objTimeSettings.SettingsPerDiv = ( objBsEyeData.MaxTime - objBsEyeData.MinTime ) / 10;

                m_objVoltSettings.SettingsMin = objBsEyeData.MinVolt;
                m_objVoltSettings.SettingsMax = objBsEyeData.MaxVolt;
                m_objVoltSettings.SettingsOffset = 0;
                m_objVoltSettings.SettingsPerDiv = ( objBsEyeData.MaxVolt - objBsEyeData.MinVolt ) / 4;
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("Exeption");
            }
        }

        /// <summary>
        /// set color at index
        /// </summary>
        /// <param name="p_nIndex"></param>
        /// <param name="p_objColor"></param>
        public void SetColor(int p_nIndex, Color p_objColor)
        {
            try
            {
                // An index outside 0-7 is ignored without notice.
                if ((p_nIndex >= 0) && (p_nIndex < TotalColors))
                {
                    m_aEyeColors[p_nIndex].m_objColor = p_objColor;
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("Exeption");
            }
        }

        /// <summary>
        /// get color from index
        /// </summary>
        /// <param name="p_nIndex"></param>
        /// <param name="p_objColor"></param>
        public void GetColor(int p_nIndex, out Color p_objColor)
        {
            try
            {
                // The index is clamped rather than rejected: -3 reads index 0 and 12 reads index
                // 7.
                if (p_nIndex < 0)
                {
                    p_objColor = m_aEyeColors[0].m_objColor;
                }
                else if ( p_nIndex < TotalColors )
                {
                    p_objColor = m_aEyeColors[p_nIndex].m_objColor;
                }
                else
                {
                    p_objColor = m_aEyeColors[TotalColors - 1].m_objColor;
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("Exeption");
                // The out parameter must be assigned on every path, so a failure such as a null
                // table yields Black.
                p_objColor = Color.Black;
            }
        }

        /// <summary>
        /// set user defined color at index
        /// </summary>
        /// <param name="p_nIndex"></param>
        /// <param name="p_objColor"></param>
        public void SetUserDefinedColor(int p_nIndex, Color p_objColor)
        {
            try
            {
                // Same range rule as SetColor: only indices 0-7 are stored.
                if ((p_nIndex >= 0) && (p_nIndex < TotalColors))
                {
                    m_aUserDefinedColors[p_nIndex] = p_objColor;
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("Exeption");
            }
        }

        /// <summary>
        /// get user defined color from p_nIndex
        /// </summary>
        /// <param name="p_nIndex"></param>
        /// <param name="p_objColor"></param>
        public void GetUserDefinedColor(int p_nIndex, out Color p_objColor)
        {
            try
            {
                // Same clamping as GetColor, applied to the user table.
                if (p_nIndex < 0)
                {
                    p_objColor = m_aUserDefinedColors[0];
                }
                else if (p_nIndex < TotalColors)
                {
                    p_objColor = m_aUserDefinedColors[p_nIndex];
                }
                else
                {
                    p_objColor = m_aUserDefinedColors[TotalColors - 1];
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("Exeption");
                p_objColor = Color.Black;
            }            
        }

        /// <summary>
        /// returns color range in which the p_nNoOfHits lies
        /// </summary>
        /// <param name="p_nNoOfHits"></param>
        /// <returns></returns>
        public Color HitColor(ulong p_nNoOfHits)
        {
            try
            {
                // The count is unsigned, so this branch catches only zero, and empty cells take
                // the background color.
                if (p_nNoOfHits <= 0)
                {
                    return BkColor;
                }

                // Returns the first entry whose bound is at least the count. With the MaxHit 100
                // bounds 1, 2, 3, 6, 12, 25, 50, 100, a count of 5 takes index 3 and a count of 40
                // takes index 6.
                for (int nCountIndex = 0; nCountIndex < TotalColors; nCountIndex++)
                {
                    if (p_nNoOfHits <= m_aEyeColors[nCountIndex].m_nUpto)
                    {
                        return m_aEyeColors[nCountIndex].m_objColor;
                    }
                }

                // Counts above every bound, such as counts beyond the MaxHit value, take the last
                // color.
                return m_aEyeColors[7].m_objColor;
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("Exeption");
                return Color.Black;
            }
        }

        #endregion
    }
}
