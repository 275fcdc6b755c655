/*
 * Base view model for chat screens that need a login: when a user is logged in, whether already at
 * start or later, it calls InitializeChat, and otherwise it records an analytics event for the
 * welcome screen. ShowLoginCommand starts the login flow with the conference's chat login address.
 * Subclasses supply the chat setup, the analytics service and whether the screen was opened from a
 * contact.
 */
using System.Windows.Input;
using Events.Analytics;
using Events.Components.Util;
using Events.Conference;
using Events.Services.Login;
using MvvmCross.Core.ViewModels;

namespace Events.ViewModels
{
    public abstract class ChatLoginViewModel : LoginRequiredViewModel
    {
        protected ChatLoginViewModel(ILoginService loginService) : base(loginService)
        {
            ShowLoginCommand = new MvxCommand(() =>
            {
                // The callback receives the conference and returns the chat login address for that
                // conference's id.
                PerformLoginByFlowResource(conference =>
                {
                    NetworkingUriComposer composer = new NetworkingUriComposer(conference);
                    return composer.ChatLogin(conference.Id);
                });
            });
        }

        public override void Start()
        {
            base.Start();

            // The login state is checked after base.Start, so a user who is already logged in gets
            // the chat set up at once.
            if (IsLoggedIn)
            {
                InitializeChat();
            }
            else
            {
                TrackWelcomeScreenViewed();
            }
        }

        protected override void OnLoggedIn(IUserInfo userInfo)
        {
            InitializeChat();
        }

        protected override void OnLoggedOut()
        {
            TrackWelcomeScreenViewed();
        }

        private void TrackWelcomeScreenViewed()
        {
            // The analytics event depends on how the screen was opened: from a contact, tracked as
            // chat now, or from the chat list.
            if (FromContact)
            {
                AnalyticsEvents.Chat.WelcomeScreenViewedFromChatNow().TrackOn(AnalyticsService);
            }
            else
            {
                AnalyticsEvents.Chat.WelcomeScreenViewedFromChatList().TrackOn(AnalyticsService);
            }
        }

        protected abstract void InitializeChat();

        protected abstract bool FromContact { get; }

        protected abstract IAnalyticsService AnalyticsService { get; }

        public ICommand ShowLoginCommand { get; }
    }
}
