/*
 * Each row holds one chat message in the local SQLite history. Sender, recipient and session are
 * indexed so that a lookup by any one of them can use an index.
 */
using System;
using SQLite;

namespace Events.Domain.Entities
{
    [ClientTable("ChatMessage")]
    public class ChatMessage
    {
        public ChatMessage()
        {
        }

        [AutoIncrement, PrimaryKey]
        public int Id { get; set; }
        
        [Indexed]
        public string From { get; set; }

        [Indexed]
        public string To { get; set; }

        [Indexed]
        public string SessionId { get; set; }

        public string Text { get; set; }

        public DateTime Timestamp { get; set; }
    }
}
