/*
 * A view model for one entry on a schedule grid: its layout (X, Y, Width, Minutes), display fields
 * and a favorite flag for a session. IsFavorite is not stored here; it is read from the
 * conference's IdStorage under the favorite key, and setting it goes through a
 * FavoriteEventSyncAdapter before raising the change. The constructor also listens for
 * favorites-changed notifications for this conference and this entry's Id, so a toggle made
 * elsewhere refreshes this entry too. Both commands are enabled only for session entries with an
 * Id; showing one opens TimeTableItemViewModel with that Id and records an analytics event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Events.Analytics;
using Events.Conference;
using Events.Data.Domain;
using Events.Data.Domain.Json;
using Events.DAL;
using Events.Domain.Entities;
using Events.Services;
using Events.Services.MobileServiceSync;
using Events.Utils;
using Events.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace Events
{
	public class ScheduledViewModel : MvxViewModel, IScheduleEvent
	{
		readonly IConference _currentConference;
		readonly FavoriteEventSyncAdapter _favoriteSyncAdapter;

		public ScheduledViewModel (IConference currentConference)
		{
			_currentConference = currentConference;

			// The filter matches only when the sender is this conference's IdStorage and the
			// notification's favorite id equals Id; an entry with a null Id never matches.
			Mvx.Resolve<NotificationCenter> ().AddObserverForNotification (StandartNotificationsList.FavoritesHasChanged, (sender, e) => {
				RaisePropertyChanged(() => IsFavorite);
			}, filter: (sender, e) => _currentConference.IdStorage == sender as IdStorage && Id == (int)e.UserInfo[StandartNotificationKeys.FavoriteId]);
			_favoriteSyncAdapter = new FavoriteEventSyncAdapter(Mvx.Resolve<IFavoriteEventsSyncService>(), _currentConference, Mvx.Resolve<IDeviceIdService>(), Mvx.Resolve<IAnalyticsService>());
		}

		public ScheduleEventType Type {
			get;
			set;
		}

		public int X {
			get;
			set;
		}

		public int Width {
			get;
			set;
		}

		public int Y {
			get;
			set;
		}

		public int Minutes {
			get;
			set;
		}

		public string Color {
			get;
			set;
		}

		public object NativeColorObject {
			get;
			set;
		}

		public object HighlightedColor {
			get;
			set;
		}

		public int? Id {
			get;
			set;
		}

		/// <summary>
		/// Callers of the interface get -1 instead of null when the entry has no Id.
		/// </summary>
		int IScheduleEvent.Id { get { return Id.HasValue ? Id.Value : -1; } }

		public object View {
			get;
			set;
		}

		public string Time {
			get;
			set;
		}

		public string Title {
			get;
			set;
		}

		public List<ContactEntity> Speakers { 
			get;
			set; 
		}

		public bool HasSpeakers { 
			get {
				return Speakers != null && Speakers.Count > 0;
			}
		}

		public string Image {
			get;
			set;
		}

		public string Icon {
			get;
			set;
		}

		public RemoteFile? ImageFile {
			get;
			set;
		}
			
		public IConference Conference { get { return _currentConference; } }

		public bool IsFavorite {
			get {
				// Id must be set here, because Id.Value throws when Id is null; the commands guard
				// this through their can-execute checks.
				return _currentConference.IdStorage.ContainsIdForKey (Id.Value, IdStorageKeys.FavoriteKey);
			}
			set {
				SetIsFavorite (value);
			}
		}

		void SetIsFavorite(bool value)
		{
			if (value) {
				_favoriteSyncAdapter.TriggerFavorite (Id.Value, Title);
			} else {
				_favoriteSyncAdapter.TriggerUnfavorite (Id.Value, Title);
			}

			// Raised after the adapter call so that bindings read IsFavorite again, since its
			// value is computed from IdStorage rather than kept in a field.
			RaisePropertyChanged (() => IsFavorite);
		}

		public bool IsEventLast { 
			get;
			set;
		}

		public ICommand ShowSelfCommand {
			get {
				// A new command is built on every read, so binding code should not rely on getting
				// the same instance back.
				return new MvxCommand (ShowSelf, CanShowSelf);
			}
		}

		public ICommand ToggleFavoriteCommand {
			get {
				return new MvxCommand (ToggleFavorite, CanToggleFavorite);
			}
		}

		private bool CanToggleFavorite ()
		{
			return Id.HasValue && Type == ScheduleEventType.SessionEvent;
		}

		void ToggleFavorite()
		{
			// Reads the current state from IdStorage and writes the negation through the setter,
			// which routes it through the sync adapter.
			IsFavorite = !IsFavorite;
		}

		private bool CanShowSelf()
		{
			return Id.HasValue && Type == ScheduleEventType.SessionEvent;
		}

		/// <summary>
		/// Shows the self.
		/// 
		/// Type must be SessionEvent
		/// </summary>
		private void ShowSelf()
		{
			// The anonymous object carries EventId as the navigation parameter to the detail view
			// model.
			var eventViewModel = new {
				EventId = Id.Value,
			};
			ShowViewModel<TimeTableItemViewModel> (eventViewModel, requestedBy: MvxRequestedBy.UserAction);
			Mvx.Resolve<IAnalyticsService>().TrackSessionDetailsViewedEvent("From Schedule", Title);
		}

		public override string ToString ()
		{
			// With a null title this gives, for example, [ScheduledViewModel: <Type=SessionEvent,
			// Title="null">].
			return string.Format ("[{0}: <Type={1}, Title=\"{2}\">]", GetType().Name, Type, Title ?? "null");
		}
	}
}
