/*
 * Signs the user in to the current conference, either with the typed name or through a Facebook or
 * VK auth service, and hands the resulting name and login type to the login service. Whether
 * SignUpCommand can run depends on both Name and IsSigningIn, so both setters re-raise CanSignUp
 * and the command state. A social sign-in first checks the network, sets IsSigningIn for the
 * length of the awaited sign-in, and then authorizes and closes. A failed social sign-in is logged
 * and may show an alert. The finally block always clears IsSigningIn so the buttons come back on.
 */
using System;
using System.Windows.Input;
using Events.Analytics;
using Events.Logging;
using Events.Net.Reachability;
using Events.PlatformBridge.Authentication;
using Events.Services.Alert;
using Events.Services.Authentication;
using Events.Services.Login;
using MvvmCross.Core.ViewModels;

namespace Events.ViewModels
{
    /// <summary>
    /// Sign-up screen of the current conference: the user types a name, or signs in with Facebook
    /// or VK, and is logged in to the conference under that name. The screen closes once logged
    /// in.
    /// </summary>
    public sealed class AuthViewModel : BaseViewModel
    {
        /// <summary>
        /// The name field takes at most this many characters.
        /// </summary>
        public const int MaxNameLength = 30;

        private readonly ILoginService _loginService;
        private readonly IConferenceManager _conferenceManager;
        private readonly IFacebookAuthService _facebookAuthService;
        private readonly IVKAuthService _vkAuthService;
        private readonly IAnalyticsService _analyticsService;
        private readonly INetworkReachability _reachability;
        private readonly ILogger _logger;
        /// <summary>
        /// The commands are kept as MvxCommand rather than ICommand so the setters below can call
        /// RaiseCanExecuteChanged on them.
        /// </summary>
        private readonly MvxCommand _signUpCommand;
        private readonly MvxCommand _facebookSignInCommand;
        private readonly MvxCommand _vkSignInCommand;

        private string _name;
        private bool _isSigningIn;

        public AuthViewModel(ILoginService loginService,
            IConferenceManager conferenceManager,
            IFacebookAuthService facebookAuthService,
            IVKAuthService vkAuthService,
            IAnalyticsService analyticsService,
            INetworkReachability reachability,
            ILogger logger)
        {
            _loginService = loginService;
            _conferenceManager = conferenceManager;
            _facebookAuthService = facebookAuthService;
            _vkAuthService = vkAuthService;
            _analyticsService = analyticsService;
            _reachability = reachability;
            _logger = logger;

            // The sign-up command checks CanSignUp, so it is off for a blank name or during a
            // social sign-in. The two social commands check only IsSigningIn, so they report that
            // they cannot run while any sign-in is in progress.
            _signUpCommand = new MvxCommand(SignUpByName, () => CanSignUp);
            _facebookSignInCommand = new MvxCommand(() => SignInWith(_facebookAuthService), () => !IsSigningIn);
            _vkSignInCommand = new MvxCommand(() =>
            {
                // Only the VK path tracks a start event before signing in; the Facebook command
                // calls SignInWith directly.
                _analyticsService.TrackAuthVKStartedEvent();
                SignInWith(_vkAuthService);
            }, () => !IsSigningIn);

            Title = Strings.Title_signup;
            ScreenName = "Sign up";
        }

        public string NamePlaceholder
        {
            get { return Strings.Login_yourNamePlaceholder; }
        }

        public string SocialNetworksSubtitle
        {
            get { return Strings.Login_useSocialNetworksSubtitle; }
        }

