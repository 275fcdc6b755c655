/*
 * Backs the screen where a user opens a conference by typing or scanning a pin code, or reopens
 * the last opened one. Assigning PinCode validates it and updates PinValid, which enables
 * SubmitCommand and sets the error text. Submitting and scanning both go through OpenPinCodeAsync.
 * It resolves the pin through AuthAccessApi, raises Submited, opens the conference through
 * OpenConferenceHelper and then navigates, reporting progress through OpeningStage. A single
 * CancellationTokenSource field lets a new submit or CancelLoading cancel the load already
 * running.
 */
using System;
using Events.Logging;
using System.Linq;
using Events.DAL.Accessors.Interface;
using MvvmCross.Core.ViewModels;
using Events.Services.Login;
using Events.Plugins.QrScanner;
using Events.DAL;
using Events.Domain.Entities;
using MvvmCross.Plugins.Network.Rest;
using Events.Services.AuthAccess;
using Events.Services.Localization;
using System.Threading.Tasks;
using MvvmCross.Platform.UI;
using Events.PlatformBridge;
using Events.Analytics;
using System.Threading;

namespace Events.ViewModels
{
	public sealed class AuthorizedAccessViewModel : BaseViewModel
	{
	    /// <summary>
	    /// Per-conference preference key recording that the networking login start screen was
	    /// shown, so NavigateToConference shows that screen only once per conference.
	    /// </summary>
	    private const string KeyNetworkingScreenWasShown = "AuthorizedAccessViewModel#NetworkingScreenWasShown";

        private readonly MvxCommand _submitCommand;
		private readonly MvxCommand _scanQRCommand;
	    private readonly MvxCommand _openRecentCommand;

		private readonly Events.AppSettings.IAppSettings _appSettings;
		private readonly ILogger _logger;
		private readonly DAL.Accessors.Interface.IConferenceAccessor _conferenceAccessor;
		private readonly Components.IComponentManager _componentManager;
		private readonly ILoginService _loginService;
		private readonly IQRScanner _qrScanner;
		private readonly IAlertService _alertService;
        private readonly IUpdateService _updateService;
        private readonly AuthAccessApi _authAccessApi;
        private readonly IAnalyticsService _analyticsService;

        private string _pinCode;

		public event EventHandler NavigationRequested;
	    public event EventHandler Submited;

		public AuthorizedAccessViewModel(Events.AppSettings.IAppSettings appSettings,
			Events.Logging.ILogger logger,
			DAL.Accessors.Interface.IConferenceAccessor conferenceAccessor,
			Components.IComponentManager componentManager,
			ILoginService loginService,
			IQRScanner qrScanner,
			IAlertService alertService,
            IUpdateService updateService,
			IMvxJsonRestClient restClient,
            ICultureInfoProvider culture,
            IAnalyticsService analyticsService)
		{
			// Submit can run only while PinValid is true, and the PinValid setter re-evaluates
			// this through RaiseCanExecuteChanged; OpenRecent can run only while HasRecent is
			// true.
			_submitCommand = new MvxCommand(Submit, () => PinValid);
		    _scanQRCommand = new MvxCommand(ScanQR);
		    _openRecentCommand = new MvxCommand(OpenRecent, () => HasRecent);

		    _appSettings = appSettings;
			_logger = logger;
			_componentManager = componentManager;
			_conferenceAccessor = conferenceAccessor;
			_loginService = loginService;
			_qrScanner = qrScanner;
			_alertService = alertService;
            _updateService = updateService;
            // The API client is built here from the rest client, settings and culture provider
            // rather than injected.
            _authAccessApi = new AuthAccessApi(restClient, appSettings, culture);
            _analyticsService = analyticsService;

            Title = null;

		    ScreenName = "ID screen";
		}

		public MvxColor PrimaryColor
		{
			get { return _appSettings.ApplicationBarColor; }
		}

		public string PinCode
		{
			get
			{
				return _pinCode;
			}

			set
			{
				_pinCode = value;
				RaisePropertyChanged(() => PinCode);
				// Validity is recomputed on every assignment; null and empty pins give false.
				PinValid = Validate(value);
			}
		}

		private OpenConferenceStage _openConferenceStage;

