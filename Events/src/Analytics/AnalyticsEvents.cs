
/*
 * Builds analytics events as category, action and label strings and hands them to a tracker on
 * request. Each nested static class fixes one category string and offers factory methods that pair
 * it with a fixed action text and a label. The label is either the caller's name argument or a
 * fixed value. The returned IEvent sends nothing until TrackOn is called with an ITracker, which
 * gets the three strings unchanged. Because the concrete event type is private, callers can only
 * obtain events through these factories.
 */
namespace Events.Analytics
{
    public static class AnalyticsEvents
    {
        /// <summary>
        /// The strings are fixed at construction and never changed, so one instance can be tracked
        /// repeatedly, or on several trackers, with identical data. Nothing is validated, so null
        /// or empty values pass straight through.
        /// </summary>
        private sealed class Event : IEvent
        {
            private readonly string _category;
            private readonly string _action;
            private readonly string _label;

            public Event(string category, string action, string label)
            {
                _category = category;
                _action = action;
                _label = label;
            }

            public void TrackOn(ITracker tracker)
            {
                // The arguments go in category, action, label order. Events built without a label,
                // such as TryAgainButtonTapped, reach the tracker with a null label.
                tracker.TrackEvent(_category, _action, _label);
            }
        }

        public static class Chat
        {
            private const string Cat = "Chat";

            /// <summary>
            /// The name argument becomes the label verbatim and is not checked for null or empty.
            /// </summary>
            public static IEvent ConversationTapped(string name)
            {
                return new Event(Cat, "Conversation tapped", name);
            }

            public static IEvent SendButtonTapped(string name)
            {
                return new Event(Cat, "Send button tapped", name);
            }
        
            public static IEvent ReplyButtonTapped(string name)
            {
                return new Event(Cat, "Reply button tapped", name);
            }
        
            public static IEvent RejectButonTapped(string name)
            {
                return new Event(Cat, "Reject buton tapped", name);
            }

            public static IEvent BlockButtonTapped(string name)
            {
                return new Event(Cat, "Block button tapped", name);
            }
        
            public static IEvent AvatarIconTapped(string name)
            {
                return new Event(Cat, "Avatar icon tapped", name);
            }
        
            public static IEvent AttendeeScreenOpened(string name)
            {
                return new Event(Cat, "Attendee screen opened", name);
            }
        
            /// <summary>
            /// This method and the next share one action text and differ only in their fixed
            /// labels, "ChatNow" and "ChatList".
            /// </summary>
            public static IEvent WelcomeScreenViewedFromChatNow()
            {
                return new Event(Cat, "Welcome screen viewed", "ChatNow");
            }
        
            public static IEvent WelcomeScreenViewedFromChatList()
            {
                return new Event(Cat, "Welcome screen viewed", "ChatList");
            }

            public static IEvent BlockConfirmed(string name)
            {
                return new Event(Cat, "Block confirmed", name);
            }
        
            public static IEvent BlockCanceled(string name)
            {
                return new Event(Cat, "Block canceled", name);
            }
        }
        
        public static class Speakers
        {
            /// <summary>
            /// Speakers and Attendees emit the same action text, so only this category string tells
            /// their chat-button events apart.
            /// </summary>
            private const string Cat = "Speakers";
        
            public static IEvent ChatButtonTapped(string name)
            {
                return new Event(Cat, "Chat button tapped", name);
            }
        }

        public static class Attendees
        {
            private const string Cat = "Attendees";

            public static IEvent ChatButtonTapped(string name)
            {
                return new Event(Cat, "Chat button tapped", name);
            }
        }

        public static class MultiEvent
        {
            /// <summary>
            /// Reports are grouped by this constant, not by the class name.
            /// </summary>
            private const string Cat = "Multievent";

            public static IEvent ConferenceOpened(string name)
            {
                return new Event(Cat, "Conference opened", name);
            }

            public static IEvent OtherEventsButtonPressed(string name)
            {
                return new Event(Cat, "Other events button pressed", name);
            }

            public static IEvent TryAgainButtonTapped()
            {
                // No label is sent for this action.
                return new Event(Cat, "Try Again button tapped", null);
            }
        }

        public static class PinAccess
        {
            /// <summary>
            /// The category sent is this constant rather than the class name. ConferenceOpened and
            /// OtherEventsButtonPressed reuse MultiEvent's action texts, so only the category
            /// separates the two flows.
            /// </summary>
            private const string Cat = "ID Access";

            public static IEvent EnterIDButtonPressed()
            {
                return new Event(Cat, "Enter ID button pressed", null);
            }

            public static IEvent ScanButtonPressed()
            {
                return new Event(Cat, "Scan button pressed", null);
            }

            public static IEvent ConferenceOpened(string name)
            {
                return new Event(Cat, "Conference opened", name);
            }

            public static IEvent OtherEventsButtonPressed(string name)
            {
                return new Event(Cat, "Other events button pressed", name);
            }

            public static IEvent OpenLastConferenceButtonPressed(string name)
            {
                return new Event(Cat, "Open last conference button pressed", name);
            }
        }
    }
}
