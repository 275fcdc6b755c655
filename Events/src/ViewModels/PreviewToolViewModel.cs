/*
 * Drives the screen that opens a conference preview in one of three ways: scanning a QR code,
 * typing a six-digit PIN, or reopening the last conference the accessor reports. Each path builds
 * a ConferenceStartupBundle, fetches the conference description through the preview service, opens
 * it with OpenConferenceHelper, and then shows either the networking login start screen or the
 * main menu. The PinCode setter filters input, OpenByPin checks the check digit, and PinCode
 * together with PinCodeErrorMessage decides CanOpenByPin. Failures are logged and shown through
 * the alert service or as a PIN error message rather than thrown, since the command handlers are
 * async void.
 */
namespace Events.ViewModels
{
    #region usings

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using System.Windows.Input;

    using MvvmCross.Core.ViewModels;
    using MvvmCross.Platform;
    using MvvmCross.Platform.Platform;

    using Components;

    using DAL;
    using DAL.Accessors.Interface;

    using Data.DTO;

    using Logging;

    using PlatformBridge;

    using Plugins.QrScanner;

    using Services;
    using Services.Login;
    using Services.Update;

    using Utils;

    #endregion

    public sealed class PreviewToolViewModel : BaseViewModel, INamedViewModel
    {
        #region medhods

        #region private
        /// <summary>
        /// Starts the update check and returns at once without awaiting the task, so failures of
        /// the check are not seen here.
        /// </summary>
        private static void CheckForUpdates()
        {
            var updateTask = Mvx.Resolve<IUpdateService>().CheckForUpdatesAsync();
        }

        /// <summary>
        /// Acts as the final gate before OpenByPin contacts the service: only a string of exactly
        /// six characters goes on to the digit and check-digit tests below.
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

            // The expected check digit folds the first five digits with XOR, masking to the low
            // three bits after each step, so it is always 0..7. Example: 1,2,3,4,5 gives 1, 3, 0,
            // 4, 1, so a valid PIN is 123451. Non-digit characters return false before any digit
            // is parsed.
            if (pin.Any(c => c < '0' || c > '9'))
            {
                return false;
            }

            // Range(0, Length - 1) yields indexes 0 to 4, so the sixth character is left out of
            // the fold and is read separately below as the actual check digit.
            var hashSumExpected = Enumerable.Range(0, pin.Length - 1).Select(idx => int.Parse(pin.Substring(idx, 1))).Aggregate(0, (prod, next) => (prod ^ next) & 7);
            var hashSumActual = int.Parse(pin.Substring(pin.Length - 1, 1));

            // With the expected value held in 0..7, a PIN ending in 8 or 9 never passes.
            if (hashSumExpected != hashSumActual)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This method is async void, so every failure must be caught here. Scan errors show their
        /// own message, and errors while opening show a generic network error. The path part of the
        /// scanned URI, leading slash included, becomes the code in the startup bundle.
        /// </summary>
        private async void StartScan()
        {
            Uri uri;
            try
            {
                uri = await this._qrScanner.ScanAsync(Strings.PreviewTool_Scan);
            }
            catch (Exception ex)
            {
                this._logger.Verbose(ex.Message);

                this._alertService.Show(Strings.Alert_Attention, ex.Message);
                return;
            }

            try
            {
                await this.OpenConferenceByUri(uri, ConferenceStartupBundle.EmptyWithCode(uri.AbsolutePath));
            }
            catch (Exception exception)
            {
                this._logger.Error(exception, exception.Message);
                this._alertService.Show(Strings.Error, Strings.Error_Preview_Network);
            }
        }

