/*
 * Holds one user's rating of one session within an event, and formats it for log output.
 */
namespace Events.Data.Domain.Entities
{
	public sealed class SessionRating
	{
		public SessionRating()
		{
		}

		public string Id { get; set; }

		public int SessionId { get; set; }

		public float Rating { get; set; }

		public string UserId { get; set; }

		public int EventId { get; set; }

		public override string ToString()
		{
			// A null Id or UserId is printed as "<null>"; EventId is not part of the text.
			return string.Format("[SessionRating: Id={0}, SessionId={1}, Rating={2}, UserId={3}]", Id ?? "<null>", SessionId, Rating, UserId ?? "<null>");
		}
	}
}
