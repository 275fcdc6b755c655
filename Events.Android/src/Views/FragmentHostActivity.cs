/*
 * Portrait-only activity that hosts the app's fragments; it runs the base caching activity's
 * OnCreate first and then inflates the FragmentHost layout.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Events.Android.ViewModels;

namespace Events.Android.Views
{
    /// <summary>
    /// Host activity for all application <see cref="Fragment"/>s.
    /// </summary>
    [Activity(Label = "@string/apptitle", ScreenOrientation = ScreenOrientation.Portrait)]
    internal class FragmentHostActivity : BaseCachingFragmentCompatActivity<FragmentHostActivityViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.FragmentHost);
        }
    }
}
