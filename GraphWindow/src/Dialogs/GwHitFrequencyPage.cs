/*
 * Builds a dialog tab page for editing a hit-frequency colour scheme: a preset selector plus eight
 * colour pickers, with Invert and Default buttons. The constructor creates the controls.
 * Initialize must then be called with the model and series manager before the page is used, since
 * SaveSettings and CheckRunEvent read those references. Edits are held in page fields (picker
 * colours, m_aUserDefinedColors, m_bMinMaxDir) until SaveSettings compares each with the model,
 * writes back the differences and reports whether anything changed. Every edit also enables the
 * Apply button of the enclosing property dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using GraphWindow.Model;
using ColorControl;

namespace GraphWindow.Dialogs
{
    /// <summary>
    /// Hit Frequency tab page inside the property dialog box.
    /// </summary>
    public partial class GwHitFrequencyPage : TabPage
    {
        /// <summary>
        /// Eight pickers, one per model colour slot. The index matches the model slot, except for
        /// the mirrored mapping SaveSettings uses when the order is inverted under the user-defined
        /// scheme.
        /// </summary>
        private ColorPickCtrl[] m_aColorCombo;

        /// <summary>
        /// The page's working copy of the eight user-defined colours. It is filled in Initialize,
        /// updated by picker changes and the Default button, and written back in SaveSettings. It
        /// stays null until Initialize runs.
        /// </summary>
        private Color[] m_aUserDefinedColors;

        /// <summary>
        /// Pending colour-order inversion. It is loaded from the model in Initialize, toggled by
        /// Invert, cleared by Default and stored by SaveSettings.
        /// </summary>
        private bool m_bMinMaxDir = false;

        private Button m_cHfInvertBtn = null;
        private Button m_cHfDefaultBtn = null;
        private GroupBox m_cHfGrpBx = null;
        private Label m_cHfHitrange1lbl = null;
        private Label m_cHfHitrange2lbl = null;
        private Label m_cHfColorLbl = null;
        private ComboBox m_cHfColorSchemeCmbBx = null;
        private Label m_cHfColorschemeLbl = null;
        /// <summary>
        /// Model and series manager passed in through Initialize. Both are null until then, and the
        /// methods that use them rely on their try/catch.
        /// </summary>
        private GwHitFrequency m_objGwHitFrequency = null;
        private GwSeriesManager m_objGwSeriesManager = null;

        /// <summary>
        /// Initializes a new HitFrequencyPage Class.
        /// </summary>
        public GwHitFrequencyPage()
        {
            // Controls must exist before they are added below, and before CreateColorScheme adds
            // pickers into m_cHfGrpBx.
            IntializeComponents();
            base.Controls.AddRange(new Control[] {
                m_cHfInvertBtn, 
                m_cHfDefaultBtn, 
                m_cHfGrpBx, 
                m_cHfColorSchemeCmbBx,
                m_cHfColorschemeLbl});
            // Runs last because it adds the pickers and the two range labels into the group box
            // created by IntializeComponents.
            CreateColorScheme();
        }

        /// <summary>
        /// Creates all the controls assigends to the "Scheme Definition" goup box.
        /// </summary>
        private void CreateColorScheme()
        {
            try
            {
                // A fixed count of eight. Every loop on this page assumes eight slots.
                m_aColorCombo = new ColorPickCtrl[8];

                // Vertical position of the next picker. It steps by 24, so pickers sit at y = 40,
                // 64, ..., 208 (40 + 7 × 24).
                int i = 40;
                for (int colIndex = 0; colIndex < 8; colIndex++)
                {
                    m_aColorCombo[colIndex] = new ColorPickCtrl();
                    m_aColorCombo[colIndex].Location = new Point(110, i);
                    m_aColorCombo[colIndex].Size = new Size(95, 18);
                    m_aColorCombo[colIndex].ColorChange += new ColorPickCtrl.ColorButtonEventHandler(ColorCombo_ColorChange);
                    m_cHfGrpBx.Controls.Add(m_aColorCombo[colIndex]);
                    i += 24;
                }

                // The range labels sit at y = 40 and y = 208, level with the first and last
                // pickers.
                m_cHfGrpBx.Controls.AddRange(new Control[] { m_cHfHitrange1lbl, m_cHfHitrange2lbl });
            }
            catch
            {
                Trace.WriteLine("GwHitFrequencyPage.cs: CreateColorScheme");
            }
        }

        /// <summary>
        /// Initializes the component of HitFrequency tabpage
        /// </summary>
        public void IntializeComponents()
        {
            // Sets the page's own layout and caption, then creates each child control. Only the
            // group box gets the pickers; the other controls are added by the constructor.
            this.Location = new System.Drawing.Point(4, 22);
            this.Name = "m_cHitFrequencyTabPage";
            this.Size = new System.Drawing.Size(488, 374);
            this.TabIndex = 5;
            this.Text = "Hit Frequency";

            // Create and initialize Invert button contents
            m_cHfInvertBtn = new Button();
            m_cHfInvertBtn.Location = new System.Drawing.Point(352, 208);
            m_cHfInvertBtn.Name = "m_cHfInvertBtn";
            m_cHfInvertBtn.Size = new System.Drawing.Size(80, 23);
            m_cHfInvertBtn.TabIndex = 11;
            m_cHfInvertBtn.Text = "&Invert Colors";
            m_cHfInvertBtn.Click +=new EventHandler(m_cHfInvertBtn_Click);

            // Create and initialize Return Default button contents
            m_cHfDefaultBtn = new Button();
            m_cHfDefaultBtn.Location = new System.Drawing.Point(352, 168);
            m_cHfDefaultBtn.Name = "m_cHfDefaultBtn";
            m_cHfDefaultBtn.Size = new System.Drawing.Size(80, 23);
            m_cHfDefaultBtn.TabIndex = 10;
            m_cHfDefaultBtn.Text = "&Default";
            m_cHfDefaultBtn.Click +=new EventHandler(m_cHfDefaultBtn_Click);

            // Create and initialize Hit Range Label 1 contents
            m_cHfHitrange1lbl = new Label();
            m_cHfHitrange1lbl.Location = new Point(22, 208);
            m_cHfHitrange1lbl.Name = " m_cHfHitrange1lbl";
            m_cHfHitrange1lbl.Size = new Size(80, 23);
            m_cHfHitrange1lbl.TabIndex = 8;

            // Create and initialize Hit Range Label 2 contents
            m_cHfHitrange2lbl = new Label();
            m_cHfHitrange2lbl.Location = new Point(22, 40);
            m_cHfHitrange2lbl.Name = "m_cHfHitrange2lbl";
            m_cHfHitrange2lbl.Size = new Size(80, 23);
            m_cHfHitrange2lbl.TabIndex = 7;

            // Create and initialize Color Label contents
            m_cHfColorLbl = new Label();
            m_cHfColorLbl.Location = new Point(126, 16);
            m_cHfColorLbl.Name = "m_cHfColorLbl";
            m_cHfColorLbl.Size = new Size(56, 16);
            m_cHfColorLbl.TabIndex = 6;
            m_cHfColorLbl.Text = "Color";

            // Create and initialize Color Scheme Combobox contents
            m_cHfColorSchemeCmbBx = new ComboBox();
            // Item order must match the numeric values of GwHitFrequency.ColorSchemeType.
            // SelectedIndex is cast to and from that enum throughout the page.
            m_cHfColorSchemeCmbBx.Items.AddRange(new Object[] { "Temperature Grading",
                                                        "Spectral Grading",
                                                        "Monochrome Gray",
                                                        "Monochrome Green",
                                                        "User Defined" });
            m_cHfColorSchemeCmbBx.ItemHeight=m_cHfColorSchemeCmbBx.Font.Height + 2;
            m_cHfColorSchemeCmbBx.Location = new Point(178,48);
            m_cHfColorSchemeCmbBx.Name = "m_cHfColorSchemeCmbBx";
            m_cHfColorSchemeCmbBx.Size = new Size(161,21);
            m_cHfColorSchemeCmbBx.TabIndex =1;
            m_cHfColorSchemeCmbBx.SelectedIndexChanged +=new EventHandler(m_cHfColorSchemeCmbBx_SelectedIndexChanged);
            // DropDownList stops free text, so SelectedIndex is always -1 or one of the five
            // scheme positions.
            m_cHfColorSchemeCmbBx.DropDownStyle =ComboBoxStyle.DropDownList;

            m_cHfColorschemeLbl = new Label();
            m_cHfColorschemeLbl.Location = new System.Drawing.Point(96, 48);
            m_cHfColorschemeLbl.Name = "m_cHfColorschemeLbl";
            m_cHfColorschemeLbl.Size = new System.Drawing.Size(88, 23);
            m_cHfColorschemeLbl.TabIndex = 0;
            m_cHfColorschemeLbl.Text = "Color Schemes:";

            m_cHfGrpBx = new GroupBox();
            m_cHfGrpBx.Location = new Point(96, 80);
            m_cHfGrpBx.Name = " m_cHfGrpBx";
            m_cHfGrpBx.Size = new Size(242, 256);
            m_cHfGrpBx.TabIndex =2;
            m_cHfGrpBx.TabStop = false;
            m_cHfGrpBx.Text = "Scheme Definition";
            // The group box is repainted whenever the scheme, inversion or defaults change,
            // through Invalidate in the handlers below.
            m_cHfGrpBx.Paint +=new PaintEventHandler(m_cHfGrpBx_Paint);
        }


        /// <summary>
        /// Intialize the controls
        /// </summary>
        public void Initialize(ref GwHitFrequency p_objGwHitFrequency, ref GwSeriesManager p_objGwSeriesManager)
        {
            // Loads the model into the page. Picker colours come from GetColor, but setting
            // SelectedIndex afterwards can fire the scheme handler, which overwrites the pickers
            // with the preset or user-defined colours.
            try
            {
                int i = 0;

                m_objGwHitFrequency = p_objGwHitFrequency;
                m_objGwSeriesManager = p_objGwSeriesManager;

                // Must be filled before SelectedIndex is set, because the user-defined branch of
                // the scheme handler copies from this array.
                m_aUserDefinedColors = new Color[8];

                for (i = 0; i < 8; i++)
                {
                    Color c;
                    m_objGwHitFrequency.GetColor(i, out c);
                    m_aColorCombo[i].InnerRectColor = c;
                }

                for (i = 0; i < 8; i++)
                {
                    m_objGwHitFrequency.GetUserDefinedColor(i, out m_aUserDefinedColors[i]);
                }

                m_bMinMaxDir = m_objGwHitFrequency.MinMaxDirection;

                // The first call moves the index from -1, so the scheme handler runs and also
                // enables Apply.
                m_cHfColorSchemeCmbBx.SelectedIndex =  (int)m_objGwHitFrequency.HfColorScheme;
                
                // Enables or disables the editing controls to match the series data now present.
                CheckRunEvent();
            }
            catch
            {
            	Trace.WriteLine("GwHitFrequency:Initialize");
            }
        }

        /// <summary>
        /// Save the setting.
        /// </summary>
        public bool SaveSettings()
        {
            // Compares each pending value with the model, writes only what differs, and returns
            // true if any write happened. If an exception occurs, the flag as set up to that point
            // is returned.
            bool bValuesChanged = false;
            Color aColor = Color.Black;

            try
            {
                // Check color scheme
                if ((int)m_objGwHitFrequency.HfColorScheme != m_cHfColorSchemeCmbBx.SelectedIndex)
                {
                    m_objGwHitFrequency.HfColorScheme = (GwHitFrequency.ColorSchemeType)m_cHfColorSchemeCmbBx.SelectedIndex;
                    bValuesChanged = true;
                }

                // Check Min Max Direction
                if (m_objGwHitFrequency.MinMaxDirection != m_bMinMaxDir)
                {
                    m_objGwHitFrequency.MinMaxDirection = m_bMinMaxDir;
                    bValuesChanged = true;
                }

                // For each of the eight slots, the effective colour and the user-defined colour
                // are checked separately. A slot can therefore trigger both writes.
                for (int colorIndex = 0; colorIndex < 8; colorIndex++)
                {
                    m_objGwHitFrequency.GetColor(colorIndex, out aColor);

                    // Picks the picker to compare against. With inversion on under the
                    // user-defined scheme, slot 2 is compared with picker 5. Otherwise slot 2 is
                    // compared with picker 2.
                    if (aColor.ToArgb() != m_aColorCombo[(m_bMinMaxDir && m_cHfColorSchemeCmbBx.SelectedIndex == (int)GwHitFrequency.ColorSchemeType.USER_DEFINED) ? 7 - colorIndex : colorIndex].InnerRectColor.ToArgb())
                    {
                        // Check user defined color sceheme
                        if (m_bMinMaxDir && m_cHfColorSchemeCmbBx.SelectedIndex == (int)GwHitFrequency.ColorSchemeType.USER_DEFINED)
                        {
                            // When the order is inverted and the user-defined scheme (index 4) is
                            // selected, the model slot takes the picker from the opposite end:
                            // (colIndex - 8) * -1 - 1 equals 7 - colIndex, so slot 0 gets picker 7
                            // and slot 7 gets picker 0. The mismatch test above compares
                            // against the same mirrored picker.
                            m_objGwHitFrequency.SetColor(colorIndex, m_aColorCombo[(colorIndex - 8) * -1 - 1].InnerRectColor);
                        }
                        else
                        {
                            // Direct mapping, used for every preset scheme and for the
                            // user-defined scheme when not inverted.
                            m_objGwHitFrequency.SetColor(colorIndex, m_aColorCombo[colorIndex].InnerRectColor);
                        }
                        bValuesChanged = true;
                    }

                    //Check user defined color.
                    m_objGwHitFrequency.GetUserDefinedColor(colorIndex, out aColor);
                    // Compared by ARGB value, so colours with equal components but different names
                    // do not count as a change.
                    if (aColor.ToArgb() != m_aUserDefinedColors[colorIndex].ToArgb())
                    {
                        m_objGwHitFrequency.SetUserDefinedColor(colorIndex, m_aUserDefinedColors[colorIndex]);
                        bValuesChanged = true;
                    }
                }
                // Set refresh flag if any of the element changed.
                if (bValuesChanged == true)
                {
                    // Series are marked modified only when hit frequency is enabled in the model.
                    // The return value still reports the change either way.
                    if (m_objGwHitFrequency.IsEnabled)
                    {
                        m_objGwSeriesManager.SetModifiedForAllSeries();
                    }
                }
            }
            catch
            {
                Trace.WriteLine("GwHitFrequency:SaveSettings");
            }

            return bValuesChanged;
        }
        /// <summary>
        /// Gets the parent dialog for this tab page
        /// </summary>
        /// <returns>null if none exists</returns>
        private GwPropertiesDlg GetParentDlg()
        {
            // Walks up two levels: the page's parent is expected to be a TabControl, and that
            // control's parent a GwPropertiesDlg. Before the page is added to a tab control,
            // Parent is null and null is returned.
            GwPropertiesDlg parentDlg = null;

            TabControl parentTabCntrl = null;

            parentTabCntrl = (TabControl)this.Parent;
            if (parentTabCntrl != null)
            {
                // The cast expects the tab control to sit directly on the dialog. A parent of
                // another type makes the cast throw.
                parentDlg = (GwPropertiesDlg)parentTabCntrl.Parent;
            }
            return parentDlg;
        }


        /// <summary>
        /// Handles the Default Color button click event.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event Arguments</param>
        private void m_cHfDefaultBtn_Click(object sender, EventArgs e)
        {
            // Resets the pickers and the user-defined copy to the same eight colours. The model is
            // not touched until SaveSettings. The button is enabled only under the user-defined
            // scheme.
            try
            {
                //Set each color to default value
                m_aColorCombo[0].InnerRectColor = Color.Yellow;
                m_aColorCombo[1].InnerRectColor = Color.White;
                m_aColorCombo[2].InnerRectColor = Color.Gold;
                m_aColorCombo[3].InnerRectColor = Color.Green;
                m_aColorCombo[4].InnerRectColor = Color.Blue;
                m_aColorCombo[5].InnerRectColor = Color.Aqua;
                m_aColorCombo[6].InnerRectColor = Color.Red;
                m_aColorCombo[7].InnerRectColor = Color.Orange;

                // Keeps the user-defined copy equal to what the pickers show, so a later switch
                // back to this scheme shows the defaults.
                m_aUserDefinedColors[0] = Color.Yellow;
                m_aUserDefinedColors[1] = Color.White;
                m_aUserDefinedColors[2] = Color.Gold;
                m_aUserDefinedColors[3] = Color.Green;
                m_aUserDefinedColors[4] = Color.Blue;
                m_aUserDefinedColors[5] = Color.Aqua;
                m_aUserDefinedColors[6] = Color.Red;
                m_aUserDefinedColors[7] = Color.Orange;

                // Enable Apply button of the main dialog
                EnableApply();

                // This is held in m_bMinMaxDir. SaveSettings later
                // writes m_bMinMaxDir to the model.
                m_bMinMaxDir = false;

                // Paint Group Box
                m_cHfGrpBx.Invalidate();
            }
            catch
            {
                Trace.WriteLine("GwHitFrequencyPage.cs: m_cHfDefaultBtn_Click");
            }
        }


        /// <summary>
        /// Handles the Invert Color Button click event.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event Arguments</param>
        private void m_cHfInvertBtn_Click(object sender, System.EventArgs e)
        {
            // Only the pending flag changes here, and picker colours stay in their slots. The
            // mirrored slot mapping is applied when SaveSettings writes the colours.
            EnableApply();
            m_bMinMaxDir = !m_bMinMaxDir;
            
            //Paint Group Box
            m_cHfGrpBx.Invalidate();
        }


        /// <summary>
        /// Handles the Color Scheme Combo Box changed event.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event Arguments</param>
        private void m_cHfColorSchemeCmbBx_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Loads the selected scheme's colours into the pickers and sets which controls can be
            // edited.
            try
            {
                bool bEnableInvert;
                // True for every preset scheme and false only for the user-defined one. It also
                // drives the read-only state of the pickers below.
                bEnableInvert = (m_cHfColorSchemeCmbBx.SelectedIndex == (int)GwHitFrequency.ColorSchemeType.USER_DEFINED) ? false : true;

                // Default and Invert are enabled only under the user-defined scheme.
                m_cHfDefaultBtn.Enabled = !bEnableInvert;
                m_cHfInvertBtn.Enabled = !bEnableInvert;

                // Guards against a selection change arriving before CreateColorScheme has built
                // the pickers.
                if (m_aColorCombo != null)
                {
                    // Preset colours are fixed, so pickers are read-only unless the user-defined
                    // scheme is selected.
                    m_aColorCombo[0].Readonly = bEnableInvert;
                    m_aColorCombo[1].Readonly = bEnableInvert;
                    m_aColorCombo[2].Readonly = bEnableInvert;
                    m_aColorCombo[3].Readonly = bEnableInvert;
                    m_aColorCombo[4].Readonly = bEnableInvert;
                    m_aColorCombo[5].Readonly = bEnableInvert;
                    m_aColorCombo[6].Readonly = bEnableInvert;
                    m_aColorCombo[7].Readonly = bEnableInvert;

                    switch (m_cHfColorSchemeCmbBx.SelectedIndex)
                    {
                        case (int)GwHitFrequency.ColorSchemeType.TEMPERATURE_GRADING:
                            // Each preset fills slots 0 to 7 in a fixed order. This one runs from
                            // pure blue in slot 0 to pure red in slot 7.
                            m_aColorCombo[0].InnerRectColor = Color.FromArgb(0, 0, 255);
                            m_aColorCombo[1].InnerRectColor = Color.FromArgb(0, 143, 255);
                            m_aColorCombo[2].InnerRectColor = Color.FromArgb(0, 255, 220);
                            m_aColorCombo[3].InnerRectColor = Color.FromArgb(0, 255, 77);
                            m_aColorCombo[4].InnerRectColor = Color.FromArgb(72, 255, 0);
                            m_aColorCombo[5].InnerRectColor = Color.FromArgb(218, 255, 0);
                            m_aColorCombo[6].InnerRectColor = Color.FromArgb(255, 148, 0);
                            m_aColorCombo[7].InnerRectColor = Color.FromArgb(255, 0, 0);
                            break;

                        case (int)GwHitFrequency.ColorSchemeType.SPECTRAL_GRADING:
                            m_aColorCombo[0].InnerRectColor = Color.FromArgb(255, 0, 0);
                            m_aColorCombo[1].InnerRectColor = Color.FromArgb(255, 161, 0);
                            m_aColorCombo[2].InnerRectColor = Color.FromArgb(182, 255, 0);
                            m_aColorCombo[3].InnerRectColor = Color.FromArgb(20, 255, 0);
                            m_aColorCombo[4].InnerRectColor = Color.FromArgb(0, 255, 143);
                            m_aColorCombo[5].InnerRectColor = Color.FromArgb(0, 205, 255);
                            m_aColorCombo[6].InnerRectColor = Color.FromArgb(0, 38, 255);
                            m_aColorCombo[7].InnerRectColor = Color.FromArgb(128, 0, 255);
                            break;

                        case (int)GwHitFrequency.ColorSchemeType.MONOCHROME_GRAY:
                            // Gray and green ramps rise by roughly 15 per step, from 51 in slot 0
                            // to 153 (gray) or 255 (green) in slot 7.
                            m_aColorCombo[0].InnerRectColor = Color.FromArgb(51, 51, 51);
                            m_aColorCombo[1].InnerRectColor = Color.FromArgb(64, 64, 64);
                            m_aColorCombo[2].InnerRectColor = Color.FromArgb(79, 79, 79);
                            m_aColorCombo[3].InnerRectColor = Color.FromArgb(94, 94, 94);
                            m_aColorCombo[4].InnerRectColor = Color.FromArgb(107, 107, 107);
                            m_aColorCombo[5].InnerRectColor = Color.FromArgb(122, 122, 122);
                            m_aColorCombo[6].InnerRectColor = Color.FromArgb(138, 138, 138);
                            m_aColorCombo[7].InnerRectColor = Color.FromArgb(153, 153, 153);
                            break;

                        case (int)GwHitFrequency.ColorSchemeType.MONOCHROME_GREEN:
                            m_aColorCombo[0].InnerRectColor = Color.FromArgb(0, 51, 0);
                            m_aColorCombo[1].InnerRectColor = Color.FromArgb(0, 77, 0);
                            m_aColorCombo[2].InnerRectColor = Color.FromArgb(0, 108, 0);
                            m_aColorCombo[3].InnerRectColor = Color.FromArgb(0, 138, 0);
                            m_aColorCombo[4].InnerRectColor = Color.FromArgb(0, 164, 0);
                            m_aColorCombo[5].InnerRectColor = Color.FromArgb(0, 195, 0);
                            m_aColorCombo[6].InnerRectColor = Color.FromArgb(0, 225, 0);
                            m_aColorCombo[7].InnerRectColor = Color.FromArgb(0, 255, 0);
                            break;

                        case (int)GwHitFrequency.ColorSchemeType.USER_DEFINED:
                            // Restores the user's own colours from the working copy. If Initialize
                            // has not filled that copy, indexing it throws, and the catch below
                            // traces the error.
                            for (int index = 0; index < 8; index++)
                            {
                                m_aColorCombo[index].InnerRectColor = m_aUserDefinedColors[index];
                            }
                            break;
                    }
                }
                // Any selection change counts as an edit, including the one triggered by
                // Initialize.
                EnableApply();
                m_cHfGrpBx.Invalidate();
            }
            catch
            {
                Trace.WriteLine("GwHitFrequencyPage.cs: m_cHfColorSchemeCmbBx_SelectedIndexChanged");
            }
            return;
        }

        /// <summary>
        /// Handles the change event of ColorCombo.ColorChange event.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event Argument</param>
        private void ColorCombo_ColorChange(object sender, ColorPickCtrl.ColorButtonEventHandlerArgs e)
        {
            // Finds which picker raised the event by reference and records its new colour at the
            // same index in the user-defined copy. If no picker matches, nothing is stored, but
            // Apply is still enabled.
            for (int index = 0; index < 8; index++)
            {
                if (this.m_aColorCombo[index] == sender)
                {
                    this.m_aUserDefinedColors[index] = e.SelColor;
                    break;
                }
            }
            EnableApply();
            return;
        }

        /// <summary>
        /// Enables the apply button of the property dialog of the hit 
        /// frequency tab page is a part of.
        /// </summary>
        private void EnableApply()
        {
            // Used by every edit handler. If the page has no parent dialog yet, this does nothing.
            GwPropertiesDlg parentDlg = null;

            // Get the handle to the parent.
            parentDlg = GetParentDlg();

            // Check for null.
            if (parentDlg != null)
            {
                parentDlg.SetApplyButton(true);
            }
        }

        /// <summary>
        /// Enables or disables the controls depending on the acquisition data of the series.
        /// </summary>
		public void CheckRunEvent()
        {
            // Scans the series for valid acquisition data on the X and Y sides. A valid X and a
            // valid Y may come from different series.
            try
            {
                bool bXGdInstValid = false;
                bool bYGdInstValid = false;
                // Series count. Zero series skips the loop and leads to the disable branch.
                int i = m_objGwSeriesManager.GetSeriesCount();
                GwSeries aSeries = null;
                GwData aGwData = null;
                // The loop stops once both flags are true. The flags are never reset, so a later
                // series cannot clear them.
                for (int count = 0; count < i; count++)
                {
                    aSeries = m_objGwSeriesManager.GetSeries(count);

                    if (aSeries != null)
                    {
                        // Get Instrument from X Axis data
                        aGwData = aSeries.XGwData;
                        if (aGwData != null && aGwData.Instrument != null)
                        {
                            Zalrotor.LogicAnalyzer.Common.IAcquisitionData aAcquisitionData = aGwData.Instrument.GetAcquisitionDataInterface();

                            if (aAcquisitionData != null && aAcquisitionData.IsValid == true)
                            {
                                bXGdInstValid = true;
                            }
                        }

                        // Get Instrument from Y Axis data
                        aGwData = aSeries.YGwData;
                        if (aGwData != null && aGwData.Instrument != null)
                        {
                            Zalrotor.LogicAnalyzer.Common.IAcquisitionData aAcquisitionData = aGwData.Instrument.GetAcquisitionDataInterface();

                            if (aAcquisitionData != null && aAcquisitionData.IsValid == true)
                            {
                                bYGdInstValid = true;
                            }
                        }
                    }

                    if (bXGdInstValid == true)
                    {
                        if (bYGdInstValid == true)
                        {
                            // Control will reach here if we have valid acquisition data from X GwData
                            // and Y GwData.
                            // So break off
                            break;
                        }
                    }
                }

                // Three outcomes. Both sides valid enables the controls. Neither side valid, with
                // at least one series, also enables them. Zero series, or valid data on only one
                // side, disables them. Only the scheme selector and pickers are changed; the
                // buttons are left as the scheme handler set them.
                if (bXGdInstValid == true && bYGdInstValid == true)
                {
                    // Valid Run streaming happend.

                    // Enable all controls
                    m_cHfColorSchemeCmbBx.Enabled = true;
                    for (int j = 0; j < m_aColorCombo.Length; j++)
                    {
                        m_aColorCombo[j].Enabled = true;
                    }
                }
                else if (bXGdInstValid == false && bYGdInstValid == false && i > 0)
                {
                    // No Run happened. but we have at least one series.

                    // Enable all controls
                    m_cHfColorSchemeCmbBx.Enabled = true;
                    for (int j = 0; j < m_aColorCombo.Length; j++)
                    {
                        m_aColorCombo[j].Enabled = true;
                    }
                }
                else
                {
                    // Not proper Streaming happened. So Disable all controls.

                    // Disable all controls
                    m_cHfColorSchemeCmbBx.Enabled = false;
                    for (int j = 0; j < m_aColorCombo.Length; j++)
                    {
                        m_aColorCombo[j].Enabled = false;
                    }
                }
            }
            catch
            {
                Trace.WriteLine("GwHitFrequencyPage.cs: CheckRunEvent");
            }
         }
    }
}
