/*
 * Messenger message announcing that a conference was opened, carrying its id; the push manager
 * turns it into an event tag.
 */
using MvvmCross.Plugins.Messenger;

namespace Events.Utils.Messaging
{
    public class ConferenceOpenedMessage : MvxMessage
    {
        public ConferenceOpenedMessage(object sender, int conferenceId) : base(sender)
        {
            ConferenceId = conferenceId;
        }

        public int ConferenceId { get; }
    }
}
