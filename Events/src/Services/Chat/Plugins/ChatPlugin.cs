/*
 * Base for chat plugins with a sent hook and a received hook that do nothing by default, so
 * subclasses override only the ones they use.
 */
using Events.Services.Chat.Client;

namespace Events.Services.Chat.Plugins
{
    public abstract class ChatPlugin
    {
        protected ChatPlugin()
        {
        }

        public virtual void OnMessageSent(IChatClient client, IMessage message)
        {
        }

        public virtual void OnMessageReceived(IChatClient client, IMessage message)
        {
        }
    }
}
