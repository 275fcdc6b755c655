// Stand-in for Mono.Android's Android.Widget adapter views: a list asks its adapter for every row
// (GetView (position, null, list)) when the adapter is set or tells of a change, so the rows are real
// children (headers first, footers last), laid out one below the other.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Database;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public enum TranscriptMode { Disabled = 0, Normal = 1, AlwaysScroll = 2 }

	[Register ("android/widget/AdapterView", DoNotGenerateAcw = true)]
	public abstract class AdapterView : ViewGroup
	{
		public const int InvalidPosition = -1;
		public const long InvalidRowId = long.MinValue;

		IOnItemClickListener itemClickListener;
		EventHandler<ItemClickEventArgs> itemClick;
		IOnItemLongClickListener itemLongClickListener;
		EventHandler<ItemLongClickEventArgs> itemLongClick;
		View emptyView;

		protected AdapterView (Context context) : base (context) { }
		protected AdapterView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected AdapterView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected AdapterView (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }
		protected AdapterView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		protected abstract Java.Lang.Object RawAdapter { get; set; }
		internal IAdapter AdapterOrNull => RawAdapter as IAdapter;

		public virtual int Count => AdapterOrNull?.Count ?? 0;
		/// <summary>
		/// This stub fixes the value at 0; Android returns the adapter position of the first child
		/// on screen.
		/// </summary>
		public virtual int FirstVisiblePosition => 0;
		public virtual int LastVisiblePosition => ChildCount - 1;
		public virtual int SelectedItemPosition { get; protected set; } = InvalidPosition;
		public virtual long SelectedItemId => SelectedItemPosition < 0 ? InvalidRowId : GetItemIdAtPosition (SelectedItemPosition);
		public virtual Java.Lang.Object SelectedItem => SelectedItemPosition < 0 ? null : GetItemAtPosition (SelectedItemPosition);
		public abstract View SelectedView { get; }
		public abstract void SetSelection (int position);

		public virtual Java.Lang.Object GetItemAtPosition (int position)
		{
			var adapter = AdapterOrNull;
			return adapter == null || position < 0 || position >= adapter.Count ? null : adapter.GetItem (position);
		}

		public virtual long GetItemIdAtPosition (int position)
		{
			var adapter = AdapterOrNull;
			return adapter == null || position < 0 || position >= adapter.Count ? InvalidRowId : adapter.GetItemId (position);
		}

		public virtual int GetPositionForView (View view)
		{
			for (var v = view; v != null; v = v.Parent as View)
				if (v.Parent == this)
					return FirstVisiblePosition + IndexOfChild (v);
			return InvalidPosition;
		}

		public virtual View EmptyView {
			get => emptyView;
			set {
				emptyView = value;
				UpdateEmptyStatus ();
			}
		}

		internal void UpdateEmptyStatus ()
		{
			if (emptyView == null)
				return;
			var empty = AdapterOrNull == null || AdapterOrNull.IsEmpty;
			emptyView.Visibility = empty ? ViewStates.Visible : ViewStates.Gone;
			Visibility = empty ? ViewStates.Gone : ViewStates.Visible;
		}

		// Clicks on rows

		public IOnItemClickListener OnItemClickListener {
			get => itemClickListener;
			set {
				itemClick = null;
				itemClickListener = value;
			}
		}

		public event EventHandler<ItemClickEventArgs> ItemClick {
			add { itemClickListener = null; itemClick += value; }
			remove { itemClick -= value; }
		}

		/// <summary>Performs a tap on the row at position (the row's view and id), as a touch does.</summary>
		public virtual bool PerformItemClick (View view, int position, long id)
		{
			if (itemClick == null && itemClickListener == null)
				return false;
			itemClick?.Invoke (this, new ItemClickEventArgs (this, view, position, id));
			itemClickListener?.OnItemClick (this, view, position, id);
			return true;
		}

		public IOnItemLongClickListener OnItemLongClickListener {
			get => itemLongClickListener;
			set {
				itemLongClick = null;
				itemLongClickListener = value;
			}
		}

		public event EventHandler<ItemLongClickEventArgs> ItemLongClick {
			add { itemLongClickListener = null; itemLongClick += value; }
			remove { itemLongClick -= value; }
		}

		public virtual bool PerformItemLongClick (View view, int position, long id)
		{
			var handled = false;
			if (itemLongClick != null) {
				var e = new ItemLongClickEventArgs (true, this, view, position, id);
				itemLongClick (this, e);
				handled = e.Handled;
			}
			if (itemLongClickListener != null)
				handled |= itemLongClickListener.OnItemLongClick (this, view, position, id);
			return handled;
		}

		/// <summary>
		/// This stub throws a plain RuntimeException here and in the other add and remove overrides
		/// below. Android throws UnsupportedOperationException with the same messages.
		/// </summary>
		public override void AddView (View child) => throw new Java.Lang.RuntimeException ("addView(View) is not supported in AdapterView");
		public override void AddView (View child, int index) => throw new Java.Lang.RuntimeException ("addView(View, int) is not supported in AdapterView");
		public override void AddView (View child, ViewGroup.LayoutParams @params) => throw new Java.Lang.RuntimeException ("addView(View, LayoutParams) is not supported in AdapterView");
		public override void AddView (View child, int index, ViewGroup.LayoutParams @params) => throw new Java.Lang.RuntimeException ("addView(View, int, LayoutParams) is not supported in AdapterView");
		public override void RemoveView (View child) => throw new Java.Lang.RuntimeException ("removeView(View) is not supported in AdapterView");
		public override void RemoveViewAt (int index) => throw new Java.Lang.RuntimeException ("removeViewAt(int) is not supported in AdapterView");
		public override void RemoveAllViews () => throw new Java.Lang.RuntimeException ("removeAllViews() is not supported in AdapterView");

		public interface IOnItemClickListener : IJavaObject
		{
			void OnItemClick (AdapterView parent, View view, int position, long id);
		}

		public interface IOnItemLongClickListener : IJavaObject
		{
			bool OnItemLongClick (AdapterView parent, View view, int position, long id);
		}

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs (AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}

		public class ItemLongClickEventArgs : EventArgs
		{
			public ItemLongClickEventArgs (bool handled, AdapterView parent, View view, int position, long id) { Handled = handled; Parent = parent; View = view; Position = position; Id = id; }
			public bool Handled { get; set; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}
	}

	public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
	{
		protected AdapterView (Context context) : base (context) { }
		protected AdapterView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected AdapterView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected AdapterView (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }
		protected AdapterView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public abstract T Adapter { get; set; }
		protected override Java.Lang.Object RawAdapter { get => Adapter as Java.Lang.Object; set => Adapter = value as T; }
	}

	/// <summary>A scrolling list of rows; every row is materialized as a child (see the file comment).</summary>
	[Register ("android/widget/AbsListView", DoNotGenerateAcw = true)]
	public abstract class AbsListView : AdapterView<IListAdapter>
	{
		readonly Observer observer;

		protected AbsListView (Context context) : this (context, null) { }
		protected AbsListView (Context context, IAttributeSet attrs) : this (context, attrs, 0) { }
		protected AbsListView (Context context, IAttributeSet attrs, int defStyleAttr) : this (context, attrs, defStyleAttr, 0) { }
		protected AbsListView (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes)
		{
			observer = new Observer (this);
			Focusable = true;
		}
		protected AbsListView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { observer = new Observer (this); }

		sealed class Observer : DataSetObserver
		{
			readonly AbsListView list;
			public Observer (AbsListView list) { this.list = list; }
			public override void OnChanged () => list.Materialize ();
			public override void OnInvalidated () => list.Materialize ();
		}

		IListAdapter adapter;
		public override IListAdapter Adapter {
			get => adapter;
			set {
				adapter?.UnregisterDataSetObserver (observer);
				adapter = value;
				adapter?.RegisterDataSetObserver (observer);
				ScrollY = 0;
				Materialize ();
			}
		}

		internal virtual IList<View> HeaderViews => Array.Empty<View> ();
		internal virtual IList<View> FooterViews => Array.Empty<View> ();

		/// <summary>Rebuilds the rows: headers, one row per item (GetView (position, null, this)), footers.</summary>
		internal virtual void Materialize ()
		{
			RemoveAllViewsInLayout ();
			if (adapter != null) {
				foreach (var h in HeaderViews)
					AddRow (h);
				// Each item is built on every change, and convertView is always null. Android
				// builds only the rows that fit on screen and passes recycled rows back as
				// convertView.
				for (var i = 0; i < adapter.Count; i++)
					AddRow (adapter.GetView (i, null, this) ?? throw new Java.Lang.NullPointerException ("Adapter.GetView returned null for position " + i));
				foreach (var f in FooterViews)
					AddRow (f);
			}
			LayoutRows ();
			UpdateEmptyStatus ();
			// Only AlwaysScroll is honoured here. Android's Normal mode also scrolls to the end
			// when the last row was already visible, but this stub does nothing for Normal.
			if (TranscriptMode == TranscriptMode.AlwaysScroll)
				ScrollToEnd ();
			FireScroll ();
		}

		void AddRow (View row)
		{
			(row.Parent as ViewGroup)?.RemoveViewInLayout (row);
			var p = row.LayoutParameters;
			if (!CheckLayoutParamsOf (p))
				p = p == null ? GenerateDefaultLayoutParams () : GenerateLayoutParamsFrom (p);
			AddViewInLayout (row, -1, p);
		}

		internal virtual int RowSpacing => 0;

		void LayoutRows ()
		{
			var y = PaddingTop;
			var width = Width - PaddingLeft - PaddingRight;
			for (var i = 0; i < ChildCount; i++) {
				var c = GetChildAt (i);
				var h = c.Visibility == ViewStates.Gone ? 0 : c.Height;
				c.Layout (PaddingLeft, y - ScrollY, PaddingLeft + width, y - ScrollY + h);
				y += h + RowSpacing;
			}
		}

		int ContentHeight {
			get {
				var h = 0;
				for (var i = 0; i < ChildCount; i++)
					h += GetChildAt (i).Height + RowSpacing;
				return h + PaddingTop + PaddingBottom;
			}
		}

		internal override int WrapContentHeight () => Math.Max (MinimumHeight, ContentHeight);

		public override int FirstVisiblePosition {
			get {
				for (var i = 0; i < ChildCount; i++)
					if (GetChildAt (i).Bottom > 0)
						return i;
				return 0;
			}
		}

		public override int LastVisiblePosition {
			get {
				var last = -1;
				for (var i = 0; i < ChildCount; i++)
					if (GetChildAt (i).Top < Height)
						last = i;
				return last;
			}
		}

		public override void ScrollTo (int x, int y)
		{
			var max = Math.Max (0, ContentHeight - Height);
			y = Math.Max (0, Math.Min (y, max));
			if (y == ScrollY)
				return;
			for (var i = 0; i < ChildCount; i++)
				GetChildAt (i).OffsetTopAndBottom (ScrollY - y);
			base.ScrollTo (0, y);
			FireScroll ();
		}

		void ScrollToEnd () => ScrollTo (0, int.MaxValue);

		int RowTop (int position)
		{
			var y = 0;
			for (var i = 0; i < position && i < ChildCount; i++)
				y += GetChildAt (i).Height + RowSpacing;
			return y;
		}

		public override View SelectedView => SelectedItemPosition < 0 ? null : GetChildAt (SelectedItemPosition);
		public override void SetSelection (int position) => SetSelectionFromTop (position, 0);
		public void SetSelectionFromTop (int position, int y)
		{
			SelectedItemPosition = position;
			ScrollTo (0, RowTop (position) - y);
		}
		/// <summary>
		/// This stub jumps at once, with no animation, and puts the row at the top. Android
		/// animates and may stop as soon as the row is visible. The duration arguments below are
		/// ignored.
		/// </summary>
		public void SmoothScrollToPosition (int position) => ScrollTo (0, RowTop (position));
		public void SmoothScrollToPositionFromTop (int position, int offset) => ScrollTo (0, RowTop (position) - offset);
		public void SmoothScrollToPositionFromTop (int position, int offset, int duration) => SmoothScrollToPositionFromTop (position, offset);
		public void SmoothScrollBy (int distance, int duration) => ScrollTo (0, ScrollY + distance);
		public void ScrollListBy (int y) => ScrollTo (0, ScrollY + y);
		public override bool CanScrollVertically (int direction) => direction < 0 ? ScrollY > 0 : ScrollY < ContentHeight - Height;

		public virtual TranscriptMode TranscriptMode { get; set; }
		/// <summary>
		/// This stub only stores StackFromBottom and the fast-scroll, cache and selector settings
		/// below. Rows are always laid out from the top, unlike in Android.
		/// </summary>
		public virtual bool StackFromBottom { get; set; }
		public virtual bool FastScrollEnabled { get; set; }
		public virtual bool FastScrollAlwaysVisible { get; set; }
		public virtual bool SmoothScrollbarEnabled { get; set; } = true;
		public virtual bool ScrollingCacheEnabled { get; set; }
		public virtual int CacheColorHint { get; set; }
		public virtual bool DrawSelectorOnTop { get; set; }
		public Android.Graphics.Drawables.Drawable Selector { get; private set; }
		public virtual void SetSelector (Android.Graphics.Drawables.Drawable sel) => Selector = sel;
		public virtual void SetSelector (int resID) => Selector = Android.Host.Inflation.GetDrawable (Context, resID);

		public event EventHandler<ScrollEventArgs> Scroll;

		void FireScroll ()
		{
			int first = FirstVisiblePosition, count = Math.Max (0, LastVisiblePosition - first + 1), total = ChildCount;
			Scroll?.Invoke (this, new ScrollEventArgs (this, first, count, total));
		}

		public override bool OnTouchEvent (MotionEvent ev)
		{
			if (ev.ActionMasked == MotionEventActions.Move && dragging) {
				ScrollListBy ((int) (lastY - ev.GetY ()));
				lastY = ev.GetY ();
			}
			if (ev.ActionMasked == MotionEventActions.Up && !dragging) {
				for (var i = 0; i < ChildCount; i++) {
					var c = GetChildAt (i);
					if (ev.GetY () >= c.Top && ev.GetY () < c.Bottom) {
						var position = FirstVisiblePosition + i;
						return PerformItemClick (c, position, AdapterOrNull == null ? InvalidRowId : ItemIdForRow (position));
					}
				}
			}
			return true;
		}

		internal virtual long ItemIdForRow (int position) => GetItemIdAtPosition (position);

		/// <summary>
		/// This stub uses a fixed slop of 16 pixels. Android takes the slop from ViewConfiguration,
		/// scaled for the screen density.
		/// </summary>
		const float TouchSlop = 16f;
		float downY, lastY;
		bool dragging;

		// As on a phone, a vertical drag past the touch slop is taken from the rows: the list gets the rest of the
		// gesture and scrolls by the finger's travel (within its ends), and lifting the finger after it clicks no row.
		public override bool OnInterceptTouchEvent (MotionEvent ev)
		{
			if (ev.ActionMasked == MotionEventActions.Down) {
				downY = lastY = ev.GetY ();
				dragging = false;
			} else if (ev.ActionMasked == MotionEventActions.Move && Math.Abs (ev.GetY () - downY) > TouchSlop)
				dragging = true;
			return dragging;
		}

		protected override bool CheckLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams;
		public override ViewGroup.LayoutParams GenerateLayoutParams (IAttributeSet attrs) => new LayoutParams (Context, attrs);
		protected override ViewGroup.LayoutParams GenerateLayoutParams (ViewGroup.LayoutParams p) => new LayoutParams (p);
		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (LayoutParams.MatchParent, LayoutParams.WrapContent, 0);

		protected override void OnLayout (bool changed, int l, int t, int r, int b) => LayoutRows ();

		public class ScrollEventArgs : EventArgs
		{
			public ScrollEventArgs (AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
			{
				View = view; FirstVisibleItem = firstVisibleItem; VisibleItemCount = visibleItemCount; TotalItemCount = totalItemCount;
			}
			public AbsListView View { get; }
			public int FirstVisibleItem { get; }
			public int VisibleItemCount { get; }
			public int TotalItemCount { get; }
		}

		[Register ("android/widget/AbsListView$LayoutParams", DoNotGenerateAcw = true)]
		public new class LayoutParams : ViewGroup.LayoutParams
		{
			public LayoutParams (int w, int h) : base (w, h) { }
			public LayoutParams (int w, int h, int viewType) : base (w, h) { ViewType = viewType; }
			public LayoutParams (Context c, IAttributeSet attrs) : base (c, attrs) { }
			public LayoutParams (ViewGroup.LayoutParams source) : base (source) { }
			protected LayoutParams (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
			public int ViewType { get; set; }
		}
	}

	[Register ("android/widget/ListView", DoNotGenerateAcw = true)]
	public class ListView : AbsListView
	{
		readonly List<View> headers = new List<View> ();
		readonly List<View> footers = new List<View> ();
		readonly Dictionary<View, (Java.Lang.Object Data, bool Selectable)> fixedViews = new Dictionary<View, (Java.Lang.Object, bool)> ();

		public ListView (Context context) : this (context, null) { }
		public ListView (Context context, IAttributeSet attrs) : this (context, attrs, 0) { }
		public ListView (Context context, IAttributeSet attrs, int defStyleAttr) : this (context, attrs, defStyleAttr, 0) { }
		public ListView (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes)
		{
			DividerHeight = Android.Host.Inflation.ReadDimension (context, attrs, "dividerHeight", 2);
		}
		protected ListView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		internal override IList<View> HeaderViews => headers;
		internal override IList<View> FooterViews => footers;
		internal override int RowSpacing => DividerHeight;

		public int HeaderViewsCount => headers.Count;
		public int FooterViewsCount => footers.Count;
		public override int Count => base.Count + headers.Count + footers.Count;

		public void AddHeaderView (View v) => AddHeaderView (v, null, true);
		public virtual void AddHeaderView (View v, Java.Lang.Object data, bool isSelectable)
		{
			headers.Add (v);
			fixedViews [v] = (data, isSelectable);
			if (Adapter != null)
				Materialize ();
		}
		public bool RemoveHeaderView (View v)
		{
			var removed = headers.Remove (v);
			if (removed && Adapter != null)
				Materialize ();
			return removed;
		}
		public void AddFooterView (View v) => AddFooterView (v, null, true);
		public virtual void AddFooterView (View v, Java.Lang.Object data, bool isSelectable)
		{
			footers.Add (v);
			fixedViews [v] = (data, isSelectable);
			if (Adapter != null)
				Materialize ();
		}
		public bool RemoveFooterView (View v)
		{
			var removed = footers.Remove (v);
			if (removed && Adapter != null)
				Materialize ();
			return removed;
		}

		// Positions count the headers first, as Android's HeaderViewListAdapter does; Adapter stays the
		// adapter that was set.
		public override Java.Lang.Object GetItemAtPosition (int position)
		{
			if (position < headers.Count)
				return position < 0 ? null : fixedViews [headers [position]].Data;
			var count = Adapter?.Count ?? 0;
			if (position - headers.Count < count)
				return base.GetItemAtPosition (position - headers.Count);
			var f = position - headers.Count - count;
			return f < footers.Count ? fixedViews [footers [f]].Data : null;
		}

		public override long GetItemIdAtPosition (int position)
		{
			var count = Adapter?.Count ?? 0;
			return position >= headers.Count && position - headers.Count < count ? base.GetItemIdAtPosition (position - headers.Count) : -1;
		}

		internal override long ItemIdForRow (int position) => GetItemIdAtPosition (position);

		public override bool PerformItemClick (View view, int position, long id)
		{
			var index = IndexOfChild (view);
			if (index >= 0 && fixedViews.TryGetValue (view, out var f) && !f.Selectable)
				return false;
			return base.PerformItemClick (view, position, id);
		}

		public Android.Graphics.Drawables.Drawable Divider { get; set; }
		public int DividerHeight { get; set; }
		public bool ItemsCanFocus { get; set; }
		public bool HeaderDividersEnabled { get; set; } = true;
		public bool FooterDividersEnabled { get; set; } = true;
		public void SetHeaderDividersEnabled (bool enabled) => HeaderDividersEnabled = enabled;
		public void SetFooterDividersEnabled (bool enabled) => FooterDividersEnabled = enabled;
	}
}
