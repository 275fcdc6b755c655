/*
 * Declares the app's usage-tracking calls, one method per tracked user action or screen change, on
 * top of the raw category, action and label event that ITracker takes.
 */
namespace Events.Analytics
{
    /// <summary>
    /// App usage tracking; the platform registers the implementation. Events from AnalyticsEvents
    /// are sent through the ITracker part.
    /// </summary>
    public interface IAnalyticsService : ITracker
    {
        void TrackApplicationOpened();

        void TrackScreenBecomeActive(string screenName);

        void TrackScreenBecomeInactive(string screenName);

        void TrackMenuItemBecomeActive(string menuItem);

        void TrackMenuItemBecomeInactive(string menuItem);

        /// <summary>
        /// The open type is taken from AnalyticsDefaultParams.SideBarOpenType rather than as a free
        /// string.
        /// </summary>
        void TrackSideBarOpened(AnalyticsDefaultParams.SideBarOpenType openedType);

        void TrackSpeakerAddedToFavorites(string speakerName);

        void TrackSpeakerRemovedFromFavorites(string speakerName);

        void TrackSpeakerTapped(string speakerName);

        void TrackAttendeeAddedToFavorites(string attendeeName);

        void TrackAttendeeRemovedFromFavorites(string attendeeName);

        void TrackEventAddedToFavorites(string eventName);

        void TrackEventRemovedFromFavorites(string eventName);

        /// <summary>
        /// The logged-in flag is passed as a string, not a bool, and the page number of
        /// TrackAndroidGalleryTextRead is a string too.
        /// </summary>
        void TrackQuestionSent(string isLoggedIn, string sessionTitle);

        /// <summary>
        /// screen names the list that was updated; the timetable view passes none.
        /// </summary>
        void TrackScheduleUpdatedEvent(string screen = null);

        void TrackSignOutConfirmedEvent();

        void TrackAuthcompletedEvent(string method);

        void TrackAuthByNameStartedEvent();

        void TrackAuthVKStartedEvent();

        void TrackQuestionDeletedEvent();

        void TrackQuestionWrittenEvent(string sessionTitle);

        void TrackQuestionsViewedEvent(string fromButton, string sessionTitle);

        void TrackSessionDetailsViewedEvent(string fromScreen, string sessionTitle);

        void TrackDocumentOpenedEvent(string title);

        void TrackDocumentDownloadStartedEvent(string title);

        void TrackDocumentDownloadCancelledEvent(string title);

        void TrackAndroidGalleryTextRead(string pageNumber);

        void TrackDevSiteOpenedEvent();

        /// <summary>
        /// The @ prefix lets the parameter be named event, which is otherwise a C# keyword.
        /// </summary>
        void TrackAd(string @event, string label);
    }
}
