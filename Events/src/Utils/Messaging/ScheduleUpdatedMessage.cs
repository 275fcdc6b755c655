/*
 * Payload-free messenger signal that the schedule was updated; only the sender is carried.
 */
using MvvmCross.Plugins.Messenger;

namespace Events.Utils.Messaging
{
    public class ScheduleUpdatedMessage : MvxMessage
    {
        public ScheduleUpdatedMessage(object sender) : base(sender)
        {
        }
    }
}
