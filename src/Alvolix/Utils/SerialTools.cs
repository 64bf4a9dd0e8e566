using System.ComponentModel;
using System.Drawing;

namespace Alvolix.Utils
{
    /// <summary>
    /// SerialTools - text forms of values XmlSerializer cannot write itself.
    /// </summary>
    public static class SerialTools
    {
        /// <summary>
        /// A known colour by name ("Blue"), any other as "A, R, G, B" or "R, G, B"; culture
        /// independent.
        /// </summary>
        public static string SerializeColor(Color color)
        {
            return TypeDescriptor.GetConverter(typeof(Color)).ConvertToInvariantString(color);
        }

        public static Color DeserializeColor(string text)
        {
            return (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromInvariantString(text ?? "");
        }

    }// End SerialTools.
}
