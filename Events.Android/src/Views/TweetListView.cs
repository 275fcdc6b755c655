/*
 * Fragment that shows the tweet list and lets a segmented header choose which segment the view
 * model shows. It starts the view model's tracking on resume and stops it on pause. On resume it
 * also reloads the view model once when a stored preference flag asks for it.
 */
using Android.Views;
using Android.OS;
using Android.App;
using Android.Widget;

using Events.ViewModels;
using Events.Components.Twitter.ViewModel;
using Events.Android.Controls;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using Events.PlatformBridge;
using System.Linq;

namespace Events.Android.Views
{
  [MvxFragment(typeof(MainMenuViewModel), Resource.Id.pullToRefreshList, false)]
  [global::Android.Runtime.Register("events.android.views.TweetListView")]
  internal sealed class TweetListView : BaseFragmentView<TweetListViewModel>
  {
    protected override global::Android.Views.View CreateView(MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext bindingContext, global::Android.Views.ViewGroup root, Bundle savedState)
    {
      var view = bindingContext.BindingInflate(Resource.Layout.fragment_tweets, null);
                                  
      return view;
    }

    public override void OnResume()
    {
      base.OnResume();

      ViewModel.StartTracking();
      // The flag is cleared before reloading, so one request causes one reload; the view model is
      // reloaded from its own saved state bundle.
      if ((bool)Mvx.Resolve<IPreferences>().GetPreference("TweetListNeedUpdate", false))
      {
                Mvx.Resolve<IPreferences>().PutPreference("TweetListNeedUpdate", false);
        ViewModel.ReloadState(ViewModel.SaveStateBundle());
      }

            var header = this.View.FindViewById<NavigationHeader>(Resource.Id.navigation_header);
            // Subscribed on resume and removed on pause, so only one handler is attached while the
            // fragment is visible.
            header.SegmentedSelectionChanged += OnSegmentChanged;
        }

        private void OnSegmentChanged (object sender, SelectedItemChangedEventArgs e)
        {
            // Maps the header's selected position to the matching segment item, then jumps the
            // list back to its first row so the new segment starts at the top.
            var items = (sender as IItemsContainer).ItemsSource.Cast<SegmentItemViewModel> ().ToArray();
            ViewModel.SelectedItem = items [e.Position];   
            var listView = this.View != null ? this.View.FindViewById<BindingPullToRefreshListView> (Resource.Id.pullToRefreshList) : null;
            if (listView != null)
            {
              listView.SetSelectionFromTop(0, 0);
            }     
        }

    public override void OnPause()
    {
      base.OnPause();
      ViewModel.FinishTracking();

            var header = this.View.FindViewById<NavigationHeader>(Resource.Id.navigation_header);
            header.SegmentedSelectionChanged -= OnSegmentChanged;
        }
  }
}
