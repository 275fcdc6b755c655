/*
 * Derives a CultureInfo from the device's system language. The System type returns the system
 * language's culture directly. Application, and any other type, first maps the system language to
 * the closest locale the app settings list as supported. Building the culture then falls back from
 * the full code to its language part and finally to the app's default locale.
 */
using System.Globalization;
using System.Linq;
using Events.AppSettings;
using Events.Logging;

namespace Events.Services.Localization
{
    internal sealed class DefaultLanguageProvider : ICultureInfoProvider
    {
        private readonly IAppSettings _appSettings;
        private readonly ISystemLanguageAware _systemLanguageAware;

        private readonly ILogger _logger = LoggerFactory.Create("DefaultLanguageProvider");

        public DefaultLanguageProvider(IAppSettings appSettings, ISystemLanguageAware systemLanguageAware)
        {
            _appSettings = appSettings;
            _systemLanguageAware = systemLanguageAware;
        }

        /// <summary>
        /// Any type other than System is treated as Application.
        /// </summary>
        public CultureInfo GetPreferredCultureForType(CultureInfoType type)
        {
            CultureInfo cultureInfo = null;
            switch (type)
            {
                case CultureInfoType.Application:
                    cultureInfo = GetApplicationCultureInfo();
                    break;
                case CultureInfoType.System:
                    cultureInfo = SystemCulture;
                    break;
                default:
                    cultureInfo = GetApplicationCultureInfo();
                    break;
            }

            return cultureInfo;
        }

        private CultureInfo SystemCulture
        {
            get { return CreateCultureInfo(_systemLanguageAware.SystemLanguageCode); }
        }

        private CultureInfo GetApplicationCultureInfo()
        {
            string systemLanguageCode = _systemLanguageAware.SystemLanguageCode;
            string localeCode = FindNearestSupportedLanguage(_appSettings, systemLanguageCode);
            return CreateCultureInfo(localeCode);
        }

        /// <summary>
        /// Matching uses plain string equality, so it is case-sensitive, and the earliest list
        /// entry wins. For example, with supported locales ["en-US", "ru-RU"] and system code
        /// "ru-KZ", there is no exact match, the language "ru" matches "ru-RU", and that is
        /// returned. System code "de-DE" gets DefaultLocale.
        /// </summary>
        private static string FindNearestSupportedLanguage(IAppSettings appSettings, string languageCode)
        {
            var supportedLangs = appSettings.SupportedLocales;

            // Try to find exact match first (eg. a-a-A)
            var result = supportedLangs.FirstOrDefault(code => code == languageCode);
            if (result != null)
            {
                return result;
            }

            // Try language-only match (eg. a)
            string language = languageCode.Split('-').First();
            result = supportedLangs.FirstOrDefault(code => code.Split('-').First() == language);
            if (result != null)
            {
                return result;
            }

            // Finally fallback to default locale (also app settings)
            return appSettings.DefaultLocale;
        }

        /// <summary>
        /// Tries the full code, then the part before the first hyphen, then DefaultLocale. For
        /// example, "xx-YY" fails, "xx" fails, and the default culture is returned. The last step
        /// is not guarded, so an unknown DefaultLocale lets CultureNotFoundException escape to the
        /// caller.
        /// </summary>
        private CultureInfo CreateCultureInfo(string localeCode)
        {
            try
            {
                return new CultureInfo(localeCode);
            }
            catch (CultureNotFoundException)
            {
                _logger.Warning("Language code {0} is not supported. Fallback to language-only code", localeCode);
            }

            string language = localeCode.Split('-').First();
            try
            {
                return new CultureInfo(language);
            }
            catch (CultureNotFoundException)
            {
                _logger.Warning("Language code {0} is not supported. Fallback to default locale", language);
            }

            return new CultureInfo(_appSettings.DefaultLocale);
        }
    }
}
