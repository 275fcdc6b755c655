/*
 * Abstract list view model that shows contacts from an IContactListDataProvider and filters them
 * by search text. Setting DataProvider, or calling Start once one is set, loads the provider's
 * items sorted by OrderString and passed through the overridable FilterContacts. Changes to the
 * search term go to a CollectionSearchController, which re-fetches the same list and keeps the
 * items whose SearchTerm contains every token. Messenger subscriptions refresh favorite flags and
 * meeting data on the existing items. Between Resume and Pause, an update-applied message reloads
 * the provider and reruns the current search. Results always replace Items with a new collection.
 */
using Events.Conference;
using Events.DataBindings;
using Events.Domain.Entities;
using Events.Utils.Messaging;
using MvvmCross.Core.Platform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Events.ViewModels
{
    public abstract class BaseContactListViewModel : BaseListViewModel<ContactsListItem>, ISearchableListModel<ContactsListItem>
    {
        readonly IMvxMessenger _messenger;
        readonly IConference _conference;
        private MvxSubscriptionToken _favoritesChangedSubscription;
        private MvxSubscriptionToken _meetingChanged;
        readonly CollectionSearchController<ContactsListItem> _searchController;
        private MvxSubscriptionToken _updateDownloadedSubscription;

        IContactListDataProvider _dataProvider;

        protected BaseContactListViewModel(IMvxMessenger messenger, IConference conference)
        {
            _messenger = messenger;
            _conference = conference;
            // The fetch delegate blocks on the async fetch's Result, so searching works only once
            // DataProvider is set; otherwise the InvalidOperationException surfaces wrapped in an
            // AggregateException.
            _searchController = new CollectionSearchController<ContactsListItem>(() => FetchFilteredItems().Result.ToArray(), Dispatcher, ContactContainsString);
            // Tokens are kept in fields because MvxMessenger drops a subscription once its token
            // is no longer referenced.
            _favoritesChangedSubscription = messenger.Subscribe<FavoriteAttendeeChangedMessage>(msg => OnFavoriteAttendeeChanged(msg));
            _meetingChanged = messenger.Subscribe<MeetingChangedMessage>(OnMeetingChanged);
        }

		public override void Start()
		{
            base.Start();
			// Loads here only if a provider was assigned before Start; a provider assigned later
			// triggers the load from the DataProvider setter.
			if (_dataProvider != null)
			{
				LoadContentAsync();
			}
		}

        public override void Resume()
        {
            base.Resume();
            // The null check keeps repeated Resume calls from stacking subscriptions; Pause clears
            // the field so the next Resume subscribes again.
            if (_updateDownloadedSubscription == null)
            {
                _updateDownloadedSubscription = Mvx.Resolve<IMvxMessenger>().Subscribe<UpdateAppliedMessage>(OnUpdateApplied);
            }
        }

        public override void Pause()
        {
            base.Pause();
            if (_updateDownloadedSubscription != null)
            {
                _messenger.Unsubscribe<UpdateAppliedMessage>(_updateDownloadedSubscription);
                _updateDownloadedSubscription .Dispose();
                _updateDownloadedSubscription = null;
            }
        }

        public IContactListDataProvider DataProvider
	    {
	        get { return _dataProvider; }
		    set
			{
		        // Assigning the same instance again does not reload.
		        if (ReferenceEquals(_dataProvider, value)) return;
			    _dataProvider = value;
                LoadContentAsync();
			}
	    }
		
		/// <summary>
		/// Asks the provider to reload its source first, then reruns the current search so Items
		/// reflect the new data.
		/// </summary>
		public virtual async void ReloadItemsAsync()
		{
            await ReloadDataProvider().ConfigureAwait(false);
			UpdateItems();
		}

	    public void CancelSearch()
		{
			_searchController.CancelAllUpdates();
		}

	    protected virtual void OnItemSelected(ContactsListItem listItem)
		{
			ShowViewModel<ContactViewModel>(listItem.AsAttendee().ToSimplePropertyDictionary());
		}

        protected virtual void OnFavoriteAttendeeChanged(MvxMessage msg)
        {
            // Items are not rebuilt; raising IsFavorite makes bindings read it again from the
            // conference's id storage.
            foreach (ContactsListItem item in Items)
            {
                item.RaisePropertyChanged(() => item.IsFavorite);
            }
        }

        protected void UpdateItems()
        {
            _searchController.StartUpdate(SearchTerm, true, res =>
            {
                Items = new SimpleObservableCollection<ContactsListItem>(res);
            });
        }

        private void OnMeetingChanged(MeetingChangedMessage msg)
        {
            var items = Items;
            if (items == null)
                return;
            // Id is the contact's SpeakerId; only the first match is updated, and a message for a
            // contact not in the list is ignored.
            var item = items.Where(i => i.Id == msg.AttendeeId).FirstOrDefault();
            if (item == null)
                return;
            item.UpdateMeeting(msg.Meeting);
        }

        private async Task<IObservableCollection<ContactsListItem>> BuildItemsCollection(IContactListDataProvider dataProvider)
        {
            var contacts = await FetchFilteredItems().ConfigureAwait(false);
            return new SimpleObservableCollection<ContactsListItem>(contacts);
        }

        private async void LoadContentAsync()
		{
			// IsLoading stays true for the whole fetch, which keeps IsEmpty false so the empty
			// state does not flash during loading.
			IsLoading = true;
            Items = await BuildItemsCollection(DataProvider).ConfigureAwait(false);
            IsLoading = false;
		}

        /// <summary>
        /// Every token must appear as a substring of the item's lowercased SearchTerm, so tokens
        /// {"ann", "acme"} match "ann smithacme". An empty token array matches every item.
        /// </summary>
        private static bool ContactContainsString(ContactsListItem item, string[] searchTokens)
        {
            var searchTerm = item.SearchTerm;
            foreach (var token in searchTokens)
            {
                if (!searchTerm.Contains(token))
                    return false;
            }
            return true;
        }

        protected IConference Conference
        {
            get
            {
                return _conference;
            }
        }

        /// <summary>
        /// Results are sorted by OrderString, last name then first name ("SmithAnn" before
        /// "TaylorBob"), before subclasses filter them.
        /// </summary>
        protected async Task<List<ContactsListItem>> FetchFilteredItems()
        {
            if (DataProvider == null)
            {
                throw new InvalidOperationException(string.Format("Cannot fetch attendees when ${0} is not set", "DataProvider"));
            }
            var data = await DataProvider.GetItems().ConfigureAwait(false);

            return FilterContacts(data.OrderBy(c => c.OrderString).ToList());
        }

        protected async Task ReloadDataProvider()
        {
            // A missing provider means nothing to reload; the following UpdateItems still runs.
            if (DataProvider == null)
                return;
            await DataProvider.ReloadItemsAsync().ConfigureAwait(false);
        }

	    /// <summary>
	    /// Hook for subclasses to narrow the sorted list; the base keeps every contact.
	    /// </summary>
	    protected virtual List<ContactsListItem> FilterContacts(List<ContactsListItem> contacts)
		{
            return contacts;
		}

        protected virtual void OnUpdateApplied(MvxMessage message)
        {
            ReloadItemsAsync();
        }

        private string _searchTerm;

        public string SearchTerm
        {
            get { return _searchTerm; }
            set
            {
                // Only a changed value starts a search. The term is trimmed before searching but
                // stored untrimmed, and null is passed through as is.
                if (value == _searchTerm) return;
                _searchTerm = value;
                _searchController.StartUpdate(_searchTerm == null ? null : _searchTerm.Trim(), res => Items = new SimpleObservableCollection<ContactsListItem>(res));
                RaisePropertyChanged(() => SearchTerm);
                // IsEmpty depends on SearchTerm, so it is re-announced with it.
                RaisePropertyChanged(() => IsEmpty);
            }
        }

        public override bool IsEmpty
        {
            // True only when nothing is loading, no search term is set, the search controller is
            // idle and the base list is empty, so an empty search result does not show the
            // empty-list state.
            get { return !IsLoading && String.IsNullOrEmpty(SearchTerm) && _searchController.SearchState == CollectionSearchControllerState.Idle && base.IsEmpty; }
        }

        public string ConferenceColor { get { return _conference.Settings.ConferenceColor; } }

        /// <summary>
        /// A new command is built on every read; it opens the contact view for the selected item.
        /// </summary>
        public override MvxCommand<ContactsListItem> ItemSelectedCommand { get { return new MvxCommand<ContactsListItem>(OnItemSelected); } }
    }
}
