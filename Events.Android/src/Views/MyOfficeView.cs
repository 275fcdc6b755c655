/*
 * A tabbed fragment, shown under the main menu or a fragment host, where each sub view model
 * becomes a view-pager page and a custom tab in the tab layout. Bindings push the view model's
 * sub-model list into SubModels, which rebuilds the adapter and tabs. They also report the
 * selected tab index back one way to the source through SelectedTab and its SelectedTabChanged
 * event. CreateView must run first, because SubModels uses the views it finds. Tracking on the
 * view model starts on resume and finishes on pause.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Views;
using Events.Android.Controls;
using Events.Android.Controls.Adapters;
using Events.Android.ViewModels;
using Events.ViewModels;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Shared.Presenter;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform.Core;

namespace Events.Android.Views
{
	[MvxFragment (typeof(MainMenuViewModel), Resource.Id.content_frame)]
	[MvxFragment (typeof(FragmentHostActivityViewModel), Resource.Id.content_frame)]
	[Register ("events.android.views.MyOfficeView")]
	internal class MyOfficeView : BaseFragmentView<MyOfficeViewModel>
	{
		TabLayout _tabLayout;
		ViewPager _viewPager;
		NavigationHeader _navigationHeader;
		int _selectedTab;
		List<MyOfficeViewModel.MyOfficeSubViewModel> _subModels;

		/// <summary>
		/// Maps each sub view model type to the fragment class that displays it, searching this
		/// assembly.
		/// </summary>
		readonly FragmentHostRegistrationSettings _fragmentSettings =
			new FragmentHostRegistrationSettings (new [] { typeof(MyOfficeView).Assembly });

		public MyOfficeView ()
		{
		}

		protected override View CreateView (IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
		{
			var view = bindingContext.BindingInflate (Resource.Layout.MyOfficeView, null);

			_viewPager = view.FindViewById<ViewPager> (Resource.Id.view_pager);
			_tabLayout = view.FindViewById<TabLayout> (Resource.Id.tab_layout);
			_navigationHeader = view.FindViewById<NavigationHeader> (Resource.Id.navigation_header);

			return view;
		}

		public override void OnActivityCreated (Bundle savedInstanceState)
		{
			base.OnActivityCreated (savedInstanceState);

			var bindingSet = this.CreateBindingSet<MyOfficeView, MyOfficeViewModel> ();
			bindingSet
				.Bind ()
				.For (v => v.SubModels)
				.To (vm => vm.SubModels);
			bindingSet
				.Bind ()
				.For (v => v.SelectedTab)
				.To (vm => vm.SelectedSubModel)
				.OneWayToSource ();
			bindingSet.Apply ();
		}


		/// <summary>
		/// Raised on every SelectedTab assignment, so MvvmCross's one-way-to-source binding picks
		/// up the new index through this conventionally named event.
		/// </summary>
		public event EventHandler SelectedTabChanged;

		public int SelectedTab
		{
			get
			{
				return _selectedTab;
			}
			set
			{
				_selectedTab = value;
				SelectedTabChanged?.Invoke (this, EventArgs.Empty);
			}
		}

		[MvxSetToNullAfterBinding]
		public List<MyOfficeViewModel.MyOfficeSubViewModel> SubModels
		{
			get
			{
				return _subModels;
			}
			set 
			{
				_subModels = value;
				// Handlers are removed first so repeated assignments never stack subscriptions. A
				// null list leaves them removed and the previous adapter in place.
				_tabLayout.TabSelected -= OnTabSelected;
				_tabLayout.TabUnselected -= OnTabUnselected;

				if (null != value)
				{
					_viewPager.Adapter = new EventsCachingFragmentStatePagerAdapter (
						Activity, 
						ChildFragmentManager,
						value.Select (vm => new MvxCachingFragmentStatePagerAdapter.FragmentInfo (
							vm.Title,
							_fragmentSettings.GetFragmentTypeAssociatedWith (vm.GetType ()),
							(IMvxViewModel)vm)).ToList ());

					// synchronizes tab layout with view pager
					_tabLayout.SetupWithViewPager (_viewPager);
					_tabLayout.TabSelected += OnTabSelected;
					_tabLayout.TabUnselected += OnTabUnselected;

					var tabColor = global::Android.Graphics.Color.ParseColor (ViewModel.ConferenceColorHexString);
					// A tab is marked selected when its index equals the pager's current page.
					// Because tabViews is lazy, that comparison runs in the loop below, after the
					// new adapter is set.
					var tabViews = value.Select ((vm, id) => new MyOfficeTabView (Context, DrawableId (vm.SubModelType ()), vm.SubModelTitle (), tabColor) 
						{ TabSelected = id == _viewPager.CurrentItem });

					var index = 0;
					foreach (var view in tabViews)
					{
						// Tabs are matched to sub-models by position, since SetupWithViewPager
						// creates one tab per adapter page in order.
						_tabLayout.GetTabAt (index++).SetCustomView (view);
					}

					// Resets the reported selection to the first page whenever the list is
					// replaced.
					SelectedTab = 0;
				}
			}
		}

		/// <summary>
		/// Types not listed return 0, meaning no drawable resource.
		/// </summary>
		static int DrawableId (MyOfficeViewModel.MyOfficeSubModelType type)
		{
			var iconId = 0;
			switch (type)
			{
				case MyOfficeViewModel.MyOfficeSubModelType.Scanner:
					iconId = Resource.Drawable.qr_code_scanner_tab;
					break;
				case MyOfficeViewModel.MyOfficeSubModelType.QrCode:
					iconId = Resource.Drawable.qr_code_tab;
					break;
			}

			return iconId;
		}

		/// <summary>
		/// Keeps the tab highlight, the pager page and the bound index in step when the user picks
		/// a tab. The custom view is the MyOfficeTabView set in SubModels.
		/// </summary>
		void OnTabSelected (object sender, TabLayout.TabSelectedEventArgs args)
		{
			var tab = args.Tab;
			var view = args.Tab.CustomView as MyOfficeTabView;
			view.TabSelected = true;
			_viewPager.CurrentItem = tab.Position;
			SelectedTab = tab.Position;
		}

		void OnTabUnselected (object sender, TabLayout.TabUnselectedEventArgs args)
		{
			var view = args.Tab.CustomView as MyOfficeTabView;
			view.TabSelected = false;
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