        /// <summary>
        /// A failed check sets PinCodeErrorMessage, which also turns CanOpenByPin false until the
        /// PIN is edited. OpenConferenceByUri handles errors from opening and navigation itself, so
        /// the catch here sees failures of CreateUri and of fetching or storing the description.
        /// </summary>
        private async void OpenByPin()
        {
            var provider = new PreviewByPinCodeProvider(this._conferenceService);
            var startupBundle = new ConferenceStartupBundle(this.PinCode, provider);

            var pin = PinCode;
            if (!IsPinCodeValid(pin))
            {
                PinCodeErrorMessage = Strings.PreviewTool_Wrong_PinCode;
                return;
            }

            MvxTrace.Trace("Use conference pin code: {0}", PinCode);
            try
            {
                await OpenConferenceByUri(provider.CreateUri(PinCode), startupBundle);
            }
            catch
            {
                PinCodeErrorMessage = Strings.PreviewTool_Cant_Open_PinCode;
            }
        }

        /// <summary>
        /// Stores the fetched description before opening it, so it stays in the accessor even when
        /// opening fails. Errors in fetching or storing reach the caller, while errors in opening
        /// or navigating are logged and alerted here. After ConfigureAwait(false), the rest may run
        /// off the calling thread.
        /// </summary>
        private async Task OpenConferenceByUri(Uri uri, ConferenceStartupBundle startupBundle)
        {
            _logger.Verbose("Open conference from: {0}", uri);
            var description = await _conferenceService.GetConferenceAsync(uri.AbsoluteUri).ConfigureAwait(false);

            _conferenceAccessor.AddOrReplaceDescription(description);

            try
            {
                var helper = OpenConferenceHelper.Create();
                await helper.OpenConference(startupBundle, description, true).ConfigureAwait(false);

                // The networking login start screen is shown only when that component is enabled
                // and the user has no login for this conference; every other case lands on the
                // main menu.
                if (_componentManager.IsNetworkingLoginEnabled && !Mvx.Resolve<ILoginService>().IsLoggedIn(startupBundle.ConferenceId))
                {
                    ShowViewModel<NetworkingNativeLoginStartViewModel>();
                }
                else
                {
                    ShowViewModel<MainMenuViewModel>();
                }
            }
            catch (Exception exception)
            {
                _logger.Warning(exception.Message);
                _alertService.Show(Strings.Error, Strings.Error_Preview_Network);
            }
        }

        /// <summary>
        /// Uses the last opened conference's Name as the authorization code and applies the
        /// returned token to the bundle before fetching the description by GlobalId. A missing
        /// ConferenceObjectId is checked as 0.
        /// </summary>
        private async void OpenRecentConference()
        {
            var startupBundle = ConferenceStartupBundle.Empty;
            try
            {
                _logger.Info("OpenRecentConference");

                // LastOpenedConference queries the accessor on each read, so Name and GlobalId
                // come from separate lookups.
                var conferenceGlobalId = await this._conferenceService.AuthorizeByCode(this.LastOpenedConference.Name);
                startupBundle.ApplyToken(conferenceGlobalId);
                var description = await this._conferenceService.GetConferenceAsync(this.LastOpenedConference.GlobalId);

                var helper = OpenConferenceHelper.Create();
                await helper.OpenConference(startupBundle, description, true);

                if (!Mvx.Resolve<ILoginService>().IsLoggedIn(startupBundle.ConferenceObjectId.GetValueOrDefault()))
                {
                    ShowViewModel<NetworkingNativeLoginStartViewModel>();
                }
                else
                {
                    ShowViewModel<MainMenuViewModel>();
                }
            }
            catch (Exception exception)
            {
                _logger.Warning(exception.Message);
                _alertService.Show(Strings.Error, Strings.Error_Preview_Network);
            }
        }
        #endregion
        #endregion

