using System.Windows.Forms;
namespace Marks
{
    /// <summary>
    /// Center is zero, so it is the default for an unset field.
    /// </summary>
    public enum HairlineAlign
    {
        Center = 0,
        Bottom = 1,
        Top = 2,
        /// <summary>
        /// The bar draws no hairline into the display; the owner draws its own.
        /// </summary>
        None = 3,
    };
}
