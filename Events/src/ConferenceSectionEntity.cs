/*
 * Row of the conference_section SQLite table: an auto-incremented id and a section name.
 */
using SQLite;

namespace Events
{
	[GlobalTable("conference_section")]
	public class ConferenceSectionEntity : Domain.Entities.IEntity
	{
		public ConferenceSectionEntity() {}

		[AutoIncrement]
		[PrimaryKey]
		public int Id { get; set; }

		public string Name { get; set; }
	}
}
