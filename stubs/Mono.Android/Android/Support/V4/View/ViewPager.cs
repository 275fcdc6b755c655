// Stand-in for the support library's Android.Support.V4.View: ViewPager and PagerAdapter, GravityCompat,
// ViewCompat. The pager keeps the current page and its neighbours (OffscreenPageLimit on each side)
// instantiated through the adapter's StartUpdate / InstantiateItem / DestroyItem / SetPrimaryItem /
// FinishUpdate, as Android's populate does; it populates once it is attached to a window (posted, as a
// layout pass is) and whenever the current page, the adapter or its data change after that.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.View
{
	[Register ("android/support/v4/view/PagerAdapter", DoNotGenerateAcw = true)]
	public abstract class PagerAdapter : Java.Lang.Object
	{
		public const int PositionUnchanged = -1;
		public const int PositionNone = -2;
		readonly List<DataSetObserver> observers = new List<DataSetObserver> ();

		protected PagerAdapter () { }
		protected PagerAdapter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public abstract int Count { get; }
		public abstract bool IsViewFromObject (Android.Views.View view, Java.Lang.Object @object);

		public virtual void StartUpdate (ViewGroup container) { }
		public virtual Java.Lang.Object InstantiateItem (ViewGroup container, int position)
			=> throw new Java.Lang.RuntimeException ("Required method instantiateItem was not overridden");
		public virtual void DestroyItem (ViewGroup container, int position, Java.Lang.Object @object)
			=> throw new Java.Lang.RuntimeException ("Required method destroyItem was not overridden");
		public virtual void SetPrimaryItem (ViewGroup container, int position, Java.Lang.Object @object) { }
		public virtual void FinishUpdate (ViewGroup container) { }
		public virtual int GetItemPosition (Java.Lang.Object @object) => PositionUnchanged;
		public virtual Java.Lang.ICharSequence GetPageTitleFormatted (int position) => null;
		public string GetPageTitle (int position) => GetPageTitleFormatted (position)?.ToString ();
		public virtual float GetPageWidth (int position) => 1f;
		public virtual IParcelable SaveState () => null;
		public virtual void RestoreState (IParcelable state, Java.Lang.ClassLoader loader) { }

		public virtual void NotifyDataSetChanged ()
		{
			foreach (var o in observers.ToArray ())
				o.OnChanged ();
		}
		public virtual void RegisterDataSetObserver (DataSetObserver observer) => observers.Add (observer);
		public virtual void UnregisterDataSetObserver (DataSetObserver observer) => observers.Remove (observer);
	}

	[Register ("android/support/v4/view/ViewPager", DoNotGenerateAcw = true)]
	public class ViewPager : ViewGroup
	{
		sealed class ItemInfo
		{
			public Java.Lang.Object Object;
			public int Position;
		}

		readonly List<ItemInfo> items = new List<ItemInfo> ();
		readonly List<IOnPageChangeListener> pageChangeListeners = new List<IOnPageChangeListener> ();
		readonly Observer observer;
		PagerAdapter adapter;
		int currentItem;
		int offscreenPageLimit = 1;
		bool populating, populatePosted;
		IPageTransformer pageTransformer;

		public ViewPager (Context context) : this (context, null) { }
		public ViewPager (Context context, IAttributeSet attrs) : base (context, attrs) { observer = new Observer (this); }
		protected ViewPager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { observer = new Observer (this); }

		sealed class Observer : DataSetObserver
		{
			readonly ViewPager pager;
			public Observer (ViewPager pager) { this.pager = pager; }
			public override void OnChanged () => pager.DataSetChanged ();
			public override void OnInvalidated () => pager.DataSetChanged ();
		}

		public PagerAdapter Adapter {
			get => adapter;
			set {
				var old = adapter;
				if (old != null) {
					old.UnregisterDataSetObserver (observer);
					old.StartUpdate (this);
					foreach (var ii in items)
						old.DestroyItem (this, ii.Position, ii.Object);
					old.FinishUpdate (this);
					items.Clear ();
					RemoveNonDecorViews ();
				}
				adapter = value;
				currentItem = 0;
				if (value != null) {
					value.RegisterDataSetObserver (observer);
					RequestPopulate ();
				}
			}
		}

		/// <summary>
		/// Removes every child, decor views included; the library's removeNonDecorViews keeps
		/// children whose LayoutParams.IsDecor is set.
		/// </summary>
		void RemoveNonDecorViews () => RemoveAllViewsInLayout ();

		public int CurrentItem {
			get => currentItem;
			set => SetCurrentItem (value, true);
		}

		/// <summary>
		/// smoothScroll is ignored: the page switches at once with no scroll animation, where the
		/// library animates when it is true.
		/// </summary>
		public void SetCurrentItem (int item, bool smoothScroll)
		{
			if (adapter == null || adapter.Count <= 0)
				return;
			item = Math.Max (0, Math.Min (item, adapter.Count - 1));
			var changed = item != currentItem;
			currentItem = item;
			if (IsAttachedToWindow)
				Populate ();
			if (changed)
				DispatchOnPageSelected (item);
		}

		public int OffscreenPageLimit {
			get => offscreenPageLimit;
			set {
				offscreenPageLimit = Math.Max (1, value);
				RequestPopulate ();
			}
		}

		/// <summary>
		/// reverseDrawingOrder is ignored, and pages only ever get whole-number positions (page
		/// minus current item), never the fractional positions the library passes while a scroll is
		/// under way.
		/// </summary>
		public void SetPageTransformer (bool reverseDrawingOrder, IPageTransformer transformer)
		{
			pageTransformer = transformer;
			ApplyTransformer ();
		}

		// ---- Page change listeners ----

		public event EventHandler<PageSelectedEventArgs> PageSelected;
		IOnPageChangeListener pageChangeListener;
		public void SetOnPageChangeListener (IOnPageChangeListener listener) => pageChangeListener = listener;
		public void AddOnPageChangeListener (IOnPageChangeListener listener) => pageChangeListeners.Add (listener);
		public void RemoveOnPageChangeListener (IOnPageChangeListener listener) => pageChangeListeners.Remove (listener);
		public void ClearOnPageChangeListeners () => pageChangeListeners.Clear ();

		/// <summary>
		/// The listener given to SetOnPageChangeListener is called after the added ones; the
		/// library calls it before them.
		/// </summary>
		IEnumerable<IOnPageChangeListener> Listeners => pageChangeListener == null ? pageChangeListeners.ToArray () : pageChangeListeners.ToArray ().Concat (new [] { pageChangeListener });

		void DispatchOnPageSelected (int position)
		{
			foreach (var l in Listeners)
				l.OnPageScrollStateChanged (ScrollStateSettling);
			foreach (var l in Listeners)
				l.OnPageSelected (position);
			PageSelected?.Invoke (this, new PageSelectedEventArgs (position));
			foreach (var l in Listeners)
				l.OnPageScrolled (position, 0, 0);
			foreach (var l in Listeners)
				l.OnPageScrollStateChanged (ScrollStateIdle);
		}

		public const int ScrollStateIdle = 0;
		public const int ScrollStateDragging = 1;
		public const int ScrollStateSettling = 2;

		// ---- Populating ----

		protected override void OnAttachedToWindow ()
		{
			base.OnAttachedToWindow ();
			RequestPopulate ();
		}

		void RequestPopulate ()
		{
			if (!IsAttachedToWindow || populatePosted)
				return;
			populatePosted = true;
			Android.Host.Device.Post (() => {
				populatePosted = false;
				if (IsAttachedToWindow)
					Populate ();
			});
		}

		void DataSetChanged ()
		{
			if (adapter == null)
				return;
			var count = adapter.Count;
			var needPopulate = items.Count < offscreenPageLimit * 2 + 1 && items.Count < count;
			var newCurrent = currentItem;
			var updating = false;
			foreach (var ii in items.ToArray ()) {
				var newPos = adapter.GetItemPosition (ii.Object);
				if (newPos == PagerAdapter.PositionUnchanged)
					continue;
				if (newPos == PagerAdapter.PositionNone) {
					items.Remove (ii);
					if (!updating) {
						adapter.StartUpdate (this);
						updating = true;
					}
					adapter.DestroyItem (this, ii.Position, ii.Object);
					needPopulate = true;
					if (currentItem == ii.Position)
						newCurrent = Math.Max (0, Math.Min (currentItem, count - 1));
					continue;
				}
				if (ii.Position != newPos) {
					if (ii.Position == currentItem)
						newCurrent = newPos;
					ii.Position = newPos;
					needPopulate = true;
				}
			}
			if (updating)
				adapter.FinishUpdate (this);
			items.Sort ((a, b) => a.Position.CompareTo (b.Position));
			if (needPopulate) {
				currentItem = Math.Max (0, Math.Min (newCurrent, Math.Max (0, count - 1)));
				if (IsAttachedToWindow)
					Populate ();
			}
		}

		void Populate ()
		{
			if (adapter == null || populating)
				return;
			populating = true;
			try {
				var count = adapter.Count;
				adapter.StartUpdate (this);
				int first = Math.Max (0, currentItem - offscreenPageLimit), last = Math.Min (count - 1, currentItem + offscreenPageLimit);
				foreach (var ii in items.ToArray ()) {
					if (ii.Position < first || ii.Position > last) {
						items.Remove (ii);
						adapter.DestroyItem (this, ii.Position, ii.Object);
					}
				}
				for (var pos = first; pos <= last; pos++) {
					if (items.Any (i => i.Position == pos))
						continue;
					items.Add (new ItemInfo { Object = adapter.InstantiateItem (this, pos), Position = pos });
				}
				items.Sort ((a, b) => a.Position.CompareTo (b.Position));
				var current = items.FirstOrDefault (i => i.Position == currentItem);
				adapter.SetPrimaryItem (this, currentItem, current?.Object);
				adapter.FinishUpdate (this);
			} finally {
				populating = false;
			}
			ApplyTransformer ();
		}

		void ApplyTransformer ()
		{
			if (pageTransformer == null || adapter == null)
				return;
			for (var i = 0; i < ChildCount; i++) {
				var child = GetChildAt (i);
				var ii = InfoForChild (child);
				if (ii != null)
					pageTransformer.TransformPage (child, ii.Position - currentItem);
			}
		}

		ItemInfo InfoForChild (Android.Views.View child) => items.FirstOrDefault (ii => adapter.IsViewFromObject (child, ii.Object));

		/// <summary>The view of the current page (the child the adapter says shows the current item), or null.</summary>
		public Android.Views.View CurrentPageView {
			get {
				var current = items.FirstOrDefault (i => i.Position == currentItem);
				if (current == null || adapter == null)
					return null;
				for (var i = 0; i < ChildCount; i++)
					if (adapter.IsViewFromObject (GetChildAt (i), current.Object))
						return GetChildAt (i);
				return null;
			}
		}

		/// <summary>
		/// A fixed 16 pixels; the library takes its paging touch slop from ViewConfiguration,
		/// scaled for the screen density.
		/// </summary>
		const float TouchSlop = 16f;
		float downX;
		bool dragging;

		// As on a phone, a horizontal drag past the touch slop is taken from the pages; lifted after a fifth of the
		// pager's width or more, it turns to the next page (dragged left) or the previous one (dragged right).
		public override bool OnInterceptTouchEvent (MotionEvent ev)
		{
			if (ev.ActionMasked == MotionEventActions.Down) {
				downX = ev.GetX ();
				dragging = false;
			} else if (ev.ActionMasked == MotionEventActions.Move && Math.Abs (ev.GetX () - downX) > TouchSlop)
				dragging = true;
			return dragging;
		}

		/// <summary>
		/// Pages do not follow the finger during a drag and fling velocity is not measured, so at
		/// most one page turns per lift; on a 1000-pixel-wide pager a 250-pixel leftward drag goes
		/// to the next page and a 150-pixel one stays.
		/// </summary>
		public override bool OnTouchEvent (MotionEvent ev)
		{
			if (ev.ActionMasked == MotionEventActions.Up && dragging) {
				dragging = false;
				var dx = ev.GetX () - downX;
				if (Math.Abs (dx) >= Width / 5f)
					SetCurrentItem (currentItem + (dx < 0 ? 1 : -1), true);
			}
			return true;
		}
		public override bool CanScrollHorizontally (int direction)
			=> adapter != null && (direction < 0 ? currentItem > 0 : currentItem < adapter.Count - 1);

		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
			var width = r - l;
			for (var i = 0; i < ChildCount; i++) {
				var child = GetChildAt (i);
				var ii = InfoForChild (child);
				// GetPageWidth is ignored, so every page is exactly the pager's width, and decor
				// children are laid out at offset zero like pages with their Gravity unused,
				// unlike the library.
				var x = ii == null ? 0 : (ii.Position - currentItem) * width;
				child.Layout (x + PaddingLeft, PaddingTop, x + width - PaddingRight, b - t - PaddingBottom);
			}
		}

		protected override bool CheckLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams;
		public override ViewGroup.LayoutParams GenerateLayoutParams (IAttributeSet attrs) => new LayoutParams (Context, attrs);
		protected override ViewGroup.LayoutParams GenerateLayoutParams (ViewGroup.LayoutParams p) => GenerateDefaultLayoutParams ();
		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams () => new LayoutParams ();

		[Register ("android/support/v4/view/ViewPager$LayoutParams", DoNotGenerateAcw = true)]
		public new class LayoutParams : ViewGroup.LayoutParams
		{
			public LayoutParams () : base (MatchParent, MatchParent) { }
			public LayoutParams (Context context, IAttributeSet attrs) : base (context, attrs) { Gravity = Android.Host.Inflation.ReadFlags (attrs, "layout_gravity", 0); }
			protected LayoutParams (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
			public bool IsDecor { get; set; }
			public int Gravity { get; set; }
		}

		public interface IOnPageChangeListener : IJavaObject
		{
			void OnPageScrollStateChanged (int state);
			void OnPageScrolled (int position, float positionOffset, int positionOffsetPixels);
			void OnPageSelected (int position);
		}

		public interface IPageTransformer : IJavaObject
		{
			void TransformPage (Android.Views.View page, float position);
		}

		[Register ("android/support/v4/view/ViewPager$SimpleOnPageChangeListener", DoNotGenerateAcw = true)]
		public class SimpleOnPageChangeListener : Java.Lang.Object, IOnPageChangeListener
		{
			public SimpleOnPageChangeListener () { }
			protected SimpleOnPageChangeListener (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
			public virtual void OnPageScrollStateChanged (int state) { }
			public virtual void OnPageScrolled (int position, float positionOffset, int positionOffsetPixels) { }
			public virtual void OnPageSelected (int position) { }
		}

		public class PageSelectedEventArgs : EventArgs
		{
			public PageSelectedEventArgs (int position) { Position = position; }
			public int Position { get; }
		}
	}

	[Register ("android/support/v4/view/GravityCompat", DoNotGenerateAcw = true)]
	public sealed class GravityCompat : Java.Lang.Object
	{
		public const int Start = 8388611;
		public const int End = 8388613;
		public const int RelativeLayoutDirection = 8388608;
		public const int RelativeHorizontalGravityMask = 8388615;
		GravityCompat () { }
		/// <summary>
		/// layoutDirection is ignored and the result is always the left-to-right one, Start giving
		/// left (3) and End right (5); the library's Gravity.getAbsoluteGravity swaps them for
		/// right-to-left.
		/// </summary>
		public static int GetAbsoluteGravity (int gravity, int layoutDirection)
			=> (gravity & RelativeLayoutDirection) == 0 ? gravity : (gravity & ~RelativeLayoutDirection) == 3 ? 3 : (gravity & ~RelativeLayoutDirection & 7) == 5 ? 5 : gravity & ~RelativeLayoutDirection;
	}

	[Register ("android/support/v4/view/ViewCompat", DoNotGenerateAcw = true)]
	public class ViewCompat : Java.Lang.Object
	{
		protected ViewCompat () { }
		protected ViewCompat (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public static void SetElevation (Android.Views.View view, float elevation) => view.Elevation = elevation;
		public static float GetElevation (Android.Views.View view) => view.Elevation;
		public static void SetAlpha (Android.Views.View view, float value) => view.Alpha = value;
		public static void SetTranslationX (Android.Views.View view, float value) => view.TranslationX = value;
		public static void SetTranslationY (Android.Views.View view, float value) => view.TranslationY = value;
		public static bool CanScrollVertically (Android.Views.View view, int direction) => view.CanScrollVertically (direction);
		public static bool CanScrollHorizontally (Android.Views.View view, int direction) => view.CanScrollHorizontally (direction);
		public static bool IsAttachedToWindow (Android.Views.View view) => view.IsAttachedToWindow;
		public static bool IsLaidOut (Android.Views.View view) => view.IsLaidOut;
		public static void PostInvalidateOnAnimation (Android.Views.View view) => view.PostInvalidateOnAnimation ();
		public static void PostOnAnimation (Android.Views.View view, Java.Lang.IRunnable action) => view.PostOnAnimation (action);
		/// <summary>
		/// Always 0, left to right, where the library returns the view's own layout direction, 1
		/// for right to left.
		/// </summary>
		public static int GetLayoutDirection (Android.Views.View view) => 0;
		public static void SetNestedScrollingEnabled (Android.Views.View view, bool enabled) => view.NestedScrollingEnabled = enabled;
	}
}
