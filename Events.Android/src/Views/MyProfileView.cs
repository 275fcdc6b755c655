/*
 * Fragment for MyProfileViewModel, placed in mainMenuContainer under either host view model. It
 * underlines the profile-update text and keeps the view model tracking only between OnResume and
 * OnPause.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Events.Android.ViewModels;
using Events.ViewModels;
using Events.ViewModels.Interfaces;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;

namespace Events.Android.Views
{
    [MvxFragment(typeof(FragmentHostActivityViewModel), Resource.Id.mainMenuContainer)]
    [MvxFragment(typeof(MainMenuViewModel), Resource.Id.mainMenuContainer)]
    [Register("events.android.views.MyProfileView")]
    internal class MyProfileView : BaseFragmentView<MyProfileViewModel>
    {
        protected override View CreateView(IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
        {
            var view = bindingContext.BindingInflate(Resource.Layout.MyProfileView, null);
            var myProfileUpdateTextView = view.FindViewById<TextView>(Resource.Id.myProfileUpdateTextView);
            // OR-ing adds the underline while keeping the text view's existing paint flags.
            myProfileUpdateTextView.PaintFlags |= global::Android.Graphics.PaintFlags.UnderlineText;
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel.StartTracking();
        }

        public override void OnPause()
        {
            base.OnPause();
            // Paired with StartTracking in OnResume, so tracking stops whenever the fragment
            // leaves the foreground.
            ViewModel.FinishTracking();
        }
    }
}
