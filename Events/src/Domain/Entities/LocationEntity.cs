/*
 * Venue location stored in the Locations table, with a map id, a position and a name. It adds an
 * Equals overload and a readable ToString.
 */
using Events.Domain.Entities;
using Events.Utils;
using SQLite;

namespace Events.Domain.Entities
{
    using System;


    using Newtonsoft.Json;

    [ConferenceTable("Locations")]
    public class LocationEntity : Entity
    {
        public LocationEntity()
        {
        }

        public int MapId { get; set; }
        public int Position { get; set; }
        public string Name { get; set; }


        /// <summary>
        /// Overload, not an override of Equals(object), so collections and object comparisons do
        /// not call it.
        /// </summary>
        public bool Equals(LocationEntity s)
        {
            return base.Equals(s) && s.Name.IsEqual(this.Name) && s.Position == Position;
        }

        public override string ToString()
        {
            return string.Format("[LocationEntity: Id={0}, Name={1}, Position={2}]", Id, Name, Position);
        }
    }
}
