/*
 * Builds the attendee contact list for the current conference, pairing each attendee with a
 * meeting they were invited to. A load starts in the constructor and its task is held in
 * _getAttendeesTask. GetItems awaits whatever task is stored, and ReloadItemsAsync first stores a
 * new load, then a completed task holding its result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Events
{
    public class AttendeesListDataProvider : IContactListDataProvider
    {
        readonly DAL.IAttendeesAccessor _attendeesAccessor;
        readonly DAL.IMeetingAccessor _meetingsAccessor;
        readonly IConferenceManager _conferenceManager;
        /// <summary>
        /// While a reload runs, this holds the in-flight load, so GetItems waits for the new list
        /// rather than the old one.
        /// </summary>
        Task<List<ViewModels.ContactsListItem>> _getAttendeesTask;
        readonly Analytics.IAnalyticsService _analyticsService;
        readonly Components.IComponentManager _componentManager;

        public AttendeesListDataProvider(IConferenceManager conferenceManager, DAL.IAttendeesAccessor attendeesAccessor, DAL.IMeetingAccessor meetingsAccessor, Analytics.IAnalyticsService analyticsService, Components.IComponentManager componentManager)
        {
            _attendeesAccessor = attendeesAccessor;
            _meetingsAccessor = meetingsAccessor;
            _conferenceManager = conferenceManager;
            _analyticsService = analyticsService;
            _componentManager = componentManager;

            // Loading starts now, and CurrentConference is read before the first await, so the
            // current conference must already be set.
            _getAttendeesTask = GetAttendeesAsync ();
        }

        async Task<List<ViewModels.ContactsListItem>> GetAttendeesAsync ()
        {
            var conference = _conferenceManager.CurrentConference;
            var attendees = await _attendeesAccessor.GetAllSortedAttendeesAsync(conference.Id).ConfigureAwait(false);
            var meetings = await _meetingsAccessor.GetMeetingsAsync(conference.Id).ConfigureAwait(false);
            return attendees.Select (attendee => new ViewModels.ContactsListItem (conference, attendee,
				//meetings where one of attendees has been invited to
				meetings.FirstOrDefault(m=>m.InvitedId == attendee.SpeakerId), _analyticsService, _componentManager)).ToList ();
        }

        public async Task<List<ViewModels.ContactsListItem>> GetItems ()
        {
            return await _getAttendeesTask.ConfigureAwait (false);
        }

        public async Task ReloadItemsAsync ()
        {
            var loadItemsTask = GetAttendeesAsync ();

            _getAttendeesTask = loadItemsTask;

            // If the load fails, the faulted task stays stored and every later GetItems call
            // rethrows until a reload succeeds.
            var newList = await loadItemsTask.ConfigureAwait (false);

            // after reload, set the create task to the one that reads the items out
            _getAttendeesTask = Task.FromResult (newList);
        }
    }
}
