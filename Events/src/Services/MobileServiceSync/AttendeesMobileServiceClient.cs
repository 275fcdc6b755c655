/*
 * Reads attendee records for one conference and locale from an Azure Mobile Services table. The
 * constructor builds the client from server settings chosen by the app's server mode, plus a
 * handler from MobileServiceClientUtils. LoadAttendeesAsync first asks the server for a total
 * count of matching rows, then pages through them in blocks of SelectBlockSize until that count is
 * reached or a block comes back empty. FindAttendeeAsync and LoadAttendeesAsync convert UpdatedAt
 * to universal time; LatestUpdatedAtAsync returns the value as received.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using Microsoft.WindowsAzure.MobileServices;
using Events.Domain.Entities;
using Events.AppSettings;
using Events.Services.ServerConfig;

namespace Events.Services.MobileServiceSync
{
    public class AttendeesMobileServiceClient
	{
		private readonly MobileServiceClient _mobileServiceClient;
		private readonly AttendeesSyncServiceSettings _attendeesSyncServiceSettings;

        /// <summary>
        /// The default settings supply the page size that LoadAttendeesAsync uses.
        /// </summary>
        public AttendeesMobileServiceClient(IAppSettings appSettings, ISystemSettings systemSettings)
			: this(appSettings, systemSettings, AttendeesSyncServiceSettings.Default)
		{
		}

        public AttendeesMobileServiceClient(IAppSettings appSettings, ISystemSettings systemSettings, AttendeesSyncServiceSettings attendeesSyncServiceSettings)
		{
            var serverSettings = ServerSettings.Create(appSettings.ServerMode);
		    HttpClientHandler extraHttpHandler = MobileServiceClientUtils.CreateHttpClientHandler(appSettings, systemSettings);
            _mobileServiceClient = new MobileServiceClient(serverSettings.AzureMobileServicesUri, serverSettings.AzureMobileServicesApplicationKey, extraHttpHandler);
			_attendeesSyncServiceSettings = attendeesSyncServiceSettings;
		}

		public async Task<DateTime> LatestUpdatedAtAsync(int conferenceId, string locale)
		{
			List<Attendee> attendees = await _mobileServiceClient.GetTable<Attendee>()
				.IncludeDeleted()
				.IncludeTotalCount()
				.Where(a => a.ConferenceId == conferenceId && a.Locale == locale)
				.OrderByDescending(a => a.UpdatedAt)
				.Take(1)
				.ToListAsync()
				.ConfigureAwait(false);

			// Returns default(DateTime) when no row matches; deleted rows are included, so a
			// deletion can be the newest change.
			return attendees.FirstOrDefault()?.UpdatedAt ?? default(DateTime);
		}

        /// <summary>
        /// Returns the first match or null, with deleted rows included.
        /// </summary>
        public async Task<Attendee> FindAttendeeAsync(Expression<Func<Attendee, bool>> predicate)
        {
            List<Attendee> attendees = await _mobileServiceClient.GetTable<Attendee>()
                .IncludeDeleted()
                .IncludeTotalCount()
                .Where(predicate)
                .ToListAsync()
                .ConfigureAwait(false);

            var attendee = attendees.FirstOrDefault();

            if (attendee == null)
                return null;

            attendee.UpdatedAt = attendee.UpdatedAt.ToUniversalTime();

            return attendee;
        }

        public async Task<IEnumerable<Attendee>> LoadAttendeesAsync(int conferenceId, string locale, CancellationToken cancelationToken)
		{
			// DateTime.MinValue with the strict greater-than filter selects every row with a later
			// UpdatedAt, and deleted rows are left out.
			var attendees = await LoadAttendeesAsync(conferenceId, DateTime.MinValue, false, locale, cancelationToken)
				.ConfigureAwait(false);

			return attendees;
		}

		public async Task<IEnumerable<Attendee>> LoadAttendeesAsync(int conferenceId, DateTime sinceUpdatedAt, bool includeDeleted, string locale, CancellationToken cancelationToken)
		{
			var totalCountQuery = BuildTotalCountQuery(conferenceId, sinceUpdatedAt, includeDeleted, locale);
			var queryResult = await totalCountQuery.ToEnumerableAsync().ConfigureAwait(false) as IQueryResultEnumerable<Attendee>;
			// The total comes from IncludeTotalCount on the count query and fixes how many rows
			// the loop tries to fetch.
			var totalCount = (int)queryResult.TotalCount;
			var skip = 0;
			var attendees = new List<Attendee>();

			// With totalCount 250 and a block size of 100, skip takes the values 0, 100 and 200,
			// and the final block of 50 brings it to 250, which ends the loop.
			while (skip < totalCount)
			{
				// Checked before each page request, so cancelling throws and discards the pages
				// already loaded.
				cancelationToken.ThrowIfCancellationRequested();

				var query = BuildAttendeesQuery(conferenceId, sinceUpdatedAt, includeDeleted, skip, _attendeesSyncServiceSettings.SelectBlockSize, locale);
				var attendeesBlock = await query.ToListAsync().ConfigureAwait(false);

				// An empty block ends the loop even if fewer than totalCount rows have arrived.
				if (attendeesBlock.Count == 0)
					break;
				
				// Skip advances by the rows actually received, not by the requested block size.
				skip += attendeesBlock.Count;
				
				foreach (var a in attendeesBlock)
					a.UpdatedAt = a.UpdatedAt.ToUniversalTime();

				attendees.AddRange(attendeesBlock);
			}

			return attendees;
		}

		private IMobileServiceTableQuery<Attendee> BuildTotalCountQuery(int conferenceId, DateTime sinceUpdatedAt, bool includeDeleted, string locale)
		{
			IMobileServiceTableQuery<Attendee> result = _mobileServiceClient.GetTable<Attendee>()
				.IncludeTotalCount();

			if (includeDeleted)
				result = result.IncludeDeleted();

			// Uses the same filter as BuildAttendeesQuery, so the count and the pages cover the
			// same rows.
			result = result.Where(a => a.ConferenceId == conferenceId && a.UpdatedAt > sinceUpdatedAt && a.Locale == locale);

			return result;
		}

		private IMobileServiceTableQuery<Attendee> BuildAttendeesQuery(int conferenceId, DateTime sinceUpdatedAt, bool includeDeleted, int skip, int take, string locale)
		{
		    IMobileServiceTableQuery<Attendee> result = _mobileServiceClient.GetTable<Attendee>()
				.CreateQuery();
			
			if (includeDeleted)
				result = result.IncludeDeleted();
			
			result = result.Skip(skip)
				.Take(take)
				.Where(a => a.ConferenceId == conferenceId && a.UpdatedAt > sinceUpdatedAt && a.Locale == locale);

			return result;
		}
	}
}