		public OpenConferenceStage OpeningStage
		{
			get
			{
				return _openConferenceStage;
			}

			private set
			{
				// Assigning the current stage again neither logs nor notifies.
				if (_openConferenceStage != value)
				{
                    _logger.Debug("Changed opening stage to {0}", value);
					_openConferenceStage = value;
					RaisePropertyChanged(() => OpeningStage);
				}
			}
		}

		public IMvxCommand SubmitCommand
		{
			get { return _submitCommand; }
		}

		private bool _isEditingPin;

		public bool IsEditingPinCode
		{
			get
			{
				return _isEditingPin;
			}

			private set
			{
				if (_isEditingPin != value)
				{
					_isEditingPin = value;
					RaisePropertyChanged(() => IsEditingPinCode);
				}
			}
		}

		public void StartEditPinCode()
		{
			IsEditingPinCode = true;
		}

		public void EndEditPinCode()
		{
			IsEditingPinCode = false;
		}

	    private bool _pinValid;
		public bool PinValid
		{
		    get
		    {
		        var valid = _pinValid;
		        _logger.Debug("Pin valid? {0}", valid);
		        return valid;
		    }
		    set
            {
                // Only a real change notifies, re-evaluates the submit command and updates the
                // error text. An empty pin clears the message even though it is invalid: typing
                // "ab1" and then clearing gives false with no message, while "ab1#" gives false
                // with the invalid-pin message.
                if (_pinValid != value)
                {
                    _pinValid = value;
                    RaisePropertyChanged("PinValid");
                    InvokeOnMainThread(() => SubmitCommand.RaiseCanExecuteChanged());
                    PinCodeErrorMessage = value || string.IsNullOrEmpty(PinCode) ? string.Empty : Strings.Error_AuthAccess_PinCode_Invalid;
                }
            }
		}

		private async void Submit()
		{
            // Cancels any load left from an earlier submit, then creates a fresh source whose
            // token this load uses.
            CancelLoading();
            RefreshCancellation();

            await OpenPinCodeAsync(_pinCode, _cancellationSource.Token);
		}

        private CancellationTokenSource _cancellationSource;

        /// <summary>
        /// Setting the field to null lets the cancelled load's catch see that no newer load
        /// replaced it, and only in that case does the catch reset the stage.
        /// </summary>
        public void CancelLoading()
        {
            if (_cancellationSource == null)
                return;

            _cancellationSource.Cancel();
            _cancellationSource = null;
        }

        private void RefreshCancellation()
        {
            _cancellationSource = new CancellationTokenSource();
        }

		public IMvxCommand ScanQRCommand
		{
			get { return _scanQRCommand; }
		}

		private async void ScanQR()
		{
			ScanResult result;
			try
			{
				result = await _qrScanner.ScanAsync(ScanParams.Default);
			}
			catch (OperationCanceledException)
			{
				// The scanner reports a cancelled scan this way.
				return;
			}

			// A scanned code is opened without a cancellation token, after any pending submit has
			// been cancelled.
			var pin = result.Value;
			CancelLoading();
			await OpenPinCodeAsync(pin);
		}

		private async Task OpenPinCodeAsync(string pinCode, CancellationToken cancellationToken = default(CancellationToken))
		{
            try
            {
                // The stage moves to ConferencingAccess while the pin is resolved and to
                // DownloadingConference while the conference opens.
                OpeningStage = OpenConferenceStage.ConferencingAccess;

                ConferenceDescriptionEntity description;

				// Because of ConfigureAwait(false), the code after this await, including the
				// Submited event and navigation, may run off the UI thread.
				description = await _authAccessApi.RequestConferenceByPinCodeAsync(pinCode, cancellationToken).ConfigureAwait(false);
				OpeningStage = OpenConferenceStage.DownloadingConference;

				if (Submited != null)
				{
					Submited(this, EventArgs.Empty);
				}

				var conference = await OpenAndNavigateToConferenceAsync(description, cancellationToken);
            }
            catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
            {
                // A cancelled load shows no alert and leaves the stage to any load that replaced it.
                if (_cancellationSource == null)
                    OpeningStage = OpenConferenceStage.None;
                return;
            }
            catch (Exception e)
            {
                // Any other failure, including an OperationCanceledException whose token was not
                // cancelled, is logged and shown as a network error alert.
                _logger.Warning("Unexpected error occured when tried to open conference by pincode: {0}", e.Message);
				_logger.Debug(e.ToString());
				ShowNetworkUnreachableAlert();
            }

            // The stage returns to None on success and on failure.
            OpeningStage = OpenConferenceStage.None;
		}

