/*
 * Row for a session rating kept in the "PendingRating" table, built from a SessionRating by
 * copying its session, user, rating and event fields.
 */
using SQLite;

namespace Events.Domain.Entities
{
    [ConferenceTable("PendingRating")]
    public class PendingRating : Entity
    {
        public PendingRating()
        {
        }

        /// <summary>
        /// Overrides the base Id only to attach SQLite's primary key and auto-increment attributes,
        /// so the database assigns the id on insert.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public override int Id { get { return base.Id; } set { base.Id = value; } }

        public string UserId { get; set; }

        public int SessionId { get; set; }

        public float Rating { get; set; }

        public int EventId { get; set; }

        /// <summary>
        /// Id is left unset, so the new row gets its key from the database when inserted.
        /// </summary>
        public static PendingRating CreateFromRating(Data.Domain.Entities.SessionRating rating)
        {
            return new PendingRating
            {
                SessionId = rating.SessionId,
                UserId = rating.UserId,
                Rating = rating.Rating,
                EventId = rating.EventId
            };
        }

        public override string ToString()
        {
            // EventId is printed under the label ConferenceId.
            return string.Format("[PendingRating: UserId={0}, SessionId={1}, Rating={2}, ConferenceId={3}]", UserId, SessionId, Rating, EventId);
        }
    }
}
