/*
 * Sends the app's analytics events to Google Analytics through one GoogleAnalyticsTracker. That
 * tracker is created only when the constructor gets a non-empty analytics id. When the id is
 * missing the field stays null, and the methods that would send a hit return early instead. Every
 * hit that is sent carries the current conference title, from CurrentConferenceName, as custom
 * dimension CustomDimensions.ConferenceName. Many interface members have empty bodies and accept
 * calls without sending anything. AndroidGoogleAnalyticsLogger passes the library's log messages
 * to the app's own logger and takes its log level from IAppSettings.
 */
using System;
using Events.Analytics;
using Android.Content;
using Events.Android.Services;
using Android.Gms.Analytics;
using MvvmCross.Platform;
using Events.Conference;
using Events.AppSettings;
using Events.Services;
using Events.Domain.Entities;
using Events.Logging;
using MvvmCross.Platform.Platform;
using Android.Runtime;


namespace Events.Android.Analytics
{
	/// <summary>
	/// Implements both the app-level IAnalyticsService and ITracker, so callers reach the same
	/// null-guarded tracker through either interface.
	/// </summary>
	public class AndroidGoogleAnalyticsService : IAnalyticsService, ITracker
	{
		/// <summary>
		/// Created once per instance with the class name as its tag, so warnings from this class
		/// can be told apart from other log output.
		/// </summary>
		private readonly Events.Logging.ILogger _logger = LoggerFactory.Create(nameof(AndroidGoogleAnalyticsService));
		/// <summary>
		/// Stays null when no analytics id was given, and each method that sends a hit checks this
		/// first. Because it is readonly, a service built without an id can never start tracking
		/// later; a new instance is needed.
		/// </summary>
		private readonly GoogleAnalyticsTracker _tracker;

		public AndroidGoogleAnalyticsService(string analyticsId, Context context)
		{
			if (string.IsNullOrEmpty(analyticsId))
			{
				// Returning here leaves _tracker null, which turns every tracking call on this
				// instance into a no-op apart from the warnings and the TrackEvent trace.
				_logger.Warning(nameof(analyticsId) + " is null or empty. GoogleAnalytics will be ignored");
				return;
			}
			_tracker = new GoogleAnalyticsTracker(context, analyticsId);
		}

		/// <summary>
		/// Used both as the key under which the current menu item is stored on the tracker and as
		/// the category of the menu-item event, so the two stay in step.
		/// </summary>
		const string _menuItemCategory = "menuItem";
		const string _sideBarCategory = "SideBar";

		/// <summary>
		/// Sends a "General" / "App opened" event with no label, tagged with the conference title
		/// if one is open.
		/// </summary>
		public void TrackApplicationOpened()
		{
			if (_tracker == null)
				return;

			// The builder is disposed once the hit is sent; Build runs inside the using block, so
			// the built hit is produced before disposal.
			using (var builder = new HitBuilders.EventBuilder("General", "App opened")
				.WithCustomDimension(CustomDimensions.ConferenceName, CurrentConferenceName))
				_tracker.Send(builder.Build());
		}

		public void TrackApplicationBecomeActive()
		{
		}

		public void TrackApplicationBecomeInactive()
		{
		}

		/// <summary>
		/// Resolves IConferenceManager from the MvvmCross container on every read, and only when
		/// the property is read. It returns null if no conference is opened or if
		/// CurrentConference, its Settings or their Title is null; a null title is passed on
		/// unchanged to WithCustomDimension.
		/// </summary>
		string CurrentConferenceName { get { return Mvx.Resolve<IConferenceManager>().IsConferenceOpened ? Mvx.Resolve<IConferenceManager>().CurrentConference?.Settings?.Title : null; } }

