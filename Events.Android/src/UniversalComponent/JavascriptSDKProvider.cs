/*
 * Connects a JavaScript page in a web view to the app's native services: settings, login and user
 * data, preferences, local notifications, meeting records, dialogs, navigation, and the navigation
 * bar of the hosting UniversalWebViewModel. Each provider instance serves one fragment and its
 * view model. Services are resolved from the MvvmCross container when the instance is built, and
 * one JavascriptCommonAPI is shared by all instances. Asynchronous work is wrapped in
 * AsyncOperation and run with RunSync, so JavaScript callers get a finished result back.
 * Navigation bar changes are posted to the fragment's main looper only while the fragment is
 * visible; otherwise they are dropped.
 */
using System;
using System.Linq;
using MvvmCross.Core.ViewModels;
using Newtonsoft.Json.Linq;
using Events.Android.Misc.Networking;
using Events.AppSettings;
using Events.Android.Presentation;
using Events.Android.Services.Notifications;
using Events.Android.Utils.LocalNotifications;
using Events.Components.Impl;
using Events.Conference;
using Events.DAL;
using Events.DAL.Accessors;
using Events.Domain.Entities;
using Events.Navigation;
using Events.PlatformBridge;
using Events.Presentation;
using Events.Services;
using Events.Services.Localization;
using Events.Services.Login;
using Events.Utils;
using Events.Utils.Threading;
using Events.ViewModels;
using MvvmCross.Core.Platform;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;
using MvvmCross.Plugins.Messenger;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Support.V4.App;

namespace Events.Android.UniversalComponent
{
    /// <summary>
    /// The MvxNavigatingObject base supplies ShowViewModel, ViewDispatcher and InvokeOnMainThread,
    /// which the navigation members below use.
    /// </summary>
    class JavascriptSDKProvider : MvxNavigatingObject, IJavascriptSDKProvider
    {
        /// <summary>
        /// Stands in for absent JSON. A null argument is parsed into an empty JObject, and
        /// GetUserInfo returns this string when nobody is logged in.
        /// </summary>
        private const string EmptyJsonString = "{}";

        /// <summary>
        /// Used for the visibility check, its activity's main looper, starting modal activities and
        /// hosting the photo picker.
        /// </summary>
        private readonly Fragment _fragmentView;
        /// <summary>
        /// The view model whose title, navigation bar buttons, menu and close commands this
        /// provider drives.
        /// </summary>
        private readonly UniversalWebViewModel _viewModel;

        /// <summary>
        /// Field initializers run before the constructor body, so every service here is resolved
        /// once, when the provider is created.
        /// </summary>
        private readonly IPreferences _preferences = Mvx.Resolve<IPreferences>();

        private readonly ILoginService _loginService = Mvx.Resolve<ILoginService>();
        private readonly IAlertService _alertService = Mvx.Resolve<IAlertService>();
        private readonly IConferenceManager _conferenceManager = Mvx.Resolve<IConferenceManager>();
        private readonly IMeetingAccessor _meetingAccessor = Mvx.Resolve<IMeetingAccessor>();
        private readonly IMvxAndroidGlobals _androidGlobals = Mvx.Resolve<IMvxAndroidGlobals>();
        private readonly IConfirmationService _confirmationService = Mvx.Resolve<IConfirmationService>();
        private readonly INotificationsScheduler _notificationsScheduler = Mvx.Resolve<INotificationsScheduler>();
        private readonly IDeviceIdService _deviceIdService = Mvx.Resolve<IDeviceIdService>();
        private readonly IAppSettings _appSettings = Mvx.Resolve<IAppSettings>();
        private readonly ICultureInfoProvider _cultureInfoProvider = Mvx.Resolve<ICultureInfoProvider>();
        /// <summary>
        /// IocConstruct builds a new accessor for this provider, with its dependencies injected,
        /// rather than looking up a registered instance.
        /// </summary>
        private readonly UserInfoAccessorSQLite _userInfoAccessor = Mvx.IocConstruct<UserInfoAccessorSQLite>();

