/*
 * Formats interval bounds from their display strings in one of four forms. These are a full range,
 * a lower-only bound with the greater-than-or-equal sign, an upper-only bound with a less-than
 * sign, or a semicolon-joined compact form.
 */
using System;

namespace LISDataAccess.Entities.ResultTypeEntities
{
    public static class IntervalValueHelper
    {
        private const short GreaterThanOrEqualToCode = 8805;

        /// <summary>
        /// Examples: "5" and "10" give "5 - 10"; "" and "10" give "&lt; 10"; two null or empty
        /// inputs give an empty string.
        /// </summary>
        public static string GetDisplayValue(string lowDisplayValue, string highDisplayValue)
        {
            if (!string.IsNullOrEmpty(lowDisplayValue) && !string.IsNullOrEmpty(highDisplayValue))
            {
                return lowDisplayValue + " - " + highDisplayValue;
            }
            else if (!string.IsNullOrEmpty(lowDisplayValue) && string.IsNullOrEmpty(highDisplayValue))
            {
                return "" + Convert.ToChar(GreaterThanOrEqualToCode) + " " + lowDisplayValue;
            }
            else if (!string.IsNullOrEmpty(highDisplayValue) && string.IsNullOrEmpty(lowDisplayValue))
            {
                return "< " + highDisplayValue;
            }
            else
            {
                return string.Empty;
            }
        }

        public static string GetCompactValue(string lowDisplayValue, string highDisplayValue)
        {
            return string.Format("{0};{1}", lowDisplayValue, highDisplayValue);
        }
    }
}
