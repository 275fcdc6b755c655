using System.Diagnostics;

using Newtonsoft.Json;
using SQLite;

namespace Events.Domain.Entities
{
    /// <summary>
    /// Relation between <see cref="Session"/> and <see cref="LocationEntity"/> in c ase of many-to-many relation
    /// </summary>
    [ConferenceTable("session_location")]
    [DebuggerDisplay("{Id}: {SessionId}->{LocationId}")]
    public class SessionToLocationRelation : Entity
    {
        /// <summary>
        /// Primary key of relation
        /// </summary>
        [PrimaryKey]
        [AutoIncrement]
        public override int Id { get; set; }

        /// <summary>
        /// <see cref="Session"/> id
        /// </summary>
        public int SessionId { get; set; }

        /// <summary>
        /// <see cref="LocationEntity"/> id
        /// </summary>
        public int LocationId { get; set; }

        /// <summary>
        /// Used for logging; shows the key and both linked ids.
        /// </summary>
        public override string ToString()
        {
            return string.Format("id={0}, sessionId={1}, locationId={2}", this.Id, this.SessionId, this.LocationId);
        }
    }
}