        /// <summary>
        /// Static, so every provider shares one JavascriptCommonAPI. Lazy creates it on the first
        /// read of CommonApi, and its default mode lets only one thread build it.
        /// </summary>
        private static readonly Lazy<JavascriptCommonAPI> _commonApiLazy = new Lazy<JavascriptCommonAPI>(Mvx.IocConstruct<JavascriptCommonAPI>);

        public JavascriptSDKProvider(Fragment fragment, UniversalWebViewModel viewModel)
        {
            _fragmentView = fragment;
            _viewModel = viewModel;
        }

        private static JavascriptCommonAPI CommonApi => _commonApiLazy.Value;

        public JObject AppSettings()
        {
            return CommonApi.AppSettings(_appSettings);
        }

        public JObject ConfSettings()
        {
            return CommonApi.ConferenceSettings(_conferenceManager.CurrentConference);
        }

        public string SdkVersion()
        {
            return CommonApi.SdkVersion;
        }

        public void Exit()
        {
            BackNavigation.CreateAction().Invoke();
        }

        public void SetTitle(string title)
        {
            // Sets the title directly. Unlike the button setters, this does not check whether the
            // fragment is visible.
            _viewModel.Title = title;
        }

        public void Authorize(int conferenceId, string username, string additionalJson)
        {
            // A null additionalJson becomes an empty object. Malformed JSON makes JObject.Parse
            // throw back to the JavaScript caller before any login is attempted.
            _loginService.Authorize(username, conferenceId, LoginType.Stub, JObject.Parse(additionalJson ?? EmptyJsonString));
        }

        public void AuthorizeWithPin(string username, string pincode, int conferenceId, string additionalJson)
        {
            // Uses the pin-code overload of Authorize, with the same null-to-empty-object handling
            // of the extra JSON.
            _loginService.Authorize(username, pincode, conferenceId, JObject.Parse(additionalJson ?? EmptyJsonString));
        }

        public void ShowToast(string message)
        {
            // Uses the application context, so the toast does not depend on this fragment's
            // activity still being alive.
            Toast.MakeText(_androidGlobals.ApplicationContext, message, ToastLength.Long).Show();
        }

        public void PostNotificationDelayed(string title, string message, int target, long delaySeconds)
        {
            // The delay counts from the current UTC time; for example, delaySeconds 60 schedules
            // the notification one minute from now.
            var time = DateTime.UtcNow.Add(TimeSpan.FromSeconds(delaySeconds));
            ScheduleNotification(title, message, target, time);
        }

        public void PostNotificationAtTime(string title, string message, int target, long unixTimestamp)
        {
            // The value is read as milliseconds since the Unix epoch, so a JavaScript
            // Date.getTime() value fits directly; 86400000 gives exactly one day after the epoch.
            var time = DateTimeExt.UnixEpochUtc.AddMilliseconds(unixTimestamp);
            ScheduleNotification(title, message, target, time);
        }

        public string GetUserInfo(int conferenceId)
        {
            // Returns the stored user info as compact single-line JSON only when the conference
            // has a logged-in user, and "{}" otherwise.
            return _loginService.IsLoggedIn(conferenceId) 
                ? _userInfoAccessor.FindUserInfo(conferenceId).ToJson().ToString(Newtonsoft.Json.Formatting.None)
                : EmptyJsonString;
        }

        public bool UpdateUserInfoJson(int conferenceId, string additionalJson)
        {
            // Returns false without touching the stored info when nobody is logged in for this
            // conference.
            if (!_loginService.IsLoggedIn(conferenceId))
            {
                return false;
            }

            var additionalInfo = JObject.Parse(additionalJson ?? EmptyJsonString);
            _loginService.SetUserAdditionalInfo(conferenceId, additionalInfo);

            return true;
        }

