/*
 * Drives the screen shown for a conference before it is opened. Init loads the conference
 * description by id, and every display property reads from it afterwards. Button visibility comes
 * from flags derived from the description's ready and registration statuses. IsDownloading
 * disables both commands while a load runs. DownloadConferenceCommand runs LoadConference.
 * NavigateNextPage then moves either to the networking login start or to the main menu, unless
 * CancelLoading has cancelled the shared cancellation source. OpenRegistrationCommand shows the
 * registration link in a modal web view tinted with the conference colour.
 */
using System;
using System.Threading;
using Events.AppSettings;
using Events.Components;
using Events.Conference;
using Events.Data.DTO;
using Events.Data.Domain.Entities;
using Events.DAL;
using Events.DAL.Accessors.Interface;
using Events.Domain;
using Events.Domain.Entities;
using Events.Extensions;
using Events.Logging;
using Events.Navigation;
using Events.PlatformBridge;
using MvvmCross.Core.ViewModels;
using Events.Components.Impl;
using Events.Services.Login;
using MvvmCross.Core.Platform;
using Events.Analytics;

namespace Events.ViewModels
{
    public partial class OpenConferenceViewModel : BaseViewModel
    {
        #region Statuses

        /// <summary>
        /// Flags combine bitwise, so Open | Registration is 3 and equals OpenAndRegistration.
        /// Because Disabled is 0, HasFlag(Disabled) is true for every value, which is why only Open
        /// and Registration are tested.
        /// </summary>
        [Flags]
        private enum ConferenceStatus
        {
            Disabled = 0,
            Registration = 1 << 0,
            Open = 1 << 1,
            OpenAndRegistration = Registration | Open
        }

        #endregion


        #region Dependencies

        private readonly IConferenceAccessor _conferenceAccessor;
        private readonly IAlertService _alertService;
        private readonly ILogger _logger;
		private readonly IComponentManager _componentManager;
		private readonly IAnalyticsService _analyticsService;

        #endregion


        #region Fields

        private ConferenceDescriptionEntity _conferenceDescription;
        private CancellationTokenSource _cancellationSource;
        private bool _isDownloading;
        private MvxCommand _downloadConferenceCommand;
        private MvxCommand _openRegistrationCommand;

        #endregion


        #region Events

        public event EventHandler LoadingCompleted;

        #endregion


		public OpenConferenceViewModel(IConferenceAccessor conferenceAccessor, 
            IAlertService alertService, 
            ILogger logger, 
			IComponentManager componentManager,
			IAnalyticsService analyticsService)
        {
            _conferenceAccessor = conferenceAccessor;
            _alertService = alertService;
            _logger = logger;
			_componentManager = componentManager;
			_analyticsService = analyticsService;
        }

        /// <summary>
        /// Must run before any property is read, since they all dereference the loaded description.
        /// </summary>
        public void Init(int conferenceId)
        {
            _conferenceDescription = _conferenceAccessor.GetDescriptionById(conferenceId);
            if (_conferenceDescription == null)
            {
                _logger.Error("Missed conference description! Terminating");
                // A missing description throws rather than leaving the view model half set up.
                throw new InvalidOperationException("Missed conference description");
            }

            // Comes after the null check because Title reads the description.
            ScreenName = string.Format("Conference {0}", Title);
        }

		#region Interface

		public string Description
		{
			get { return _conferenceDescription .Description; }
		}

		public string BackroundImagePath
		{
			get { return _conferenceDescription.Background; }
		}

		public string Time
		{
			get { return _conferenceDescription.Time; }
		}

		public string Place
		{
			get { return _conferenceDescription.Place; }
		}

		public override string Title
		{
			get { return _conferenceDescription.Title; }
		}

		public string IconUrl
		{
			get { return _conferenceDescription.Icon; }
		}

        public string ConferenceColorHexString
        {
            // Falls back to "#ff0000" when the description has no colour.
            get { return _conferenceDescription.Color ?? "#ff0000"; }
        }

        public string RegistrationLink
        {
            get { return _conferenceDescription.RegistrationLink; }
        }

        public bool IsDownloading
		{
			get { return _isDownloading; }
			set
			{
				// An unchanged value returns early, so notifications and command refreshes happen
				// only on real transitions.
				if (_isDownloading == value)
				{
					return;
				}

				_isDownloading = value;

				RaisePropertyChanged(@"IsDownloading");
				RaisePropertyChanged(@"OpenButtonEnabled");

				// Both commands report they cannot run while downloading, so neither loading nor
				// registration can start mid-download.
				DownloadConferenceCommand.RaiseCanExecuteChanged();
				OpenRegistrationCommand.RaiseCanExecuteChanged();
			}
		}

