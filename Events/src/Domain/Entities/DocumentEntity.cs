/*
 * Describes a downloadable document stored in the conference's documents table, with JSON names
 * mapping title, url, filename and expectedSize onto its properties.
 */
using Events.Domain.Entities;
using Newtonsoft.Json;

namespace Events.Domain.Entities
{
	[ConferenceTable("documents")]
	public class DocumentEntity : Entity
	{
		[JsonProperty("title")]
		public string Name { get; set; }

		[JsonProperty("url")]
		public string UrlPath { get; set; }

		[JsonProperty("filename")]
		public virtual string FileName { get; set; }

		[JsonProperty("expectedSize")]
		public long ExpectedSize { get; set; }
	}
}
