/*
 * Attendees contact-list fragment shown inside the main menu without an action bar; when paused,
 * it cancels any running search before the base pause hides the keyboard.
 */
using Android.Runtime;
using Events.ViewModels;
using MvvmCross.Droid.Shared.Attributes;

namespace Events.Android.Views
{
	[MvxFragment(typeof(MainMenuViewModel), 2131427691, true)]
	[Register("events.android.views.AttendeesListView")]
	internal sealed class AttendeesListView : BaseContactListView<AttendeesListViewModel>
	{
		public AttendeesListView() { }

		protected override bool HasActionBar
		{
			get { return false; }
		}

		public override void OnPause()
		{
			ViewModel?.CancelSearch();
			base.OnPause();
		}
	}
}
