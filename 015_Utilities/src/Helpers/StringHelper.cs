using System.Text.RegularExpressions;

namespace Utilities.Helpers
{
    public static class StringHelper
    {
        private static readonly Regex EmailRegex = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.Compiled);

        /// <summary>
        /// True for text of the form name@domain.zone.
        /// </summary>
        public static bool IsValidEmail(string text)
        {
            return !string.IsNullOrEmpty(text) && EmailRegex.IsMatch(text.Trim());
        }
    }
}