		/// <summary>
		/// Clears any previous screen name, sets the new one and then sends a screen-view hit, so
		/// the hit is recorded against screenName. A null name is logged and nothing is sent.
		/// </summary>
		public void TrackScreenBecomeActive(string screenName)
		{
			if (_tracker == null)
				return;
			if (screenName == null)
			{
				_logger.Warning("ScreenName is null; Abort operation!");
				return;
			}

			// The value is used only to decide whether to clear the screen name first; an empty
			// string still counts as set.
			var currentScreen = _tracker.GetScreenName();
			if (currentScreen != null)
				_tracker.SetScreenName(null);

			_tracker.SetScreenName(screenName);
			using (var builder = new HitBuilders.ScreenViewBuilder().WithCustomDimension(CustomDimensions.ConferenceName, CurrentConferenceName))
				_tracker.Send(builder.Build());
		}

		/// <summary>
		/// Only clears the tracker's screen name and sends no hit. The screenName argument is
		/// checked for null but is not compared with the current screen.
		/// </summary>
		public void TrackScreenBecomeInactive(string screenName)
		{
			if (_tracker == null)
				return;
			if (screenName == null)
			{
				_logger.Warning("ScreenName is null; Abort operation!");
				return;
			}

			var currentScreen = _tracker.GetScreenName();
			_tracker.SetScreenName(null);
		}

		/// <summary>
		/// Stores the menu item under the "menuItem" key and sends an event whose category is
		/// "menuItem" and whose action is the item text. For example, "Schedule" gives category
		/// "menuItem" and action "Schedule", with no label.
		/// </summary>
		public void TrackMenuItemBecomeActive(string menuItem)
		{
			if (_tracker == null)
				return;
			if (menuItem == null)
			{
				_logger.Warning("menuItem is null; Abort operation!");
				return;
			}

			var current = _tracker.Get(_menuItemCategory);
			if (current != null)
				_tracker.Set(_menuItemCategory, null);

			_tracker.Set(_menuItemCategory, menuItem);
			using (var builder = new HitBuilders.EventBuilder(_menuItemCategory, menuItem).WithCustomDimension(CustomDimensions.ConferenceName, CurrentConferenceName))
				_tracker.Send(builder.Build());
		}

		/// <summary>
		/// Clears the stored menu item without sending a hit; a null menuItem only logs a warning.
		/// </summary>
		public void TrackMenuItemBecomeInactive(string menuItem)
		{
			if (_tracker == null)
				return;
			if (menuItem == null)
			{
				_logger.Warning("menuItem is null; Abort operation!");
				return;
			}
			var current = _tracker.Get(_menuItemCategory);
			_tracker.Set(_menuItemCategory, null);
		}

		/// <summary>
		/// The label is the open type turned into text by AnalyticsDefaultParams.Utils.ToString;
		/// the category is "Sidebar", not the _sideBarCategory value.
		/// </summary>
		public void TrackSideBarOpened(AnalyticsDefaultParams.SideBarOpenType openedType)
		{
			if (_tracker == null)
				return;
			
			using (var builder = new HitBuilders.EventBuilder("Sidebar", "Sidebar opened")
				.SetLabel(AnalyticsDefaultParams.Utils.ToString(openedType)).WithCustomDimension(CustomDimensions.ConferenceName, CurrentConferenceName))
				_tracker.Send(builder.Build());

		}

		/// <summary>
		/// This method and the favorites and tap methods below share one pattern: a fixed category
		/// ("Speakers", "Attendees" or "Events"), a fixed action and the name as label. A null name
		/// is passed through to SetLabel without a check.
		/// </summary>
		public void TrackSpeakerAddedToFavorites(string speakerName)
		{
			if (_tracker == null)
				return;
			
			using (var builder = new HitBuilders.EventBuilder("Speakers", "Added to favorites")
				.SetLabel(speakerName).WithCustomDimension(CustomDimensions.ConferenceName, CurrentConferenceName))
				_tracker.Send(builder.Build());

		}

		public void TrackSpeakerRemovedFromFavorites(string speakerName)
		{
			if (_tracker == null)
				return;

			using (var builder = new HitBuilders.EventBuilder("Speakers", "Removed from favorites")
				.SetLabel(speakerName).WithCustomDimension(CustomDimensions.ConferenceName, CurrentConferenceName))
				_tracker.Send(builder.Build());
		}

