/*
 * Holds the fixed text labels for analytics: parameter keys, a two-valued status, action names,
 * categories and screen names, grouped by role in nested static classes. Utils.ToString is the
 * only method here; it maps the sidebar open type enum to its label. The format screen names are
 * templates to be filled through string.Format rather than finished labels.
 */
using System;

namespace Events.Analytics
{

    /// <summary>
    /// These are fixed analytics labels; changing any of them breaks continuity with data already
    /// recorded under the old text.
    /// </summary>
    public static class AnalyticsDefaultParams
    {
        public const string FromScreen = "From Screen";
        public const string SessionTitle = "Session Title";
        public const string DocumentTitle = "Document Title";
        public const string Action = "Action";
        public const string Status = "Status";

        /// <summary>
        /// NotEmpty has no space, unlike the multi-word labels elsewhere, so any code matching on
        /// this text must use it exactly as written.
        /// </summary>
        public const string Empty = "Empty";
        public const string NotEmpty = "NotEmpty";

        /// <summary>
        /// The numbers are set explicitly, so reordering members does not change the integer value
        /// of a stored or cast value; None stays 2.
        /// </summary>
        public enum SideBarOpenType
        {
            Swiped = 0,
            Tapped = 1,
            /// <summary>
            /// No open type recorded; reported as Swiped.
            /// </summary>
            None = 2
        }

        public static class Utils
        {
            /// <summary>
            /// These labels are private, so sidebar open type text can only be produced through
            /// ToString.
            /// </summary>
            const string SideBarOpenTypeSwiped = "Swiped";
            const string SideBarOpenTypeTapped = "Tapped";

            /// <summary>
            /// Any value outside the enum falls back to "Swiped" instead of throwing.
            /// </summary>
            public static string ToString(SideBarOpenType value)
            {
                // For example, Tapped returns "Tapped", while None (2) and an out-of-range cast
                // such as 7 both miss every case and reach the final return.
                switch (value)
                {
                    case SideBarOpenType.Swiped:
                        return SideBarOpenTypeSwiped;

                    case SideBarOpenType.Tapped:
                        return SideBarOpenTypeTapped;
                }
                return SideBarOpenTypeSwiped;
            }
        }

        /// <summary>
        /// Actions may share text, so an action string alone does not identify the event; pair it
        /// with a value from Categories.
        /// </summary>
        public static class Actions
        {
            public const string AppOpened = "App opened";
            public const string AppMinimized = "App minimized";
            public const string AppMaximized = "App maximized";
            public const string SidebarOpened = "Sidebar opened";

            /// <summary>
            /// The speaker, attendee and event favorite actions share the same text, so reports
            /// tell them apart only by category.
            /// </summary>
            public const string SpeakerAddedToFavorites = "Added to favorites";
            public const string SpeakerRemovedFromFavorites = "Removed from favorites";
            public const string AttendeeAddedToFavorites = "Added to favorites";
            public const string AttendeeRemovedFromFavorites = "Removed from favorites";
            public const string SpeakerTapped = "Speaker tapped";

            public const string EventAddedToFavorites = "Added to favorites";
            public const string EventRemovedFromFavorites = "Removed from favorites";
            
            public const string ContentUpdated = "Content updated";
        }

        /// <summary>
        /// Category text can match screen name text, as with "Speakers", so the two sets are told
        /// apart only by which parameter carries them.
        /// </summary>
        public static class Categories
        {
            public const string General = "General";
            public const string Sidebar = "Sidebar";
            public const string Speakers = "Speakers";
            public const string Attendees = "Attendees";
            public const string Events = "Events";
            public const string Ad = "Ad";
        }

        public static class ScreenNames
        {
            public const string Splashscreen = "Splashscreen";
            public const string NetworkingStartScreen = "Networking start screen (hands)";
            /// <summary>
            /// The format screen names take a single {0} argument through string.Format; the
            /// escaped quotes become part of the label.
            /// </summary>
            public const string NetworkingFormat = "Networking: \"{0}\"";
            public const string Schedule = "Schedule";
            public const string Favorites = "Favorite events";
            public const string WhatsOn = "What's on";
            /// <summary>
            /// The event detail screen uses this format; an argument of Keynote yields Event:
            /// "Keynote" with the quotes kept.
            /// </summary>
            public const string ReportFormat = "Event: \"{0}\"";
            public const string Questions = "Questions";
            public const string Speakers = "Speakers";
            public const string SpeakerFormat = "Speaker: \"{0}\"";
            public const string Attendees = "Attendees";
            public const string AttendeeFormat = "Attendee: \"{0}\"";
            public const string FavoriteAttendees = "Favorite attendees";
            public const string PersonalAccount = "Personal account";
            public const string Documents = "Documents";
            public const string About = "About";
            public const string IndoorMaps = "Indoor maps";
            public const string GoogleMaps = "Google maps";
            public const string Gallery = "Gallery";
            public const string Twitter = "Twitter";
            public const string Help = "Help";
            public const string ChatDialog = "Chat";
            public const string ChatContacts = "Chat list";
            /// <summary>
            /// Unlike the other format names, this one adds no quotes around the argument; for
            /// example, Help yields Web-view Help.
            /// </summary>
            public const string WebViewFormat = "Web-view {0}";
            public const string NotificationFormat = "Notification: \"{0}\"";
            public const string Registration = "Registration";
            public const string ConferenceList = "Conference list";
            public const string AuthAccess = "ID screen";
            public const string LocationMap = "Hall maps";
        }
    }
}
