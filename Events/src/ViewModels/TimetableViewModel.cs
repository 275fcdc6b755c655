/*
 * Shows the schedule one day at a time. A private DaySelector holds the day index, which is also
 * saved in preferences under "SelectedDay". Start subscribes to schedule updates and restores the
 * saved day. Reloads recompute the index and rebuild the selector, and event taps open a session
 * or handle an ad.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;

using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;

using Events.Analytics;
using Events.Components.Impl;
using Events.Logging;
using Events.Services.Schedule;
using Events.Utils;
using Events.Utils.Messaging;

namespace Events.ViewModels
{
	public class TimetableViewModel : BaseViewModel
	{
		private const string SelectedDayKey = "SelectedDay";

		private readonly ILogger _logger = LoggerFactory.Create<TimetableViewModel>();

		private readonly IScheduleCalculatorService _service;

		private readonly IConferenceManager _conferenceManager;

		private readonly IAnalyticsService _analyticsService;

		private readonly IMvxMessenger _messenger;

		/// <summary>
		/// Replaced on each reload, since it holds the day list it was built with.
		/// </summary>
		private DaySelector _daySelector;

		/// <summary>
		/// Kept in a field because MvvmCross messenger subscriptions are weak by default and end
		/// once the token is collected.
		/// </summary>
		private MvxSubscriptionToken _scheduleUpdatedToken;

		public TimetableViewModel()
		{
			_service = MvvmCross.Platform.Mvx.Resolve<IScheduleCalculatorService>();
			_conferenceManager = MvvmCross.Platform.Mvx.Resolve<IConferenceManager>();
			_analyticsService = MvvmCross.Platform.Mvx.Resolve<IAnalyticsService>();
			// The selector starts at index -1, so no day is chosen until Start calls SelectDay.
			_daySelector = new DaySelector(_service.Schedule.Days);
			_messenger = MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>();
		}

		/// <summary>
		/// One key per calendar day, built from a two-digit year, month and day.
		/// </summary>
		private static string DayPreviouslyViewedKey(DateTime date)
		{
			return string.Format("schedule-day-viewed-{0}", date.ToString("yy-MM-dd"));
		}

		private bool DayPreviouslyViewed(DateTime date)
		{
			// Only the key's presence counts; its stored value is never read.
			return Conference.PreferencesStore.GetPreference(DayPreviouslyViewedKey(date)).HasValue;
		}

		/// <summary>
		/// Jumps to today when the schedule has it and it was not viewed yet, marking it so this
		/// happens once per day. Otherwise restore reads the saved index, and a call without
		/// restore changes nothing. Example: days d0, d1, d2 with today d1 unseen gives index 1,
		/// which is saved.
		/// </summary>
		public void SelectDay(bool restore = false)
		{
			int newDayIdx;

			// Converted to the conference's time zone so "today" matches the dates in the
			// schedule.
			DateTime nowDate = TimeZoneUtils.ToConferenceTimeZone(DateTime.UtcNow, Conference).Date;

			if (_service.Schedule.Days.Any(d => d == nowDate) && !DayPreviouslyViewed(nowDate))
			{
				newDayIdx = _service.Schedule.Days.IndexOf(nowDate);

				Conference.PreferencesStore.PutPreference(DayPreviouslyViewedKey(nowDate), true);
				Conference.PreferencesStore.PutPreference(SelectedDayKey, newDayIdx);
			}
			else if (restore)
			{
				// A stored index that is negative or past the end resets to 0 and is saved, and an empty schedule
				// gives -1 so CurrentSchedule becomes null.
				newDayIdx = (int)Conference.PreferencesStore.GetPreference(SelectedDayKey, 0);

				if (_service.Schedule.Days.Count == 0)
				{
					newDayIdx = -1;
				}
				else if (newDayIdx < 0 || newDayIdx >= _service.Schedule.Days.Count)
				{
					newDayIdx = 0;

					Conference.PreferencesStore.PutPreference(SelectedDayKey, newDayIdx);
				}
			}
			else
				return;

			// Setting the selector directly skips the CurrentDayIndex setter, so the change is
			// raised by hand below.
			_daySelector.CurrentDayIndex = newDayIdx;
			if (_daySelector.CurrentDay.HasValue)
			{
				CurrentSchedule = ScheduleForDay(_daySelector.CurrentDay.Value);
			}
			else
			{
				CurrentSchedule = null;
			}
			RaisePropertyChanged(() => CurrentDayIndex);
		}

		public override void Start()
		{
			base.Start();
			// Subscribed before the selection is restored; reloads then run on the main thread.
			_scheduleUpdatedToken = _messenger.SubscribeOnMainThread(
				(ScheduleUpdatedMessage obj) =>
					{
						OnDataReloaded();
					});

			SelectDay(true);
		}

		public IReadOnlyList<DateTime> Days => _service.Schedule.Days;

		public Conference.IConference Conference => _conferenceManager.CurrentConference;

		public string ConferenceColor => _conferenceManager.CurrentConference.Settings.ConferenceColor;

		public int CurrentDayIndex
		{
			get => _daySelector.CurrentDayIndex;

			private set
			{
				if (_daySelector.CurrentDayIndex != value)
				{
					_daySelector.CurrentDayIndex = value;
					Conference.PreferencesStore.PutPreference(SelectedDayKey, value);
					RaisePropertyChanged(() => CurrentDayIndex);
				}
			}
		}

		private DaySchedule _currentSchedule;

		public DaySchedule CurrentSchedule
		{
			get { return _currentSchedule; }

			private set
			{
				if (_currentSchedule == value)
				{
					return;
				}

				_currentSchedule = value;
				RaisePropertyChanged(() => CurrentSchedule);
			}
		}

		private ICommand _eventSelectedCommand;

		public ICommand EventSelectedCommand
		{
			get
			{
				_eventSelectedCommand = _eventSelectedCommand ?? new MvxCommand<IScheduleEvent>(OnItemClicked);
				return _eventSelectedCommand;
			}
		}

		private ICommand _daySelectedCommand;

		public ICommand DaySelectedCommand
		{
			get
			{
				return _daySelectedCommand ?? (_daySelectedCommand = new MvxCommand<DateTime>(day =>
					{
						// The index setter saves the choice; the schedule is then looked up for
						// the same day.
						CurrentDayIndex = _service.Schedule.Days.IndexOf(day);
						CurrentSchedule = ScheduleForDay(day);
					}));
			}
		}

		private ICommand _dataReloadedCallbackCommand;

		/// <summary>
		/// Set from outside and run at the end of each reload, if present.
		/// </summary>
		public ICommand DataReloadedCallbackCommand
		{
			get
			{
				return _dataReloadedCallbackCommand;
			}
			set
			{
				_dataReloadedCallbackCommand = value;
			}
		}

		private DaySchedule ScheduleForDay(DateTime day)
		{
			return _service.Schedule.ScheduleForDay(day);
		}

		/// <summary>
		/// Keeps the selected day if the new schedule still has it, otherwise picks the first day,
		/// or -1 when the schedule is empty. Example: d2 selected in d0, d1, d2 with new days d1,
		/// d2 gives 1; if d2 is gone, 0.
		/// </summary>
		private void OnDataReloaded()
		{
			int newDayIdx = -1;

			if (_service.Schedule.Days.Count > 0)
			{
				if (_daySelector.CurrentDay.HasValue)
				{
					newDayIdx = _service.Schedule.Days.IndexOf(_daySelector.CurrentDay.Value);

					if (newDayIdx == -1)
					{
						newDayIdx = 0;
					}
				}
				else
				{
					newDayIdx = 0;
				}
			}

			Conference.PreferencesStore.PutPreference(SelectedDayKey, newDayIdx);
			_daySelector = new DaySelector(_service.Schedule.Days);
			_daySelector.CurrentDayIndex = newDayIdx;
			if (_daySelector.CurrentDay.HasValue)
			{
				// The backing field is set directly, and RaiseAllPropertiesChanged below notifies
				// once for everything.
				_currentSchedule = ScheduleForDay(_daySelector.CurrentDay.Value);
			}
			else
			{
				_currentSchedule = null;
			}
			this.RaiseAllPropertiesChanged();

			DataReloadedCallbackCommand?.Execute(null);
		}

		private void OnItemClicked(IScheduleEvent item)
		{
			switch (item.Type)
			{
				case ScheduleEventType.SessionEvent:
					OnSessionItemClicked(item);
					break;
				case ScheduleEventType.Advertisement:
					OnAdvertisementItemClicked(item);
					break;
			}
		}

		private void OnSessionItemClicked(IScheduleEvent item)
		{
			ShowViewModel<TimeTableItemViewModel>(new { eventId = item.Id });
		}

		private void OnAdvertisementItemClicked(IScheduleEvent item)
		{
			// Assumes advertisement events are AdvertisementTimetableItem instances; any other
			// type throws InvalidCastException here.
			var advertisementTimetableItem = (AdvertisementTimetableItem)item;

			switch (advertisementTimetableItem.TapAction)
			{
				case Data.Domain.Entities.AdvertisementTapAction.OpenUrl:
					// Opens the ad's site in the web view and then tracks the tap.
					var bundle = UniversalWebViewModel.CreateViewModelParametersBundle(WebViewResource.FromUri(new UriBuilder(advertisementTimetableItem.Model.Site).Uri), advertisementTimetableItem.Model.Title, null, false, false, null, WebViewImageType.Back, true, $"Ad web-view: \"{advertisementTimetableItem.Model.Title}\"");
					ShowViewModel<UniversalWebViewModel>(bundle);
					_analyticsService.TrackAd("Ad tapped", $"Web-view: \"{advertisementTimetableItem.Model.Title}\"");
					break;
				case Data.Domain.Entities.AdvertisementTapAction.DoNothing:
					_logger.Info($"Clicked {advertisementTimetableItem.Model.Title}");
					_analyticsService.TrackAd("Ad tapped", $"No action: \"{advertisementTimetableItem.Model.Title}\"");
					break;
			}
		}

		public override string ScreenName
		{
			get { return "Schedule"; }
		}

		/// <summary>
		/// -1 means no day; CurrentDay indexes the list directly, so the index must be -1 or within
		/// the list.
		/// </summary>
		private class DaySelector
		{
			private readonly IReadOnlyList<DateTime> _days;

			public DaySelector(IReadOnlyList<DateTime> days)
			{
				_days = days;
				CurrentDayIndex = -1;
			}

			public DateTime? CurrentDay
			{
				get
				{
					return CurrentDayIndex < 0 ? (DateTime? )null : _days[CurrentDayIndex];
				}

				set
				{
					if (value.HasValue)
					{
						var index = _days.IndexOf(value.Value);
						CurrentDayIndex = index;
					}
					else
					{
						CurrentDayIndex = -1;
					}
				}
			}

			public int CurrentDayIndex { get; set; }
		}

		/// <summary>
		/// Awaits cancellation of pending updates, then starts a new check without awaiting it;
		/// after ConfigureAwait(false) that call may run off the original thread.
		/// </summary>
		async protected override void OnCultureChanged(CultureInfo culture)
		{
			base.OnCultureChanged(culture);

			var updateService = MvvmCross.Platform.Mvx.Resolve<Events.IUpdateService>();
			await updateService.CancelUpdatesIfNeededAsync().ConfigureAwait(false);
			updateService.CheckForUpdatesAsync();
		}
	}
}
