/*
 * Keeps scheduled local notifications in step with conference data and the user's favorites. After
 * EnsureInitialized, and only outside Preview builds, it reacts to data-updated and
 * favorites-changed notifications. A data update cancels all conference and report notifications
 * for the conference and clears their ids from IdStorage. It then schedules future conference
 * notifications and, when the favorites preference is on, report notifications for upcoming
 * favorite sessions. The ConferenceNotificationKey and ReportNotificationKey ids in IdStorage
 * record what is already scheduled, so later passes skip those items. Changing the preference
 * reruns the whole update for the current conference.
 */
using Events.Analytics;
using Events.AppSettings;
using Events.Conference;
using Events.DAL;
using Events.Domain.Entities;
using Events.Logging;
using Events.PlatformBridge;
using Events.Utils;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.IoC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Events.Services.Notifications
{
	public class NotificationController
	{
		/// <summary>
		/// Preference key for the favorites switch; when nothing is stored it reads as true.
		/// </summary>
		private const string _prefKeyIsFavoritesNotificationsEnabled = "Events.Services.Notifications.NotificationController#AppSettings#IsFavoritesNotificationsEnabled";

		private readonly AbstractNotificationService _notificationService;
		private readonly NotificationCenter _notificationCenter;
		private readonly IConferenceManager _conferenceManager;
		private readonly IAppSettings _appSettings;
		private readonly ILogger _logger;

		/// <summary>
		/// The outer check skips the lock once set; the inner check under _initLock stops two
		/// threads from both adding observers.
		/// </summary>
		private bool _initialized = false;
		private readonly object _initLock = new object ();

		public NotificationController (AbstractNotificationService notificationService
			, NotificationCenter notificationCenter
			, IConferenceManager conferenceManager
			, IAppSettings appSettings
			, ILogger logger)
		{
			_notificationService = notificationService;
			_notificationCenter = notificationCenter;
			_conferenceManager = conferenceManager;
			_appSettings = appSettings;
			_logger = logger;
		}

		public void EnsureInitialized()
		{
			if (!_initialized) {
				lock (_initLock) {
					if (!_initialized) {
						// In Preview builds the flag is still set, so nothing is ever subscribed
						// and later calls return at once.
						if (_appSettings.ApplicationKind != ApplicationKind.Preview) {
							_notificationCenter.AddObserverForNotification (StandartNotificationsList.NotificationsUpdated, NotificationsUpdated);
							_notificationCenter.AddObserverForNotification (StandartNotificationsList.FavoritesHasChanged, FavoritesChanged, FilterFavoritesChanged);
						}

						_initialized = true;
					}
				}
			}
		}
			
		private void NotificationsUpdated(object sender, NotificationEventArgs e)
		{
			_logger.Debug ("Data has changed: processing");
			int conferenceId = (int)e.UserInfo [StandartNotificationKeys.ConferenceId];

			// Stopping first empties both id sets in IdStorage; without this, already recorded ids
			// would make the scheduling filters skip every item, and nothing would be rescheduled.
			StopConferenceNotifications (conferenceId);
			StopReportNotifications (conferenceId);
			ScheduleConferenceNotifications (conferenceId);
			if (IsFavoritesNotificationsEnabled) {
				ScheduleReportNotifications (conferenceId);
			}
		}

		/// <summary>
		/// If you want to unregister notifications
		/// </summary>
		public void CancelAllNotifications(int eventId)
		{
			if (_appSettings.ApplicationKind != ApplicationKind.Preview) {
				// Only report notifications are cancelled here; conference notifications stay.
				_notificationService.StopAllScheduleNotifications (eventId, NotificationType.Report);
			}
		}

		private void FavoritesChanged(object sender, NotificationEventArgs e)
		{
			int conferenceId = (int)e.UserInfo [StandartNotificationKeys.ConferenceId];
			int favoriteId = (int)e.UserInfo [StandartNotificationKeys.FavoriteId];
			// GetEventById looks up favoriteId in the resolved sessions accessor and may return
			// null, which both branches check.
			EventShortEntity data = GetEventById (conferenceId, favoriteId);

			var idStorage = Conference.Conference.GetById (conferenceId).IdStorage;
			// A favorite with no recorded report notification is scheduled and recorded if its
			// session has not started. Otherwise, an id with a recorded report notification is
			// cancelled and unrecorded while its session has not ended.
			if (idStorage.ContainsIdForKey (favoriteId, IdStorageKeys.FavoriteKey) && !idStorage.ContainsIdForKey (favoriteId, IdStorageKeys.ReportNotificationKey)) {
				// This path accepts any start time not yet passed, while
				// ScheduleReportNotifications needs five minutes of lead; a session starting in 3
				// minutes is scheduled here but not in a bulk pass.
				if (data != null && data.RealStartTimeUtc >= DateTime.UtcNow) {
					_notificationService.ScheduleNotification (conferenceId, NotificationType.Report, favoriteId);
					idStorage.AddIdForKey (favoriteId, IdStorageKeys.ReportNotificationKey);
				}
			} else if (idStorage.ContainsIdForKey (favoriteId, IdStorageKeys.ReportNotificationKey) && data != null && data.RealEndTimeUtc > DateTime.UtcNow) {
				_notificationService.StopScheluleNotification (conferenceId, NotificationType.Report, favoriteId);
				idStorage.RemoveIdForKey (favoriteId, IdStorageKeys.ReportNotificationKey);
			}
		}

		/// <summary>
		/// Only the preference is checked, so with the switch off a favorites change schedules or
		/// cancels nothing here.
		/// </summary>
		private bool FilterFavoritesChanged(object sender, NotificationEventArgs e)
		{
			return IsFavoritesNotificationsEnabled;
		}

		public bool IsFavoritesNotificationsEnabled
		{
			get {
				return (bool)Mvx.Resolve<IPreferences> ().GetPreference (_prefKeyIsFavoritesNotificationsEnabled, true);
			}
			set {
				_logger.Debug ("Switch favorites notifications to {0}", value);
				Mvx.Resolve<IPreferences> ().PutPreference (_prefKeyIsFavoritesNotificationsEnabled, value);
				if (_appSettings.ApplicationKind != ApplicationKind.Preview) {
					// Reschedules for the current conference, whose id the args carry.
					if (_conferenceManager.CurrentConference != null) {
						// The synthetic args carry only ConferenceId, the one key
						// NotificationsUpdated reads. When the switch is turned off, the stop step
						// still clears existing report notifications and the schedule step is
						// skipped.
						NotificationsUpdated (this, new NotificationEventArgs {
							UserInfo = new Dictionary<StandartNotificationKeys, object> {
								{ StandartNotificationKeys.ConferenceId, _conferenceManager.CurrentConference.Id }
							}
						});
					}
				}
			}
		}

		private EventShortEntity GetEventById(int eventId, int id)
		{
			// Returns null when the IoC provider is not set up or no ISessionsAccessor is
			// registered.
			if (MvxSingleton<IMvxIoCProvider>.Instance != null) {
				ISessionsAccessor sessionAccessor;
				if (Mvx.TryResolve (out sessionAccessor)) {
					return sessionAccessor.Find (id);
				}
			}
			return null;
		}

		private void ScheduleConferenceNotifications (int eventId)
		{
			_logger.Debug ("ScheduleConferenceNotifications: start; eventId {0}", eventId);

			INotificationAccessor notificationAccessor;
			// Notifications are scheduled under CurrentConference.Id; the eventId argument is used
			// only in the log lines.
			if (MvxUtils.SafeTryResolve (out notificationAccessor) && _conferenceManager.CurrentConference != null) {
				var idStorage = _conferenceManager.CurrentConference.IdStorage;

				var list = notificationAccessor.All ();
				// Skips notifications already recorded under ConferenceNotificationKey and those
				// whose time has passed.
				list = list.Where (notification => !idStorage.ContainsIdForKey (notification.Id, IdStorageKeys.ConferenceNotificationKey) && notification.TimeUtc >= DateTime.UtcNow).ToList ();
				_logger.Debug ("ScheduleSystemNotifications: notifications count: " + list.Count());

				foreach (var notification in list) {
					_notificationService.ScheduleNotification (_conferenceManager.CurrentConference.Id, NotificationType.Conference, notification.Id);
					idStorage.AddIdForKey (notification.Id, IdStorageKeys.ConferenceNotificationKey);
				}
			}

			_logger.Debug ("ScheduleConferenceNotifications: ended; eventId {0}", eventId);
		}

		private void ScheduleReportNotifications (int eventId)
		{
			_logger.Debug ("ScheduleReportNotifications; eventId {0}", eventId);

			ISessionsAccessor sessionAccessor;
			if (MvxUtils.SafeTryResolve (out sessionAccessor) && _conferenceManager.CurrentConference != null) {
				var idStorage = _conferenceManager.CurrentConference.IdStorage;

				// Picks favorites with no report notification yet whose start is at least five
				// minutes away; at 10:00 a session starting at 10:04 gives 9:59, which is before
				// now, so it is skipped.
				var list = sessionAccessor.All ().Where (entity => idStorage.ContainsIdForKey (entity.Id, IdStorageKeys.FavoriteKey) 
					&& !idStorage.ContainsIdForKey (entity.Id, IdStorageKeys.ReportNotificationKey) 
					&& entity.RealStartTimeUtc.AddMinutes (-5) >= DateTime.UtcNow).ToList ();

				_logger.Debug ("ScheduleReportNotifications: notifications count: " + list.Count());

				foreach (var entity in list) {
					_notificationService.ScheduleNotification (_conferenceManager.CurrentConference.Id, NotificationType.Report, entity.Id);
					idStorage.AddIdForKey (entity.Id, IdStorageKeys.ReportNotificationKey);
				}
			}

			_logger.Debug ("ScheduleReportNotifications: ended; eventId {0}", eventId);
		}

		public void StopConferenceNotifications (int eventId)
		{
			_logger.Debug ("StopConferenceNotifications: eventId {0}", eventId);
			_notificationService.StopAllScheduleNotifications (eventId, NotificationType.Conference);

			// eventId is used as a conference id here, the same value NotificationsUpdated passes
			// in.
			var idStorage = Conference.Conference.GetById (eventId).IdStorage;
			var notificationsIds = idStorage.AllForKey (IdStorageKeys.ConferenceNotificationKey);
			// The ids are copied to an array first, so removing them does not change the
			// collection being enumerated.
			foreach (int id in notificationsIds.ToArray()) {
				idStorage.RemoveIdForKey (id, IdStorageKeys.ConferenceNotificationKey);
			}
		}

		public void StopReportNotifications (int eventId)
		{
			_logger.Debug ("StopReportNotifications: eventId {0}", eventId);
			_notificationService.StopAllScheduleNotifications (eventId, NotificationType.Report);

			var idStorage = Conference.Conference.GetById (eventId).IdStorage;
			var reportIds = idStorage.AllForKey (IdStorageKeys.ReportNotificationKey);
			foreach (int id in reportIds.ToArray()) {
				idStorage.RemoveIdForKey (id, IdStorageKeys.ReportNotificationKey);
			}
		}
	}
}
