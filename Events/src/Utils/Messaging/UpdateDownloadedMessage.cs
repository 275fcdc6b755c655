/*
 * Messenger message with no payload beyond its sender, signalling a downloaded update.
 */
using MvvmCross.Plugins.Messenger;

namespace Events.Utils.Messaging
{
    public class UpdateDownloadedMessage : MvxMessage
    {
        public UpdateDownloadedMessage(object sender) : base(sender)
        {
        }
    }
}