        #region constructor
        public PreviewToolViewModel(
            IPreviewConferenceService conferenceService, 
            IConferenceAccessor conferenceAccessor, 
            IComponentManager componentManager, 
            ILogger logger, 
            PlatformBridge.IAlertService alertService, 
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
        #endregion

        #region constants
        /// <summary>
        /// Max number of symbols in pin code
        /// </summary>
        public const int MaxPinLength = 6;
        #endregion

        #region fields
        private readonly IPreviewConferenceService _conferenceService;
        private readonly IConferenceAccessor _conferenceAccessor;
        private readonly ILogger _logger;
        private readonly PlatformBridge.IAlertService _alertService;
        private readonly IConferencePreviewResolver _previewResolver;
        private readonly IComponentManager _componentManager;
        private readonly IQRScanner _qrScanner;

        /// <summary>
        /// Backing field for OpeningStage, which decides whether StartScanCommand can execute.
        /// </summary>
        private OpenConferenceStage _openConferenceStage;
        public string LastOpenedHint = Strings.ScanQR_lastOpened;

        #region input fields
        private bool _isEditingPin;
        private string _pinCode;
        private string _pinCodeErrorMessage;

        #endregion

        #endregion
        #region Commands

        private MvxCommand _startScanCommand;

        public ICommand StartScanCommand
        {
            get
            {
                // Built once on first read; it can execute only while OpeningStage is Idle.
                _startScanCommand = _startScanCommand 
                    ?? new MvxCommand(StartScan, () => OpeningStage == OpenConferenceStage.Idle);
                return _startScanCommand;
            }
        }

        private MvxCommand _openByPinCommand;
        public ICommand OpenByPinCommand
        {
            get
            {
                // This command has no CanExecute predicate; OpenByPin validates the PIN itself
                // when it runs.
                _openByPinCommand = _openByPinCommand ?? new MvxCommand(OpenByPin);
                return _openByPinCommand;
            }
        }

        private MvxCommand _openRecentCommand;
        public ICommand OpenRecentConferenceCommand
        {
            get
            {
                // Enabled only while the accessor reports a last opened conference, which is read
                // afresh on each check.
                _openRecentCommand = _openRecentCommand ?? new MvxCommand(OpenRecentConference, () => LastOpenedConference != null);
                return _openRecentCommand;
            }
        }

        #endregion
        #region properties

        #region input properties
        public bool CanOpenByPin
        {
            // Example: "12345" gives false and "123451" gives true; after a failed attempt it
            // stays false until PinCode changes and clears the error.
            get { return !string.IsNullOrEmpty(PinCode) && PinCode.Length == MaxPinLength && string.IsNullOrEmpty(PinCodeErrorMessage); }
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
                RaisePropertyChanged(() => IsEditingPinCode);
            }
        }

        /// <summary>
        /// Accepts only the empty string or text that Int32.TryParse reads, at most six characters
        /// long. Rejected input keeps the old value, yet both change notifications still fire, so a
        /// bound view shows the stored PIN again. Typing "12a" after "12" leaves "12", while "-12"
        /// passes here and fails later in IsPinCodeValid.
        /// </summary>
        public string PinCode
        {
            get { return _pinCode; }
            set
            {

                int val;
                bool isValid = Int32.TryParse(value, out val) || value == string.Empty;
                bool isShortValue = (value.Length <= MaxPinLength);

                if (isValid && isShortValue)
                {
                    if (value == _pinCode)
                    {
                        return;
                    }

                    _pinCode = value;
                    // A new valid value clears any earlier error, which re-enables CanOpenByPin
                    // once six characters are present.
                    PinCodeErrorMessage = null;
                }

                RaisePropertyChanged(() => CanOpenByPin);
                RaisePropertyChanged(() => PinCode);

            }
        }

        public ConferenceEntity LastOpenedConference
        {
            get
            {
                return this._conferenceAccessor.GetLastOpenedConference();
            }
        }

        /// <summary>
        /// Also raises CanOpenByPin, because that property requires an empty error message.
        /// </summary>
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
                RaisePropertyChanged(() => PinCodeErrorMessage);
                RaisePropertyChanged(() => CanOpenByPin);
            }
        }
        #endregion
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

        public override string ScreenName { get { return "ID screen"; } }

        string INamedViewModel.Title { get { return string.Empty; } }

        public string UserPolicyText { get { return Strings.ScanQR_UsePolicy; } }

        public string OptionSeparatorText { get { return Strings.ScanQR_OptionSeparator; } }

        public string OpenPinCodeButtonText { get { return Strings.ScanQR_PinOpen; } }

        public string StartButtonText { get { return Strings.ScanQR_BtnScan; } }

        public string PageTitle { get { return Strings.ScanQR_title; } }
        #endregion
    }
}
