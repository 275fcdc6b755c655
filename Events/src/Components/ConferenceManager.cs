/*
 * Tracks the opened conference and starts or stops the services tied to it, resolving each service
 * from the Mvx container. OpenConference records the conference and the opened flag under a lock,
 * configures services from the conference's settings, then publishes ConferenceOpenedMessage.
 * CloseConference tears the services down, clears the flag and clears the opened-conference id in
 * global preferences. CurrentConference is not reset on close, so it keeps the last opened
 * conference.
 */
using Events.Conference;
using Events.DAL;
using Events.Services.Chat;
using Events.Services.iBeacons;
using Events.Services.Login;
using Events.Services.MobileServiceSync;
using Events.Utils;
using Events.Utils.Messaging;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using System.Linq;

namespace Events.Components
{
    /// <summary>
	///  The component responsible for storing
	/// information about the conferences and switching between them
    /// </summary>
	public class ConferenceManager : IConferenceManager
	{
		#region Fields
		private readonly PlatformBridge.IGlobalPreferences _globalPreferences;
		/// <summary>
		/// Guards the writes to CurrentConference and IsConferenceOpened so the pair changes
		/// together.
		/// </summary>
		private readonly object _conferenceAccessLock = new object();
		private readonly IMvxMessenger _messenger;
		#endregion

		public ConferenceManager(
			PlatformBridge.IGlobalPreferences globalPreferences,
			IMvxMessenger messenger)
		{
			_globalPreferences = globalPreferences;
			_messenger = messenger;
		}
			   

		/// <summary>
		/// Instance of opened conference
		/// </summary>
		public IConference CurrentConference { get; private set; }

		public void CloseConference()
		{
			// Services are stopped before the opened flag and the stored id are cleared.
			TeardownAndResetConferenceServices();

			lock (_conferenceAccessLock)
			{
				IsConferenceOpened = false;
			}
			_globalPreferences.ClearOpenedConferenceId();
		}

		/// <summary>
		/// Check if conference is currently opened
		/// Property that returns true if there is an opened conference.
		/// </summary>
		public bool IsConferenceOpened { get; private set; }

		public void OpenConference(IConference conference)
		{
			lock (_conferenceAccessLock)
			{
				CurrentConference = conference;
				IsConferenceOpened = true;
			}

			// Service setup runs outside the lock, and the opened message is published only after
			// it returns.
			ConfigureConferenceServices(conference);

			var message = new ConferenceOpenedMessage(this, conference.Id);
			_messenger.Publish(message);
		}

		private static void ConfigureConferenceServices(IConference conference)
		{
			// With no settings nothing is configured, not even periodic updates, yet the opened
			// message is still published.
			if (conference.Settings == null) return;
			var componentManager = Mvx.Resolve<IComponentManager>();

            // Collects sub-policies: a beacon policy when beacon tracking is enabled, then either
            // the gamification-enabled or the gamification-disabled policy. The combined policy is
            // handed to the user events sync service below.
            MultipleEventsTrackerPolicy trackerPolicy = new MultipleEventsTrackerPolicy();
            var updateService = Mvx.Resolve<IUpdateService>();
            updateService.StartPeriodicUpdates();

            // start beacons tracking if necessary
            var beaconService = Mvx.Resolve<IBeaconsTrackerService>();
			if (componentManager.IsServiceEnabled("BeaconsTracker"))
			{
                trackerPolicy.AddPolicy(new BeaconEventsTrackerPolicy());
                // The feature's first service component supplies the regions and
                // proximity-tracking settings.
                var beaconsFeature = componentManager.GetServiceComponentsForFeature("BeaconsTracker").First() as BeaconsTrackerServiceComponent;
				var settings = new BeaconsTrackerSettings(beaconsFeature.Regions, beaconsFeature.ProximityTracking);
				// A tracker that is already running only gets the new settings; otherwise location
				// permission is requested before it starts.
				if (beaconService.IsStarted)
				{
					beaconService.UpdateSettings(settings);
				}
				else
				{
					beaconService.RequestLocationPermission();
					beaconService.Start(conference, settings);
				}


			}
			else
			{
				// With beacon tracking disabled, a tracker left running from earlier is stopped.
				if (beaconService.IsStarted)
					beaconService.Stop();
			}

            var userEventsSyncService = Mvx.Resolve<IUserEventsSyncService>();

            if (componentManager.IsServiceEnabled("UserEventsTracker"))
            {
                trackerPolicy.AddPolicy(new GamificationEnabledEventsTrackerPolicy());
            }
            else
            {
                trackerPolicy.AddPolicy(new GamificationDisabledEventsTrackerPolicy(conference.Id));
            }
            userEventsSyncService.SetTrackerPolicy(trackerPolicy);

            var chatService = Mvx.Resolve<IChatService>();
			var userInfo = Mvx.Resolve<ILoginService>().UserInfo(conference.Id);

			// User events are pulled only when the login service has user info for this
			// conference.
			var userAttendancesSyncService = Mvx.Resolve<IUserEventsSyncService>();
			if (userInfo != null)
				userAttendancesSyncService.PullUserEventsIfNeeded(userInfo);


			// The chat service connects only when the chat UI component exists and the user has
			// Full permissions. With no chat component, a user with a chat username is
			// disconnected. Any other case leaves the chat service untouched.
			var chat = (Components.Impl.ChatComponent) componentManager.GetUIComponentsForFeature("Chat").FirstOrDefault();
			if (chat != null && userInfo != null && userInfo.Permissions == UserPermissions.Full)
			{
					chatService.ConnectUser(userInfo.ChatUsername, userInfo.Pincode, chat.Hostname, chat.Port);
			}
			else if (chat == null && userInfo != null && userInfo.ChatUsername != null)
			{	//chat component disabled
				chatService.DisconnectUser(userInfo.ChatUsername);
			}
		}

        /// <summary>
        /// Reverses ConfigureConferenceServices: it stops periodic updates, stops the beacon
        /// tracker whether or not it was started, and restores the default tracker policy.
        /// </summary>
        private static void TeardownAndResetConferenceServices()
        {
            var updateService = Mvx.Resolve<IUpdateService>();
            updateService.StopPeriodicUpdates();

			var beaconService = Mvx.Resolve<IBeaconsTrackerService>();
			beaconService.Stop();

            var userEventsSyncService = Mvx.Resolve<IUserEventsSyncService>();
            userEventsSyncService.SetTrackerPolicy(UserEventsTrackerPolicy.DefaultPolicy);
        }
    }
}