		public void TrackSpeakerTapped(string speakerName)
		{
			if (_tracker == null)
				return;
			
			using (var builder = new HitBuilders.EventBuilder("Speakers", "Speaker tapped")
				.SetLabel(speakerName).WithCustomDimension(CustomDimensions.ConferenceName, CurrentConferenceName))
				_tracker.Send(builder.Build());

		}

		public void TrackAttendeeAddedToFavorites(string attendeeName)
		{
			if (_tracker == null)
				return;

			using (var builder = new HitBuilders.EventBuilder("Attendees", "Added to favorites")
				.SetLabel(attendeeName).WithCustomDimension(CustomDimensions.ConferenceName, CurrentConferenceName))
				_tracker.Send(builder.Build());
		}

		public void TrackAttendeeRemovedFromFavorites(string attendeeName)
		{
			if (_tracker == null)
				return;
			
			using (var builder = new HitBuilders.EventBuilder("Attendees", "Removed from favorites")
				.SetLabel(attendeeName).WithCustomDimension(CustomDimensions.ConferenceName, CurrentConferenceName))
				_tracker.Send(builder.Build());
		}

		public void TrackEventAddedToFavorites(string eventName)
		{
			if (_tracker == null)
				return;
			
			using (var builder = new HitBuilders.EventBuilder("Events", "Added to favorites")
				.SetLabel(eventName).WithCustomDimension(CustomDimensions.ConferenceName, CurrentConferenceName))
				_tracker.Send(builder.Build());
		}

		public void TrackEventRemovedFromFavorites(string eventName)
		{
			if (_tracker == null)
				return;
			
			using (var builder = new HitBuilders.EventBuilder("Events", "Removed from favorites")
				.SetLabel(eventName).WithCustomDimension(CustomDimensions.ConferenceName, CurrentConferenceName))
				_tracker.Send(builder.Build());
		}

		/// <summary>
		/// This member and the others with empty bodies below do nothing, so callers may call them
		/// freely but no hit reaches Google Analytics.
		/// </summary>
		public void TrackSignOutInitiated(string fromScreen)
		{
		}

		public void TrackSpeakerDetailsViewed(string fromScreen, string speakerName)
		{
		}

		public void TrackQuestionSent(string isLoggedIn, string sessionTitle)
		{
		}

		public void TrackAlertPushNotificationViewed()
		{
		}

		public void TrackAlertComingSoonViewedSingle(string action)
		{
		}

		public void TrackAlertComingSoonViewedCombined(string action)
		{
		}

		public void TrackUpdatedNotificationsRecievedEvent()
		{
		}

		/// <summary>
		/// Sends "General" / "Content updated" with the screen as label, so updates can be told
		/// apart by the screen they happened on.
		/// </summary>
		public void TrackScheduleUpdatedEvent(string screen)
		{
			if (_tracker == null)
				return;
			using (var builder = new HitBuilders.EventBuilder("General", "Content updated").SetLabel(screen).WithCustomDimension(CustomDimensions.ConferenceName, CurrentConferenceName))
				_tracker.Send(builder.Build());
		}

		public void TrackSideBarEvent(bool visible)
		{
		}

		public void TrackSignOutConfirmedEvent()
		{
		}

		public void TrackAuthcompletedEvent(string method)
		{
		}

		public void TrackAuthByNameStartedEvent()
		{
		}

		public void TrackAuthVKStartedEvent()
		{
		}

		public void TrackQuestionDeletedEvent()
		{
		}

		public void TrackQuestionWrittenEvent(string sessionTitle)
		{
		}

		public void TrackQuestionsViewedEvent(string fromButton, string sessionTitle)
		{
		}

		public void TrackSessionDetailsViewedEvent(string fromScreen, string sessionTitle)
		{
		}

		public void TrackNowOnViewedEventActive(bool empty)
		{
		}

		public void TrackNowOnViewedEventInactive(bool empty)
		{
		}

		public void TrackDocumentOpenedEvent(string title)
		{
		}

		public void TrackDocumentDownloadStartedEvent(string title)
		{
		}

