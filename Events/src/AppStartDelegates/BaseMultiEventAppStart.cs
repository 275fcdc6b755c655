/*
 * Starts the app either inside the last opened conference or on a generic start screen given by
 * TStartViewModel. GetStartRequest reads the opened conference id from global preferences and
 * reopens that downloaded conference. If the open succeeds, it returns the base class's
 * first-conference request; otherwise it returns a request for TStartViewModel. Start is sealed:
 * it only builds the request and hands it to the view dispatcher.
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
    abstract class BaseMultiEventAppStart<TStartViewModel> : BaseEventAppStart
            where TStartViewModel : class, IMvxViewModel
    {
        private readonly IAppSettings _appSettings;
        private readonly IGlobalPreferences _globals;

        protected BaseMultiEventAppStart(IComponentManager componentManager,
            IConferenceManager conferenceManager,
            IAppSettings appSettings, IGlobalPreferences globals)
                                  : base(componentManager, conferenceManager)
        {
            _appSettings = appSettings;
            _globals = globals;
        }

        sealed public override void Start(object hint = null)
        {
            var request = GetStartRequest(hint);
            ViewDispatcher.ShowViewModel(request);
        }

        override public MvxViewModelRequest GetStartRequest(object hint = null)
        {
            if (_globals.IsAnyConferenceOpened ())
            {
                // Reopening always uses the stored id with preview off and the server mode from
                // the current app settings.
                var startupBundle = new ConferenceStartupBundle
                {
                    ConferenceId = _globals.GetOpenedConferenceId(),
                    IsPreview = false,
                    ServerMode = _appSettings.ServerMode
                };
                // .Result blocks the calling thread until the asynchronous open has finished.
                var resultOpen = OpenConferenceHelper.Create().OpenDownloadedConference(startupBundle).Result;
                // If the open returns false, control falls through to the generic start screen
                // instead of the conference.
                if (resultOpen)
                {
                    return FirstConferenceViewModelRequest();
                }
            }
            var requestedBy = new MvxRequestedBy(MvxRequestedByType.FullLifetime);
            var request = new MvxViewModelRequest<TStartViewModel>(null, null, requestedBy);
            return request;
        }

        public override Type DefaultViewModelType => typeof(TStartViewModel);
    }
}
