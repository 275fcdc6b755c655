/*
 * Kinds of entries in a conference menu, with MenuItem as the zero default.
 */
namespace Events.Android.Navigation
{
	internal enum ConferenceMenuItemType
	{
		MenuItem = 0,
		Header,
		Footer
	}
}
