/*
 * Keeps a local SQLite table of conference attendees in step with a remote mobile service and
 * answers queries against it. Local reads take a lock from the connection provider for the app
 * context, run the query on a worker thread and AND together any filters passed in. A sync first
 * finds the newest UpdatedAt among local rows of the requested locale, then asks the remote client
 * for attendees changed since then. In one transaction it drops local rows of other locales and
 * applies the remote rows, rolling everything back and rethrowing if any step throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Events.AppSettings;
using Events.DAL;
using Events.Domain.Entities;

namespace Events.Services.MobileServiceSync
{
    public class AttendeesSyncService
        : IAttendeesSyncService, IAttendeesAccessor
    {
        /// <summary>
        /// Source of the locked connections used for every local read and write here.
        /// </summary>
        private readonly ISQLiteConnectionProvider _connectionProvider;
        /// <summary>
        /// Remote counterpart, used for the remote lookup, the latest-update query and the
        /// incremental load during sync.
        /// </summary>
        private readonly AttendeesMobileServiceClient _attendeesMobileServiceClient;
        
        /// <summary>
        /// Delegates with the default sync settings.
        /// </summary>
        public AttendeesSyncService(ISQLiteConnectionProvider connectionProvider, IAppSettings appSettings, ISystemSettings systemSettings)
            : this(connectionProvider, appSettings, systemSettings, AttendeesSyncServiceSettings.Default)
        {
        }

        public AttendeesSyncService(ISQLiteConnectionProvider connectionProvider, IAppSettings appSettings, ISystemSettings systemSettings, AttendeesSyncServiceSettings attendeesSyncServiceSettings)
        {
            // The remote client is built from the app and system settings once and reused for the
            // lifetime of this service.
            _attendeesMobileServiceClient = new AttendeesMobileServiceClient (appSettings, systemSettings);

            _connectionProvider = connectionProvider;
        }

        public async Task<IList<Attendee>> GetAllSortedAttendeesAsync(int conferenceId)
        {
            // Restricts the table to one conference, then orders by last name and first name, both
            // compared case-insensitively in the current culture.
            return await FetchSortedAttendees (
                a => a.ConferenceId == conferenceId
            ).ConfigureAwait (false);
        }

        public async Task<IList<Attendee>> GetSortedAttendeesAsync(int conferenceId, Expression<Func<Attendee, bool>> predicate)
        {
            // The conference filter and the caller's predicate are both applied, so a row must
            // satisfy both to be returned.
            return await FetchSortedAttendees (
                a => a.ConferenceId == conferenceId,
                predicate
            ).ConfigureAwait (false);
        }

        public async Task<IList<Attendee>> GetAttendeesAsync(int conferenceId, Expression<Func<Attendee, bool>> predicate)
        {
            // Same filtering as the sorted variant, but rows come back in whatever order the table
            // query yields.
            return await FetchAttendees(a => a.ConferenceId == conferenceId, predicate).ConfigureAwait (false);
        }

        public async Task<Attendee> FindAttendeeAsync(int conferenceId, string id)
        {
            // Both conditions sit in one predicate, so a matching Id in another conference is not
            // returned.
            var attendees = await FetchAttendees (
                a => a.Id == id 
                     && a.ConferenceId == conferenceId
            ).ConfigureAwait (false);                            
            
            // Yields null when no row matches.
            return attendees.FirstOrDefault();
        }

        public async Task<Attendee> FindAttendeeAsync(Expression<Func<Attendee, bool>> predicate)
        {
            // Applies only the caller's predicate, with no conference restriction, and takes the
            // first hit or null.
            var attendees = await FetchAttendees (predicate).ConfigureAwait (false);
            return attendees.FirstOrDefault();             
        }

        public async Task<Attendee> FindRemoteAttendeeAsync(Expression<Func<Attendee, bool>> predicate)
        {
            // Queries the remote service directly and bypasses the local table.
            return await _attendeesMobileServiceClient.FindAttendeeAsync (predicate);
        }

        /// <summary>
        /// Removes all attendees not matching locale.
        /// </summary>
        /// <param name="locale">Locale.</param>
        public async Task RemoveAllAttendeesNotMatchingLocale(int conferenceId, string locale)
        {
            // Rows with a null Locale are included explicitly, so attendees without a locale are
            // treated as not matching and are removed too.
            var predicates = new Expression<Func<Attendee, bool>>[] { 
                a => a.ConferenceId == conferenceId
                     && (a.Locale == null
                         || a.Locale != locale)
            };

            // The read takes and releases its own lock before the delete lock below is acquired.
            IList<Attendee> attendees = await FetchAttendees (predicates)
                .ConfigureAwait (false);

            using ( var db = await _connectionProvider.CreateLockAsync ((EVContext)App.Context)
                    .ConfigureAwait (false))
            {
                try
                {
                    // All deletes share one transaction, so either every listed row is removed or,
                    // after a failure, none are.
                    db.Connection.BeginTransaction ();

                    foreach (var item in attendees)
                    {
                        db.Connection.Delete (item);
                    }

                    db.Connection.Commit ();
                }
                catch(Exception)
                {
                    db.Connection.Rollback ();

                    throw;
                }
            }           
        }

        public async Task<DateTime> LatestRemoteUpdateDateTimeOrDefaultAsync(int conferenceId, string locale)
        {
            return await _attendeesMobileServiceClient.LatestUpdatedAtAsync (conferenceId, locale);
        }

        public async Task SyncAttendeesAsync(int conferenceId, string locale, CancellationToken cancelationToken)
        {
            // Yields default(DateTime) when no local row has this conference and locale, which
            // makes the remote load start from the earliest possible time.
            DateTime latestUpdatedAt = await FetchLatestUpdatedAtForLocale ( conferenceId, locale );         

            // Same selection as the locale cleanup: other-locale and locale-less rows of this
            // conference, deleted below within the sync transaction.
            var predicates = new Expression<Func<Attendee, bool>>[] { 
                a => a.ConferenceId == conferenceId
                     && (a.Locale == null
                         || a.Locale != locale)
            };

            var attendees = await FetchAttendees ( predicates )
                .ConfigureAwait (false);

            // Converts the local watermark with ToLocalTime before it is handed to the remote load
            // as the lower bound.
            var utcLatestUpdateTime = latestUpdatedAt.ToLocalTime ();

            var newAttendees = await _attendeesMobileServiceClient
                .LoadAttendeesAsync(
                    conferenceId, 
                    utcLatestUpdateTime,
                    true,
                    locale, 
                    cancelationToken                    
                )
                .ConfigureAwait (false);

            using ( var db = await this._connectionProvider.CreateLockAsync ((EVContext)App.Context)
                    .ConfigureAwait (false))
            {
                try
                {
                    // Cleanup and remote changes commit together, so a failed or cancelled sync
                    // leaves the table exactly as it was.
                    db.Connection.BeginTransaction ();

                    foreach (var item in attendees)
                    {
                        db.Connection.Delete (item);
                    }

                    foreach (var item in newAttendees)
                    {
                        // Cancellation is checked once per remote item; the resulting exception is
                        // caught below, so the transaction rolls back.
                        cancelationToken.ThrowIfCancellationRequested();

                        // A remote row flagged Deleted removes the local copy; any other row
                        // overwrites a local row with the same key or adds a new one.
                        if( item.Deleted == true) {
                            db.Connection.Delete (item);
                        }
                        else {
                            db.Connection.InsertOrReplace (item);
                        }
                    }

                    db.Connection.Commit ();
                }
                catch
                {
                    db.Connection.Rollback ();

                    throw;
                }
            }           
        }

        /// <summary>
        /// Predicates are chained with Where, so they combine as a logical AND; with none passed,
        /// the whole table is returned.
        /// </summary>
        private async Task<IList<Attendee>> FetchAttendees(params Expression<Func<Attendee, bool>>[] predicates)
        {
            using (var db = await _connectionProvider.CreateLockAsync ((EVContext)App.Context)
                           .ConfigureAwait (false))
            {                
                // The lock is held until the query is materialised by ToList, because the await
                // happens inside the using block.
                return await Task.Run (() =>
                {
                    var results = db.Connection.Table <Attendee>();

                    foreach (var predicate in predicates)
                    {
                        results = results.Where (predicate);
                    }

                    return results.ToList();
                }).ConfigureAwait (false);
            }            
        }        

        private async Task<IList<Attendee>> FetchSortedAttendees(params Expression<Func<Attendee, bool>>[] predicates)
        {
            using (var db = await _connectionProvider.CreateLockAsync ((EVContext)App.Context)
                           .ConfigureAwait (false))
            {
                return await Task.Run (() =>
                {
                    var results = db.Connection.Table <Attendee>();

                    foreach (var predicate in predicates)
                    {
                        results = results.Where (predicate);
                    }

                    // Sorting happens in memory after AsEnumerable. For example, "smith" and
                    // "Smith" compare equal, so FirstName decides their order.
                    return results.AsEnumerable().OrderBy(a => a.LastName, StringComparer.CurrentCultureIgnoreCase)
                                  .ThenBy(a => a.FirstName, StringComparer.CurrentCultureIgnoreCase)
                                  .ToList();
                }).ConfigureAwait (false);
            }            
        }

        private async Task<DateTime> FetchLatestUpdatedAtForLocale(int conferenceId, string locale)
        {
            using ( var db = await this._connectionProvider.CreateLockAsync ((EVContext)App.Context)
                    .ConfigureAwait (false))
            {
                return await Task.Run (() =>
                {
                    // For example, local rows stamped 10:00 and 12:00 for this locale give 12:00;
                    // rows with a null locale never count.
                    var latest = db.Connection.Table <Attendee>()
                                        .Where (a => a.ConferenceId == conferenceId)
                                        .Where (a => a.Locale != null && a.Locale == locale)
                                        .OrderByDescending (a => a.UpdatedAt)
                                        .Take (1)
                                        .FirstOrDefault();

                    return latest != null ? latest.UpdatedAt : default(DateTime);
                }).ConfigureAwait (false);
            }                       
        }
    }
}
