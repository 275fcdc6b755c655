/*
 * Extends string with helpers for URIs, comparison, capitalization, prefix replacement, truncation
 * and splitting on several delimiters. SplitOnTokeans walks the text left to right, asking
 * MinIndexAt for the nearest delimiter at or after its position, and emits the text and delimiter
 * pieces in order.
 */
namespace Events
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Linq;

    #endregion

    public static class StringsExt
    {
        /// <summary>
        /// The text must be an absolute URI.
        /// </summary>
        public static Uri ToUri(this string src)
        {
            return new Uri(src);
        }

        /// <summary>
        /// Ordinal comparison; a null src throws.
        /// </summary>
        public static bool IsEqual(this string src, string other)
        {
            return src.Equals(other);
        }

        /// <summary>
        /// Upper-cases only the first character with the current culture and keeps the rest: "hello
        /// world" gives "Hello world", and null or empty gives an empty string rather than null.
        /// </summary>
        public static string Capitalize(this string src)
        {
            if (string.IsNullOrEmpty(src))
            {
                return string.Empty;
            }

            var firstUpperSymbol = Char.ToUpper(src[0]);

            if (src.Length == 1)
            {
                return firstUpperSymbol.ToString();
            }

            return String.Format("{0}{1}", firstUpperSymbol, src.Substring(1));
        }

        /// <summary>
        /// Replaces oldValue only when it is a prefix, using the culture-sensitive StartsWith:
        /// ("abc", "ab", "x") gives "xc", while ("abc", "b", "x") returns src unchanged. An empty
        /// oldValue always matches and just prepends newValue.
        /// </summary>
        public static string ReplaceStart(this string src, string oldValue, string newValue)
        {
            if (src == null)
            {
                throw new ArgumentNullException("src");
            }

            if (oldValue == null)
            {
                throw new ArgumentNullException("oldValue");
            }

            if (oldValue == string.Empty)
            {
                return newValue + src;
            }
            if (newValue == null)
            {
                throw new ArgumentNullException("newValue");
            }

            return src.StartsWith(oldValue) ? newValue + src.Substring(oldValue.Length) : src;
        }

        /// <summary>
        /// Trims a string to the given length.
        /// </summary>
        /// <param name="src">Source string.</param>
        /// <param name="maxLength">Max length of trimmed string.</param>
        /// <returns>Trimmed string or <paramref name="src"/> if its length is smaller than max length.</returns>
        public static string TrimToLength(this string src, int maxLength)
        {
            if (src == null)
            {
                throw new ArgumentNullException("src");
            }
            // A negative maxLength makes Substring throw ArgumentOutOfRangeException; a string
            // exactly maxLength long is returned as is.
            return src.Length > maxLength ? src.Substring(0, maxLength) : src;
        }

        /// <summary>
        /// Returns the text pieces interleaved with the delimiters that separated them, so "a+b-c"
        /// with { "+", "-" } gives a, +, b, -, c. Leading or adjacent delimiters yield empty text
        /// pieces: "+a" gives "", +, a.
        /// </summary>
        public static string[] SplitOnTokeans(this string value, string[] split)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            if (value.Length == 0)
            {
                return new[] { value };
            }

            var result = new List<string>();

            var startIndex = 0;
            var valueLen = value.Length;
            while (startIndex < valueLen)
            {
                string delim;
                var minIndex = MinIndexAt(value, split, startIndex, out delim);
                if (minIndex != -1)
                {
                    var element = value.Substring(startIndex, minIndex - startIndex);
                    result.Add(element);
                    result.Add(delim);
                    startIndex = minIndex + delim.Length;
                    continue;
                }

                var finelItem = value.Substring(startIndex);
                result.Add(finelItem);
                startIndex = value.Length;
            }
            return result.ToArray();
        }

        /// <summary>
        /// Returns the lowest index at or after startIndex where any delimiter occurs, or -1, and
        /// sets result to that delimiter. A missing delimiter maps to value.Length - 1, the
        /// starting sentinel, and only a strictly smaller index replaces the best so far, so on a
        /// tie the delimiter listed first in split wins.
        /// </summary>
        private static int MinIndexAt(string value, IEnumerable<string> split, int startIndex, out string result)
        {
            var lastIndex = value.Length - 1;
            result = value;
            foreach (var d in split)
            {
                var index = value.IndexOf(d, startIndex);
                index = index == -1 ? value.Length - 1 : index;
                if (index >= lastIndex)
                {
                    continue;
                }
                lastIndex = index;
                result = d;
            }

            return lastIndex == value.Length - 1 ? -1 : lastIndex;
        }
    }
}
