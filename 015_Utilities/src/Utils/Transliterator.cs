using System.Collections.Generic;
using System.Text;

namespace Utilities.Utils
{
    /// <summary>
    /// Replaces letters by a table (source letter -> destination text). A capital letter missing from
    /// the table takes its small letter's text, capitalized; other characters stay as they are.
    /// </summary>
    public class Transliterator
    {
        private Dictionary<string, string> _dictionary = new Dictionary<string, string>();

        public void SelectDictionary(Dictionary<string, string> dictionary)
        {
            _dictionary = new Dictionary<string, string>(dictionary);
        }

        public string Translit(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            var result = new StringBuilder(text.Length * 2);
            foreach (var c in text)
            {
                string dest;
                if (_dictionary.TryGetValue(c.ToString(), out dest))
                    result.Append(dest);
                else if (char.IsUpper(c) && _dictionary.TryGetValue(char.ToLowerInvariant(c).ToString(), out dest) && dest.Length > 0)
                    result.Append(char.ToUpperInvariant(dest[0])).Append(dest, 1, dest.Length - 1);
                else
                    result.Append(c);
            }
            return result.ToString();
        }
    }
}
