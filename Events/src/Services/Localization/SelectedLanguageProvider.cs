/*
 * Returns the culture held in the culture store, or the app's default locale when the store has
 * none; the requested type is ignored.
 */
using System.Globalization;
using Events.AppSettings;

namespace Events.Services.Localization
{
    internal sealed class SelectedLanguageProvider : ICultureInfoProvider
    {
        private readonly CultureInfo _defaultCulture;
        private readonly ICultureStore _cultureStore;

        public SelectedLanguageProvider(IAppSettings appSettings, ICultureStore cultureStore)
        {
            // Built once here, so an unknown DefaultLocale throws at construction.
            _defaultCulture = new CultureInfo(appSettings.DefaultLocale);
            _cultureStore = cultureStore;
        }

        public CultureInfo GetPreferredCultureForType(CultureInfoType type)
        {
            return _cultureStore.CultureInfo ?? _defaultCulture;
        }
    }
}
