using System.Windows.Forms;

namespace GraphWindow.Dialogs
{
    /// <summary>
    /// Hit Frequency tab page inside the property dialog box: the painting of the scheme group.
    /// </summary>
    public partial class GwHitFrequencyPage : TabPage
    {
        /// <summary>
        /// Names the ends of the colour column: the top picker holds the colour of the fewest hits,
        /// the bottom one that of the most, the other way round after Invert Colors.
        /// </summary>
        private void m_cHfGrpBx_Paint(object sender, PaintEventArgs e)
        {
            m_cHfHitrange2lbl.Text = m_bMinMaxDir ? "Maximum Hits" : "Minimum Hits";
            m_cHfHitrange1lbl.Text = m_bMinMaxDir ? "Minimum Hits" : "Maximum Hits";
        }
    }
}