        public bool OpenButtonVisible
        {
            get { return Status.HasFlag(ConferenceStatus.Open); }
        }

        public bool RegistrationButtonVisible
        {
            get { return Status.HasFlag(ConferenceStatus.Registration); }
        }

		public bool OpenButtonEnabled
		{
			get { return !IsDownloading; }
		}

        public MvxCommand DownloadConferenceCommand 
        {
            get
            {
                _downloadConferenceCommand = _downloadConferenceCommand ?? 
                    new MvxCommand(LoadConference, () => !IsDownloading);
                return _downloadConferenceCommand;
            }
        }

        public MvxCommand OpenRegistrationCommand
        {
            get
            {
                _openRegistrationCommand = _openRegistrationCommand ??
                    new MvxCommand(OpenRegistration, () => !IsDownloading);
                return _openRegistrationCommand;
            }
        }

		#endregion


        private ConferenceStatus Status
        {
            get
            {
                // Example: a Ready conference whose registration status is anything but Disabled
                // yields Open | Registration, so both buttons show. A conference that is not ready
                // and has registration Disabled yields 0, which hides both.
                var openStatus = _conferenceDescription.ReadyStatus == ConferenceReadyStatus.Ready ? ConferenceStatus.Open : ConferenceStatus.Disabled;
                var registrStatus = _conferenceDescription.RegistrationStatus == ConferenceRegistrationStatus.Disabled ? ConferenceStatus.Disabled : ConferenceStatus.Registration;
                return openStatus | registrStatus;
            }
        }


		#region Private stuff

		private void ProcessDownloadError(Exception ex)
		{
			_logger.Error(@"Failed to download conference", ex);
			_logger.Debug(ex.ToString());
			// The same alert, with an empty title and the network-unreachable text, is shown
			// whatever the exception was; the full exception text goes only to the debug log.
			_alertService.Show(string.Empty, Strings.Network_unreachable_message);
		}

		#endregion


        private void NavigateNextPage(int conferenceId)
        {
            // Throws OperationCanceledException once CancelLoading has been called, so a cancelled
            // load never navigates; the cancellation source must already exist.
            _cancellationSource.Token.ThrowIfCancellationRequested();

            var bundle = new MvxBundle();
            // The same clear-top presentation bundle is used for either destination.
            bundle.SetClearTop(true);

            if (ShouldShowNetworkingFirstpage(conferenceId))
            {
                ShowViewModel<NetworkingNativeLoginStartViewModel>(presentationBundle: bundle);
            }
            else
            {
                ShowViewModel<MainMenuViewModel>(presentationBundle: bundle);
            }
        }

        private bool ShouldShowNetworkingFirstpage(int conferenceId)
        {
            // A fresh Conference is built only for its preferences and user; its Settings are
            // never loaded here.
            var conference = Conference.Conference.GetById(conferenceId);
            // All three must hold: networking login is enabled, the stored
            // "appstart#shouldStartFromLogin" preference (read with true passed as its default) is
            // true, and no user is logged in. The cast throws if the stored value is not a bool.
            return _componentManager.IsNetworkingLoginEnabled
                           && (bool)conference.PreferencesStore.GetPreference("appstart#shouldStartFromLogin", true)
                           && conference.User == null;
        }

        private void OpenRegistration()
        {
            // Only null is rejected; any other string goes on to UriBuilder.
            if (RegistrationLink == null)
            {
                _logger.Warning("RegistrationLink is null. Abort openning registration!");
                return;
            }

            var url = RegistrationLink;
           
            // UriBuilder adds an http scheme when the link has none, so a bare host still opens;
            // the page is presented modally with a back button.
            var parameters = UniversalWebViewModel.CreateViewModelParametersBundle(
                resource: WebViewResource.FromUri(new UriBuilder(url).Uri),
                title: Strings.Title_conferenceRegistration, 
                tintColor: ConferenceColorHexString, 
                defaultLeftImageType: WebViewImageType.Back);

            var presentationAttributes = PresentationFactory.CreateModal();

            ShowViewModel<UniversalWebViewModel>(parameters, presentationAttributes);
        }

        public void CancelLoading()
        {
            // Does nothing when no load has created a source yet.
            if (_cancellationSource != null)
            {
                _cancellationSource.Cancel();
            }
        }
    }
}
