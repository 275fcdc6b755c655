/*
 * Fragment view for the personal info view model, shown in the main content area under two host
 * view models. It inflates its layout through the binding context and makes the hyperlink text
 * view respond to link taps. It also ties the view model's tracking to the fragment's resume and
 * pause.
 */
using Android.Views;
using Android.OS;
using Android.Widget;
using Android.Graphics;
using Android.Runtime;
using Android.Text.Method;

using Google.ZXing.Client.Android;

using Com.Lilarcor.Cheeseknife;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Shared.Attributes;

using Events.Android.Utils;
using Events.Android.ViewModels;
using Events.Android.Controls;
using Android.Content;
using Android.App;
using Events.ViewModels;
using Events.Android.Misc.Networking;

namespace Events.Android.Views
{
	[MvxFragment(typeof(FragmentHostActivityViewModel), Resource.Id.main_content)]
	[MvxFragment(typeof(MainMenuViewModel), Resource.Id.main_content)]
	[Register("events.android.views.PersonalInfoView")]
	internal class PersonalInfoView : BaseFragmentView<PersonalInfoViewModel>
	{
		protected override View CreateView (
			IMvxAndroidBindingContext bindingContext, 
			ViewGroup root, 
			Bundle savedState)
		{
			// Inflated without a parent, so the fragment itself attaches the returned view.
			var view = bindingContext.BindingInflate (
				Resource.Layout.view_personal_info, 
				null,
				false);
			var textView = view.FindViewById<TextView> (Resource.Id.hyperlink_text);

			// LinkMovementMethod makes links in the text clickable.
			textView.MovementMethod = LinkMovementMethod.Instance;

			return view;
		}

		public override void OnResume()
		{
			base.OnResume ();
			// Tracking starts after the base resume and stops after the base pause, so it spans
			// each resume-to-pause period.
			ViewModel.StartTracking ();
		}

		public override void OnPause()
		{
			base.OnPause ();
			ViewModel.FinishTracking ();
		}
	}
}
