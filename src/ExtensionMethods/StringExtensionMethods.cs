using System.Diagnostics.Contracts;
using System.Linq;
using System.Text;

namespace FormalLanguages.ExtensionMethods
{
    public static class StringExtensionMethods
    {
        /// <summary>
        /// Removes all the provided characters from a string
        /// </summary>
        /// <param name="s">The string to be checked</param>
        /// <param name="removeChars">All the characters to be remove</param>
        /// <returns>New string with removed characters</returns>
        public static string RemoveChars(this string s, params char[] removeChars)
        {
            // Both the string and the removal set must be non-null.
            Contract.Requires<System.ArgumentNullException>(s != null);
            Contract.Requires<System.ArgumentNullException>(removeChars != null);

            StringBuilder sb = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                // Each character is checked against every entry of removeChars. An empty removal
                // set gives back s's content unchanged.
                if (!removeChars.Contains(c))
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Checks whether a string is upper
        /// </summary>
        /// <param name="value">The string to be checked</param>
        /// <returns>True when upper, false otherwise</returns>
        public static bool IsUpper(this string value)
        {
            // Only lowercase letters fail this test. Digits, symbols, '@' and the empty string all
            // count as upper.
            for (int i = 0; i < value.Length; i++)
            {
                if (char.IsLower(value[i]))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Checks whether a string is lower
        /// </summary>
        /// <param name="value">The string to be checked</param>
        /// <returns>True when lower, false otherwise</returns>
        public static bool IsLower(this string value)
        {
            for (int i = 0; i < value.Length; i++)
            {
                // '@' also fails here, so the start symbol "@" used by ContextFreeProduction is
                // never taken as lowercase. Digits and the empty string still count as lower.
                if (char.IsUpper(value[i]) || value[i] == '@')
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Deletes every white sigh from the given string
        /// </summary>
        /// <param name="str">The string to be checked</param>
        /// <returns>New string without white signs</returns>
        public static string ExceptBlanks(this string str)
        {
            StringBuilder sb = new StringBuilder(str.Length);

            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];
                // char.IsWhiteSpace also drops tabs, line breaks and other Unicode separators, not
                // only spaces.
                if (!char.IsWhiteSpace(c))
                    sb.Append(c);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Gets a substring from a given string
        /// </summary>
        /// <param name="text">The string to be checked</param>
        /// <param name="startAnchor">The anchor where the cutting off the substring starts</param>
        /// <param name="endAnchor">The anchor where the cutting off the substring near the end</param>
        /// <returns>Created substring</returns>
        public static string GetSubstringByString(this string text, string startAnchor, string endAnchor)
        {
            // Returns the text between the first startAnchor and the first endAnchor. For example,
            // "x[ab]y" with "[" and "]" starts at 1+1=2 with length 4-1-1=2, giving "ab". If an
            // anchor is absent, IndexOf gives -1, which shifts the range or makes Substring throw.
            return text.Substring(text.IndexOf(startAnchor) + startAnchor.Length, text.IndexOf(endAnchor) - text.IndexOf(startAnchor) - startAnchor.Length);
        }
    }
}
