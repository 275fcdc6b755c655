/*
 * Messenger message carrying a meeting entity and an attendee id, both set once by the constructor
 * and read-only afterwards.
 */
using Events.Domain.Entities;
using MvvmCross.Plugins.Messenger;

namespace Events
{
    public class MeetingChangedMessage : MvxMessage
    {
        public MeetingChangedMessage(object sender, int attendeeId, MeetingEntity meeting) : base(sender)
        {
            Meeting = meeting;
            AttendeeId = attendeeId;
        }

        public MeetingEntity Meeting { get; }
        public int AttendeeId { get; }
    }
}
