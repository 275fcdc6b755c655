/*
 * View model for the start screen, where a user opens a conference by scanning a QR code, entering
 * a six-digit PIN or reopening the last conference. Each route builds a preview provider, asks
 * IStartupManager for a ConferenceStartupBundle, resolves that bundle to a Uri and hands both to
 * OpenConferenceByUri. OpenConferenceByUri fetches and stores the conference description, opens
 * the conference and navigates to either a networking login screen or the main menu. OpeningStage
 * follows each attempt: the routes set it on entry and return it to Idle on failure or when the
 * bundle is Empty.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using Events.Components;
using Events.Data.DTO;
using Events.DAL;
using Events.DAL.Accessors.Interface;
using Events.Logging;
using Events.PlatformBridge;
using Events.Services;
using Events.Services.Login;
using Events.Services.Preload;
using Events.Services.ServerConfig;
using Events.Plugins.QrScanner;
using Events.Utils;
using MvvmCross.Platform;
using Events.ViewModels;

namespace Events.ViewModels
{

    public sealed class StartScanViewModel : BaseViewModel, INamedViewModel
    {
        private readonly IPreviewConferenceService _conferenceService;
        private readonly IConferenceAccessor _conferenceAccessor;
        private readonly ILogger _logger;
        private readonly IAlertService _alertService;
        private readonly IConferencePreviewResolver _previewResolver;
        private readonly IComponentManager _componentManager;
        private readonly IQRScanner _qrScanner;
        private OpenConferenceStage _openConferenceStage;
        private bool _isEditingPin;
        private string _pinCode;
        private string _pinCodeErrorMessage;
        private MvxCommand _startScanCommand;
        private MvxCommand _openByPinCommand;
        private MvxCommand _openRecentCommand;

        /// <summary>
        /// PinCode accepts at most this many characters. CanOpenByPin and IsPinCodeValid require
        /// exactly this many.
        /// </summary>
        public const int MaxPinLength = 6;

        public StartScanViewModel(IPreviewConferenceService conferenceService,
            IConferenceAccessor conferenceAccessor,
            IComponentManager componentManager,
            ILogger logger,
            IAlertService alertService,
            IConferencePreviewResolver previewResolver,
            IQRScanner qrScanner)
        {
            _conferenceService = conferenceService;
            _conferenceAccessor = conferenceAccessor;
            _logger = logger;
            _alertService = alertService;
            _previewResolver = previewResolver;
            _componentManager = componentManager;
            _qrScanner = qrScanner;
        }

        #region Commands

        public ICommand StartScanCommand
        {
            get
            {
                // Created on first read and reused afterwards. It can execute only while
                // OpeningStage is Idle.
                _startScanCommand = _startScanCommand ??
                                    new MvxCommand(StartScan, (() => OpeningStage == OpenConferenceStage.Idle));
                return _startScanCommand;
            }
        }

        public ICommand OpenByPinCommand
        {
            get
            {
                // Has no CanExecute predicate. OpenByPin does its own validation and reports
                // failures through PinCodeErrorMessage.
                _openByPinCommand = _openByPinCommand ?? new MvxCommand(OpenByPin);
                return _openByPinCommand;
            }
        }

        public ICommand OpenRecentConferenceCommand
        {
            get
            {
                // The predicate calls the accessor each time it is evaluated, so it is enabled
                // only while a last opened conference exists.
                _openRecentCommand = _openRecentCommand ?? new MvxCommand(OpenRecentConference, (() => LastOpenedConference != null));
                return _openRecentCommand;
            }
        }

        #endregion

        #region Properties

        public bool CanOpenByPin
        {
            get
            {
                // For example, "123456" with no error message gives true. "12345" fails on length,
                // and any error message still shown blocks it. The checksum is checked only in
                // OpenByPin, not here.
                return !string.IsNullOrEmpty(PinCode) && PinCode.Length == MaxPinLength &&
                       string.IsNullOrEmpty(PinCodeErrorMessage);
            }
        }

        public bool IsEditingPinCode
        {
            get { return _isEditingPin; }
            set
            {
                if (_isEditingPin == value)
                {
                    return;
                }
                _isEditingPin = value;
                RaisePropertyChanged(()=>IsEditingPinCode);
            }
        }

        public string PinCode
        {
            get { return _pinCode; }
            set
            {
                int pin;
                // Anything Int32.TryParse accepts passes, as does the empty string. For example,
                // "12a" is rejected, while "1234567" parses but is rejected by the length rule.
                var valueIsInteger = Int32.TryParse(value, out pin) || value == string.Empty;
                var valueLengthValid = value.Length <= MaxPinLength;

                // A rejected value leaves the stored PIN unchanged, but both change events below
                // still fire, so bindings reread the stored value.
                if (valueIsInteger && valueLengthValid)
                {
                    // Setting the stored value again returns before any event is raised.
                    if (value == _pinCode) { return; }

                    _pinCode = value;
                    // Changing the PIN clears any earlier error, so CanOpenByPin can become true
                    // once the length is right.
                    PinCodeErrorMessage = null;
                }

                RaisePropertyChanged(()=>CanOpenByPin);
                RaisePropertyChanged(()=>PinCode);
            }
        }

        public ConferenceEntity LastOpenedConference
        {
            // Queried from the accessor on every read. Nothing is cached.
            get { return _conferenceAccessor.GetLastOpenedConference(); }
        }

        public string PinCodeErrorMessage
        {
            get { return _pinCodeErrorMessage; }
            set
            {
                if (_pinCodeErrorMessage == value)
                {
                    return;
                }
                _pinCodeErrorMessage = value;
                RaisePropertyChanged(()=>PinCodeErrorMessage);
                // CanOpenByPin is raised as well, because it depends on whether a message is set.
                RaisePropertyChanged(()=>CanOpenByPin);
            }
        }

        public OpenConferenceStage OpeningStage
        {
            get { return _openConferenceStage; }
            private set
            {
                if (_openConferenceStage != value)
                {
                    _openConferenceStage = value;
                    RaisePropertyChanged(() => OpeningStage);
                }
            }
        }

        public string LastOpenedHint { get { return Strings.ScanQR_lastOpened; } }

        public override string ScreenName { get { return "ID screen"; } }

        string INamedViewModel.Title { get { return string.Empty; } }

        public string UserPolicyText { get { return Strings.ScanQR_UsePolicy; } }

        public string OptionSeparatorText { get { return Strings.ScanQR_OptionSeparator; } }

        public string OpenPinCodeButtonText { get { return Strings.ScanQR_PinOpen; } }

        public string StartButtonText { get { return Strings.ScanQR_BtnScan; } }

        public string PageTitle { get { return Strings.ScanQR_title; } }

        #endregion

        #region Methods

        private static void CheckForUpdates()
        {
            var updateService = Mvx.Resolve<IUpdateService>();
            updateService.CheckForUpdatesAsync();
        }

        /// <summary>
        /// Returns True if the pin code has a valid checksum
        /// </summary>
        private static bool IsPinCodeValid(string pin)
        {
            if (pin == null)
            {
                return false;
            }
            if (pin.Length != MaxPinLength)
            {
                return false;
            }
            // Characters are tested directly, so signs and spaces that the PinCode setter lets
            // through are rejected here.
            if (pin.Any(c => c < '0' || c > '9'))
            {
                return false;
            }
            // XORs the first five digits in turn and masks the result to its low three bits after
            // each step, so the check value is 0 to 7 and a final 8 or 9 never matches. For
            // "123450": 0^1=1, 1^2=3, 3^3=0, 0^4=4, 4^5=1. The last digit must be 1, so "123450"
            // fails and "123451" passes.
            var sum = Enumerable
                .Range(0, pin.Length - 1)
                .Select(idx => Int32.Parse(pin.Substring(idx, 1)))
                .Aggregate(0, (prod, next) => (prod ^ next) & 7);
            var lastDigit = Int32.Parse(pin.Substring(pin.Length - 1, 1));
            if (sum != lastDigit)
            {
                return false;
            }
            return true;
        }

        private async void StartScan()
        {
            // Clears a PIN error left over from an earlier attempt.
            PinCodeErrorMessage = null;
            var startupBundle = ConferenceStartupBundle.Empty;

            try
            {
                // Set before resolving, which makes StartScanCommand's predicate false while this
                // attempt runs.
                OpeningStage = OpenConferenceStage.OpenScanner;
                var resolver = new PreviewByQRCodeProvider(_qrScanner);
                // With ConfigureAwait(false), the code after this await may continue off the UI
                // thread, including the OpeningStage change events and the alert calls.
                startupBundle = await Mvx.Resolve<IStartupManager>()
                    .ResolveConferenceBundleAsync(resolver, _logger, _componentManager)
                    .ConfigureAwait(false);
            }
            catch (Exception error)
            {
                // Returning to Idle lets the user try again. A generic preview error is shown and
                // the details are logged.
                OpeningStage = OpenConferenceStage.Idle;
                _alertService.Show(Strings.Alert_Error, Strings.ErrorPreview);
                _logger.Error(error.ToString());
                return;
            }

            // An Empty bundle means there is nothing to open. The screen goes back to Idle without
            // an alert.
            if (ConferenceStartupBundle.Empty == startupBundle)
            {
                OpeningStage = OpenConferenceStage.Idle;
                return;
            }

            try
            {
                // Errors from resolving the Uri or fetching the description land in the catch
                // below. Errors while opening or navigating are handled inside
                // OpenConferenceByUri.
                var uri = _previewResolver.ResolveUri(startupBundle);
                await OpenConferenceByUri(uri, startupBundle).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                OpeningStage = OpenConferenceStage.Idle;
                _alertService.Show(Strings.Alert_Error, Strings.ErrorPreview);
                _logger.Error(ex.ToString());
            }
        }

        private async void OpenByPin()
        {
            PinCodeErrorMessage = null;
            // The checksum is verified locally before any network call. A bad PIN only sets the
            // error message and leaves OpeningStage unchanged.
            if (!IsPinCodeValid(PinCode))
            {
                PinCodeErrorMessage = Strings.Error_IncorrectPin;
                return;
            }

            var startupBundle = ConferenceStartupBundle.Empty;

            try
            {
                OpeningStage = OpenConferenceStage.ParsingPin;
                // The provider receives the default server base Uri and the PIN text.
                var resolver = new PreviewByPinCodeProvider(ServerSettings.DefaultSettings.BaseUri, PinCode);
                startupBundle = await Mvx.Resolve<IStartupManager>()
                    .ResolveConferenceBundleAsync(resolver, _logger, _componentManager)
                    .ConfigureAwait(false);
            }
            catch (Exception error)
            {
                OpeningStage = OpenConferenceStage.Idle;
                _alertService.Show(Strings.Alert_Error, Strings.ErrorPreview);
                _logger.Error(error.ToString());
                return;
            }

            // Unlike the scan path, an Empty bundle is not treated as a cancel here; it goes
            // straight to resolving its Uri.
            try
            {
                var uri = _previewResolver.ResolveUri(startupBundle);
                await OpenConferenceByUri(uri, startupBundle).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                OpeningStage = OpenConferenceStage.Idle;
                _alertService.Show(Strings.Alert_Error, Strings.ErrorPreview);
                _logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// GetConferenceAsync failures are not caught here and reach the caller's handler. Failures
        /// while opening or navigating are caught here and shown as a network preview error.
        /// </summary>
        private async Task OpenConferenceByUri(Uri uri, ConferenceStartupBundle startupBundle)
        {
            _logger.Verbose("Open conference from: {0}", uri);
            // The description is stored before the conference is opened, so it stays saved even if
            // opening fails below.
            var conferenceDescription = await _conferenceService.GetConferenceAsync(uri.AbsoluteUri).ConfigureAwait(false);
            _conferenceAccessor.AddOrReplaceDescription(conferenceDescription);

            try
            {
                await OpenConferenceHelper.Create()
                    .OpenConference(startupBundle, conferenceDescription, true).ConfigureAwait(false);

                // When networking login is enabled and the user is not logged in to this bundle's
                // conference id, the login start screen comes first. Otherwise the main menu is
                // shown.
                if (_componentManager.IsNetworkingLoginEnabled && !Mvx.Resolve<ILoginService>().IsLoggedIn(startupBundle.ConferenceId))
                {
                    ShowViewModel<NetworkingNativeLoginStartViewModel>();
                }
                else
                {
                    ShowViewModel<MainMenuViewModel>();
                }
            }
            catch (Exception exc)
            {
                // Returns the screen to Idle and logs only the exception message, as a warning.
                OpeningStage = OpenConferenceStage.Idle;
                _logger.Warning(exc.Message);
                _alertService.Show(Strings.Error, Strings.Error_Preview_Network);
            }
        }

        /// <summary>
        /// Follows the same flow as StartScan, but the provider reads from the conference accessor.
        /// These awaits omit ConfigureAwait(false), so they resume on the captured context.
        /// </summary>
        private async void OpenRecentConference()
        {
            var startupBundle = ConferenceStartupBundle.Empty;

            try
            {
                // Uses the same OpenScanner stage as the scan route, which keeps StartScanCommand
                // disabled while resolving.
                OpeningStage = OpenConferenceStage.OpenScanner;
                var resolver = new PreviewDefaultProvider(_conferenceAccessor);
                startupBundle = await Mvx.Resolve<IStartupManager>().ResolveConferenceBundleAsync(resolver, _logger, _componentManager);
            }
            catch (Exception error)
            {
                OpeningStage = OpenConferenceStage.Idle;
                // The alert texts here are literals rather than localized strings.
                _alertService.Show("Error", "Error occured");
                _logger.Error(error.ToString());
                return;
            }

            if (ConferenceStartupBundle.Empty == startupBundle)
            {
                OpeningStage = OpenConferenceStage.Idle;
                return;
            }

            try
            {
                var uri = _previewResolver.ResolveUri(startupBundle);
                await OpenConferenceByUri(uri, startupBundle);
            }
            catch (Exception ex)
            {
                OpeningStage = OpenConferenceStage.Idle;
                // Shows the exception's own message, unlike the other routes, which show a fixed
                // preview error.
                _alertService.Show("Error", ex.Message);
                _logger.Error(ex.ToString());
            }
        }

        #endregion
    }
}
