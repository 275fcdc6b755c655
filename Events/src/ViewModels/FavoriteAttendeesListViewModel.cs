/*
 * Shows only the contacts marked as favorite from the base contact list and rebuilds that list
 * whenever a favorite-attendee change message arrives.
 */
using System.Collections.Generic;
using System.Linq;
using Events.Conference;
using MvvmCross.Plugins.Messenger;

namespace Events.ViewModels
{
    public sealed class FavoriteAttendeesListViewModel : BaseContactListViewModel
    {
        public FavoriteAttendeesListViewModel(IMvxMessenger messenger, IConference conference)
            : base(messenger, conference)
        {
        }

        protected override List<ContactsListItem> FilterContacts(List<ContactsListItem> contacts)
        {
            return contacts.Where(c => c.IsFavorite).ToList();
        }

        /// <summary>
        /// Any favorite toggle can add or remove rows here, so the whole list is filtered again.
        /// </summary>
        protected override void OnFavoriteAttendeeChanged(MvxMessage msg)
        {
            UpdateItems();
        }

        public override string Title => Strings.Segment_attendees_favorites;
        public override string ScreenName => "Favorite attendees";
    }
}
