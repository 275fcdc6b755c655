/*
 * Read-only description of a profile image: its id, URL, event id and a published flag.
 */
namespace Events.Android.Misc.Networking
{
	internal interface IProfileImage
	{
		int Id { get; }
		string Url { get; }
		int EventId { get; }
		bool IsPublished { get; }
	}
}
