/*
 * Base entity whose Id is both the JSON "id" and the SQLite primary key.
 */
using Events.Utils;
using Newtonsoft.Json;
using SQLite;

namespace Events.Domain.Entities
{
    public class Entity : IEntity
    {
        public Entity()
        {
        }

        [JsonProperty("id"), PrimaryKey]
        public virtual int Id { get; set; }
    }
}
