/*
 * A full-screen, portrait, single-task login start activity that draws behind the system bars on
 * API level 21 and above. It reacts to the "ToMainScreen" intent action in two ways: a fresh
 * launch with that action closes at once, and a delivery to a running instance executes the view
 * model's SkipCommand.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Com.Lilarcor.Cheeseknife;
using Events.Android.Presentation;
using Events.ViewModels;
using MvvmCross.Binding.BindingContext;

namespace Events.Android.Views
{
    [Activity(
        Theme = "@style/Theme.Bravodor.FullScreen",
        ScreenOrientation = ScreenOrientation.Portrait,
        LaunchMode = LaunchMode.SingleTask)]
    internal sealed class NetworkingLoginStartView : BaseAppCompatActivity<NetworkingNativeLoginStartViewModel>, IClearTopActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            // The window flags are set before base.OnCreate. LayoutStable together with
            // LayoutFullscreen lets the content extend under the status bar.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                this.Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                this.Window.AddFlags(WindowManagerFlags.LayoutInScreen);
                this.Window.DecorView.SystemUiVisibility = (StatusBarVisibility)(SystemUiFlags.LayoutStable
                                                                         | SystemUiFlags.LayoutFullscreen);
            }

            base.OnCreate(bundle);
            // A null bundle means a fresh launch, not a recreation; with this action the activity
            // finishes without inflating any content.
            if (bundle == null && this.Intent.Action == "com.quasalia.events.AndroidViewPresenter.ToMainScreen")
            {
                this.Finish();
                return;
            }

            this.SetContentView(Resource.Layout.view_subview_login);
        }

        protected override void OnNewIntent(Intent intent)
        {
            // Because of LaunchMode.SingleTask, later intents reach the existing instance here
            // instead of creating a new activity.
            base.OnNewIntent(intent);
            if (intent.Action == "com.quasalia.events.AndroidViewPresenter.ToMainScreen")
            {
                this.ViewModel.SkipCommand.Execute(null);
                return;
            }
        }
    }
}
