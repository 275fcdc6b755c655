/*
 * Sign-up form that limits the text field to 30 characters on one line. It enables the social
 * buttons only when the Facebook app package is installed. The send button is tinted with the
 * conference color while CanSignUp is true and light gray otherwise. OnStart sets the tint and
 * subscribes to PropertyChanged so later CanSignUp changes retint it, and OnDestroy unsubscribes.
 */
using System.ComponentModel;
using Events.Android.Utils;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Events.ViewModels;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;

namespace Events.Android.Views
{
	[MvxFragmentAttribute (typeof(MainMenuViewModel), Resource.Id.content_frame, true)]
	[Register ("events.android.views.SignUpView")]
	internal sealed class SignUpView : BaseFragmentView<AuthViewModel>
	{
		public SignUpView ()
		{
		}

		protected override View CreateView (IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
		{
			var view = bindingContext.BindingInflate (Resource.Layout.SignUpView, null, false);

			// Drops newline characters and caps the input at 30 characters.
			view.FindViewById<EditText> (Resource.Id.editText).SetFilters (new IInputFilter[] {
				InputFilterCharactersFilter.CreateIgnoreNewline(),
				new InputFilterLengthFilter(30),
			});

			// Starts gray until OnStart applies the view model's state.
			view.FindViewById<Button> (Resource.Id.buttonSendForm).SetTextColor (Color.LightGray);
			return view;
		}

		public override void OnResume()
		{
			base.OnResume();

			View.FindViewById(Resource.Id.socialButtonsControl).Enabled = IsFacebookAppInstalled;
		}

		bool IsFacebookAppInstalled {
			get
			{ 
				// GetPackageInfo throws NameNotFoundException when the package is absent, which is
				// mapped to false.
				try
				{
					var info = Activity.PackageManager.GetPackageInfo("com.facebook.katana", 0);
					return info != null;
				}
				catch (PackageManager.NameNotFoundException)
				{
					return false;
				}
			}
		}

		public override void OnStart ()
		{
			base.OnStart ();

			if (View != null)
			{
				ViewModel.PropertyChanged += OnViewModelPropertyChanged;
				View.FindViewById<Button> (Resource.Id.buttonSendForm).SetTextColor (ViewModel.CanSignUp ? Color.ParseColor (ViewModel.CurrentConferenceColor) : Color.LightGray);
			}
		}

		void OnViewModelPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals ("CanSignUp") && View != null) {
				View.FindViewById<Button> (Resource.Id.buttonSendForm).SetTextColor (ViewModel.CanSignUp ? Color.ParseColor (ViewModel.CurrentConferenceColor) : Color.LightGray);
			}
		}

		public override void OnStop ()
		{
			if (View != null)
			{
				// Hides the soft keyboard before the fragment stops.
				View.FindViewById<EditText>(Resource.Id.editText).HideKeyboard();
			}

			base.OnStop ();
		}

		public override void OnDestroy ()
		{
			ViewModel.PropertyChanged -= OnViewModelPropertyChanged;
			base.OnDestroy ();
		}
	}
}