        public string GetUserInfoJson(int conferenceId)
        {
            // Returns null, not "{}", when the common API has no additional info, which differs
            // from GetUserInfo.
            var loginInfo = CommonApi.GetUserAdditionalInfo(conferenceId);
            return loginInfo?.ToString(Newtonsoft.Json.Formatting.None);
        }

        public string GetUserGUID()
        {
            // The device identifier serves as the user GUID, so it is the same for every user on
            // this device.
            var userId = _deviceIdService.DeviceId;
            return userId;
        }

        public string GetCurrentConferenceId()
        {
            // Returns null when no conference is open, so the page gets null rather than an id.
            if (_conferenceManager.IsConferenceOpened)
            {
                var conference = _conferenceManager.CurrentConference;
                return conference.Id.ToString();
            }

            return null;
        }

        public string GetCurrentConferenceTitle()
        {
            var conference = _conferenceManager.CurrentConference;
            // Yields null when there is no current conference.
            return conference?.Settings.Title;
        }

        public string GetBaseUrl()
        {
            // Reads through the current conference without a null check, so it expects a
            // conference to be open.
            return _conferenceManager.CurrentConference.Context.ServerSettings.NetworkingUri.AbsoluteUri;
        }

        public string GetEventTimeZoneOffset()
        {
            var offsetHours = _conferenceManager.CurrentConference.Settings.LocalTimeOffset;

            // Builds a "+HH00" style offset from whole hours. For example, 3 gives "+0300" and -5
            // gives "-0500". Zero gives "+0000" because Math.Sign(0) is 0, not negative.
            return $"{(Math.Sign(offsetHours) < 0 ? "-" : "+")}{Math.Abs(offsetHours):00}00";
        }

        public string GetPreference(string name)
        {
            // Returns the Value of the stored preference for this name.
            return _preferences.GetPreference(name).Value;
        }

        public void SavePreference(string name, string value)
        {
            _preferences.PutPreference(name, value);
        }

        public void ToMainScreen()
        {
            // Runs through the base class's main-thread dispatch, so unlike the button setters it
            // is not skipped when the fragment is hidden.
            InvokeOnMainThread(() => _viewModel.ToMainScreen());
        }

        public bool Logout(int conferenceId)
        {
            // RunSync blocks until the user answers the dialog, and the result is true only when
            // the positive button was chosen and the logout ran.
            return LogoutWithConfirmation(conferenceId, () => new AsyncOperation<ConfirmationResult>(() =>
                _confirmationService.ShowConfirmationDialogAsync(
                    Strings.Auth_logoutConfirmTitle,
                    Strings.Auth_logoutConfirmMessage,
                    Strings.Auth_logoutYes,
                    Strings.Auth_logoutNo)).RunSync());
        }

        public bool SilentLogout(int conferenceId)
        {
            // The confirmation function always answers Positive, so the logout runs without asking
            // and the method returns true.
            return LogoutWithConfirmation(conferenceId, () => ConfirmationResult.Positive);
        }

        public void ConfirmGotoMainScreen(string title, string text, string positiveButton, string negativeButton)
        {
            // Blocks until the dialog closes; any answer other than Positive leaves the screen as
            // it is.
            var result = new AsyncOperation<ConfirmationResult>(() => 
                _confirmationService.ShowConfirmationDialogAsync(title, text, positiveButton, negativeButton)).RunSync();

            if (result == ConfirmationResult.Positive)
            {
                ToMainScreen();
            }
        }

        public void SetLeftButtonEnabledState(bool enabled)
        {
            InvokeActionOnCurrentViewModel(vm =>
            {
                // Each left-button setter also switches the callback type to js, so the page
                // handles taps on that button. The right-button setters leave the callback type
                // unchanged.
                vm.LeftButtonCallbackType = NavbarButtonCallbackType.js;
                vm.LeftButtonEnabled = enabled;
            });
        }

