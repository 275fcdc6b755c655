/*
 * SQLite row linking an event id to a group id, keyed by an auto-incremented Id that overrides the
 * base entity's.
 */
using SQLite;

namespace Events.Data.Domain.Entities
{
	[ConferenceTable("EventAcl")]
	public class EventAcl : Events.Domain.Entities.Entity
	{
		public EventAcl()
		{
		}

		[PrimaryKey, AutoIncrement]
		[Column("Id")]
		public override int Id { get; set; }

		[Column("EventId")]
		public int EventId { get; set; }
		
		[Column("GroupId")]
		public int GroupId { get; set; }
	}
}
