/*
 * Exposes methods to JavaScript running in a WebView, each published under the camelCase name in
 * its Export attribute, and forwards nearly all of them to the SDK provider. The wrapper's own
 * work is adapting arguments. It parses identifier and image-type strings to integers, and
 * forwards the first-version authorize calls to their _v2 forms with an empty JSON object. It
 * serializes settings objects into compact JSON strings. Photo upload failures become JSON error
 * strings, so exceptions do not cross back into the page.
 */
using Android.Webkit;
using Events.Android.App.Permissions;
using Events.Android.Services.Photo;
using Events.Services.Alert;
using Java.Interop;
using MvvmCross.Platform.Platform;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Org.Json;
using System;
namespace Events.Android.UniversalComponent
{
    /// <summary>
    ///     Обертка для SDK объекта в WebView
    /// </summary>
    internal sealed class JavascriptSDKNativeWrapper : Java.Lang.Object
    {
        /// <summary>
        /// Every bridge method delegates through this provider. The constructor accepts the
        /// concrete JavascriptSDKProvider but stores it through the interface, and does no null
        /// check.
        /// </summary>
        readonly IJavascriptSDKProvider _sdkProvider;

        public JavascriptSDKNativeWrapper(JavascriptSDKProvider sdkProvider)
        {
            _sdkProvider = sdkProvider;
        }

        /// <summary>
        /// Android calls JavascriptInterface methods on a WebView background thread, not the UI
        /// thread, so any UI work behind these calls is up to the provider.
        /// </summary>
        [Export("exit")]
        [JavascriptInterface]
        public void Exit()
        {
            _sdkProvider.Exit();
        }

        [Export("setTitle")]
        [JavascriptInterface]
        public void SetTitle(string title)
        {
            _sdkProvider.SetTitle(title);
        }

        [Export("authorize")]
        [JavascriptInterface]
        public void Authorize(string username, string conferenceIdString)
        {
            // The first-version call is kept for older pages and forwards an empty JSON object
            // "{}" as the additional data.
            Authorize_v2(username, conferenceIdString, "{}");
        }

        [Export("authorize_v2")]
        [JavascriptInterface]
        public void Authorize_v2(string username, string conferenceIdString, string additionalJson)
        {
            int conferenceId;

            // int.TryParse turns "42" into 42. A null, empty or non-numeric id such as "abc" makes
            // it return false, and the call is dropped with no feedback to the page.
            var success = int.TryParse(conferenceIdString, out conferenceId);

            if (success)
            {
                _sdkProvider.Authorize(conferenceId, username, additionalJson);
            }
        }

        [Export("authorizeWithPin")]
        [JavascriptInterface]
        public void AuthorizeWithPin(string username, string pincode, string conferenceIdString)
        {
            // Same forwarding as Authorize: an empty JSON object stands in for the additional
            // data.
            AuthorizeWithPin_v2(username, pincode, conferenceIdString, "{}");
        }

        [Export("authorizeWithPin_v2")]
        [JavascriptInterface]
        public void AuthorizeWithPin_v2(string username, string pincode, string conferenceIdString, string additionalJson)
        {
            int conferenceId;

            // The pin is passed through unchanged; only the conference id must parse, otherwise
            // nothing happens.
            var success = int.TryParse(conferenceIdString, out conferenceId);

            if (success)
            {
                _sdkProvider.AuthorizeWithPin(username, pincode, conferenceId, additionalJson);
            }
        }

        [Export("showToast")]
        [JavascriptInterface]
        public void ShowToast(string message)
        {
            _sdkProvider.ShowToast(message);
        }

        [Export("postNotificationDelayed")]
        [JavascriptInterface]
        public void PostNotificationDelayed(string title, string message, int target, long delaySeconds)
        {
            // The delay in seconds and the target code come straight from JavaScript numbers; no
            // range check is done here.
            _sdkProvider.PostNotificationDelayed(title, message, target, delaySeconds);
        }

