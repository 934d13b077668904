/*
 * Provides a properties-dialog tab for choosing how hit counts are coloured: a combo box picks one
 * of five schemes, and eight colour pickers show that scheme's colours from the minimum-hits row
 * down to the maximum-hits row. Inititalize loads the current data's EyeProperties and sets the
 * combo index, and the combo handler then fills the pickers. ApplyChanges writes the scheme, the
 * invert flag and the colours back to that same object. User-defined colours live in a separate
 * buffer, so picking a fixed scheme and returning restores them. Every edit enables the dialog's
 * Apply button through the page's grandparent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BusScope.Model;
using BusScope.Enums;
using ColorControl;

namespace BusScope.Dialogs
{
  public partial class BsEyeColorationPage : TabPage
  {
    Label m_cColorSchemeLabel;
    ComboBox m_cColorSchemeCombo;
    GroupBox m_cSchemeDefnGroup;
    /// <summary>
    /// Eight pickers; index 0 is the top row, beside the "Minimum Hits" label unless inverted, and
    /// index 7 is the bottom row.
    /// </summary>
    ColorPickCtrl[] m_aColorCombo;
    Label m_cHitColorLabel;
    Label m_cTopLabel;
    Label m_cBottomLabel;
    Button m_cDefaultBtn;
    Button m_cInvertColorBtn;

    BsEyeProperties m_objEyeProp = null;
    /// <summary>
    /// Only changes the order in which user-defined colours are saved and which labels are shown;
    /// the pickers keep their order.
    /// </summary>
    bool m_bInvertColor = false;
    /// <summary>
    /// Buffer of user-defined colours, separate from the pickers, because fixed schemes overwrite
    /// the pickers and the buffer keeps the user's choices.
    /// </summary>
    Color[] m_aUserDefinedColors = new Color[ 8 ];

    public BsEyeColorationPage()
    {
      InitializeComponent();
    }

    #region Public Function

    public void Inititalize()
    {
      Color cColor;

      int i = 0;

      // With no current data set, only the first fixed scheme is selected. Its branch never reads
      // m_aUserDefinedColors, which holds no stored colours on this path.
      if ( BsComponentManager.CurrentData == null )
      {
        m_cColorSchemeCombo.SelectedIndex = 0;
        return;
      }

      m_objEyeProp = BsComponentManager.CurrentData.EyeProperties;

      // A fresh array each load, filled slot by slot by the out parameter below.
      m_aUserDefinedColors = new Color[ 8 ];

      // Pickers first show the stored colours; the SelectedIndex assignment below can replace them
      // through the combo handler.
      for ( i = 0; i < 8; i++ )
      {
        m_objEyeProp.GetColor( i, out cColor );
        m_aColorCombo[ i ].InnerRectColor = cColor;
      }

      for ( i = 0; i < 8; i++ )
        m_objEyeProp.GetUserDefinedColor( i, out m_aUserDefinedColors[ i ] );

      m_bInvertColor = m_objEyeProp.InvertColor;
      // Relies on ColorSchemeType values matching the combo item order, with User Defined as item
      // 4.
      m_cColorSchemeCombo.SelectedIndex = ( int ) m_objEyeProp.ColorScheme;
    }

    public void ApplyChanges()
    {
      // Requires m_objEyeProp, which Inititalize sets only when current data exists.
      m_objEyeProp.ColorScheme = ( ColorSchemeType ) m_cColorSchemeCombo.SelectedIndex;

      m_objEyeProp.InvertColor = m_bInvertColor;

      for ( int i = 0; i < 8; i++ )
      {
        // Inverted user-defined colours are stored in reverse: slot 0 gets picker 7's colour and
        // slot 7 gets picker 0's. For fixed schemes the flag is saved but the order is unchanged.
        if ( m_bInvertColor && m_objEyeProp.ColorScheme == ColorSchemeType.USER_DEFINED )
          m_objEyeProp.SetColor( i, m_aColorCombo[ 7 - i ].InnerRectColor );
        else
          m_objEyeProp.SetColor( i, m_aColorCombo[ i ].InnerRectColor );

        // User-defined colours are saved whatever scheme is active, so they survive a switch to a
        // fixed scheme.
        m_objEyeProp.SetUserDefinedColor( i, m_aUserDefinedColors[ i ] );
      }
    }

    #endregion

    #region Private Function

    /// <summary>
    /// Controls are created in code; the combo's handler fires only once SelectedIndex is first
    /// assigned in Inititalize.
    /// </summary>
    private void InitializeComponent()
    {
      Text = "Eye Coloration";
      Size = new Size( 333, 351 );

      CreateColorSchemeCombo();

      CreateSchemeGroup();
    }

    private void CreateColorSchemeCombo()
    {
      m_cColorSchemeCombo = new ComboBox();
      m_cColorSchemeLabel = new Label();

      m_cColorSchemeCombo.DropDownStyle = 
        ComboBoxStyle.DropDownList;
      m_cColorSchemeCombo.Items.AddRange( new object[] { 
        "Temperature Grading", "Spectral Grading", 
        "Monochrome Gray", "Monochrome Green", "User Defined" }
      );
      m_cColorSchemeCombo.Location = new Point(135, 15);
      m_cColorSchemeCombo.Name = "m_cColorSchemeCombo";
      m_cColorSchemeCombo.Size = new Size(136, 20);
      m_cColorSchemeCombo.TabIndex = 1;
      m_cColorSchemeCombo.SelectedIndexChanged += new EventHandler(ColorSchemeCombo_SelectedIndexChanged);
    
      m_cColorSchemeLabel.Location = new Point(32, 16);
      m_cColorSchemeLabel.Name = "m_cColorSchemeLabel";
      m_cColorSchemeLabel.Size = new Size(80, 21);
      m_cColorSchemeLabel.TabIndex = 0;
      m_cColorSchemeLabel.Text = "Color Scheme:";
      m_cColorSchemeLabel.TextAlign = ContentAlignment.MiddleRight;
      
      Controls.Add( m_cColorSchemeLabel );
      Controls.Add( m_cColorSchemeCombo );
    }

    private void CreateSchemeGroup()
    {
      m_cHitColorLabel = new Label();
      m_cTopLabel = new Label();
      m_cBottomLabel = new Label();
      m_cSchemeDefnGroup = new GroupBox();

      // m_cSchemeDefnGroup
      // 
      m_cSchemeDefnGroup.Location = new Point(30, 45);
      m_cSchemeDefnGroup.Name = "m_cSchemeDefnGroup";
      m_cSchemeDefnGroup.Size = new Size(365, 285);
      m_cSchemeDefnGroup.TabIndex = 3;
      m_cSchemeDefnGroup.TabStop = false;
      m_cSchemeDefnGroup.Text = "Scheme Definition";
      // The group is repainted through this handler whenever a scheme, invert or default change
      // calls Invalidate.
      m_cSchemeDefnGroup.Paint += new PaintEventHandler(SchemeDefnGroup_Paint);

      //
      // m_cHitColorLabel
      //
      m_cHitColorLabel.Location = new Point(160, 20);
      m_cHitColorLabel.Name = "m_cHitColorLabel";
      m_cHitColorLabel.Size = new Size(100, 16);
      m_cHitColorLabel.TabIndex = 5;
      m_cHitColorLabel.Text = "Color";

      m_cTopLabel.AutoSize = true;
      m_cTopLabel.Location = new Point(20, 50);
      m_cTopLabel.Name = "m_cTopLabel";
      m_cTopLabel.TabIndex = 4;
      m_cTopLabel.Text = "Minimum Hits";

      m_cBottomLabel.AutoSize = true;
      // The top and bottom labels at y 50 and 255 bracket the column of pickers.
      m_cBottomLabel.Location = new Point(20, 255);
      m_cBottomLabel.Name = "m_cBottomLabel";
      m_cBottomLabel.TabIndex = 4;
      m_cBottomLabel.Text = "Maximum Hits";

      Controls.Add( m_cSchemeDefnGroup );
      
      m_cSchemeDefnGroup.Controls.Add( m_cHitColorLabel );
      m_cSchemeDefnGroup.Controls.Add( m_cTopLabel );
      m_cSchemeDefnGroup.Controls.Add( m_cBottomLabel );

      CreateColorScheme();
      CreateButtons();
    }

    private void CreateColorScheme()
    {
      // Picker i is placed at y = 45 + 30·i, so the eight rows run from 45 to 255.
      int y = 45;

      m_aColorCombo = new ColorPickCtrl[8];

      for ( int i = 0; i < 8; i++ )
      {
        m_aColorCombo[i] = new ColorPickCtrl();
        m_aColorCombo[i].Location = new Point( 110, y );
        m_aColorCombo[i].Size = new Size(136, 20);
        // All pickers share one handler, which finds the sending picker's index by reference.
        m_aColorCombo[i].ColorChange += new ColorPickCtrl.ColorButtonEventHandler(ColorCombo_ColorChange);
        
        m_cSchemeDefnGroup.Controls.Add( m_aColorCombo[i] );
        y += 30;
      }
    }

    private void CreateButtons()
    {
      m_cInvertColorBtn = new Button();
      m_cDefaultBtn  = new Button();

      // m_cInvertColorBtn
      // 
      m_cInvertColorBtn.Location = new Point(272, 126);
      m_cInvertColorBtn.Name = "m_cInvertColorBtn";
      m_cInvertColorBtn.Size = new Size(80, 23);
      m_cInvertColorBtn.TabIndex = 23;
      m_cInvertColorBtn.Text = "&Invert Colors";
      m_cInvertColorBtn.Click += new EventHandler(InvertColorBtn_Click);
      // 
      // m_cDefaultBtn
      // 
      m_cDefaultBtn.Location = new Point(272, 72);
      m_cDefaultBtn.Name = "m_cDefaultBtn";
      m_cDefaultBtn.Size = new Size(80, 23);
      m_cDefaultBtn.TabIndex = 22;
      m_cDefaultBtn.Text = "&Default";
      m_cDefaultBtn.Click += new EventHandler( DefaultBtn_Click );
      
      m_cSchemeDefnGroup.Controls.Add( m_cInvertColorBtn );
      m_cSchemeDefnGroup.Controls.Add( m_cDefaultBtn );
    }

    #endregion

    #region Events

    private void ColorSchemeCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
      bool bReadOnly;

      // Every scheme except User Defined is fixed, so its pickers become read-only and Default and
      // Invert are disabled.
      bReadOnly = ( m_cColorSchemeCombo.SelectedIndex != ( int ) ColorSchemeType.USER_DEFINED );

      m_aColorCombo[0].Readonly = bReadOnly;
      m_aColorCombo[1].Readonly = bReadOnly;
      m_aColorCombo[2].Readonly = bReadOnly;
      m_aColorCombo[3].Readonly = bReadOnly;
      m_aColorCombo[4].Readonly = bReadOnly;
      m_aColorCombo[5].Readonly = bReadOnly;
      m_aColorCombo[6].Readonly = bReadOnly;
      m_aColorCombo[7].Readonly = bReadOnly;

      m_cDefaultBtn.Enabled = !bReadOnly;
      m_cInvertColorBtn.Enabled = !bReadOnly;

      // Fixed schemes overwrite only the pickers, never m_aUserDefinedColors, which is why the
      // user-defined case can restore them.
      switch ( ( ColorSchemeType ) m_cColorSchemeCombo.SelectedIndex )
      {
        case ColorSchemeType.TEMPERATURE_GRADING:
          m_aColorCombo[0].InnerRectColor = Color.FromArgb(0, 000, 255);
          m_aColorCombo[1].InnerRectColor = Color.FromArgb(0, 143, 255);
          m_aColorCombo[2].InnerRectColor = Color.FromArgb(0, 255, 220);
          m_aColorCombo[3].InnerRectColor = Color.FromArgb(0, 255, 077);
          m_aColorCombo[4].InnerRectColor = Color.FromArgb(72, 255, 0);
          m_aColorCombo[5].InnerRectColor = Color.FromArgb(218, 255, 0);
          m_aColorCombo[6].InnerRectColor = Color.FromArgb(255, 148, 0);
          m_aColorCombo[7].InnerRectColor = Color.FromArgb(255, 000, 0);
          break;

        case ColorSchemeType.SPECTRAL_GRADING:
          m_aColorCombo[0].InnerRectColor = Color.FromArgb(255, 000, 0);
          m_aColorCombo[1].InnerRectColor = Color.FromArgb(255, 161, 0);
          m_aColorCombo[2].InnerRectColor = Color.FromArgb(182, 255, 0);
          m_aColorCombo[3].InnerRectColor = Color.FromArgb(020, 255, 0);
          m_aColorCombo[4].InnerRectColor = Color.FromArgb(0, 255, 143);
          m_aColorCombo[5].InnerRectColor = Color.FromArgb(000, 205, 255);
          m_aColorCombo[6].InnerRectColor = Color.FromArgb(000, 038, 255);
          m_aColorCombo[7].InnerRectColor = Color.FromArgb(128, 000, 255);
          break;

        case ColorSchemeType.MONOCHROME_GRAY:
          m_aColorCombo[0].InnerRectColor = Color.FromArgb(51, 51, 51);
          m_aColorCombo[1].InnerRectColor = Color.FromArgb(64, 64, 64);
          m_aColorCombo[2].InnerRectColor = Color.FromArgb(79, 79, 79);
          m_aColorCombo[3].InnerRectColor = Color.FromArgb(94, 94, 94);
          m_aColorCombo[4].InnerRectColor = Color.FromArgb(107, 107, 107);
          m_aColorCombo[5].InnerRectColor = Color.FromArgb(122, 122, 122);
          m_aColorCombo[6].InnerRectColor = Color.FromArgb(138, 138,138);
          m_aColorCombo[7].InnerRectColor = Color.FromArgb(153, 153, 153);
          break;

        case ColorSchemeType.MONOCHROME_GREEN:
          m_aColorCombo[0].InnerRectColor = Color.FromArgb(0, 51, 0);
          m_aColorCombo[1].InnerRectColor = Color.FromArgb(0, 77, 0);
          m_aColorCombo[2].InnerRectColor = Color.FromArgb(0, 108, 0);
          m_aColorCombo[3].InnerRectColor = Color.FromArgb(0, 138, 0);
          m_aColorCombo[4].InnerRectColor = Color.FromArgb(0, 164, 0);
          m_aColorCombo[5].InnerRectColor = Color.FromArgb(0, 195, 0);
          m_aColorCombo[6].InnerRectColor = Color.FromArgb(0, 225, 0);
          m_aColorCombo[7].InnerRectColor = Color.FromArgb(0, 255, 0);
          break;

        // Restores the buffer, which Default and picker edits keep current.
        case ColorSchemeType.USER_DEFINED:
          for ( int i = 0; i < 8; i++ )
            m_aColorCombo[ i ].InnerRectColor = m_aUserDefinedColors[ i ];
          break;
      }

      // Also runs during Inititalize's SelectedIndex assignment, so the page must already be
      // hosted in the dialog by then.
      EnableApply();
      SetLables();
      m_cSchemeDefnGroup.Invalidate();
    }

    private void SetLables()
    {
      // Labels swap only when User Defined (item 4) is inverted, matching the reversed order
      // ApplyChanges stores.
      if ( m_cColorSchemeCombo.SelectedIndex == 4 && m_bInvertColor )
      {
        m_cTopLabel.Text = "Maximum Hits";
        m_cBottomLabel.Text = "Minimum Hits";     
      }
      else
      {
        m_cTopLabel.Text = "Minimum Hits";
        m_cBottomLabel.Text = "Maximum Hits";      
      }      
    }

    private void InvertColorBtn_Click(object sender, EventArgs e)
    {
      // Pickers are not reordered; the flag takes effect in the labels now and in the saved order
      // on apply.
      m_bInvertColor = !m_bInvertColor;
      
      SetLables();
      
      m_cSchemeDefnGroup.Invalidate();

      EnableApply();
    }

    /// <summary>
    /// Reachable only under User Defined, since the button is disabled otherwise; it resets both
    /// the pickers and the buffer and clears inversion.
    /// </summary>
    private void DefaultBtn_Click(object sender, EventArgs e)
    {
      m_aColorCombo[0].InnerRectColor = Color.Yellow;
      m_aColorCombo[1].InnerRectColor = Color.White;
      m_aColorCombo[2].InnerRectColor = Color.Gold;
      m_aColorCombo[3].InnerRectColor = Color.Green;
      m_aColorCombo[4].InnerRectColor = Color.Blue;
      m_aColorCombo[5].InnerRectColor = Color.Aqua;
      m_aColorCombo[6].InnerRectColor = Color.Red;
      m_aColorCombo[7].InnerRectColor = Color.Orange;
      
      m_aUserDefinedColors[0] = Color.Yellow;
      m_aUserDefinedColors[1] = Color.White;
      m_aUserDefinedColors[2] = Color.Gold;
      m_aUserDefinedColors[3] = Color.Green;
      m_aUserDefinedColors[4] = Color.Blue;
      m_aUserDefinedColors[5] = Color.Aqua;
      m_aUserDefinedColors[6] = Color.Red;
      m_aUserDefinedColors[7] = Color.Orange;      

      m_bInvertColor = false;
     
      SetLables();
      m_cSchemeDefnGroup.Invalidate();
      
      EnableApply();
    }

    /// <summary>
    /// Parent is the tab control and its Parent is the dialog; the cast throws if the page is
    /// hosted anywhere else.
    /// </summary>
    private void EnableApply()
    {
      ( ( BsPropertiesDlg ) Parent.Parent ).EnableApply();
    }

    void ColorCombo_ColorChange( object sender, ColorPickCtrl.ColorButtonEventHandlerArgs e )
    {
      // Stores the new colour in the sender's buffer slot; a sender that matches no picker stores
      // nothing, yet Apply is still enabled.
      for ( int i = 0; i < 8; i++ )
      {
        if ( m_aColorCombo[i] == sender )
        {
          m_aUserDefinedColors[i] = e.SelColor;
          break;
        }
      }    
      
      EnableApply();
    }

    #endregion
  }
}
