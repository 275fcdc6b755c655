/*
 * Fragment that shows the gallery items as swipeable pages with a zoom-out transition and a dot
 * indicator. It starts the view model's tracking when it resumes and stops it when it pauses. Its
 * nested adapter builds one page fragment per item, disposes destroyed page wrappers after each
 * update and forces a garbage collection on every eleventh page destruction.
 */
using Android.Views;
using Android.Widget;
using Android.OS;

using Android.Support.V4.App;
using Android.Support.V4.View;

using Events.ViewModels;

using DK.Ostebaronen.Droid.ViewPagerIndicator;
using MvvmCross.Droid.Shared.Attributes;
using System.Collections.Generic;
using Events.Android.Controls.Anumations;
using System.Linq;

namespace Events.Android.Views
{
  [MvxFragment(typeof(MainMenuViewModel), Resource.Id.pullToRefreshList, false)]
  [global::Android.Runtime.Register("events.android.views.GalleryView")]
  internal class GalleryView : BaseFragmentView<GalleryViewModel>
  {
    protected override View CreateView(MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
    {
      var view = bindingContext.BindingInflate(Resource.Layout.fragment_gallery, null, false);

      var pagerView = view.FindViewById<ViewPager>(Resource.Id.galleryPager);
      pagerView.Adapter = new PagerAdapter(this.ChildFragmentManager, ViewModel.Items);

      pagerView.SetPageTransformer(true, new ZoomOutPageTransformer());

      var indicator = view.FindViewById<CirclePageIndicator>(Resource.Id.galleryPagerIndicator);
      indicator.SetViewPager(pagerView);
      indicator.Snap = true;
      // The dot indicator is shown only when the view model reports more than one page.
      indicator.Visibility = ViewModel.MoreThanOnePage ? ViewStates.Visible : ViewStates.Gone;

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

      ViewModel.FinishTracking();
    }

    class PagerAdapter : global::Android.Support.V4.App.FragmentStatePagerAdapter
    {
      private readonly IList<GalleryItem> _items;
      private int _destroyedCount = 0;
      private readonly List<Java.Lang.Object> _pendingDispose = new List<Java.Lang.Object>();

      public PagerAdapter(FragmentManager fm, IList<GalleryItem> items) : base(fm)
      {
        _items = items;
      }

      /// <summary>
      /// Left empty, so state saved by the base adapter is ignored and pages are rebuilt through
      /// GetItem after recreation.
      /// </summary>
      public override void RestoreState(global::Android.OS.IParcelable state, global::Java.Lang.ClassLoader loader)
      {
        // Don't restore
      }

      public override global::Android.Support.V4.App.Fragment GetItem(int position)
      {
        return GalleryItemView.NewInstance(_items[position]);
      }

      public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
      {
        base.DestroyItem(container, position, @object);
        // Frees the managed wrapper of the destroyed page fragment once the base adapter has
        // committed its removal.
        _pendingDispose.Add(@object);
        // The counter resets after each collection, so a forced GC runs on every eleventh
        // destroyed page.
        ++_destroyedCount;
        if (_destroyedCount > 10)
        {
          System.GC.Collect();
          _destroyedCount = 0;
        }
      }

      /// <summary>
      /// Disposal waits until the base adapter has finished the update, so the pending fragment
      /// removal is done before its wrappers are freed.
      /// </summary>
      public override void FinishUpdate(ViewGroup container)
      {
        base.FinishUpdate(container);
        foreach (var item in _pendingDispose)
          item.Dispose();
        _pendingDispose.Clear();
      }

      public override int Count
      {
        get
        {
          return _items.Count();
        }
      }
    }
  }
}
