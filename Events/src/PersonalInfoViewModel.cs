/*
 * Shows the logged-in user's private info as a My Office tab. On Start it subscribes to
 * UserInfoChangedMessage, fills PerosnalInfoText from the current user when logged in, and sets
 * its title. Later messages replace the text unless they carry no new user info. The tab counts as
 * visible only when logged in with non-empty PrivateInfo, which MyOfficeViewModel checks on every
 * rebuild.
 */
using MvvmCross.Platform.Core;
using MvvmCross.Plugins.Messenger;

using Events.ViewModels;
using Events.Services;
using Events.Services.Login;
using Events.Utils.Messaging;

namespace Events
{
    public class PersonalInfoViewModel : MyOfficeViewModel.MyOfficeSubViewModel
    {
        private readonly IConferenceManager _conferenceManager;
        private readonly IMvxMessenger _messenger;
        private MvxSubscriptionToken _userInfoChangedSubscription;
        private string _perosnalInfoText;

        public PersonalInfoViewModel(IMvxMessenger messenger, IConferenceManager conferenceManager, ILoginService loginService) : base(loginService)
        {
            _messenger = messenger;
            _conferenceManager = conferenceManager;
        }

        /// <summary>
        /// Dereferences CurrentConference without a check, so a conference must be open whenever
        /// this is read.
        /// </summary>
        protected override int ConferenceId
        {
            get
            {
                return _conferenceManager.CurrentConference.Id;
            }
        }

        public override void Start()
        {
            base.Start();
            _userInfoChangedSubscription = _messenger.SubscribeOnMainThread<UserInfoChangedMessage>(OnUserInfoChanged);
            if (IsLoggedIn)
            {
                SetupUserInfo(CurrentUserInfo);
            }
            // Set after the initial fill; it replaces whatever title the view model held at that
            // moment.
            Title = Strings.Title_MyInfo;
        }

        private void OnUserInfoChanged(UserInfoChangedMessage message)
        {
            // A message with null UserInfoAfter leaves the current text unchanged instead of
            // clearing it.
            if (message.UserInfoAfter == null)
            {
                return;
            }
            SetupUserInfo(message.UserInfoAfter);
        }

        private void SetupUserInfo(IUserInfo userInfo)
        {
            PerosnalInfoText = userInfo.PrivateInfo;
        }

        public string PerosnalInfoText
        {
            get
            {
                return _perosnalInfoText;
            }
            set
            {
                // Equal values raise no change notification.
                if (_perosnalInfoText == value)
                {
                    return;
                }
                _perosnalInfoText = value;
                RaisePropertyChanged(() => PerosnalInfoText);
            }
        }

        public override string SubModelTitle()
        {
            // Returns the view model's Title, so it reflects whichever value was assigned last.
            return Title;
        }

        public override MyOfficeViewModel.MyOfficeSubModelType SubModelType()
        {
            return MyOfficeViewModel.MyOfficeSubModelType.PersonalInfo;
        }

        public override bool IsSubmodelVisible()
        {
            // The short circuit keeps CurrentUserInfo from being read when logged out; a logged-in
            // user with null or empty PrivateInfo hides the tab.
            return IsLoggedIn && !string.IsNullOrEmpty(CurrentUserInfo.PrivateInfo);
        }
    }
}
