/*
 * Messenger message with no payload that only signals that an update was applied.
 */
using MvvmCross.Plugins.Messenger;

namespace Events.Utils.Messaging
{
    public class UpdateAppliedMessage : MvxMessage
    {
        public UpdateAppliedMessage(object sender) : base(sender)
        {
        }
    }
}
