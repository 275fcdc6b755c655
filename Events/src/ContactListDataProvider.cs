/*
 * Supplies the contact list for the current conference, building one item per speaker contact
 * together with the meeting that invites that contact. Loading starts in the constructor and its
 * task is cached, so every GetItems call awaits the same work instead of querying again.
 * ReloadItemsAsync runs a new load and replaces the cached task with a completed one only after
 * that load finishes, so callers keep getting the old list until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Events.Analytics;
using Events.Components;
using Events.DAL;
using Events.Domain.Entities;
using Events.ViewModels;

namespace Events
{
    public class ContactListDataProvider : IContactListDataProvider
    {
        private readonly IConferenceManager _conferenceManager;
        private readonly IContactAccessor _contactsAccessor;
        private readonly IMeetingAccessor _meetingsAccessor;
        private readonly IAnalyticsService _analyticsService;
        private readonly IComponentManager _componentManager;
        /// <summary>
        /// Holds the load whose result GetItems returns; a failed load stays here, so GetItems
        /// rethrows its exception until a reload succeeds.
        /// </summary>
        private Task<List<ContactsListItem>> _loadItemsTask;

        public ContactListDataProvider (
            IConferenceManager conferenceManager,
            IContactAccessor contactsAccessor,
            IMeetingAccessor meetingsAccessor,
            IAnalyticsService analyticsService,
            IComponentManager componentManager)
        {
            _conferenceManager = conferenceManager;
            _contactsAccessor = contactsAccessor;
            _meetingsAccessor = meetingsAccessor;
            _analyticsService = analyticsService;
            _componentManager = componentManager;
            _loadItemsTask = LoadItemsAsync ();
        }

        public async Task<List<ContactsListItem>> GetItems ()
        {
            return await _loadItemsTask.ConfigureAwait (continueOnCapturedContext: false);
        }

        public async Task ReloadItemsAsync ()
        {
            var newItems = await LoadItemsAsync ().ConfigureAwait (continueOnCapturedContext: false);

            // If loading throws, the await above throws too and the cached task is left as it was.
            _loadItemsTask = Task.FromResult (newItems);
        }
        
        private Task<List<ContactsListItem>> LoadItemsAsync ()
        {
            return Task
                .Run<List<ContactsListItem>> (
                    async () =>
                    {
                        var conference = _conferenceManager.CurrentConference;
                        var allMeetings = await _meetingsAccessor.GetMeetingsAsync (conference.Id).ConfigureAwait (continueOnCapturedContext: false);
                        // Speakers are read with a synchronous call, and Task.Run keeps that call
                        // and the loop below off the caller's thread.
                        var allContacts = _contactsAccessor.AllSpeakers<ContactEntity> (conference.Id);

                        var items = allContacts
                            .Select (c => new ContactsListItem (
                                conference,
                                c,
                                allMeetings.FirstOrDefault (x => x.InvitedId == c.Id),
                                _analyticsService,
                                _componentManager)
                            )
                            .ToList ();

                        return items;
                    }
                );
        }
    }
}
