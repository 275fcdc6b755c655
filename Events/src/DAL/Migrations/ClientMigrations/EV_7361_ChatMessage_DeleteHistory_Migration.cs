/*
 * Client migration 5 clears the chat history by dropping the ChatMessage table and recreating it
 * with the nested class's schema, in which From, To and SessionId are indexed.
 */
using System;
using Events.PlatformBridge;
using SQLite;

namespace Events.DAL.Migrations.ClientMigrations
{
    [ClientMigration(5)]
    public class EV_7361_ChatMessage_DeleteHistory_Migration : IMigration
    {
        [ClientTable("ChatMessage")]
        public class ChatMessage
        {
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

        public void Execute(SQLiteConnection connection)
        {
            // Drop followed by create leaves an empty table, whatever rows or layout it had
            // before.
            connection.DropTable<ChatMessage>();
            connection.CreateTable<ChatMessage>();
        }
    }
}