        [Export("postNotificationAtTime")]
        [JavascriptInterface]
        public void PostNotificationAtTime(string title, string message, int target, long unixTime)
        {
            // The unix time is passed as given; how it is interpreted is left to the provider.
            _sdkProvider.PostNotificationAtTime(title, message, target, unixTime);
        }

        [Export("getCurrentConferenceId")]
        [JavascriptInterface]
        public string GetCurrentConferenceId()
        {
            return _sdkProvider.GetCurrentConferenceId();
        }

        [Export("getCurrentConferenceTitle")]
        [JavascriptInterface]
        public string GetCurrentConferenceTitle()
        {
            return _sdkProvider.GetCurrentConferenceTitle();
        }

        [Export("getBaseUrl")]
        [JavascriptInterface]
        public string GetBaseUrl()
        {
            return _sdkProvider.GetBaseUrl();
        }

        [Export("getEventTimeZoneOffset")]
        [JavascriptInterface]
        public string GetEventTimeZoneOffset()
        {
            return _sdkProvider.GetEventTimeZoneOffset();
        }

        [Export("getPreference")]
        [JavascriptInterface]
        public string GetPreference(string name)
        {
            // Preferences are read and written by name only; both the key and the value are plain
            // strings chosen by the page.
            return _sdkProvider.GetPreference(name);
        }

        [Export("savePreference")]
        [JavascriptInterface]
        public void SavePreference(string name, string value)
        {
            _sdkProvider.SavePreference(name, value);
        }

        [Export("toMainScreen")]
        [JavascriptInterface]
        public void ToMainScreen()
        {
            _sdkProvider.ToMainScreen();
        }

        [Export("logout")]
        [JavascriptInterface]
        public bool Logout(string conferenceIdString)
        {
            int conferenceId;

            var success = int.TryParse(conferenceIdString, out conferenceId);
            // The && short-circuits: "7" calls the provider's Logout(7) and returns its result,
            // while "x" returns false without reaching the provider.
            return success && _sdkProvider.Logout(conferenceId);
        }

        [Export("silentLogout")]
        [JavascriptInterface]
        public bool SilentLogout(string conferenceIdString)
        {
            int conferenceId;

            var success = int.TryParse(conferenceIdString, out conferenceId);
            return _sdkProvider.SilentLogout(conferenceId);
        }

        [Export("confirmGotoMainScreen")]
        [JavascriptInterface]
        public void ConfirmGotoMainScreen(string title, string text, string positiveButton, string negativeButton)
        {
            _sdkProvider.ConfirmGotoMainScreen(title, text, positiveButton, negativeButton);
        }

        [Export("setLeftButtonEnabledState")]
        [JavascriptInterface]
        public void SetLeftButtonEnabledState(bool enabled)
        {
            _sdkProvider.SetLeftButtonEnabledState(enabled);
        }

        [Export("setRightButtonEnabledState")]
        [JavascriptInterface]
        public void SetRightButtonEnabledState(bool enabled)
        {
            _sdkProvider.SetRightButtonEnabledState(enabled);
        }

        [Export("setLeftButtonVisibilityState")]
        [JavascriptInterface]
        public void SetLeftButtonVisibilityState(bool visible)
        {
            _sdkProvider.SetLeftButtonVisibilityState(visible);
        }

        [Export("setRightButtonVisibilityState")]
        [JavascriptInterface]
        public void SetRightButtonVisibilityState(bool visible)
        {
            _sdkProvider.SetRightButtonVisibilityState(visible);
        }

        [Export("setLeftButtonImageType")]
        [JavascriptInterface]
        public void SetLeftButtonImageType(string typeString)
        {
            int type;

            // A non-numeric type string is ignored, so the button keeps its current image.
            if (int.TryParse(typeString, out type))
            {
                _sdkProvider.SetLeftButtonImageType(type);
            }
        }

        [Export("setRightButtonImageType")]
        [JavascriptInterface]
        public void SetRightButtonImageType(string typeString)
        {
            int type;

            if (int.TryParse(typeString, out type))
            {
                _sdkProvider.SetRightButtonImageType(type);
            }
        }