        private async Task<ConferenceEntity> OpenAndNavigateToConferenceAsync(ConferenceDescriptionEntity description, CancellationToken cancellationToken)
        {
            var conference = await OpenConferenceAsync(description, cancellationToken).ConfigureAwait(false);
            // A cancellation that arrives after the conference has opened still prevents
            // navigation.
            cancellationToken.ThrowIfCancellationRequested();

            NavigateToConference(description.Id);

            return conference;
        }

		private async void OpenRecent()
		{
            // RecentEvent queries the accessor each time it is read, so this uses whatever
            // conference is stored as last opened at the moment of the tap.
            var bundle = new Data.DTO.ConferenceStartupBundle
            {
                ConferenceId = RecentEvent.Id,
                IsPreview = false,
                ServerMode = _appSettings.ServerMode
            };
              
            // Without a description the stored record of the recent conference is used.
            var conference = await Utils.OpenConferenceHelper.Create().OpenConference(bundle, null);
		}

        private Task<ConferenceEntity> OpenConferenceAsync(ConferenceDescriptionEntity description, CancellationToken cancellationToken)
		{
			var bundle = new Data.DTO.ConferenceStartupBundle 
			{ 
				ConferenceId = description.Id, 
				IsPreview = false,
				ServerMode = _appSettings.ServerMode
			};

            // Unlike OpenRecent, this passes the fetched description and the load's token to the
            // helper.
            return Utils.OpenConferenceHelper.Create().OpenConference(bundle, description, false, cancellationToken);
		}

		private void NavigateToConference(int conferenceId)
		{
            // Listeners are notified before the next view model is shown.
            if (NavigationRequested != null)
            {
                NavigationRequested(this, EventArgs.Empty);
            }
            // When networking login is enabled and the user is not logged in to this conference,
            // the networking login start screen appears the first time for that conference, and
            // the flag is stored right after it is shown. Every other case goes to the main menu.
            if (_componentManager.IsNetworkingLoginEnabled && !_loginService.IsLoggedIn(conferenceId))
			{
			    var preferencesStore = Conference.Conference.GetById(conferenceId).PreferencesStore;
                var screenWasShown = (bool) preferencesStore.GetPreference(KeyNetworkingScreenWasShown, false);
                if (!screenWasShown)
                {
                    ShowViewModel<NetworkingNativeLoginStartViewModel>();
                    preferencesStore.PutPreference(KeyNetworkingScreenWasShown, true);
                }
			    else ShowViewModel<MainMenuViewModel>();
			}
			else
			{
				ShowViewModel<MainMenuViewModel>();
			}
		}

		private void ShowNetworkUnreachableAlert()
		{
			_alertService.Show(Strings.Error, Strings.Error_Preview_Network);
		}

		private void ShowInvalidScanAlert()
		{
			_alertService.Show(Strings.Error, Strings.QR_invalid);
		}

        private void CheckForUpdates()
        {
            _updateService.CheckForUpdatesAsync();
        }

		private bool Validate(string pinCode)
		{
            // Accepts 1 to 19 letters or digits: "AB12" passes, while "AB-12" or a 20-character
            // code fails. Char.IsLetterOrDigit also accepts letters and digits outside the Latin
            // range.
            return !string.IsNullOrEmpty(pinCode) && pinCode.Length < 20 && pinCode.ToCharArray().All(Char.IsLetterOrDigit);
		}

	    public bool HasRecent
	    {
	        get { return RecentEvent != null; }
	    }

        /// <summary>
        /// This value is not cached, so each read of HasRecent or RecentEvent calls the accessor
        /// again.
        /// </summary>
        public ConferenceEntity RecentEvent
        {
            get { return _conferenceAccessor.GetLastOpenedConference(); }
        }

        public IMvxCommand OpenRecentCommand
        {
            get { return _openRecentCommand; }
        }

	    private string _pinCodeErrorMessage;
        
	    public string PinCodeErrorMessage
	    {
	        get { return _pinCodeErrorMessage; }
	        private set
	        {
	            if (_pinCodeErrorMessage == value)
	                return;
	            _pinCodeErrorMessage = value;
	            RaisePropertyChanged(() => PinCodeErrorMessage);
                // Changing the message also notifies PinValid, so bindings on both properties
                // refresh together.
                RaisePropertyChanged(() => PinValid);
	        }
	    }
	}
}
