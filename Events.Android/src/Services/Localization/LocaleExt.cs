/*
 * Joins a Java locale's language and country with a hyphen; for example "en" and "US" give
 * "en-US", and an empty country gives "en-".
 */
using Java.Util;

namespace Events.Android.Services.Localization
{
    public static class LocaleExt
    {
        public static string ToCultureName(this Locale self)
        {
            return $"{self.Language}-{self.Country}";
        }
    }
}
