using System;
using System.Runtime.Serialization;
using Microsoft.WindowsAzure.MobileServices;

namespace Events.Domain.Entities
{
	/// <summary>
	/// This class defines a question
	/// </summary>
	[DataContract]
	public class Questions : AzureServiceEntity
	{
		/// <summary>
		/// Parameterless constructor kept for serialization.
		/// </summary>
		public Questions()
		{
		}

		/// <summary>
		/// Session ID
		/// </summary>
		[DataMember]
		public int SessionId { get; set; }

		/// <summary>
		/// Copied into QuestionLike.ConferenceId by CreateNewLike.
		/// </summary>
		[DataMember]
		public int EventId { get; set; }

		[DataMember]
		public string ApplicationId { get; set; }

		/// <summary>
		/// User who asked the question
		/// </summary>
		[DataMember]
		public string UserName { get; set; }

		/// <summary>
		/// Likes counter
		/// </summary>
		[DataMember]
		public int LikeCount { get; set; }

		/// <summary>
		/// The question itself
		/// </summary>
		[DataMember]
		public string Question { get; set; }

		/// <summary>
		/// Admins Approves
		/// </summary>
		[DataMember]
		public bool? Accepted { get; set; }

		/// <summary>
		/// Date question was posted
		/// </summary>
		[DataMember]
        public DateTime Timestamp { get; set; }

		/// <summary>
		/// Date the question was created
		/// </summary>
		[DataMember]
		[CreatedAt]
        public DateTime CreatedAt { get; set; }

		/// <summary>
		/// User ID the Question belongs to
		/// </summary>
		[DataMember]
		public string UserId { get; set; }



		public override string ToString()
		{
			// The ConferenceId shown in this text is the EventId value, because this type has no
			// ConferenceId of its own.
			return string.Format("[EventQuestion: Id={0}, EventId={1}, Question={2}, ConferenceId={3}]", Id, EventId, Question, EventId );
		}

		/// <summary>
		/// Ids move across when a like is made: SessionId 12 becomes the like's EventId, and
		/// EventId 3 becomes its ConferenceId.
		/// </summary>
		public QuestionLike CreateNewLike(string applicationId, string userId)
		{
			return new QuestionLike { QuestionId = Id, 
				ConferenceId = EventId, 
				EventId = SessionId, 
				UserId = userId, 
				ApplicationId = applicationId};
		}
	}
}
