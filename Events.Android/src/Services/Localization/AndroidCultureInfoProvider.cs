/*
 * Supplies Android's default Java locale to the shared culture provider as the system language
 * code.
 */
using Android.Content.Res;
using Events.AppSettings;
using Events.IOC;
using Events.Services;
using Events.Services.Localization;

namespace Events.Android.Services.Localization
{
    [Implementation(Scope = Scope.Singleton)]
	public sealed class AndroidCultureInfoProvider : BaseCultureInfoProvider
	{
	    public AndroidCultureInfoProvider(IAppSettings appSettings, ICultureStore cultureStore) 
            : base(appSettings, cultureStore)
	    {
	    }

	    protected override string GetSystemLanguageCode()
	    {
	        // Reads the process's default Java locale and converts it with ToCultureName.
	        return Java.Util.Locale.Default.ToCultureName();
	    }
	}
}