        public void SetRightButtonEnabledState(bool enabled)
        {
            InvokeActionOnCurrentViewModel(vm => vm.RightButtonEnabled = enabled);
        }

        public void SetLeftButtonVisibilityState(bool visible)
        {
            InvokeActionOnCurrentViewModel(vm =>
            {
                vm.LeftButtonCallbackType = NavbarButtonCallbackType.js;
                vm.LeftButtonVisible = visible;
            });
        }

        public void SetRightButtonVisibilityState(bool visible)
        {
            InvokeActionOnCurrentViewModel(vm => vm.RightButtonVisible = visible);
        }

        public void SetLeftButtonImageType(int type)
        {
            // The numeric type is mapped before posting, so the posted lambda only captures the
            // enum value.
            var imageType = GetImageType(type);

            InvokeActionOnCurrentViewModel(vm =>
            {
                vm.LeftButtonCallbackType = NavbarButtonCallbackType.js;
                vm.LeftButtonType = NavbarButtonType.image;
                vm.LeftButtonImageType = imageType;
            });
        }

        public void SetRightButtonImageType(int type)
        {
            var imageType = GetImageType(type);

            InvokeActionOnCurrentViewModel(vm =>
            {
                // Setting the button type with the image type tells the view model to treat the
                // button as an image.
                vm.RightButtonType = NavbarButtonType.image;
                vm.RightButtonImageType = imageType;
            });
        }

        public void SetLeftButtonText(string text)
        {
            InvokeActionOnCurrentViewModel(vm =>
            {
                vm.LeftButtonCallbackType = NavbarButtonCallbackType.js;
                vm.LeftButtonType = NavbarButtonType.text;
                vm.LeftButtonText = text;
            });
        }

        public void SetRightButtonText(string text)
        {
            InvokeActionOnCurrentViewModel(vm =>
            {
                vm.RightButtonType = NavbarButtonType.text;
                vm.RightButtonText = text;
            });
        }

        public void SetLeftButtonIcon(string icon)
        {
            InvokeActionOnCurrentViewModel(vm =>
            {
                vm.LeftButtonCallbackType = NavbarButtonCallbackType.js;
                vm.LeftButtonType = NavbarButtonType.icon;
                vm.LeftButtonText = icon; // yes, assign text to icon
            });
        }

        public void SetRightButtonIcon(string icon)
        {
            InvokeActionOnCurrentViewModel(vm =>
            {
                vm.RightButtonType = NavbarButtonType.icon;
                vm.RightButtonText = icon; // yes, assign text to icon
            });
        }

        public void ToLastScreen()
        {
            // ToLastScreen and Close both run CloseInternal, so they behave the same way,
            // including doing nothing while the fragment is hidden.
            CloseInternal();
        }

        public void ShowMenu()
        {
            // Runs the view model's menu command with a null parameter, through the same
            // visibility-gated main-thread post.
            InvokeActionOnCurrentViewModel(vm => vm.MenuClick.Execute(null));
        }

        public void ShowRegisteredToast()
        {
            // The toast presentation is posted to the main looper with a 500 ms delay, so the
            // method returns at once.
            using (var handler = new Handler(Looper.MainLooper))
            {
                var hint = new ToastPresentationHint(Strings.Message_successful_registration, ToastType.Short);
                handler.PostDelayed(() => StaticNavigationObject.ChangePresentation(hint), 500);
            }
        }

        public void CreateMeeting(int id, int profileToId, string timeString, int status)
        {
            // Create and update share one path; CreateOrUpdateAsync decides from the record
            // whether to insert or replace it.
            CreateOrUpdateMeetingInternal(id, profileToId, timeString, status);
        }

        public void UpdateMeeting(int id, int profileToId, string timeString, int status)
        {
            CreateOrUpdateMeetingInternal(id, profileToId, timeString, status);
        }

