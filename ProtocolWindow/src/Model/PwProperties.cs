/*
 * Declares an empty model class with only a parameterless constructor.
 */
namespace ProtocolWindow.Model
{
    public class PwProperties
    {
        public PwProperties()
        {
        }
    }
}
