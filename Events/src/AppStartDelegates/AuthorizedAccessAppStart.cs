/*
 * Supplies the app start for the authorized access screen. It is a BaseMultiEventAppStart typed
 * with AuthorizedAccessViewModel that passes its four dependencies unchanged to the base
 * constructor.
 */
using Events.AppSettings;
using Events.Components;
using Events.DAL.Accessors.Interface;
using Events.PlatformBridge;
using Events.Services.AuthAccess;
using Events.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
namespace Events.AppStartDelegates
{
    internal class AuthorizedAccessAppStart : BaseMultiEventAppStart<AuthorizedAccessViewModel>
    {
        public AuthorizedAccessAppStart(IComponentManager componentManager, IConferenceManager conferenceManager, IAppSettings appSettings, IGlobalPreferences globals)
            : base(componentManager, conferenceManager, appSettings, globals)
        {
        }
    }
}
