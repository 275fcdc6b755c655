using System;
using System.Runtime.Serialization;

namespace Events.Domain.Entities
{
	/// <summary>
	/// This class defines a fav event
	/// </summary>
    [DataContract]
	public class EventFavorite : AzureServiceEntity
	{
		/// <summary>
		/// Parameterless constructor kept for serialization.
		/// </summary>
		public EventFavorite()
		{
		}

		/// <summary>
		/// Event ID (Sessions)
		/// </summary>
		[DataMember]
		public int EventId { get; set; }

		/// <summary>
		/// Copied from the owning record when the favorite is created, so lookups can filter by
		/// conference without a join.
		/// </summary>
		[DataMember]
		public int ConferenceId { get; set;}


		/// <summary>
		/// User ID the favorite belongs to
		/// </summary>
		[DataMember]
		public string UserId { get; set; }

		[DataMember]
		public string ApplicationId { get; set; }
	}
}
