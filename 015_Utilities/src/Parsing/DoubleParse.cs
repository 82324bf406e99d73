using System.Globalization;

namespace Utilities.Parsing
{
    public static class DoubleParse
    {
        /// <summary>
        /// Parses a number written with either ',' or '.' as the decimal separator, whatever the
        /// current culture.
        /// </summary>
        public static bool TryParse(string text, out double value)
        {
            value = 0;
            return text != null
                   && double.TryParse(text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }
}
