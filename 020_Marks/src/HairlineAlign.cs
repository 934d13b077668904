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
    };
}
