/*
 * Abstract fragment that shows the segments of a SegmentedViewModel as pager pages under a
 * NavigationHeader, and keeps the header, the pager and ViewModel.SelectedIndex in step. A header
 * tap sets SelectedIndex, the binding moves the pager through CurrentIndex, and the pager's
 * PageSelected event updates the header, the paging flag and the subclass hook. A swipe joins that
 * same path at PageSelected. Subclasses react through OnSegmentedChanged and
 * OnSegmentedViewModelCreated. Handlers attached in CreateView are detached in OnDestroyView, and
 * the current page is saved to and restored from the fragment's bundle.
 */
namespace Events.Android.Views
{
	using System.Linq;
	using System.Linq.Expressions;

	using global::Android.OS;
	using global::Android.Support.V4.View;
	using global::Android.Views;

	using Events.Android.Controls;
	using Events.Android.Controls.Adapters;
	using Events.ViewModels;

	using MvvmCross.Binding.BindingContext;
	using MvvmCross.Binding.Droid.BindingContext;

	internal abstract class SegmentedView<T> : BaseFragmentView<T> where T : SegmentedViewModel
	{
		private static int selectedPageTmp;

		#region Fields

		private NavigationHeader navigationHeader;

		private SegmentedPagerAdapter pagerAdapter;

		private SegmentedViewPager pager;

		#endregion Fields

		protected override View CreateView(IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
		{
			var view = bindingContext.BindingInflate(Resource.Layout.segmented_view, root, false);

			this.navigationHeader = view.FindViewById<NavigationHeader>(Resource.Id.navigation_header);
			this.navigationHeader.SegmentedSelectionChanged += this.OnSegmentedItemChanged;

			// A missing ViewModel gives an empty pager here instead of an exception.
			var segments = this.ViewModel?.SegmentItems.ToList() ?? new System.Collections.Generic.List<SegmentItemViewModel>();
			this.pagerAdapter = new SegmentedPagerAdapter(this.Activity, segments, this.ChildFragmentManager);
			this.pagerAdapter.SegmentedItemChanged += this.PagerAdapter_SegmentedItemChanged;
			this.pagerAdapter.SegmentedViewModelCreated += this.PagerAdapter_SegmentedViewModelCreated;
			this.pager = view.FindViewById<SegmentedViewPager>(Resource.Id.pager);
			this.pager.PageSelected += this.OnPageSelected;
			this.pager.Adapter = this.pagerAdapter;

			var b = this.CreateBindingSet<SegmentedView<T>, T>();
			// A change to SelectedIndex moves the pager, with smooth scrolling, through the
			// CurrentIndex setter.
			b.Bind().For(v => v.CurrentIndex).To(vm => vm.SelectedIndex);
			b.Apply();
			return view;
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();

			this.navigationHeader.SegmentedSelectionChanged -= this.OnSegmentedItemChanged;

			this.pagerAdapter.SegmentedItemChanged -= this.PagerAdapter_SegmentedItemChanged;
			this.pagerAdapter.SegmentedViewModelCreated -= this.PagerAdapter_SegmentedViewModelCreated;

			this.pager.PageSelected -= this.OnPageSelected;
			
		}

		/// <summary>
		/// The GUID of T keeps keys apart for different view model types, as in
		/// "SegmentedView&lt;guid&gt;#page".
		/// </summary>
		private static string CurrentPageBundleKey => $"SegmentedView<{typeof(T).GUID}>#page";

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			if (this.pager != null)
				outState.PutInt(CurrentPageBundleKey, this.pager.CurrentItem);
		}


		protected override void OnRestoreInstanceState(Bundle savedInstanceState)
		{
			base.OnRestoreInstanceState(savedInstanceState);
			// A missing key falls back to page 0. Replaying OnPageSelected brings the ViewModel
			// and the header in line with the saved page.
			var position = savedInstanceState.GetInt(CurrentPageBundleKey, 0);
			OnPageSelected(this, new ViewPager.PageSelectedEventArgs(position));
		}

		public int CurrentIndex
		{
			get { return this.pager.CurrentItem; }
			set { this.pager.SetCurrentItem(value, true); }
		}

		private void PagerAdapter_SegmentedItemChanged(object sender, SegmentedChangedEventArgs e)
		{
			// Runs the hook when the current page's fragment is shown after its selection, which
			// covers the case where OnPageSelected found no cached fragment.
			if (e.Position == this.pager.CurrentItem && e.FragmentStatus == SegmentedFragmentStatus.Shown)
				this.OnSegmentedChanged(e.Fragment);

		}

		private void PagerAdapter_SegmentedViewModelCreated(object sender, SegmentedViewModelCreatedEventArgs e)
		{
			this.OnSegmentedViewModelCreated(e.ViewModel);
		}

		private void OnPageSelected(object sender, ViewPager.PageSelectedEventArgs e)
		{
			// Needs a non-null ViewModel; the header and the paging flag follow the newly selected
			// item.
			var viewModel = this.ViewModel;
			viewModel.SelectedIndex = e.Position;
			this.navigationHeader.SegmentedSelectedItem = this.ViewModel.SelectedItem;
			this.pager.PagingEnabled = this.ViewModel.SelectedItem.IsPaggingEnabled;
			var fragment = this.pagerAdapter.GetCachedItem(e.Position);
			if (fragment != null)
				this.OnSegmentedChanged(fragment);

			selectedPageTmp = e.Position;
		}

		private void OnSegmentedItemChanged(object sender, SelectedItemChangedEventArgs e)
		{
			var viewModel = this.ViewModel;
			viewModel.SelectedIndex = e.Position;
		}

		protected virtual void OnSegmentedChanged(BaseFragmentView fragment)
		{
		}

		protected virtual void OnSegmentedViewModelCreated(MvvmCross.Core.ViewModels.IMvxViewModel viewModel)
		{
			
		}
	}
}