        [Export("setLeftButtonText")]
        [JavascriptInterface]
        public void SetLeftButtonText(string text)
        {
            _sdkProvider.SetLeftButtonText(text);
        }

        [Export("setRightButtonText")]
        [JavascriptInterface]
        public void SetRightButtonText(string text)
        {
            _sdkProvider.SetRightButtonText(text);
        }

        [Export("setLeftButtonIcon")]
        [JavascriptInterface]
        public void SetLeftButtonIcon(string icon)
        {
            _sdkProvider.SetLeftButtonIcon(icon);
        }

        [Export("setRightButtonIcon")]
        [JavascriptInterface]
        public void SetRightButtonIcon(string icon)
        {
            _sdkProvider.SetRightButtonIcon(icon);
        }

        [Export("toLastScreen")]
        [JavascriptInterface]
        public void ToLastScreen()
        {
            _sdkProvider.ToLastScreen();
        }

        [Export("showMenu")]
        [JavascriptInterface]
        public void ShowMenu()
        {
            _sdkProvider.ShowMenu();
        }

        [Export("showRegisteredToast")]
        [JavascriptInterface]
        public void ShowRegisteredToast()
        {
            _sdkProvider.ShowRegisteredToast();
        }

        [Export("createMeeting")]
        [JavascriptInterface]
        public void CreateMeeting(int id, int profileToId, string timeString, int status)
        {
            // The numeric arguments arrive already typed from JavaScript; timeString is passed as
            // is, with parsing left to the provider.
            _sdkProvider.CreateMeeting(id, profileToId, timeString, status);
        }

        [Export("updateMeeting")]
        [JavascriptInterface]
        public void UpdateMeeting(int id, int profileToId, string timeString, int status)
        {
            _sdkProvider.UpdateMeeting(id, profileToId, timeString, status);
        }

        [Export("deleteMeeting")]
        [JavascriptInterface]
        public void DeleteMeeting(int id)
        {
            _sdkProvider.DeleteMeeting(id);
        }

        [Export("beginAttendeesUpdate")]
        [JavascriptInterface]
        public void BeginAttendeesUpdate(string conferenceIdString)
        {
            int conferenceId;

            var success = int.TryParse(conferenceIdString, out conferenceId);
            _sdkProvider.BeginAttendeesUpdate(conferenceId);
        }

        [Export("close")]
        [JavascriptInterface]
        public void Close()
        {
            _sdkProvider.Close();
        }

        [Export("getUserInfo")]
        [JavascriptInterface]
        public string GetUserInfo(string conferenceIdString)
        {
            int conferenceId;

            var success = int.TryParse(conferenceIdString, out conferenceId);
            return _sdkProvider.GetUserInfo(conferenceId);
        }

        [Export("updateUserInfo_v2")]
        [JavascriptInterface]
        public bool UpdateUserInfo_v2(string conferenceIdString, string additionalJson)
        {
            int conferenceId;

            bool success = int.TryParse(conferenceIdString, out conferenceId);

            return _sdkProvider.UpdateUserInfoJson(conferenceId, additionalJson);
        }

        [Export("getUserInfo_v2")]
        [JavascriptInterface]
        public string GetUserInfo_v2(string conferenceIdString)
        {
            int conferenceId;

            var success = int.TryParse(conferenceIdString, out conferenceId);
            return _sdkProvider.GetUserInfoJson(conferenceId);
        }

        [Export("getUserGUID")]
        [JavascriptInterface]
        public string GetUserGUID()
        {
            return _sdkProvider.GetUserGUID();
        }

        [Export("customAlert")]
        [JavascriptInterface]
        public void CustomAlert(string title, string message)
        {
            _sdkProvider.CustomAlert(title, message);
        }

