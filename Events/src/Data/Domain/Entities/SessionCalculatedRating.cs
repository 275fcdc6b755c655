/*
 * Plain holder pairing a session id with its computed rating value, under its own string Id.
 */
namespace Events.Data.Domain.Entities
{
    public sealed class SessionCalculatedRating
    {
        public string Id { get; set; }

        public float Rating { get; set; }

        public int SessionId { get; set; }

        public SessionCalculatedRating()
        {
        }
    }
}