		public void TrackDocumentDownloadCancelledEvent(string title)
		{
		}

		public void TrackGallerySwipedEvent(string pageNumber)
		{
		}

		public void TrackAndroidGalleryTextRead(string pageNumber)
		{
		}

		public void TrackDevSiteOpenedEvent()
		{
		}

		public void TrackEventIsFavoriteToggled(bool isFavorite, BaseEventEntity eventEntity)
		{
		}

		/// <summary>
		/// Category is always "Ad"; the caller supplies the action and label, and either may be
		/// null.
		/// </summary>
		public void TrackAd(string @event, string label)
		{
			if (_tracker == null)
				return;
			using (var builder = new HitBuilders.EventBuilder().SetCategory("Ad").SetAction(@event).SetLabel(label).WithCustomDimension(CustomDimensions.ConferenceName, CurrentConferenceName))
				_tracker.Send(builder.Build());
		}

		/// <summary>
		/// Writes a trace line on every call, even when _tracker is null, so calls show up in the
		/// log without analytics configured. The message is built by a lambda, so the string is
		/// formed only if the trace is emitted.
		/// </summary>
		public void TrackEvent(string category, string action, string label)
		{
			MvxTrace.TaggedError(GetType().Name, () => $"TrackEvent({category}, {action}, {label})");
			if (_tracker == null)
				return;
			using (var builder = new HitBuilders.EventBuilder().SetCategory(category).SetAction(action).SetLabel(label).WithCustomDimension(CustomDimensions.ConferenceName, CurrentConferenceName))
				_tracker.Send(builder.Build());
		}

		/// <summary>
		/// Holds the index passed to WithCustomDimension; every hit in this class uses index 1 for
		/// the conference title.
		/// </summary>
		static class CustomDimensions
		{
			public const int ConferenceName = 1;
		}
	}

	/// <summary>
	/// Derives from Java.Lang.Object so that it can implement the Java-side Google Analytics
	/// ILogger through the Xamarin binding.
	/// </summary>
	public class AndroidGoogleAnalyticsLogger : Java.Lang.Object, global::Android.Gms.Analytics.ILogger
	{
		private readonly Events.Logging.ILogger _logger;

		public AndroidGoogleAnalyticsLogger(Events.Logging.ILogger logger)
		{
			_logger = logger;
		}

		/// <summary>
		/// The exception is joined to the text by string concatenation, which uses its ToString,
		/// and is then sent through Error(string).
		/// </summary>
		public void Error(Java.Lang.Exception exception)
		{
			Error("Exception was caught: " + exception);
		}

		public void Error(string message)
		{
			_logger.Error(message);
		}
			

		/// <summary>
		/// Info and Verbose messages from the library are dropped; only Error and Warn reach the
		/// app logger.
		/// </summary>
		public void Info(string message)
		{
		}

		public void Verbose(string message)
		{
		}

		public void Warn(string message)
		{
			_logger.Warning(message);
		}

		/// <summary>
		/// Maps the app's log level to the integer the library reads: Debug and VerboseDebugging
		/// give 0, Info gives 1, TemporaryDebugging gives 2, and Error and Warning both give 3. Any
		/// other value falls back to 0. IAppSettings is resolved on each read, so a change in
		/// settings takes effect the next time the library asks.
		/// </summary>
		public int LogLevel
		{
			get
			{
				switch (Mvx.Resolve<IAppSettings>().LoggerLevel)
				{
					case Events.Services.LogLevel.Debug:
						return 0;
					case Events.Services.LogLevel.Error:
						return 3;
					case Events.Services.LogLevel.Info:
						return 1;
					case Events.Services.LogLevel.Warning:
						return 3;
					case Events.Services.LogLevel.VerboseDebugging:
						return 0;
					case Events.Services.LogLevel.TemporaryDebugging:
						return 2;
					default:
						return 0;
				}
			}
			// Assigning a level throws, so the level can change only through IAppSettings.
			set { throw new NotImplementedException("Log level is set in AppSettings"); }
		}
	}
}
