/*
 * Chooses the first screen to show for an opened conference and leaves the actual start flow to
 * subclasses. FirstConferenceViewModelRequest returns a request for the networking login view
 * model only when the component manager enables networking login and the current conference's
 * preferences ask to start from login; in every other case it returns a request for the main menu.
 * Subclasses implement Start, GetStartRequest and DefaultViewModelType, and can show the request
 * they build through ViewDispatcher.
 */
using System;
using Events.Components;
using Events.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using Events.Utils;
using Events.Data.DTO;
using Events.AppSettings;
using Events;
using Events.PlatformBridge;

namespace Events.AppStartDelegates
{
    abstract class BaseEventAppStart : IAppStart
    {
        private readonly IComponentManager _componentManager;
        private readonly IConferenceManager _conferenceManager;

        protected BaseEventAppStart(IComponentManager componentManager, IConferenceManager conferenceManager)
        {
            _componentManager = componentManager;
            _conferenceManager = conferenceManager;
        }

        protected MvxViewModelRequest FirstConferenceViewModelRequest()
        {
            Type viewModelType;
            // Both conditions must hold. If networking login is disabled, the main menu is chosen
            // whatever the preference says.
            if (IsNetworkingLoginEnabled && ShouldStartFromLogin)
            {
                viewModelType = typeof(NetworkingNativeLoginStartViewModel);
            }
            else
            {
                viewModelType = typeof(MainMenuViewModel);
            }
            var requestedBy = new MvxRequestedBy(MvxRequestedByType.FullLifetime);
            var request = new MvxViewModelRequest(viewModelType, null, null, requestedBy);
            return request;
        }

        public abstract void Start(object hint = null);

        public abstract MvxViewModelRequest GetStartRequest(object hint = null);

        public abstract Type DefaultViewModelType { get; }

        protected IMvxViewDispatcher ViewDispatcher
        {
            get {
                // The dispatcher is resolved from the container on every access, not cached.
                return Mvx.Resolve<IMvxViewDispatcher>();
            }
        }

        bool IsNetworkingLoginEnabled => _componentManager.IsNetworkingLoginEnabled;

        bool ShouldStartFromLogin
        {
            get
            {
                var preferences = _conferenceManager.CurrentConference.PreferencesStore;
                // A missing preference defaults to true, so starting from login is the default.
                // The cast expects the stored value to be a bool.
                var shouldStart = (bool)preferences.GetPreference("appstart#shouldStartFromLogin", true);
                return shouldStart;
            }
        }

    }
}