        public void DeleteMeeting(int id)
        {
            // Looks the record up by id and deletes it. Any exception is logged and not rethrown,
            // so the page is not told about a failure.
            new AsyncOperation(async () =>
            {
                try
                {
                    var meeting = await _meetingAccessor.GetById(id).ConfigureAwait(false);
                    await _meetingAccessor.DeleteAsync(meeting).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    Mvx.Error("Cannot delete meeting record from JS SDK");
                    Mvx.Error("Exception: {0}", ex);
                }
            }).RunSync();
        }

        public void BeginAttendeesUpdate(int conferenceId)
        {
            // Resolves the services again instead of using the fields. The update check starts
            // only when a conference is open and its id matches the argument.
            var c = Mvx.Resolve<IConferenceManager>();
            var u = Mvx.Resolve<IUpdateService>();
            if (c.IsConferenceOpened)
            {
                if (c.CurrentConference.Id == conferenceId)
                {
                    // The returned operation is not awaited, so this method returns before the
                    // update check finishes.
                    u.CheckForAttendeesUpdatesAsync();
                }
            }
        }

        public void Close()
        {
            CloseInternal();
        }
        
        public void CustomAlert(string title, string message)
        {
            _alertService.Show(title, message);
        }

        public string UploadPhoto(int eventId, string pinCode, string url, int quality)
        {
            // The range is inclusive: 0 and 100 pass, and 101 or -1 throw before any photo is
            // picked.
            if (quality < 0 || quality > 100)
            {
                throw new ArgumentException("Quality value should be in range [0, 100]");
            }

            // A null url passes through as a null upload address. A relative or malformed url
            // makes the Uri constructor throw.
            var uploadUri = url != null ? new Uri(url, UriKind.Absolute) : null;

            try
            {
                // Blocks until the user has picked a photo and the upload has produced its JSON
                // result.
                var result = new AsyncOperation<JObject>(async () => await new ProfilePhotoSelect(_fragmentView.Activity)
                    .SelectAndUploadAsync(eventId, pinCode, uploadUri, quality)).RunSync();

                return result.ToString(Newtonsoft.Json.Formatting.None);
            }
            catch (AggregateException e)
            {
                // Unwraps the AggregateException raised by the synchronous wait, so the caller
                // receives the inner exception itself.
                throw e.InnerException;
            }
        }
        
        public void OpenContact(int conferenceId, int speakerId)
        {
            var attendee = FindAttendee(conferenceId, speakerId);
            // The attendee's simple properties become the navigation parameters for
            // ContactViewModel. CanOpenContact runs the same lookup, so the page can check first.
            this.ShowViewModel<ContactViewModel>(attendee.ToSimplePropertyDictionary());
        }

        public bool CanOpenContact(int conferenceId, int speakerId)
        {
            // True when any attendee of the conference has this speaker id.
            return FindAttendee(conferenceId, speakerId) != null;
        }

        public void OpenInBrowser(string url)
        {
            if (string.IsNullOrEmpty(url)) {
                return;
            }

            // UriBuilder normalizes the string before it is opened; for example, a bare host name
            // with no scheme gets http added.
            Mvx.Resolve<ISystemServices>().OpenUrl(new UriBuilder(url).Uri.AbsoluteUri);
        }

        public void OpenInWebview(string url, bool presentModal)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            // The common API builds the parameter bundle for a new UniversalWebViewModel from the
            // current view model, the url and the modal flag.
            var bundle = CommonApi.CreateWebViewParameters(_viewModel, url, presentModal);
            var request = new MvxViewModelRequest<UniversalWebViewModel>(bundle, null, null);

            // Modal pages start as a separate activity through the intent translator; other pages
            // go through the normal view dispatcher.
            if (presentModal)
            {
                var intent = ViewIntentTranslator.GetIntentFor(request);
                _fragmentView.StartActivity(intent);
            }
            else
            {
                ViewDispatcher.ShowViewModel(request);
            }
        }

