/*
 * Contract for notifications keyed by UTC start time, with scheduling, cancelling, a map from
 * start time to a long value, and separate Sync and Initialize steps.
 */
using System;
using System.Collections.Generic;

namespace Events
{
    public interface ICountSimultaneouslyNotificationsStorage
    {
        void ScheduleNotification(DateTime startTimeUtc);
        void CancelNotification(DateTime startTimeUtc);
        void CancelAllNotifications();
        Dictionary<DateTime, long> All();
        void Sync();
        void Initialize();
    }
}
