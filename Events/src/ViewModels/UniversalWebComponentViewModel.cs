/*
 * Web view model variant that, on construction, assigns MenuClick to the inherited SystemCommand;
 * everything else is inherited unchanged from UniversalWebViewModel.
 */
using Events.Logging;
using Events.PlatformBridge;
using Events.AppSettings;
using Events.Services.Localization;


namespace Events.ViewModels
{
    public class UniversalWebComponentViewModel : UniversalWebViewModel
    {

        public UniversalWebComponentViewModel(IConferenceManager conferenceManager, IConfirmationService service,
             ILogger logger, IAppSettings appSettings, ICultureInfoProvider cultureInfoProvider) :
            base(conferenceManager, service, logger, appSettings, cultureInfoProvider)
        {
            SystemCommand = MenuClick;
        }
    }
}
