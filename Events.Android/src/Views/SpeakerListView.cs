/*
 * Speaker list fragment that starts its view model's tracking on resume and finishes it on pause,
 * each after the base lifecycle call.
 */
using Android.Runtime;
using MvvmCross.Droid.Shared.Attributes;
using Events.ViewModels;

namespace Events.Android.Views
{
	[MvxFragmentAttribute (typeof(MainMenuViewModel), Resource.Id.content_frame, false)]
	[Register ("events.android.views.SpeakerListView")]
	internal sealed class SpeakerListView : BaseContactListView<SpeakerListViewModel>
	{	
		public SpeakerListView ()
		{
		}

		public override void OnResume ()
		{
			base.OnResume ();

			ViewModel.StartTracking ();
		}

		public override void OnPause ()
		{
			base.OnPause ();

			ViewModel.FinishTracking ();
		}
	}
}
