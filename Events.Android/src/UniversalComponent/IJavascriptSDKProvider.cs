/*
 * Host functions offered to embedded JavaScript content. They cover navigation, the title and the
 * left and right toolbar buttons, and authorization and logout per conference. They also cover
 * user and conference info, preferences, notifications, meetings, photo upload, contacts, and
 * opening URLs. Most values cross the boundary as strings, integers and JSON text.
 */
using Newtonsoft.Json.Linq;

namespace Events.Android.UniversalComponent
{
	public interface IJavascriptSDKProvider
	{
		void Exit();
		void SetTitle (string title);
		void Authorize(int conferenceId, string username, string additionalJson);
		void AuthorizeWithPin(string username, string pincode, int conferenceId, string additionalJson);
		void ShowToast(string message);
		/// <summary>
		/// There are two ways to post a notification: after a delay in seconds, or at an absolute
		/// time given as a Unix timestamp.
		/// </summary>
		void PostNotificationDelayed(string title, string message, int target, long delaySeconds);
		void PostNotificationAtTime(string title, string message, int target, long unixTimestamp);
		string GetUserInfo(int conferenceId);
		/// <summary>
		/// Additional user data travels as JSON text, and the update reports success as a bool.
		/// </summary>
		bool UpdateUserInfoJson(int conferenceId, string additionalJson);
		string GetUserInfoJson(int conferenceId);
		string GetUserGUID();
		string GetCurrentConferenceId();
		string GetCurrentConferenceTitle();
		string GetBaseUrl();
		string GetEventTimeZoneOffset();
		string GetPreference(string name);
		void SavePreference(string name, string value);
		void ToMainScreen();
		bool Logout(int conferenceId);
		bool SilentLogout(int conferenceId);
		/// <summary>
		/// Takes the title, body and button labels of a dialog that confirms going back to the main
		/// screen.
		/// </summary>
		void ConfirmGotoMainScreen(string title, string text, string positiveButton, string negativeButton);
		void SetLeftButtonEnabledState(bool enabled);
		void CreateMeeting(int id, int profileToId, string timeString, int status);
		void SetRightButtonEnabledState( bool enabled );
		void UpdateMeeting(int id, int profileToId, string timeString, int status);
		void SetLeftButtonVisibilityState( bool visible );
		void DeleteMeeting(int id);
		void BeginAttendeesUpdate(int conferenceId);
		void SetRightButtonVisibilityState( bool visible );
		void SetLeftButtonImageType( int type );
		void SetRightButtonImageType( int type );
		void SetLeftButtonText( string text );
		void SetRightButtonText( string text );
		void SetLeftButtonIcon( string icon );
		void SetRightButtonIcon( string icon );
		void ToLastScreen();
		void ShowMenu();
		void ShowRegisteredToast();
		void Close();
		void CustomAlert( string title, string message );
		string UploadPhoto( int eventId, string pinCode, string url, int quality );
		void OpenContact(int conferenceId, int id);
		bool CanOpenContact(int conferenceId, int id);
		void OpenInBrowser(string url);
		void OpenInWebview(string url, bool presentModal);
		/// <summary>
		/// The application and conference settings come back as Json.NET objects rather than
		/// strings.
		/// </summary>
		JObject AppSettings();
		JObject ConfSettings();
		string SdkVersion();
		string Locale();
	}	
}
