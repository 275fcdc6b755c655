/*
 * Drives a web view screen whose content is either a remote link or a zipped bundle extracted to
 * local storage. CreateViewModelParametersBundle packs the screen options for navigation, and
 * InitFromBundle unpacks them and picks a content resolver, which GetContentUriAsync and
 * IsAbleToLoad then use. Instead of acting itself, the model raises ReloadRequested,
 * NavigationBackRequested and the two JavaScript button events for the view to handle. Navigation
 * bar buttons are described by bindable properties, and the left button routes taps either to a
 * JavaScript event or to SystemCommand according to LeftButtonCallbackType.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Events.AppSettings;
using Events.Components.Impl;
using Events.Conference;
using Events.Logging;
using Events.Net.Reachability;
using Events.PlatformBridge;
using Events.Services.Localization;
using Events.Utils;
using ICSharpCode.SharpZipLib.Zip;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.File;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Nito.AsyncEx;
using Strings = Events.Strings;
using MvvmCross.Platform.Platform;
using System.Globalization;
using System.Xml.Serialization;

#pragma warning disable 4014

namespace Events.ViewModels
{
    public class UniversalWebViewModel : BaseViewModel
    {
        private readonly ILogger _logger;
        private readonly IConferenceManager _conferenceManager;
        private readonly IConfirmationService _confirmationService;
        private readonly ICommand _leftJavaScriptCommand;
        private readonly IAppSettings _appSettings;
        private readonly ICultureInfoProvider _cultureInfoProvider;

        /// <summary>
        /// Assigned only in InitFromBundle and null before it, so GetContentUriAsync and
        /// IsAbleToLoad depend on initialization having run first.
        /// </summary>
        private IWebViewContentResolver _contentResolver;

        #region Construction and initialization

        public UniversalWebViewModel(IConferenceManager conferenceManager, IConfirmationService service, ILogger logger, IAppSettings appSettings, ICultureInfoProvider cultureInfoProvider)
        {
            _confirmationService = service;
            _conferenceManager = conferenceManager;
            _logger = logger;
            _appSettings = appSettings;
            _cultureInfoProvider = cultureInfoProvider;

            // Built once so LeftButtonCommand hands out the same instance for the JavaScript
            // callback; the event is read when the command executes, so handlers subscribed later
            // still get the click.
            _leftJavaScriptCommand = new MvxCommand(() => LeftButtonJavaScriptClicked?.Invoke(this, EventArgs.Empty));

            // Starts with the base CloseCommand as the system action; subclasses may swap it
            // through the protected setter, and LeftButtonCommand falls back to it.
            SystemCommand = CloseCommand;
        }
        #endregion

        #region Properties and fields

        private ICommand _systemCommand;
        private NavbarButtonCallbackType _leftButtonCallbackType;
        private WebViewImageType _leftButtonImageType;
        private string _leftButtonText;
        private WebViewImageType _defaultLeftButtonImageType;
        private NavbarButtonType _rightButtonType;
        private WebViewImageType _rightButtonImageType;
        private string _rightButtonText;
        /// <summary>
        /// Unlike the left button, the right button starts hidden because this flag defaults to
        /// false, while both buttons start enabled.
        /// </summary>
        private bool _rightButtonVisible;

        public event EventHandler LeftButtonJavaScriptClicked;
        public event EventHandler RightButtonJavaScriptClicked;

        public event EventHandler NavigationBackRequested;
        public event EventHandler<ReloadEventArgs> ReloadRequested;

        /// <summary>
        /// Defaults to true, but InitFromBundle always overwrites it from the parameters, where the
        /// bundle factory's default is false.
        /// </summary>
        public bool NavigationEnabled { get; private set; } = true;

        public ICommand SystemCommand
        {
            get { return _systemCommand; }
            protected set
            {
                _systemCommand = value;
                RaisePropertyChanged(() => SystemCommand);
            }
        }

        /// <summary>
        /// Falls back to the fixed colour when no conference is open or when the conference, its
        /// settings or its colour is null.
        /// </summary>
        public string TintColor => _conferenceManager.IsConferenceOpened ? _conferenceManager.CurrentConference?.Settings?.ConferenceColor ?? "#0F94F3" : "#0F94F3";
        public bool AppStarted { get; private set; }
        public bool IsBounces { get; private set; }
        public string SpecializedRequestfailedErrorMessage { get; private set; }

        /// <summary>
        /// A new command is created on every read. Only a positive answer to the single OK button
        /// raises NavigationBackRequested; any other result leaves the screen open.
        /// </summary>
        public ICommand FailedOpenLocalCommand => new MvxCommand(async () =>
        {
            var dialogResult = await _confirmationService.ShowConfirmationDialogAsync(null, Strings.Error_failedOpenLocalHtml, Strings.Common_OK, null);
            if (dialogResult == ConfirmationResult.Positive)
            {
                NavigationBackRequested?.Invoke(this, EventArgs.Empty);
            }
        });

        /// <summary>
        /// Shows the caller's specialized message if one was given, else the generic unreachable
        /// text. Retry raises ReloadRequested with false, unlike the culture change path which
        /// passes true; Cancel navigates back; any other result does nothing.
        /// </summary>
        public ICommand FailedLoadCommand => new MvxCommand(async () =>
        {
            var confirmationResult = await _confirmationService.ShowConfirmationDialogAsync(null, SpecializedRequestfailedErrorMessage ?? Strings.Network_unreachable_message, Strings.Alert_retry, Strings.Alert_cancel);
            if (confirmationResult == ConfirmationResult.Positive)
            {
                ReloadRequested?.Invoke(this, new ReloadEventArgs(false));
            }

            if (confirmationResult == ConfirmationResult.Negative)
            {
                NavigationBackRequested?.Invoke(this, EventArgs.Empty);
            }
        });

        /// <summary>
        /// Delegates to the resolver chosen in InitFromBundle; for a link this is the composed URI,
        /// for a zip it may extract files before returning.
        /// </summary>
        public async Task<Uri> GetContentUriAsync()
        {
            var uri = await _contentResolver.PrepareContentAsync().ConfigureAwait(false);
            return uri;
        }

        /// <summary>
        /// Zip resources count as loadable without a network check because their content is served
        /// from local files; links need the reachability status to be exactly Reachable at the
        /// moment of the call.
        /// </summary>
        public bool IsAbleToLoad()
        {
            if (_contentResolver.Resource.Type == WebViewResourceType.Zip)
            {
                return true;
            }

            var reachability = Mvx.Resolve<INetworkReachability>();
            return reachability.InternetConnectionStatus == NetworkStatus.Reachable;
        }

        /// <summary>
        /// Only Link and Zip have resolvers; any other type throws ArgumentException, which
        /// surfaces from InitFromBundle while the screen is being initialized.
        /// </summary>
        private IWebViewContentResolver CreateContentResolver(WebViewResource resource)
        {
            switch (resource.Type)
            {
                case WebViewResourceType.Link:
                    return new LinkWebViewContentResolver(resource);
                case WebViewResourceType.Zip:
                    return new ZipWebViewContentResolver(resource);
                default:
                    throw new ArgumentException("Resource type is not supported by UniversalWebView");
            }
        }


        #region Menu buttons

        /// <summary>
        /// The left button starts as a visible, enabled image button.
        /// </summary>
        private NavbarButtonType _leftButtonType = NavbarButtonType.Image;
        private bool _leftButtonVisible = true;
        private bool _leftButtonEnabled = true;
        private bool _rightButtonEnabled = true;

        /// <summary>
        /// Resolved on every read: JavaScript yields the cached event command, while System and any
        /// other value yield whatever SystemCommand holds at that moment.
        /// </summary>
        public ICommand LeftButtonCommand
        {
            get
            {
                switch (_leftButtonCallbackType)
                {
                    case NavbarButtonCallbackType.JavaScript:
                        return _leftJavaScriptCommand;
                    case NavbarButtonCallbackType.System:
                        return _systemCommand;
                    default:
                        return _systemCommand;
                }
            }
        }

        /// <summary>
        /// Also raises a change for LeftButtonCommand, because which command a binding should hold
        /// depends on this value; assigning the current value does nothing.
        /// </summary>
        public NavbarButtonCallbackType LeftButtonCallbackType
        {
            get { return _leftButtonCallbackType; }
            set
            {
                if (_leftButtonCallbackType == value)
                {
                    return;
                }

                _leftButtonCallbackType = value;
                RaisePropertyChanged(() => LeftButtonCallbackType);
                RaisePropertyChanged(() => LeftButtonCommand);
            }
        }

        /// <summary>
        /// Any real change of type also switches the callback to JavaScript, so changing from Image
        /// to another type makes taps raise LeftButtonJavaScriptClicked instead of running
        /// SystemCommand; reassigning the current type keeps the existing callback.
        /// </summary>
        public NavbarButtonType LeftButtonType
        {
            get { return _leftButtonType; }
            set
            {
                if (_leftButtonType == value)
                {
                    return;
                }

                _leftButtonType = value;
                LeftButtonCallbackType = NavbarButtonCallbackType.JavaScript;
                RaisePropertyChanged(() => LeftButtonType);
            }
        }

        public WebViewImageType LeftButtonImageType
        {
            get { return _leftButtonImageType; }
            set
            {
                if (_leftButtonImageType == value)
                {
                    return;
                }

                _leftButtonImageType = value;
                RaisePropertyChanged(() => LeftButtonImageType);
            }
        }

        /// <summary>
        /// Unlike the enum-typed properties, the text and flag setters raise a change notification
        /// even when the value is unchanged.
        /// </summary>
        public string LeftButtonText
        {
            get { return _leftButtonText; }
            set
            {
                _leftButtonText = value;
                RaisePropertyChanged(() => LeftButtonText);
            }
        }

        public bool LeftButtonVisible
        {
            get { return _leftButtonVisible; }
            set
            {
                _leftButtonVisible = value;
                RaisePropertyChanged(() => LeftButtonVisible);
            }
        }

        public bool LeftButtonEnabled
        {
            get { return _leftButtonEnabled; }
            set
            {
                _leftButtonEnabled = value;
                RaisePropertyChanged(() => LeftButtonEnabled);
            }
        }

        /// <summary>
        /// Both this and LeftButtonImageType receive the same value from the bundle factory, but
        /// they are separate properties, so changing the current image leaves this one as it was.
        /// </summary>
        public WebViewImageType DefaultLeftButtonImageType
        {
            get { return _defaultLeftButtonImageType; }
            set
            {
                if (_defaultLeftButtonImageType == value)
                {
                    return;
                }

                _defaultLeftButtonImageType = value;
                RaisePropertyChanged(() => DefaultLeftButtonImageType);
            }
        }

        /// <summary>
        /// A new command on each read that always raises RightButtonJavaScriptClicked; unlike the
        /// left button, the right one has no system callback path.
        /// </summary>
        public ICommand RightButtonCommand => new MvxCommand(() => RightButtonJavaScriptClicked?.Invoke(this, EventArgs.Empty));

        public NavbarButtonType RightButtonType
        {
            get { return _rightButtonType; }
            set
            {
                if (_rightButtonType == value)
                {
                    return;
                }

                _rightButtonType = value;
                RaisePropertyChanged(() => RightButtonType);
            }
        }

        public WebViewImageType RightButtonImageType
        {
            get { return _rightButtonImageType; }
            set
            {
                if (_rightButtonImageType == value)
                {
                    return;
                }

                _rightButtonImageType = value;
                RaisePropertyChanged(() => RightButtonImageType);
            }
        }

        public string RightButtonText
        {
            get { return _rightButtonText; }
            set
            {
                _rightButtonText = value;
                RaisePropertyChanged(() => RightButtonText);
            }
        }

        public bool RightButtonVisible
        {
            get { return _rightButtonVisible; }
            set
            {
                _rightButtonVisible = value;
                RaisePropertyChanged(() => RightButtonVisible);
            }
        }

        public bool RightButtonEnabled
        {
            get { return _rightButtonEnabled; }
            set
            {
                _rightButtonEnabled = value;
                RaisePropertyChanged(() => RightButtonEnabled);
            }
        }

        #endregion


        #endregion


        /// <summary>
        /// The resolver is created first from the parsed resource string; the image types are set
        /// through their properties so bound views receive change notifications.
        /// </summary>
        protected override void InitFromBundle(IMvxBundle parametersBundle)
        {
            base.InitFromBundle(parametersBundle);

            // Reads the same Parameters shape that CreateViewModelParametersBundle writes, so both
            // sides must keep the property names in step.
            var parameters = parametersBundle.Read<Parameters>();

            _contentResolver = CreateContentResolver(WebViewResource.Parse(parameters.Resource));
            Title = parameters.ScreenTitle;

            IsBounces = parameters.IsBounces;
            NavigationEnabled = parameters.NavigationEnabled;
            SpecializedRequestfailedErrorMessage = parameters.SpecializedRequestFailedErrorMessage;

            AppStarted = parameters.AppStarted;
            ScreenName = parameters.ScreenName;

            DefaultLeftButtonImageType = parameters.DefaultLeftImageType;
            LeftButtonImageType = parameters.LeftImageType;
        }

        /// <summary>
        /// After the base handling of the new culture, asks the view to reload with true, so the
        /// page is reloaded after a language switch.
        /// </summary>
        protected override void OnCultureChanged(CultureInfo culture)
        {
            base.OnCultureChanged(culture);
            ReloadRequested?.Invoke(this, new ReloadEventArgs(true));
        }

        /// <summary>
        /// resource must not be null because its ToString result is stored. Both
        /// DefaultLeftImageType and LeftImageType take the one defaultLeftImageType argument, so
        /// the screen opens showing its default left image, Menu unless another is passed.
        /// </summary>
        public static MvxBundle CreateViewModelParametersBundle(
            WebViewResource resource,
            string title,
            string tintColor = null,
            bool isBounces = false,
            bool navigationEnabled = false,
            string specializedRequestfailedErrorMessage = null,
            WebViewImageType defaultLeftImageType = WebViewImageType.Menu,
            bool appStarted = true,
            string screenName = null
        )
        {
            return (new Parameters
            {
                Resource = resource.ToString(),
                ScreenTitle = title,
                IsBounces = isBounces,
                TintColor = tintColor,
                NavigationEnabled = navigationEnabled,
                SpecializedRequestFailedErrorMessage = specializedRequestfailedErrorMessage,
                DefaultLeftImageType = defaultLeftImageType,
                LeftImageType = defaultLeftImageType,
                AppStarted = appStarted,
                ScreenName = screenName
            }).ToBundle();
        }

        /// <summary>
        /// Flat property bag whose public properties Write stores as bundle entries and
        /// Read&lt;Parameters&gt; restores in InitFromBundle; the resource travels as its string
        /// form.
        /// </summary>
        private sealed class Parameters
        {
            public string Resource { get; set; }
            public string ScreenTitle { get; set; }
            public bool IsBounces { get; set; }
            public string TintColor { get; set; }
            public bool NavigationEnabled { get; set; }
            public string SpecializedRequestFailedErrorMessage { get; set; }
            public WebViewImageType DefaultLeftImageType { get; set; }
            public WebViewImageType LeftImageType { get; set; }
            public bool AppStarted { get; set; }
            public string ScreenName { get; set; }

            public MvxBundle ToBundle()
            {
                var bundle = new MvxBundle();
                bundle.Write(this);
                return bundle;
            }
        }
    }
}
