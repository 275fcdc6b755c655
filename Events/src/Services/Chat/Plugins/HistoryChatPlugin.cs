/*
 * Stores every sent and received message as a ChatMessage row, through the chat history accessor
 * resolved from the MvvmCross container.
 */
using System;
using Events.DAL;
using Events.Domain.Entities;
using Events.Services.Chat.Client;
using MvvmCross.Platform;

namespace Events.Services.Chat.Plugins
{
    public class HistoryChatPlugin : ChatPlugin
    {
        public HistoryChatPlugin()
        {
        }

        public override void OnMessageSent(IChatClient client, IMessage message)
        {
            base.OnMessageSent(client, message);

            // Sent messages are filed under their sender and received ones under their recipient.
            // Both directions therefore land in one session id when that id is the same account.
            SaveMessage(message.From, message);
        }

        public override void OnMessageReceived(IChatClient client, IMessage message)
        {
            base.OnMessageReceived(client, message);

            SaveMessage(message.To, message);
        }

        /// <summary>
        /// Because this method is async void, the hook returns before the row is written and cannot
        /// observe a failure of AddMessage.
        /// </summary>
        private static async void SaveMessage(string sessionId, IMessage message)
        {
            var chatMessage = new ChatMessage
            {
                Timestamp = message.Timestamp,
                Text = message.Body,
                From = message.From,
                To = message.To,
                SessionId = sessionId
            };

            await Mvx.Resolve<IChatHistoryAccessor>().AddMessage(chatMessage).ConfigureAwait(false);
        }
    }
}
