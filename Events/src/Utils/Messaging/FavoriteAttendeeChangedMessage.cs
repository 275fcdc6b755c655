/*
 * Messenger message carrying the conference and attendee ids of an attendee whose favorite state
 * changed, plus its sender.
 */
using MvvmCross.Plugins.Messenger;

namespace Events.Utils.Messaging
{
    public class FavoriteAttendeeChangedMessage : MvxMessage
    {
        public FavoriteAttendeeChangedMessage(object sender, int conferenceId, int attendeeId) : base(sender)
        {
            ConferenceId = conferenceId;
            AttendeeId = attendeeId;
        }

        public int ConferenceId { get; }

        public int AttendeeId { get; }
    }
}