        /// <summary>
        /// The name to sign up with; longer text is cut to MaxNameLength.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // The name is cut before it is compared. For example, a 35-character value keeps
                // its first 30 characters, and null passes through unchanged. Setting text that
                // cuts down to the current name raises nothing.
                var name = value != null && value.Length > MaxNameLength ? value.Substring(0, MaxNameLength) : value;
                if (_name == name)
                {
                    return;
                }
                _name = name;
                RaisePropertyChanged(() => Name);
                // CanSignUp is derived from Name, so its change and the command's can-execute
                // state are raised together with Name.
                RaisePropertyChanged(() => CanSignUp);
                _signUpCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// True when the name holds more than white space and no social sign-in is running.
        /// </summary>
        public bool CanSignUp
        {
            get { return !string.IsNullOrWhiteSpace(Name) && !IsSigningIn; }
        }

        /// <summary>
        /// True while a social network sign-in runs.
        /// </summary>
        public bool IsSigningIn
        {
            get { return _isSigningIn; }
            private set
            {
                if (_isSigningIn == value)
                {
                    return;
                }
                _isSigningIn = value;
                // SignInWith sets this on both sides of an await, so the change events are sent
                // through the main thread, where the bound views read them.
                InvokeOnMainThread(() =>
                {
                    RaisePropertyChanged(() => IsSigningIn);
                    RaisePropertyChanged(() => CanSignUp);
                    _signUpCommand.RaiseCanExecuteChanged();
                    _facebookSignInCommand.RaiseCanExecuteChanged();
                    _vkSignInCommand.RaiseCanExecuteChanged();
                });
            }
        }

        /// <summary>
        /// The colour of the current conference as a hex string.
        /// </summary>
        public string CurrentConferenceColor
        {
            get { return _conferenceManager.CurrentConference.Settings.ConferenceColor; }
        }

        public ICommand SignUpCommand
        {
            get { return _signUpCommand; }
        }

        public ICommand FacebookSignInCommand
        {
            get { return _facebookSignInCommand; }
        }

        public ICommand VKSignInCommand
        {
            get { return _vkSignInCommand; }
        }

        private int ConferenceId
        {
            get { return _conferenceManager.CurrentConference.Id; }
        }

        private void SignUpByName()
        {
            _analyticsService.TrackAuthByNameStartedEvent();
            // CanSignUp guarantees that Name is not blank here, and Trim drops the spaces at its
            // ends. Close runs as soon as Authorize returns.
            _loginService.Authorize(Name.Trim(), ConferenceId, LoginType.ByName);
            Close(this);
        }

        private async void SignInWith(IAuthService authService)
        {
            // Only services that ask for it are blocked when offline. In that case the alert shows
            // and IsSigningIn is never set.
            if (authService.CheckInternetConnection && _reachability.InternetConnectionStatus == NetworkStatus.NotReachable)
            {
                ShowAlert(Strings.Error, Strings.Network_unreachable_message);
                return;
            }

            // This is set before the await, so every command reports that it cannot run while the
            // sign-in is pending.
            IsSigningIn = true;
            try
            {
                var user = await authService.SignInAsync();
                // No user means the sign-in was cancelled.
                if (user != null)
                {
                    // string.Join treats a null part as empty. For example, FirstName "Ann" and a
                    // null LastName give "Ann ", which trims to "Ann"; if both parts are null, the
                    // name is empty.
                    var name = string.Join(" ", user.FirstName, user.LastName).Trim();
                    _loginService.Authorize(name, ConferenceId, authService.LoginType);
                    Close(this);
                }
            }
            catch (Exception ex)
            {
                // The failure is always logged, but the user sees an alert only when the service
                // supplies one; otherwise the screen stays silently open.
                _logger.Warning("Sign-in with {0} failed: {1}", authService.LoginType, ex.Message);
                var alert = authService.ErrorAlert;
                if (alert != null)
                {
                    ShowAlert(alert.Title, alert.Message);
                }
            }
            finally
            {
                IsSigningIn = false;
            }
        }

        private static void ShowAlert(string title, string message)
        {
            // The alert goes through the shared AlertService queue and has a single OK button.
            AlertService.Instance.Schedule(new DialogAlert.Builder(title, message)
                .WithPositive(Strings.Common_OK)
                .Build());
        }
    }
}
