/*
 * Turns a list of segment view models into pager pages. The constructor maps each segment, by
 * position, to a FragmentInfo whose fragment type comes from a FragmentHostRegistrationSettings
 * built once over this assembly. GetItem loads the page's view model from the segment's parameters
 * before the base builds the fragment. InstantiateItem and DestroyItem keep _fragments in step
 * with the pages that exist, and SetPrimaryItem reports a page only when the primary object
 * changes. Positions index _segments, the base's Fragments list and _fragments alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Support.V4.App;
using Android.Views;
using Events.Android.Views;
using Events.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Presenter;
using MvvmCross.Platform;

namespace Events.Android.Controls.Adapters
{
	/// <summary>
	/// One page per segment of a segmented screen: the page is the fragment registered for the
	/// segment's view model, which is loaded with the segment's parameters. Tells when a page's
	/// view model is made and when its fragment is created, shown or destroyed.
	/// </summary>
	internal sealed class SegmentedPagerAdapter : EventsCachingFragmentStatePagerAdapter
	{
		/// <summary>
		/// Static, so it is built on the first ToFragmentInfo call and shared by every adapter
		/// after that.
		/// </summary>
		private static FragmentHostRegistrationSettings _fragmentSettings;

		private readonly IList<SegmentItemViewModel> _segments;
		private readonly Dictionary<int, BaseFragmentView> _fragments = new Dictionary<int, BaseFragmentView>();
		/// <summary>
		/// The last object given to SetPrimaryItem, so Shown is raised once per change and not on
		/// every call.
		/// </summary>
		private Java.Lang.Object _primaryItem;

		public SegmentedPagerAdapter(Context context, IList<SegmentItemViewModel> segments, FragmentManager fragmentManager)
			: base(context, fragmentManager, segments.Select((s, i) => ToFragmentInfo(s, i)).ToList())
		{
			_segments = segments;
		}

		public event EventHandler<SegmentedChangedEventArgs> SegmentedItemChanged;

		public event EventHandler<SegmentedViewModelCreatedEventArgs> SegmentedViewModelCreated;

		private static FragmentInfo ToFragmentInfo(SegmentItemViewModel segment, int position)
		{
			if (_fragmentSettings == null)
				_fragmentSettings = new FragmentHostRegistrationSettings(new[] { typeof(SegmentedPagerAdapter).Assembly });

			var fragmentType = _fragmentSettings.GetFragmentTypeAssociatedWith(segment.ViewModelType);
			// Example: position 1 with a view model type named Ns.PageViewModel gives the tag
			// "segment:1:Ns.PageViewModel". The position keeps two segments that use the same type
			// apart.
			return new FragmentInfo(segment.Title, $"segment:{position}:{segment.ViewModelType.FullName}", fragmentType, segment.ViewModelType);
		}

		/// <summary>
		/// The fragment shown at the position, or null while it is not created.
		/// </summary>
		public BaseFragmentView GetCachedItem(int position)
		{
			BaseFragmentView fragment;
			return _fragments.TryGetValue(position, out fragment) ? fragment : null;
		}

		public override Fragment GetItem(int position, Fragment.SavedState fragmentSavedState = null)
		{
			var info = Fragments[position];
			// A view model is loaded only while the info has none, so SegmentedViewModelCreated is
			// raised at that point and not on later calls.
			if (info.ViewModel == null)
			{
				var request = new MvxViewModelRequest(info.ViewModelType, _segments[position].Parameters, null, null);
				info.ViewModel = Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
				SegmentedViewModelCreated?.Invoke(this, new SegmentedViewModelCreatedEventArgs(info.ViewModel));
			}
			return base.GetItem(position, fragmentSavedState);
		}

		public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
		{
			var item = base.InstantiateItem(container, position);
			var fragment = item as BaseFragmentView;
			if (fragment != null)
			{
				// Replaces any earlier entry for this position; items that are not a
				// BaseFragmentView are neither stored nor reported.
				_fragments[position] = fragment;
				SegmentedItemChanged?.Invoke(this, new SegmentedChangedEventArgs(fragment, position, SegmentedFragmentStatus.Created));
			}
			return item;
		}

		public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
		{
			base.SetPrimaryItem(container, position, @object);
			if (@object == _primaryItem)
				return;
			_primaryItem = @object;
			var fragment = @object as BaseFragmentView;
			if (fragment != null)
				SegmentedItemChanged?.Invoke(this, new SegmentedChangedEventArgs(fragment, position, SegmentedFragmentStatus.Shown));
		}

		public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
		{
			base.DestroyItem(container, position, @object);
			_fragments.Remove(position);
			// Once the destroyed object is forgotten, the next SetPrimaryItem counts as a change
			// and raises Shown again.
			if (@object == _primaryItem)
				_primaryItem = null;
			var fragment = @object as BaseFragmentView;
			if (fragment != null)
				SegmentedItemChanged?.Invoke(this, new SegmentedChangedEventArgs(fragment, position, SegmentedFragmentStatus.Destroyed));
		}
	}
}
