using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BusScope.Dialogs
{
  public partial class BsEyeColorationPage : TabPage
  {
    #region Events

    /// <summary>
    /// Draws an arrow beside the colour pickers, from the first picker to the last, pointing at
    /// the end that takes the most hits: downwards, or upwards when the user-defined colours are
    /// inverted (the labels say the same).
    /// </summary>
    private void SchemeDefnGroup_Paint( object sender, PaintEventArgs e )
    {
      int nTop = m_aColorCombo[ 0 ].Top + m_aColorCombo[ 0 ].Height / 2;
      int nBottom = m_aColorCombo[ 7 ].Top + m_aColorCombo[ 7 ].Height / 2;
      int nX = m_aColorCombo[ 0 ].Left - 16;
      bool bUpwards = ( m_cColorSchemeCombo.SelectedIndex == 4 && m_bInvertColor );

      using ( Pen objPen = new Pen( SystemColors.ControlText, 2 ) )
      {
        objPen.CustomEndCap = new AdjustableArrowCap( 4, 4 );
        if ( bUpwards )
          e.Graphics.DrawLine( objPen, nX, nBottom, nX, nTop );
        else
          e.Graphics.DrawLine( objPen, nX, nTop, nX, nBottom );
      }
    }

    #endregion
  }
}
