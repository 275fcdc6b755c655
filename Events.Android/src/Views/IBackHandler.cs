/*
 * Lets a view react to the back button; the returned bool reports whether the press was handled.
 */
namespace Events.Android.Views
{
	internal interface IBackHandler
	{
		bool OnBackPressed();
	}
}
