/*
 * Wraps one contact entity, plus an optional meeting, for display in contact lists. Names, a sort
 * key and a lazily built lowercase search string are derived from the entity. Networking status
 * comes from the meeting, but only while the "Networking" UI component is enabled. Favorite state
 * is not held on the item: it is read from and written to the conference's IdStorage under the
 * favorite-attendee key, keyed by SpeakerId. Each toggle also reports an analytics event for a
 * speaker or an attendee.
 */
using Events.Analytics;
using Events.Components;
using Events.Conference;
using Events.DAL;
using Events.Domain.Entities;
using MvvmCross.Core.ViewModels;
using System;
using System.Text;
using static Events.Domain.Entities.ContactShortEntity;

namespace Events.ViewModels
{
    public class ContactsListItem : MvxNotifyPropertyChanged
    {
        readonly IConference _conference;
        readonly IContactEntity _contact;
        MeetingEntity _meeting;
        readonly IAnalyticsService _analyticsService;
        readonly IComponentManager _componentManager;

        string _searchTerm;

        public ContactsListItem(IConference conference, IContactEntity attendee, IAnalyticsService analyticsService, IComponentManager componentManager)
			: this(conference, attendee, null, analyticsService, componentManager)
		{
		}

        public ContactsListItem(IConference conference, IContactEntity attendee, MeetingEntity meeting, IAnalyticsService analyticsService, IComponentManager componentManager)
		{
            _conference = conference;
            _contact = attendee;
            _meeting = meeting;
            _analyticsService = analyticsService;
            _componentManager = componentManager;
        }

        /// <summary>
        /// The as-casts return null when the entity is of another type; Role relies on that.
        /// </summary>
        internal Attendee AsAttendee()
        {
            return _contact as Attendee;
        }

        internal ContactEntity AsSpeaker()
        {
            return _contact as ContactEntity;
        }

        /// <summary>
        /// Raises every property, since NetworkingStatus and HasAnyInfo both depend on the meeting.
        /// </summary>
        internal void UpdateMeeting(MeetingEntity meeting)
        {
            _meeting = meeting;
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// The list view model matches this against MeetingChangedMessage.AttendeeId.
        /// </summary>
        internal int Id { get { return _contact.SpeakerId; } }

        public string FullNameHtml
        {
            get
            {
                // Only the last name is wrapped in bold for HTML rendering.
                return string.Format("{0} <b>{1}</b>", FirstName, LastName);
            }
        }

        public string FullName 
        {
            get
            {
                // Trim drops the separating space when one part is empty: first name "Ann" with a
                // null last name gives "Ann".
                return string.Format("{0} {1}", FirstName, LastName).Trim();
            }
        }

        public string OrderString
        {
            get
            {
                // No separator, so "Smith" and "Ann" give the sort key "SmithAnn".
                return string.Format("{0}{1}", LastName, FirstName).Trim();
            }
        }

        public string FirstName { get { return _contact.FirstName; } }
        public string LastName { get { return _contact.LastName; } }
        public string Position { get { return _contact.Position; } }
        /// <summary>
        /// Never null, so bindings and HasAnyInfo can treat a missing company as empty.
        /// </summary>
        public string Company { get { return _contact.Company ?? string.Empty; } }
        public string ThumbnailUrl { get { return _contact.ThumbnailUrl; } }
        public string Description { get { return _contact.Description; } }

        string City { get { return _contact.City; } }

        public string ScreenNameFormat { get; set; }

        public ContactNetworkingStatus NetworkingStatus
        {
            get
            {
                // None unless a meeting exists and the Networking component is enabled, even if a
                // meeting is attached.
                return _meeting != null && _componentManager.IsUIComponentEnabled("Networking") ? _meeting.Status : ContactNetworkingStatus.None;
            }
        }

        public bool HasAnyInfo 
        { 
            get 
            { 
                return 
                    NetworkingStatus != ContactNetworkingStatus.None 
                    || !string.IsNullOrEmpty(Company)
                    || !string.IsNullOrEmpty(Position);
            } 
        }

		public IMvxCommand ToggleFavoriteCommand
        {
            get
            {
				// A new command on each read; it flips the favorite through the private setter,
				// which persists it.
				return new MvxCommand(() => IsFavorite = !IsFavorite);
            }
        }

        public bool IsFavorite
        {
            get
            {
                return _conference.IdStorage.ContainsIdForKey(_contact.SpeakerId, IdStorageKeys.FavoriteAttendeeKey);
            }
            private set
            {
                // Storage is written before tracking and notification, so handlers reading
                // IsFavorite see the new value.
                if (value)
                {
                    _conference.IdStorage.AddIdForKey(_contact.SpeakerId, IdStorageKeys.FavoriteAttendeeKey);
                }
                else
                {
                    _conference.IdStorage.RemoveIdForKey(_contact.SpeakerId, IdStorageKeys.FavoriteAttendeeKey);
                }
                TrackAddedToFavorite(value);
                RaisePropertyChanged(() => IsFavorite);
            }
        }

        public string SearchTerm 
        {
            get 
            {
                // Built once on first read and cached; later changes to the entity are not
                // reflected.
                return _searchTerm ?? (_searchTerm = BuildSearchTerm());
            } 
        }

        ContactRole Role
        {
            get
            {
                // The speaker check comes first; any contact that is not a ContactEntity counts as
                // a guest.
                if (AsSpeaker() != null)
                    return ContactRole.Speaker;
                if (AsAttendee() != null)
                    return ContactRole.Guest;
                return ContactRole.Guest;
            }
        }

        /// <summary>
        /// Parts are joined with no separators and lowercased invariantly, so "Ann Smith" at "Acme"
        /// gives "ann smithacme"; ContactContainsString matches tokens against this text.
        /// </summary>
        private string BuildSearchTerm()
        {
            var builder = new StringBuilder();
            builder.Append(FullName);
            if (Company != null)
                builder.Append(Company);
            if (Position != null)
                builder.Append(Position);
            if (Description != null)
                builder.Append(Description);
            if (City != null)
                builder.Append(City);

            return builder.ToString().ToLowerInvariant();
        }

        /// <summary>
        /// Picks the speaker or attendee event by Role and by whether the contact was added or
        /// removed; FullName is the value reported.
        /// </summary>
        private void TrackAddedToFavorite(bool isFavorite)
        {
            if (isFavorite)
            {
                if (Role == ContactRole.Speaker)
                    _analyticsService.TrackSpeakerAddedToFavorites(FullName);
                else if (Role == ContactRole.Guest)
                    _analyticsService.TrackAttendeeAddedToFavorites(FullName);
            }
            else
            {
                if (Role == ContactRole.Speaker)
                    _analyticsService.TrackSpeakerRemovedFromFavorites(FullName);
                else if (Role == ContactRole.Guest)
                    _analyticsService.TrackAttendeeRemovedFromFavorites(FullName);
            }
        }
    }
}
