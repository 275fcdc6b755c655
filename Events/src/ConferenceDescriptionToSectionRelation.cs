/*
 * Row of the conference_description_to_section SQLite table linking a conference description id to
 * a section id, under its own auto-incremented key.
 */
using SQLite;

namespace Events
{
	[GlobalTable("conference_description_to_section")]
	public class ConferenceDescriptionToSectionRelation : Domain.Entities.IEntity
	{
		public ConferenceDescriptionToSectionRelation()
		{
		}

		[AutoIncrement]
		[PrimaryKey]
		public int Id { get; set; }

		public int DescriptionId { get; set; }

		public int SectionId { get; set; }
	}
}
