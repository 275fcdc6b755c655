/*
 * A view model built on UniversalWebViewModel whose SystemCommand opens MainMenuViewModel, with no
 * parameters and a presentation bundle that carries a CLEAR_TOP flag.
 */
using MvvmCross.Core.ViewModels;
using Events.Logging;
using Events.PlatformBridge;
using Events.AppSettings;
using Events.Services.Localization;

namespace Events.ViewModels
{
    public sealed class NetworkingLoginViewModel : UniversalWebViewModel
    {
        public NetworkingLoginViewModel(IConferenceManager conferenceManager, IConfirmationService confirmationService, ILogger logger, IAppSettings appSettings, ICultureInfoProvider cultureInfoProvider)
            : base(conferenceManager, confirmationService, logger, appSettings, cultureInfoProvider)
        {
            SystemCommand = new MvxCommand(OnBackPressed);
        }

        private void OnBackPressed()
        {
            var bundle = new MvxBundle();
            // Bundle data holds strings, so the flag is stored as bool.TrueString ("True"). What
            // CLEAR_TOP does is up to the presenter that reads it.
            bundle.Data.Add("CLEAR_TOP", bool.TrueString);

            // Casting null to IMvxBundle selects that overload of ShowViewModel, since a bare null
            // would be ambiguous.
            ShowViewModel<MainMenuViewModel>((IMvxBundle)null, bundle);
        }
    }
}
