using System;
using System.Runtime.Serialization;

namespace Events.Domain.Entities
{
	/// <summary>
	/// This class defines a like of a question
	/// </summary>
	
    [DataContract]
	public class QuestionLike : AzureServiceEntity
	{
		/// <summary>
		/// Parameterless constructor kept for serialization.
		/// </summary>
		public QuestionLike ()
		{
		}

		/// <summary>
		/// Holds the Id of the liked Questions record.
		/// </summary>
		[DataMember]
		public string QuestionId { get; set; }

		/// <summary>
		/// Set from the question's SessionId by Questions.CreateNewLike, not from its EventId.
		/// </summary>
		[DataMember]
		public int EventId { get; set; }

		[DataMember]
		public int ConferenceId { get; set;}

		[DataMember]
		public string ApplicationId { get; set; }

		/// <summary>
		/// User ID the like belongs to
		/// </summary>
		[DataMember]
		public string UserId { get; set; }
	}
}
