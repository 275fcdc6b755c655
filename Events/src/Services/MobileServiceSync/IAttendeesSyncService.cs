/*
 * Syncs attendees by conference and locale with cancellation, and reads the latest remote update
 * time, or a default.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Events.Services.MobileServiceSync
{
    public interface IAttendeesSyncService
    {
        Task<DateTime> LatestRemoteUpdateDateTimeOrDefaultAsync(int conferenceId, string locale);
        Task SyncAttendeesAsync(int conferenceId, string locale, CancellationToken cancelationToken);
    }
}
