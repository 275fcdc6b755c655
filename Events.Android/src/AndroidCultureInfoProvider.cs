/*
 * Supplies the culture provider's two inputs on Android: the device's current default Java locale
 * and the locale from app settings. The base class decides how the two are used. As a singleton,
 * one instance serves the app.
 */
using Android;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Events.AppSettings;
using Events.Globalization;
using Events.Infrastructure.Localization;
using Events.IOC;
using Events.Logging;
using Java.Util;

namespace Events.Android
{
    using Locale = Java.Util.Locale;

    [Implementation(Scope = Scope.Singleton)]
    public class AndroidCultureInfoProvider : BaseCultureInfoProvider
    {
        private readonly string _configLanguageName;

        public AndroidCultureInfoProvider(IAppSettings appSettings, ILogger logger) 
            : base(logger)
        {
            // The settings value is read once at construction, so later changes to app settings do
            // not reach this provider.
            _configLanguageName = appSettings.Locale;
        }

        protected override string GetSystemLanguageCode()
        {
            // Locale.Default is read on every call, so a change to the device locale shows up on
            // the next call.
            var locale = Locale.Default;
            return locale.ToString();
        }

        protected override string GetConfigLanguageName()
        {
            return _configLanguageName;
        }
	}
}
