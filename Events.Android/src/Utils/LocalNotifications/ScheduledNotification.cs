/*
 * Base data for a local notification: identifiers, conference, title, message and UTC time,
 * serialized to JSON into notification intents.
 */
using System;

namespace Events.Android.Utils.LocalNotifications
{
    internal class ScheduledNotification
    {
        public ScheduledNotification()
        {
        }

        public int Id { get; set; }

        public int Target { get; set; }

        public int ConferenceId { get; set; }

        public string Title { get; set; }

        public string Message { get; set; }

        public DateTime TimeUtc { get; set; }
    }
}
