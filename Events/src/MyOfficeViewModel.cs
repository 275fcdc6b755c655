/*
 * Defines the conference-manager contract and the My Office screen model that hosts
 * login-dependent tabs. MyOfficeViewModel creates the profile and personal-info child view models
 * in InitFromBundle. It rebuilds its SubModels list whenever login state changes, a child is
 * assigned or a UserLoggedInMessage arrives, and a child is included only if it reports itself
 * visible. Each rebuild recomputes Title: the default title when logged out or with fewer than two
 * tabs, otherwise the selected tab's title. Two commands open the login flow and an edit-profile
 * web page for the current conference.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Windows.Input;

using MvvmCross.Platform.Core;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;

using Events.Conference;
using Events.Components.Impl;
using Events.Services.Login;
using Events.Utils.Messaging;
using Events.ViewModels;
using Events.Components.Util;


namespace Events
{
    /// <summary>
    /// MyOfficeViewModel dereferences CurrentConference without null checks, so a conference must
    /// be open while that screen is in use.
    /// </summary>
    public interface IConferenceManager
    {
        IConference CurrentConference { get; }

        void OpenConference(IConference conference);
        void CloseConference();
        bool IsConferenceOpened { get; }
    }

    public class MyOfficeViewModel : LoginRequiredViewModel, ILoginRequired
    {
        private readonly IMvxMessenger _messenger;
        private readonly IMvxViewModelLocator _viewModelLocator;
        private readonly IConferenceManager _conferenceManager;
        /// <summary>
        /// Title from the bundle arguments, restored whenever the tab-based title does not apply.
        /// </summary>
        private string _defaultTitle;
        /// <summary>
        /// The token is kept in a field because the messenger's subscription lasts only while its
        /// token is referenced.
        /// </summary>
        private MvxSubscriptionToken _userInfoChangedSubscription;
        /// <summary>
        /// Index into the current SubModels list, not a MyOfficeSubModelType value.
        /// </summary>
        private int _selectedSubModel;
        private List<MyOfficeSubViewModel> _subModels;
        private MyProfileViewModel _profileViewModel;
        private PersonalInfoViewModel _personalInfoViewModel;
        private MvxCommand _showEditProfileCommand;


        public MyOfficeViewModel(
            IMvxApplication mvxApp,
            IMvxMessenger messenger,
            IConferenceManager conferenceManager,
            ILoginService loginService) : base(loginService)
        {
            _messenger = messenger;
            // This locator is used later in InitFromBundle to create both child view models.
            _viewModelLocator = mvxApp.FindViewModelLocator(null);
            _conferenceManager = conferenceManager;
            // Starting with an empty list lets IsTabBarVisible read Count before any child has
            // loaded.
            SubModels = new List<MyOfficeSubViewModel>();
            // PerformLoginByFlowResource supplies the conference, and the lambda turns it into the
            // My Office login address for that conference's Id.
            ShowLoginCommand = new MvxCommand(() => {
                PerformLoginByFlowResource(conference =>
                    new NetworkingUriComposer(conference).MyOfficeLogin(conference.Id));
            });
        }

        /// <summary>
        /// Navigation payload read in InitFromBundle, holding the screen's default title and the
        /// titles handed to the child tabs.
        /// </summary>
        public sealed class Arguments
        {
            public string Title { get; set; }
            public string PersonalInfoTitle { get; set; }
            public string MyProfileTitle { get; set; }
            public string MeetingsTitle { get; set; }
        }

        public enum MyOfficeSubModelType
        {
            Profile = 0,
            PersonalInfo,
            /// <summary>
            /// A tab that scans others' codes; the profile tab shows the user's own code (QrCode).
            /// </summary>
            Scanner,
            /// <summary>
            /// QrCode and Profile share the value 0, so a switch cannot give them separate cases.
            /// </summary>
            QrCode = Profile,
        }

        /// <summary>
        /// Subscribes before building, so a later login message triggers a rebuild. If the user is
        /// already logged in, the tabs are built at once; otherwise they wait for a login.
        /// </summary>
        public override void Start()
        {
            base.Start();
            _userInfoChangedSubscription = _messenger.SubscribeOnMainThread<UserLoggedInMessage>(OnUserInfoChanged);
            if (IsLoggedIn)
            {
                UpdateSubmodels();
            }
        }

        private void OnUserInfoChanged(UserLoggedInMessage message)
        {
            UpdateSubmodels();
        }

        /// <summary>
        /// The new state is pushed into both children before the rebuild, because each child's
        /// visibility depends on its own IsLoggedIn. Both children are used without null checks, so
        /// InitFromBundle must have run first. base.IsLoggedIn is assigned last, so during the
        /// rebuild the getter still returns the previous value.
        /// </summary>
        public override bool IsLoggedIn
        {
            get
            {
                return base.IsLoggedIn;
            }
            set
            {
                // An unchanged value causes no rebuild and leaves the children untouched.
                if (base.IsLoggedIn == value)
                {
                    return;
                }

                MyProfileViewModel.IsLoggedIn = value;
                PersonalInfoViewModel.IsLoggedIn = value;

                UpdateSubmodels();

                base.IsLoggedIn = value;
            }
        }

        /// <summary>
        /// Recomputes Title, which falls back to the default once logged out.
        /// </summary>
        protected override void OnLoggedOut()
        {
            base.OnLoggedOut();
            UpdateTitle();
        }

        /// <summary>
        /// Only raises a change notification for Title; the value itself is not recomputed here.
        /// </summary>
        protected override void OnLoggedIn(IUserInfo userInfo)
        {
            base.OnLoggedIn(userInfo);
            RaisePropertyChanged(() => Title);
        }

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);

            Arguments args = parameters.Read<Arguments>();
            // The default is kept separately because tab selection later overwrites Title.
            Title = _defaultTitle = args.Title;

            // Each child assignment goes through a property setter that calls UpdateSubmodels, so
            // two rebuilds run here. The first one runs while PersonalInfoViewModel is still null,
            // which UpdateSubmodels allows.
            MyProfileViewModel = (MyProfileViewModel)_viewModelLocator.Load(typeof(MyProfileViewModel), null, null);
            MyProfileViewModel.Title = args.MyProfileTitle;

            PersonalInfoViewModel = (PersonalInfoViewModel)_viewModelLocator.Load(typeof(PersonalInfoViewModel), null, null);
            PersonalInfoViewModel.Title = args.PersonalInfoTitle;
        }

        /// <summary>
        /// Always assigns a new list, so listeners and Title refresh on every call, even when
        /// nothing changed. The order is fixed with profile first: if only personal info is
        /// visible, it sits at index 0.
        /// </summary>
        private void UpdateSubmodels()
        {
            var models = new List<MyOfficeSubViewModel>();
            if (MyProfileViewModel != null && MyProfileViewModel.IsSubmodelVisible())
            {
                models.Add(MyProfileViewModel);
            }

            if (PersonalInfoViewModel != null && PersonalInfoViewModel.IsSubmodelVisible())
            {
                models.Add(PersonalInfoViewModel);
            }

            SubModels = models;
        }

        /// <summary>
        /// Not range-checked; UpdateTitle uses the index only when logged in with at least two
        /// tabs.
        /// </summary>
        public int SelectedSubModel
        {
            get
            {
                return _selectedSubModel;
            }
            set
            {
                _selectedSubModel = value;
                UpdateTitle();
            }
        }

        private void UpdateTitle()
        {
            var models = SubModels;

            // A null list, zero tabs and one tab all make this comparison false, so a single
            // visible tab shows the default title. With two tabs and SelectedSubModel 1, the
            // personal-info title is used; an index at or past Count makes the list indexer throw.
            if (!IsLoggedIn || !(models?.Count >= 2))
            {
                Title = _defaultTitle;
            }
            else
            {
                Title = models[SelectedSubModel].Title;
            }
        }

        public List<MyOfficeSubViewModel> SubModels
        {
            get
            {
                return _subModels;
            }

            // Replacing the list also recomputes Title and notifies SubModels and IsTabBarVisible,
            // both of which derive from it.
            private set
            {
                _subModels = value;
                UpdateTitle();
                RaisePropertyChanged(() => SubModels);
                RaisePropertyChanged(() => IsTabBarVisible);
            }
        }

        /// <summary>
        /// Uses the same two-tab threshold as UpdateTitle, so the tab bar shows exactly when tab
        /// titles replace the default title.
        /// </summary>
        public bool IsTabBarVisible => SubModels.Count > 1;

        /// <summary>
        /// Only InitFromBundle assigns this, and each assignment rebuilds the tabs.
        /// </summary>
        private MyProfileViewModel MyProfileViewModel
        {
            get
            {
                return _profileViewModel;
            }
            set
            {
                _profileViewModel = value;
                UpdateSubmodels();
            }
        }

        private PersonalInfoViewModel PersonalInfoViewModel
        {
            get
            {
                return _personalInfoViewModel;
            }
            set
            {
                _personalInfoViewModel = value;
                UpdateSubmodels();
            }
        }

        public ICommand ShowEditProfileCommand
        {
            get
            {
                // The command is created on first read and reused afterwards.
                return _showEditProfileCommand ?? (_showEditProfileCommand = new MvxCommand(EditProfile));
            }
        }

        private void EditProfile()
        {
            // Requires an open conference; its address and Id build the profile-editing page,
            // which opens in a web view with a back button.
            var conference = _conferenceManager.CurrentConference;
            var viewModelParameters = UniversalWebViewModel.CreateViewModelParametersBundle(
                new NetworkingUriComposer(conference).MyOfficeProfile(conference.Id),
                Strings.Title_EditProfile,
                defaultLeftImageType: WebViewImageType.Back);

            ShowViewModel<UniversalWebViewModel>(viewModelParameters);
        }

        public ICommand ShowLoginCommand { get; }

        /// <summary>
        /// Reads the current conference on every access rather than caching its Id.
        /// </summary>
        protected override int ConferenceId => _conferenceManager.CurrentConference.Id;
        public string ConferenceColorHexString => _conferenceManager.CurrentConference.Settings.ConferenceColor;

        /// <summary>
        /// Base for the tabs hosted by MyOfficeViewModel. IsSubmodelVisible decides on each rebuild
        /// whether the tab enters SubModels, and SubModelType identifies the kind of tab.
        /// </summary>
        public abstract class MyOfficeSubViewModel : LoginRequiredViewModel
        {
            public abstract string SubModelTitle();

            public abstract MyOfficeViewModel.MyOfficeSubModelType SubModelType();

            public abstract bool IsSubmodelVisible();

            public MyOfficeSubViewModel(ILoginService loginService) : base(loginService)
            {
            }
        }
    }
}
