/*
 * Schedules and cancels local reminders through the device scheduler. Favorites are built from a
 * stored session and passed with an offset of minus five minutes; scheduled notifications are
 * loaded from storage and scheduled only while still in the future. Cancelling builds a
 * notification holding just the identifying fields for the scheduler.
 */
using System;
using Events.Android.Utils;
using Events.Android.Utils.LocalNotifications;
using Events.DAL;
using Events.Domain.Entities;
using Events.Services.Notifications;

namespace Events.Android.Services.Notifications
{
	sealed class NotificationService : AbstractNotificationService
	{
		readonly INotificationsScheduler _scheduler;
		readonly ISessionsAccessor _sessionAccessor;
		readonly IConferenceManager _conferenceManager;
		readonly INotificationAccessor _notificationAccessor;

		public NotificationService(
			INotificationsScheduler scheduler,
			ISessionsAccessor sessionAccessor,
			IConferenceManager conferenceManager,
			INotificationAccessor notificationAccessor
		)
		{
			_scheduler = scheduler;
			_sessionAccessor = sessionAccessor;
			_conferenceManager = conferenceManager;
			_notificationAccessor = notificationAccessor;
		}

		public override void ScheduleNotification (int eventId, NotificationType notificationType, int objectId)
		{
			ScheduledNotification notification = null;
			switch(notificationType)
			{
			case NotificationType.Favorite:
				var @event = GetEventById (objectId);
				// The conference id comes from the current conference, not from the eventId
				// argument.
				notification = FavoriteNotification.FromEvent (_conferenceManager.CurrentConference.Id, @event);
				// The offset is passed as minus five minutes relative to the event.
				_scheduler.ScheduleFavoriteNotification ((FavoriteNotification)notification, TimeSpan.FromMinutes(-5));
				break;

			case NotificationType.Scheduled:
				notification = GetNotificationById (objectId);
				// A reminder whose time has already passed is dropped without being scheduled;
				// other notification types are ignored by the switch.
				if (notification.TimeUtc > DateTime.UtcNow)
				{
					_scheduler.ScheduleNotification (notification);
				}
				break;
			}
		}

		/// <summary>
		/// The id and the conference (eventId, as the controller passes it) make the request code the
		/// scheduler finds the pending reminder by; for favorites the event id equals the object id.
		/// </summary>
		public override void StopScheluleNotification (int eventId, NotificationType notificationType, int objectId)
		{
			ScheduledNotification notification = null;
			if (notificationType == NotificationType.Favorite)
			{
				// Only identity fields are filled; the title, message and time stay unset.
				notification = new FavoriteNotification
				{
					Id = objectId,
					EventId = objectId,
					ConferenceId = eventId,
				};
			}
			else
			{
				notification = new ScheduledNotification
				{
					Id = objectId,
					ConferenceId = eventId
				};
			}

			_scheduler.StopSchedulingNotification (notification);
		}

		public override void StopAllScheduleNotifications (int eventId, NotificationType notificationType)
		{
		}

		private EventShortEntity GetEventById (int id)
		{
			var @event = _sessionAccessor.Find (id);
			return @event;
		}

		private ScheduledNotification GetNotificationById (int id)
		{
			var entity = _notificationAccessor.Find (id);
			// Copies the stored entity's text and time and tags it with the current conference's
			// id.
			var notification = new ScheduledNotification
			{
				Id = entity.Id,
				Title = entity.Title,
				Message = entity.Message,
				TimeUtc = entity.TimeUtc,
				ConferenceId = _conferenceManager.CurrentConference.Id
			};
			
			return notification;
		}
	}
}
