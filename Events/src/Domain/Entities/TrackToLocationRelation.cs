using Newtonsoft.Json;
using SQLite;

namespace Events.Domain.Entities
{
    /// <summary>
    /// Relation between <see cref="Track"/> and <see cref="LocationEntity"/> in c ase of many-to-many relation
    /// </summary>
    [ConferenceTable("track_location")]
    public class TrackToLocationRelation : Entity
    {
        /// <summary>
        /// Primary key of relation
        /// </summary>
        [PrimaryKey]
        [AutoIncrement]
        [JsonProperty("id")]
        public override int Id { get; set; }

        /// <summary>
        /// <see cref="Track"/> id
        /// </summary>
        public int TrackId { get; set; }

        /// <summary>
        /// <see cref="LocationEntity"/> id
        /// </summary>
        public int LocationId { get; set; }

        /// <summary>
        /// Used for logging; shows the key and both linked ids.
        /// </summary>
        public override string ToString()
        {
            return string.Format("id={0}, TrackId={1}, locationId={2}", this.Id, this.TrackId, this.LocationId);
        }
    }
}
