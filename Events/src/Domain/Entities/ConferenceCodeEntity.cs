/*
 * Row of the conference_code SQLite table pairing a conference id with a pin code, under an
 * auto-incremented key.
 */
using SQLite;

namespace Events.Domain.Entities
{
	[GlobalTable("conference_code")]
	public class ConferenceCodeEntity : IEntity
	{
		public ConferenceCodeEntity()
		{
		}

		[AutoIncrement]
		[PrimaryKey]
		public int Id { get; set; }

		public int ConferenceId { get; set; }

		public string PinCode { get; set; }
	}
}
