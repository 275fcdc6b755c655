/*
 * Schedules favorite notifications with a time offset, schedules general notifications, and stops
 * scheduling a given notification.
 */
using System;
using Events.Android.Utils.LocalNotifications;

namespace Events.Android.Services.Notifications
{
	internal interface INotificationsScheduler
	{
		void ScheduleFavoriteNotification(
			FavoriteNotification notification, 
			TimeSpan timeOffset);

		void ScheduleNotification(ScheduledNotification notification);

		void StopSchedulingNotification(ScheduledNotification notification);
	}
}