        [Export("uploadProfilePhoto")]
        [JavascriptInterface]
        public string UploadProfilePhoto(int eventId, string pinCode)
        {
            // Routes through UploadPhoto with a null url and quality 50, so profile uploads get
            // the same exception-to-JSON handling.
            return UploadPhoto(eventId, pinCode, null, 50);
        }

        [Export("openContact")]
        [JavascriptInterface]
        public void OpenContact(int conferenceId, int id)
        {
            _sdkProvider.OpenContact(conferenceId, id);
        }

        [Export("canOpenContact")]
        [JavascriptInterface]
        public bool CanOpenContact(int conferenceId, int id)
        {
            return _sdkProvider.CanOpenContact(conferenceId, id);
        }

        [Export("openInBrowser")]
        [JavascriptInterface]
        public void OpenInBrowser(string url)
        {
            _sdkProvider.OpenInBrowser(url);
        }

        [Export("openInWebview")]
        [JavascriptInterface]
        public void OpenInWebview(string url)
        {
            // Both web view calls share one provider method; the boolean is false here and true
            // for the modal variant.
            _sdkProvider.OpenInWebview(url, false);
        }

        [Export("openInModalWebview")]
        [JavascriptInterface]
        public void OpenInModalWebview(string url)
        {
            _sdkProvider.OpenInWebview(url, true);
        }

        [Export("uploadPhoto")]
        [JavascriptInterface]
        public string UploadPhoto(int eventId, string pinCode, string url, int quality)
        {
            // On success, the provider's string is returned unchanged. Failures never throw back
            // into JavaScript; each is turned into a JSON string instead, with the more specific
            // catches listed before the general one.
            try
            {
                return _sdkProvider.UploadPhoto(eventId, pinCode, url, quality);
            }
            catch (OperationCanceledException)
            {
                // Cancellation returns the empty object "{}", which has no "error" key, so the
                // page can tell it apart from a failure.
                return new JSONObject().ToString();
            }
            catch (PermissionException pe)
            {
                // Only a denied camera permission shows a dialog; other denied permissions produce
                // just the JSON error.
                if (pe.Permission.Equals(RuntimePermission.Camera))
                {
                    var alert = new DialogAlert.Builder(Strings.Permissions_captureCameraDeniedTitle,
                        Strings.Permissions_captureCameraDeniedMessage)
                        .WithPositive(Strings.Common_OK)
                        .Build();

                    // The alert is handed to AlertService rather than shown directly from this
                    // background call.
                    AlertService.Instance.Schedule(alert);
                }

                var errorJson = new JSONObject();
                // JSONObject escapes the message, so the page always gets valid JSON such as
                // {"error":"..."}.
                errorJson.Put("error", pe.Message);
                return errorJson.ToString();
            }
            catch (Exception e)
            {
                // Unexpected errors are logged with their message and stack trace before the same
                // error shape is returned.
                MvxTrace.Error("Error uploading photo: {0}", e.Message);
                MvxTrace.Trace("Error uploading photo trace: {0}", e.StackTrace);

                var errorJson = new JSONObject();
                errorJson.Put("error", e.Message);
                return errorJson.ToString();
            }
        }

        [Export("appSettings")]
        [JavascriptInterface]
        public string AppSettings()
        {
            // Formatting.None gives a single-line JSON string such as {"a":1}; the page must parse
            // it itself.
            return _sdkProvider.AppSettings().ToString(Formatting.None);
        }

        [Export("confSettings")]
        [JavascriptInterface]
        public string ConfSettings()
        {
            // Conference settings are serialized the same way as the app settings, as compact JSON
            // text.
            return _sdkProvider.ConfSettings().ToString(Formatting.None);
        }

        [Export("sdkVersion")]
        [JavascriptInterface]
        public string SdkVersion()
        {
            // The SDK version string from the provider is returned as is.
            return _sdkProvider.SdkVersion();
        }

        [Export("locale")]
        [JavascriptInterface]
        public string Locale()
        {
            // The locale string is returned as the provider gives it, with no formatting here.
            return _sdkProvider.Locale();
        }
    }
}
