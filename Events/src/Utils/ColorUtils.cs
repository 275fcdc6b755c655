using System.Globalization;
using MvvmCross.Platform.UI;

namespace Events.Utils
{
    public static class ColorUtils
    {
        /// <summary>
        /// Parses "#RRGGBB" or "#AARRGGBB" (the '#' may be left out). Returns false, with a
        /// default colour, for any other text.
        /// </summary>
        public static bool TryParseColor(string text, out MvxColor color)
        {
            color = default(MvxColor);
            if (text == null)
            {
                return false;
            }

            var hex = text.Trim().TrimStart('#');
            uint value;
            if ((hex.Length != 6 && hex.Length != 8)
                || !uint.TryParse(hex, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value))
            {
                return false;
            }

            var alpha = hex.Length == 8 ? (int)(value >> 24) & 0xFF : 0xFF;
            color = new MvxColor((int)(value >> 16) & 0xFF, (int)(value >> 8) & 0xFF, (int)value & 0xFF, alpha);
            return true;
        }
    }
}