        private void CreateOrUpdateMeetingInternal(int id, int profileToId, string timeString, int status)
        {
            // Without a current conference, the method returns without saving anything or
            // publishing a message.
            var conference = _conferenceManager.CurrentConference;
            if (conference == null)
            {
                return;
            }

            // The integer status is cast to the enum without a range check, so any number is
            // accepted.
            var meeting = new MeetingEntity()
            {
                Id = id,
                InvitedId = profileToId,
                ConferenceId = conference.Id,
                SuggestedTimeString = timeString,
                Status = (ContactNetworkingStatus)status
            };

            // Failures are logged and swallowed, so the message below is published after the save
            // attempt whether or not the save succeeded.
            new AsyncOperation(async () =>
            {
                try
                {
                    await _meetingAccessor.CreateOrUpdateAsync(meeting).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    Mvx.Error("Cannot create meeting record from JS SDK");
                    Mvx.Error("Exception: {0}", ex);
                }
            }).RunSync();

            var messenger = Mvx.Resolve<IMvxMessenger>();
            // Notifies subscribers about the meeting with a fresh object as the sender, carrying
            // the invited profile id and the entity as built above.
            messenger.Publish(new MeetingChangedMessage(new object(), profileToId, meeting));
        }

        private void ScheduleNotification(string title, string message, int target, DateTime time)
        {
            // The notification is built from the given UTC time and handed to the scheduler, which
            // does the rest.
            var notification = new ScheduledNotification()
            {
                Id = -1,
                Target = target,
                Message = message,
                Title = title,
                TimeUtc = time
            };

            _notificationsScheduler.ScheduleNotification(notification);
        }

        private WebViewImageType GetImageType(int jsType)
        {
            // 0 maps to back, 1 to close and 2 to menu. Any other value, such as 7 or -1, falls
            // back to the back icon.
            switch (jsType)
            {
                case 0:
                    return WebViewImageType.icon_back;

                case 1:
                    return WebViewImageType.icon_close;

                case 2:
                    return WebViewImageType.icon_menu;

                default:
                    return WebViewImageType.icon_back;
            }
        }

        private void CloseInternal()
        {
            InvokeActionOnCurrentViewModel(vm => vm.CloseCommand.Execute(null));
        }

        private void InvokeActionOnCurrentViewModel(Action<UniversalWebViewModel> action)
        {
            // While the fragment is hidden, the action is dropped rather than queued, so the
            // change is lost.
            if (_fragmentView.IsVisible)
            {
                // Posting to the activity's main looper makes the view model change happen on the
                // UI thread after this method returns. Posts from one provider run in the order
                // they were made.
                using (var inv = new Handler(_fragmentView.Activity.MainLooper))
                {
                    inv.Post(() => action(_viewModel));
                }
            }
        }

        private bool LogoutWithConfirmation(int conferenceId, Func<ConfirmationResult> confirm)
        {
            var status = false;

            // Logs out only when the confirmation returns Positive; every other result leaves the
            // user logged in and returns false.
            if (confirm() == ConfirmationResult.Positive)
            {
                _loginService.Logout(conferenceId);
                status = true;
            }

            return status;
        }

        private static Attendee FindAttendee(int conferenceId, int speakerId)
        {
            // .Result blocks on the query. The first attendee with this speaker id is returned, or
            // null when none matches.
            return Mvx.Resolve<IAttendeesAccessor>()
                .GetAttendeesAsync(conferenceId, a => a.SpeakerId == speakerId)
                .Result
                .FirstOrDefault();
        }

        /// <summary>
        /// Resolved on every access, not cached.
        /// </summary>
        private static IAndroidViewIntentTranslator ViewIntentTranslator => Mvx.Resolve<IAndroidViewIntentTranslator>();

        public string Locale()
        {
            // Returns the culture name, such as "en-US", preferred for message texts.
            return _cultureInfoProvider.GetPreferredCultureForType(CultureInfoType.Messages).Name;
        }
    }
}
