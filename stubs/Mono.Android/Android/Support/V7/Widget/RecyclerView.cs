// Stand-in for the support library's Android.Support.V7.Widget.RecyclerView. With an adapter and a layout
// manager, a layout pass runs at once when either is set or a layout is requested, and on the looper's next
// turn when the adapter tells of a change (as on Android, where that only requests a layout): the layout
// manager's OnLayoutChildren asks the recycler for views (the adapter's OnCreateViewHolder /
// OnBindViewHolder, reusing scrapped and pooled holders) and adds them as children.
// LinearLayoutManager and GridLayoutManager lay out every item, so rows are real children.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V7.Widget
{
	[Register ("android/support/v7/widget/RecyclerView", DoNotGenerateAcw = true)]
	public class RecyclerView : ViewGroup
	{
		public const int NoPosition = -1;
		public const long NoId = -1;
		public const int InvalidType = -1;
		public const int Horizontal = 0;
		public const int Vertical = 1;
		public const int ScrollStateIdle = 0;
		public const int ScrollStateDragging = 1;
		public const int ScrollStateSettling = 2;

		Adapter adapter;
		LayoutManager layout;
		readonly AdapterObserver observer;
		readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener> ();
		bool inLayout;

		public RecyclerView (Context context) : this (context, null) { }
		public RecyclerView (Context context, IAttributeSet attrs) : this (context, attrs, 0) { }
		public RecyclerView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
			observer = new AdapterObserver (this);
			TheRecycler = new Recycler (this);
			TheState = new State ();
		}
		protected RecyclerView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			observer = new AdapterObserver (this);
			TheRecycler = new Recycler (this);
			TheState = new State ();
		}

		internal Recycler TheRecycler { get; }
		internal State TheState { get; }

		public Adapter GetAdapter () => adapter;
		public virtual void SetAdapter (Adapter adapter) => SetAdapterInternal (adapter);

		void SetAdapterInternal (Adapter newAdapter)
		{
			var old = adapter;
			if (old != null) {
				old.UnregisterAdapterDataObserver (observer);
				old.OnDetachedFromRecyclerView (this);
			}
			layout?.RemoveAndRecycleAllViews (TheRecycler);
			TheRecycler.Clear ();
			Pool.Clear ();
			adapter = newAdapter;
			if (newAdapter != null) {
				newAdapter.RegisterAdapterDataObserver (observer);
				newAdapter.OnAttachedToRecyclerView (this);
			}
			layout?.OnAdapterChanged (old, newAdapter);
			DoLayout ();
		}

		public LayoutManager GetLayoutManager () => layout;
		public virtual void SetLayoutManager (LayoutManager layout)
		{
			if (this.layout == layout)
				return;
			if (this.layout != null) {
				this.layout.RemoveAndRecycleAllViews (TheRecycler);
				TheRecycler.Clear ();
				if (IsAttachedToWindow)
					this.layout.OnDetachedFromWindow (this, TheRecycler);
				this.layout.SetRecyclerView (null);
			}
			this.layout = layout;
			if (layout != null) {
				if (layout.RecyclerView != null)
					throw new Java.Lang.IllegalArgumentException ("LayoutManager " + layout + " is already attached to a RecyclerView: " + layout.RecyclerView);
				layout.SetRecyclerView (this);
				if (IsAttachedToWindow)
					layout.OnAttachedToWindow (this);
			}
			DoLayout ();
		}

		public RecycledViewPool GetRecycledViewPool () => Pool;
		internal RecycledViewPool Pool { get; private set; } = new RecycledViewPool ();
		public void SetItemViewCacheSize (int size) => ItemViewCacheSize = size;
		internal int ItemViewCacheSize { get; private set; } = 2;
		// ---- Layout passes ----

		public override void RequestLayout ()
		{
			base.RequestLayout ();
			if (!inLayout)
				DoLayout ();
		}

		internal void DoLayout ()
		{
			if (adapter == null || layout == null || inLayout)
				return;
			inLayout = true;
			try {
				TheState.ItemCount = adapter.ItemCount;
				TheState.IsPreLayout = false;
				TheState.StructureChanged = false;
				layout.OnLayoutChildren (TheRecycler, TheState);
				TheRecycler.RecycleScrap ();
				layout.OnLayoutCompleted (TheState);
			} finally {
				inLayout = false;
			}
		}

		protected override void OnLayout (bool changed, int l, int t, int r, int b) => DoLayout ();

		bool layoutPosted;

		// A change of the adapter's data lays out on the next pass, after what the caller does next.
		void PostLayout ()
		{
			if (layoutPosted)
				return;
			layoutPosted = true;
			Android.Host.Device.Post (() => {
				layoutPosted = false;
				DoLayout ();
			});
		}

		protected override void OnMeasure (int widthSpec, int heightSpec)
		{
			if (layout == null) {
				base.OnMeasure (widthSpec, heightSpec);
				return;
			}
			layout.OnMeasure (TheRecycler, TheState, widthSpec, heightSpec);
		}

		internal void SetMeasuredDimensionInternal (int w, int h) => SetMeasuredDimension (w, h);

		internal override int WrapContentHeight ()
		{
			if (layout is LinearLayoutManager lm && lm.Orientation == Vertical) {
				var h = 0;
				for (var i = 0; i < ChildCount; i++)
					h += GetChildAt (i).Height;
				return Math.Max (MinimumHeight, h + PaddingTop + PaddingBottom);
			}
			return base.WrapContentHeight ();
		}

		protected override void OnAttachedToWindow ()
		{
			base.OnAttachedToWindow ();
			layout?.OnAttachedToWindow (this);
		}

		protected override void OnDetachedFromWindow ()
		{
			base.OnDetachedFromWindow ();
			layout?.OnDetachedFromWindow (this, TheRecycler);
		}

		// ---- Children and holders ----

		public virtual ViewHolder GetChildViewHolder (View child)
		{
			if (child.Parent != this)
				throw new Java.Lang.IllegalArgumentException ("View " + child + " is not a direct child of " + this);
			return HolderOf (child);
		}

		internal static ViewHolder HolderOf (View child) => (child?.LayoutParameters as LayoutParams)?.Holder;

		public int GetChildAdapterPosition (View child) => HolderOf (child)?.AdapterPosition ?? NoPosition;
		public int GetChildLayoutPosition (View child) => HolderOf (child)?.LayoutPosition ?? NoPosition;
		public int GetChildPosition (View child) => GetChildAdapterPosition (child);
		public long GetChildItemId (View child) => HolderOf (child)?.ItemId ?? NoId;

		internal void AddChild (View child, int index)
		{
			var p = child.LayoutParameters;
			if (!(p is LayoutParams))
				child.SetLayoutParametersQuietly (layout.GenerateLayoutParamsInternal (p));
			if (child.Parent == this)
				return;
			(child.Parent as ViewGroup)?.RemoveView (child);
			AttachViewQuietly (child, index);
			var holder = HolderOf (child);
			if (holder != null)
				adapter?.OnViewAttachedToWindow (holder);
		}

		internal void RemoveChild (View child, bool detachOnly)
		{
			if (child.Parent != this)
				return;
			if (detachOnly) {
				DetachViewQuietly (child);
				return;
			}
			var holder = HolderOf (child);
			RemoveViewInLayout (child);
			if (holder != null)
				adapter?.OnViewDetachedFromWindow (holder);
		}

		// ---- Scrolling ----

		public int ScrollState { get; private set; }

		void SetScrollState (int state)
		{
			if (state == ScrollState)
				return;
			ScrollState = state;
			OnScrollStateChanged (state);
			foreach (var l in scrollListeners.ToArray ())
				l.OnScrollStateChanged (this, state);
			ScrollStateChanged?.Invoke (this, new ScrollStateChangedEventArgs (state));
		}

		public virtual void OnScrollStateChanged (int state) { }
		public virtual void OnScrolled (int dx, int dy) { }

		public void AddOnScrollListener (OnScrollListener listener) => scrollListeners.Add (listener);
		public void RemoveOnScrollListener (OnScrollListener listener) => scrollListeners.Remove (listener);
		public void ClearOnScrollListeners () => scrollListeners.Clear ();
		public void SetOnScrollListener (OnScrollListener listener)
		{
			scrollListeners.Clear ();
			if (listener != null)
				scrollListeners.Add (listener);
		}
		public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;

		bool ScrollByInternal (int x, int y)
		{
			if (layout == null || adapter == null || inLayout)
				return false;
			int consumedX = 0, consumedY = 0;
			inLayout = true;
			try {
				TheState.ItemCount = adapter.ItemCount;
				if (x != 0 && layout.CanScrollHorizontally ())
					consumedX = layout.ScrollHorizontallyBy (x, TheRecycler, TheState);
				if (y != 0 && layout.CanScrollVertically ())
					consumedY = layout.ScrollVerticallyBy (y, TheRecycler, TheState);
				TheRecycler.RecycleScrap ();
			} finally {
				inLayout = false;
			}
			if (consumedX != 0 || consumedY != 0)
				DispatchOnScrolled (consumedX, consumedY);
			return consumedX != 0 || consumedY != 0;
		}

		void DispatchOnScrolled (int dx, int dy)
		{
			OnScrolled (dx, dy);
			foreach (var l in scrollListeners.ToArray ())
				l.OnScrolled (this, dx, dy);
		}

		public override void ScrollBy (int x, int y) => ScrollByInternal (x, y);
		public override void ScrollTo (int x, int y) { }

		public void SmoothScrollBy (int dx, int dy)
		{
			// As on Android, no distance along a scrollable axis starts no scroll (and no scroll states).
			if (layout == null || (dx == 0 || !layout.CanScrollHorizontally ()) && (dy == 0 || !layout.CanScrollVertically ()))
				return;
			// This scroll runs synchronously: the state goes to Settling and back to Idle within
			// this call, and listeners see one OnScrolled for the whole distance. The library
			// animates the scroll over later frames and returns before it ends.
			SetScrollState (ScrollStateSettling);
			ScrollByInternal (dx, dy);
			SetScrollState (ScrollStateIdle);
		}

		public virtual bool Fling (int velocityX, int velocityY)
		{
			if (layout == null)
				return false;
			if (!layout.CanScrollHorizontally ())
				velocityX = 0;
			if (!layout.CanScrollVertically ())
				velocityY = 0;
			if (velocityX == 0 && velocityY == 0)
				return false;
			// A fling here scrolls at once by a tenth of each velocity and ends idle within the
			// call; for example, velocityY 2000 moves the content by 200 pixels. The library
			// starts a decelerating animated scroll instead, and treats any velocity below its
			// minimum fling velocity as zero.
			SmoothScrollBy (velocityX / 10, velocityY / 10);
			return true;
		}

		public void ScrollToPosition (int position)
		{
			layout?.ScrollToPosition (position);
			DoLayout ();
		}

		public void SmoothScrollToPosition (int position)
		{
			if (layout == null)
				return;
			// In this stub a smooth scroll to a position jumps like ScrollToPosition, with
			// Settling and Idle reported inside this call. The library animates toward the item
			// through a smooth scroller.
			SetScrollState (ScrollStateSettling);
			layout.SmoothScrollToPosition (this, TheState, position);
			SetScrollState (ScrollStateIdle);
		}

		public void StopScroll () => SetScrollState (ScrollStateIdle);

		public override bool CanScrollVertically (int direction) => layout?.CanScrollVertically () ?? false;
		public override bool CanScrollHorizontally (int direction) => layout?.CanScrollHorizontally () ?? false;

		// A drag (a move after a down) is taken from the rows, up to the finger's lifting, and scrolls the content
		// by the finger's way.
		float lastX, lastY;
		bool dragging;

		/// <summary>
		/// Here any move after a down counts as a drag, with no touch slop, and the scroll state is
		/// never set to Dragging; lifting the finger starts no fling. The library waits until the
		/// finger passes its touch slop, then reports Dragging and flings on release.
		/// </summary>
		public override bool OnInterceptTouchEvent (MotionEvent e)
		{
			if (e.ActionMasked == MotionEventActions.Down) {
				lastX = e.GetX ();
				lastY = e.GetY ();
				dragging = false;
			} else if (e.ActionMasked == MotionEventActions.Move)
				dragging = true;
			return dragging;
		}

		public override bool OnTouchEvent (MotionEvent e)
		{
			if (e.ActionMasked == MotionEventActions.Move)
				ScrollByInternal ((int) (lastX - e.GetX ()), (int) (lastY - e.GetY ()));
			lastX = e.GetX ();
			lastY = e.GetY ();
			return true;
		}

		protected override bool CheckLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams && (layout == null || layout.CheckLayoutParams ((LayoutParams) p));
		public override ViewGroup.LayoutParams GenerateLayoutParams (IAttributeSet attrs) => layout?.GenerateLayoutParams (Context, attrs) ?? new LayoutParams (Context, attrs);
		protected override ViewGroup.LayoutParams GenerateLayoutParams (ViewGroup.LayoutParams p) => layout?.GenerateLayoutParamsInternal (p) ?? new LayoutParams (p);
		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams () => layout?.GenerateDefaultLayoutParams () ?? new LayoutParams (LayoutParams.WrapContent, LayoutParams.WrapContent);

		public class ScrollStateChangedEventArgs : EventArgs
		{
			public ScrollStateChangedEventArgs (int newState) { NewState = newState; }
			public int NewState { get; }
		}

		sealed class AdapterObserver : AdapterDataObserver
		{
			readonly RecyclerView rv;
			public AdapterObserver (RecyclerView rv) { this.rv = rv; }

			public override void OnChanged ()
			{
				rv.TheState.StructureChanged = true;
				for (var i = 0; i < rv.ChildCount; i++)
					HolderOf (rv.GetChildAt (i))?.Invalidate ();
				rv.TheRecycler.InvalidateCached ();
				rv.PostLayout ();
			}

			public override void OnItemRangeChanged (int positionStart, int itemCount, Java.Lang.Object payload)
			{
				for (var i = 0; i < rv.ChildCount; i++) {
					var h = HolderOf (rv.GetChildAt (i));
					if (h != null && h.LayoutPosition >= positionStart && h.LayoutPosition < positionStart + itemCount)
						h.Invalidate ();
				}
				rv.PostLayout ();
			}

			public override void OnItemRangeInserted (int positionStart, int itemCount) => Shift (positionStart, itemCount, positionStart);
			public override void OnItemRangeRemoved (int positionStart, int itemCount) => Shift (positionStart + itemCount, -itemCount, positionStart);

			public override void OnItemRangeMoved (int fromPosition, int toPosition, int itemCount)
			{
				for (var i = 0; i < rv.ChildCount; i++) {
					var h = HolderOf (rv.GetChildAt (i));
					if (h == null)
						continue;
					if (h.LayoutPosition >= fromPosition && h.LayoutPosition < fromPosition + itemCount)
						h.Position = toPosition + (h.LayoutPosition - fromPosition);
					else if (fromPosition < toPosition && h.LayoutPosition >= fromPosition + itemCount && h.LayoutPosition < toPosition + itemCount)
						h.Position -= itemCount;
					else if (toPosition < fromPosition && h.LayoutPosition >= toPosition && h.LayoutPosition < fromPosition)
						h.Position += itemCount;
				}
				rv.TheRecycler.InvalidateCached ();
				rv.PostLayout ();
			}

			// Holders at or after 'from' move by 'delta'; removed ones (between removedStart and from) are dropped.
			void Shift (int from, int delta, int removedStart)
			{
				for (var i = 0; i < rv.ChildCount; i++) {
					var h = HolderOf (rv.GetChildAt (i));
					if (h == null)
						continue;
					if (delta < 0 && h.LayoutPosition >= removedStart && h.LayoutPosition < from)
						h.Removed = true;
					else if (h.LayoutPosition >= from)
						h.Position += delta;
				}
				rv.TheRecycler.InvalidateCached ();
				rv.PostLayout ();
			}
		}

		// ---- Nested types ----

		[Register ("android/support/v7/widget/RecyclerView$ViewHolder", DoNotGenerateAcw = true)]
		public abstract class ViewHolder : Java.Lang.Object
		{
			protected ViewHolder (View itemView)
			{
				ItemView = itemView ?? throw new Java.Lang.IllegalArgumentException ("itemView may not be null");
			}
			protected ViewHolder (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

			public View ItemView { get; }
			internal int Position { get; set; } = NoPosition;
			internal RecyclerView Owner { get; set; }
			internal bool NeedsBind { get; set; } = true;
			internal bool Removed { get; set; }
			/// <summary>
			/// After NotifyDataSetChanged, a bound holder keeps returning its last position here,
			/// because NeedsBind only blanks negative positions. The library gives NoPosition for
			/// an invalidated holder until a layout rebinds it.
			/// </summary>
			public int AdapterPosition => Owner == null || Removed || NeedsBind && Position < 0 ? NoPosition : Position;
			public int LayoutPosition => Position;
			public int OldPosition { get; internal set; } = NoPosition;
			public long ItemId { get; internal set; } = NoId;
			public int ItemViewType { get; internal set; } = InvalidType;
			public bool IsRecyclable { get; private set; } = true;
			public void SetIsRecyclable (bool recyclable) => IsRecyclable = recyclable;
			internal void Invalidate () => NeedsBind = true;
			public override string ToString () => $"ViewHolder{{position={Position} id={ItemId}}}";
		}

		[Register ("android/support/v7/widget/RecyclerView$Adapter", DoNotGenerateAcw = true)]
		public abstract class Adapter : Java.Lang.Object
		{
			readonly List<AdapterDataObserver> observers = new List<AdapterDataObserver> ();

			protected Adapter () { }
			protected Adapter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

			public abstract int ItemCount { get; }
			public abstract ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType);
			public abstract void OnBindViewHolder (ViewHolder holder, int position);
			public virtual void OnBindViewHolder (ViewHolder holder, int position, IList<Java.Lang.Object> payloads) => OnBindViewHolder (holder, position);
			public virtual int GetItemViewType (int position) => 0;
			public virtual long GetItemId (int position) => NoId;
			public bool HasStableIds { get; private set; }
			/// <summary>
			/// The setter accepts a change at any time here. The library throws
			/// IllegalStateException when the adapter has registered observers, that is, once it is
			/// set on a RecyclerView.
			/// </summary>
			public virtual void SetHasStableIds (bool hasStableIds) => HasStableIds = hasStableIds;
			public virtual void OnViewRecycled (Java.Lang.Object holder) { }
			public virtual bool OnFailedToRecycleView (Java.Lang.Object holder) => false;
			public virtual void OnViewAttachedToWindow (Java.Lang.Object holder) { }
			public virtual void OnViewDetachedFromWindow (Java.Lang.Object holder) { }
			public virtual void OnAttachedToRecyclerView (RecyclerView recyclerView) { }
			public virtual void OnDetachedFromRecyclerView (RecyclerView recyclerView) { }

			public ViewHolder CreateViewHolder (ViewGroup parent, int viewType)
			{
				var holder = OnCreateViewHolder (parent, viewType);
				if (holder.ItemView.Parent != null)
					throw new Java.Lang.IllegalStateException ("ViewHolder views must not be attached when created. Ensure that you are not passing 'true' to the attachToRoot parameter of LayoutInflater.inflate(..., boolean attachToRoot)");
				holder.ItemViewType = viewType;
				return holder;
			}

			public void BindViewHolder (ViewHolder holder, int position)
			{
				holder.Position = position;
				if (HasStableIds)
					holder.ItemId = GetItemId (position);
				holder.Removed = false;
				// The payloads list is always empty here, so a payload given to NotifyItemChanged
				// never reaches OnBindViewHolder. The library passes the payloads gathered since
				// the holder's last bind.
				OnBindViewHolder (holder, position, new List<Java.Lang.Object> ());
				holder.NeedsBind = false;
			}

			public bool HasObservers => observers.Count > 0;
			public void RegisterAdapterDataObserver (AdapterDataObserver observer) => observers.Add (observer);
			public void UnregisterAdapterDataObserver (AdapterDataObserver observer) => observers.Remove (observer);

			public void NotifyDataSetChanged () { foreach (var o in observers.ToArray ()) o.OnChanged (); }
			public void NotifyItemChanged (int position) => NotifyItemRangeChanged (position, 1);
			public void NotifyItemChanged (int position, Java.Lang.Object payload) => NotifyItemRangeChanged (position, 1, payload);
			public void NotifyItemRangeChanged (int positionStart, int itemCount) => NotifyItemRangeChanged (positionStart, itemCount, null);
			public void NotifyItemRangeChanged (int positionStart, int itemCount, Java.Lang.Object payload) { foreach (var o in observers.ToArray ()) o.OnItemRangeChanged (positionStart, itemCount, payload); }
			public void NotifyItemInserted (int position) => NotifyItemRangeInserted (position, 1);
			public void NotifyItemRangeInserted (int positionStart, int itemCount) { foreach (var o in observers.ToArray ()) o.OnItemRangeInserted (positionStart, itemCount); }
			public void NotifyItemRemoved (int position) => NotifyItemRangeRemoved (position, 1);
			public void NotifyItemRangeRemoved (int positionStart, int itemCount) { foreach (var o in observers.ToArray ()) o.OnItemRangeRemoved (positionStart, itemCount); }
			public void NotifyItemMoved (int fromPosition, int toPosition) { foreach (var o in observers.ToArray ()) o.OnItemRangeMoved (fromPosition, toPosition, 1); }
		}

		[Register ("android/support/v7/widget/RecyclerView$AdapterDataObserver", DoNotGenerateAcw = true)]
		public abstract class AdapterDataObserver : Java.Lang.Object
		{
			protected AdapterDataObserver () { }
			protected AdapterDataObserver (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
			public virtual void OnChanged () { }
			public virtual void OnItemRangeChanged (int positionStart, int itemCount) { }
			public virtual void OnItemRangeChanged (int positionStart, int itemCount, Java.Lang.Object payload) => OnItemRangeChanged (positionStart, itemCount);
			public virtual void OnItemRangeInserted (int positionStart, int itemCount) { }
			public virtual void OnItemRangeRemoved (int positionStart, int itemCount) { }
			public virtual void OnItemRangeMoved (int fromPosition, int toPosition, int itemCount) { }
		}

		[Register ("android/support/v7/widget/RecyclerView$State", DoNotGenerateAcw = true)]
		public class State : Java.Lang.Object
		{
			public State () { }
			protected State (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
			public int ItemCount { get; internal set; }
			public bool IsPreLayout { get; internal set; }
			/// <summary>
			/// These are fixed here because this stub runs no item animations, no separate measure
			/// pass and no smooth-scroll target. In the library, with its default item animator,
			/// they can report true or a real target position.
			/// </summary>
			public bool IsMeasuring => false;
			public bool WillRunPredictiveAnimations () => false;
			public bool WillRunSimpleAnimations () => false;
			public bool DidStructureChange () => StructureChanged;
			internal bool StructureChanged { get; set; }
			public bool HasTargetScrollPosition => false;
			public int TargetScrollPosition => NoPosition;
		}

		[Register ("android/support/v7/widget/RecyclerView$RecycledViewPool", DoNotGenerateAcw = true)]
		public class RecycledViewPool : Java.Lang.Object
		{
			readonly Dictionary<int, Stack<ViewHolder>> scrap = new Dictionary<int, Stack<ViewHolder>> ();
			readonly Dictionary<int, int> max = new Dictionary<int, int> ();

			public RecycledViewPool () { }
			protected RecycledViewPool (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

			public void SetMaxRecycledViews (int viewType, int max) => this.max [viewType] = max;
			public int GetRecycledViewCount (int viewType) => scrap.TryGetValue (viewType, out var s) ? s.Count : 0;
			public void Clear () => scrap.Clear ();

			public ViewHolder GetRecycledView (int viewType)
				=> scrap.TryGetValue (viewType, out var s) && s.Count > 0 ? s.Pop () : null;

			public void PutRecycledView (ViewHolder scrapHolder)
			{
				var type = scrapHolder.ItemViewType;
				if (!scrap.TryGetValue (type, out var s))
					scrap [type] = s = new Stack<ViewHolder> ();
				if (s.Count >= (max.TryGetValue (type, out var m) ? m : 5))
					return;
				scrapHolder.Position = NoPosition;
				scrapHolder.ItemId = NoId;
				scrapHolder.NeedsBind = true;
				s.Push (scrapHolder);
			}
		}

		[Register ("android/support/v7/widget/RecyclerView$Recycler", DoNotGenerateAcw = true)]
		public sealed class Recycler : Java.Lang.Object
		{
			readonly RecyclerView rv;
			readonly List<ViewHolder> attachedScrap = new List<ViewHolder> ();
			readonly List<ViewHolder> cached = new List<ViewHolder> ();

			internal Recycler (RecyclerView rv) { this.rv = rv; }

			public IList<ViewHolder> ScrapList => attachedScrap;

			/// <summary>A view bound for the position: a scrapped or cached holder still showing it, else a
			/// pooled holder of its type rebound, else a new holder from the adapter.</summary>
			public View GetViewForPosition (int position)
			{
				var adapter = rv.adapter;
				if (position < 0 || position >= adapter.ItemCount)
					throw new Java.Lang.IllegalArgumentException ($"Invalid item position {position}({position}). Item count:{adapter.ItemCount}");
				var type = adapter.GetItemViewType (position);
				var holder = Take (attachedScrap, position, type) ?? Take (cached, position, type);
				if (holder == null) {
					holder = rv.Pool.GetRecycledView (type) ?? adapter.CreateViewHolder (rv, type);
					holder.NeedsBind = true;
				}
				holder.Owner = rv;
				var p = holder.ItemView.LayoutParameters;
				if (!(p is LayoutParams lp) || !rv.layout.CheckLayoutParams (lp))
					holder.ItemView.SetLayoutParametersQuietly (lp = rv.layout.GenerateLayoutParamsInternal (p));
				lp.Holder = holder;
				if (holder.NeedsBind || holder.Position != position)
					adapter.BindViewHolder (holder, position);
				return holder.ItemView;
			}

			static ViewHolder Take (List<ViewHolder> list, int position, int type)
			{
				var i = list.FindIndex (h => h.Position == position && !h.NeedsBind && !h.Removed && h.ItemViewType == type);
				if (i < 0)
					return null;
				var holder = list [i];
				list.RemoveAt (i);
				return holder;
			}

			internal void Scrap (View view)
			{
				var holder = HolderOf (view);
				if (holder != null)
					attachedScrap.Add (holder);
			}

			public void RecycleView (View view)
			{
				var holder = HolderOf (view);
				if (view.Parent == rv)
					rv.RemoveChild (view, false);
				if (holder != null)
					Recycle (holder);
			}

			void Recycle (ViewHolder holder)
			{
				attachedScrap.Remove (holder);
				// OnViewRecycled is raised here for every holder recycled, including ones kept in
				// the view cache and ones marked not recyclable. The library raises it only when a
				// holder goes into the RecycledViewPool.
				rv.adapter?.OnViewRecycled (holder);
				if (!holder.IsRecyclable)
					return;
				if (!holder.NeedsBind && !holder.Removed && rv.ItemViewCacheSize > 0) {
					cached.Add (holder);
					if (cached.Count <= rv.ItemViewCacheSize)
						return;
					holder = cached [0];
					cached.RemoveAt (0);
				}
				rv.Pool.PutRecycledView (holder);
			}

			// After a pass, scrapped views that were not taken back leave the list.
			internal void RecycleScrap ()
			{
				foreach (var h in attachedScrap.ToArray ()) {
					attachedScrap.Remove (h);
					if (h.ItemView.Parent == rv)
						rv.RemoveChild (h.ItemView, false);
					else
						rv.adapter?.OnViewDetachedFromWindow (h);
					Recycle (h);
				}
			}

			internal void InvalidateCached ()
			{
				foreach (var h in cached)
					h.Invalidate ();
			}

			/// <summary>
			/// Cached holders are simply dropped here. The library's Clear moves them into the
			/// RecycledViewPool.
			/// </summary>
			public void Clear ()
			{
				attachedScrap.Clear ();
				cached.Clear ();
			}

			/// <summary>
			/// This stub never runs a pre-layout pass, so positions come back unchanged. The
			/// library maps them through pending adapter updates and throws for a position outside
			/// the item count.
			/// </summary>
			public int ConvertPreLayoutPositionToPostLayout (int position) => position;
		}

		[Register ("android/support/v7/widget/RecyclerView$LayoutParams", DoNotGenerateAcw = true)]
		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (Context c, IAttributeSet attrs) : base (c, attrs) { }
			public LayoutParams (MarginLayoutParams source) : base (source) { }
			public LayoutParams (ViewGroup.LayoutParams source) : base (source) { }
			public LayoutParams (LayoutParams source) : base ((MarginLayoutParams) source) { }
			protected LayoutParams (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
			internal ViewHolder Holder { get; set; }
			public int ViewAdapterPosition => Holder?.AdapterPosition ?? NoPosition;
			public int ViewLayoutPosition => Holder?.LayoutPosition ?? NoPosition;
			public bool IsItemChanged => false;
			public bool IsItemRemoved => Holder?.Removed ?? false;
			public bool IsViewInvalid => Holder?.NeedsBind ?? false;
			public bool ViewNeedsUpdate () => IsViewInvalid;
		}

		[Register ("android/support/v7/widget/RecyclerView$OnScrollListener", DoNotGenerateAcw = true)]
		public abstract class OnScrollListener : Java.Lang.Object
		{
			protected OnScrollListener () { }
			protected OnScrollListener (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
			public virtual void OnScrollStateChanged (RecyclerView recyclerView, int newState) { }
			public virtual void OnScrolled (RecyclerView recyclerView, int dx, int dy) { }
		}

		/// <summary>Places the recycler's children; the base keeps the children and their decorated
		/// frames, subclasses decide which items to show where.</summary>
		[Register ("android/support/v7/widget/RecyclerView$LayoutManager", DoNotGenerateAcw = true)]
		public abstract class LayoutManager : Java.Lang.Object
		{
			protected LayoutManager () { }
			protected LayoutManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

			internal RecyclerView RecyclerView { get; private set; }
			internal void SetRecyclerView (RecyclerView rv) => RecyclerView = rv;

			public int Width => RecyclerView?.Width ?? 0;
			public int Height => RecyclerView?.Height ?? 0;
			public int PaddingLeft => RecyclerView?.PaddingLeft ?? 0;
			public int PaddingTop => RecyclerView?.PaddingTop ?? 0;
			public int PaddingRight => RecyclerView?.PaddingRight ?? 0;
			public int PaddingBottom => RecyclerView?.PaddingBottom ?? 0;
			public int ChildCount => RecyclerView?.ChildCount ?? 0;
			public View GetChildAt (int index) => RecyclerView?.GetChildAt (index);
			public int ItemCount => RecyclerView?.GetAdapter ()?.ItemCount ?? 0;
			public bool IsAttachedToWindow => RecyclerView?.IsAttachedToWindow ?? false;
			public View FocusedChild => RecyclerView?.FocusedChild;
			public bool ClipToPadding => RecyclerView?.ClipToPadding ?? true;

			public abstract LayoutParams GenerateDefaultLayoutParams ();
			public virtual LayoutParams GenerateLayoutParams (ViewGroup.LayoutParams lp)
				=> lp is LayoutParams rlp ? new LayoutParams (rlp) : lp is MarginLayoutParams m ? new LayoutParams (m) : new LayoutParams (lp);
			public virtual LayoutParams GenerateLayoutParams (Context c, IAttributeSet attrs) => new LayoutParams (c, attrs);
			public virtual bool CheckLayoutParams (LayoutParams lp) => lp != null;
			internal LayoutParams GenerateLayoutParamsInternal (ViewGroup.LayoutParams lp) => lp == null ? GenerateDefaultLayoutParams () : GenerateLayoutParams (lp);

			public virtual void OnLayoutChildren (Recycler recycler, State state) { }
			public virtual void OnLayoutCompleted (State state) { }
			public virtual bool CanScrollHorizontally () => false;
			public virtual bool CanScrollVertically () => false;
			public virtual int ScrollHorizontallyBy (int dx, Recycler recycler, State state) => 0;
			public virtual int ScrollVerticallyBy (int dy, Recycler recycler, State state) => 0;
			public virtual void ScrollToPosition (int position) { }
			public virtual void SmoothScrollToPosition (RecyclerView recyclerView, State state, int position) => ScrollToPosition (position);
			public virtual void OnAdapterChanged (Adapter oldAdapter, Adapter newAdapter) { }
			public virtual void OnAttachedToWindow (RecyclerView view) { }
			public virtual void OnDetachedFromWindow (RecyclerView view, Recycler recycler) { }
			public virtual bool SupportsPredictiveItemAnimations () => false;
			public virtual IParcelable OnSaveInstanceState () => null;
			public virtual void OnRestoreInstanceState (IParcelable state) { }
			public virtual void OnMeasure (Recycler recycler, State state, int widthSpec, int heightSpec)
				=> RecyclerView.SetMeasuredDimensionInternal (View.GetDefaultSize (RecyclerView.Width, widthSpec), View.GetDefaultSize (RecyclerView.Height, heightSpec));

			public void RequestLayout () => RecyclerView?.RequestLayout ();
			public void AddView (View child) => AddView (child, -1);
			public void AddView (View child, int index)
			{
				var holder = HolderOf (child);
				if (holder != null)
					holder.Removed = false;
				RecyclerView.AddChild (child, index);
			}
			public void AddDisappearingView (View child) => AddView (child);
			public void RemoveView (View child) => RecyclerView.RemoveChild (child, false);
			public void RemoveViewAt (int index) => RemoveView (GetChildAt (index));
			public void RemoveAllViews ()
			{
				for (var i = ChildCount - 1; i >= 0; i--)
					RemoveViewAt (i);
			}
			public void RemoveAndRecycleView (View child, Recycler recycler) => recycler.RecycleView (child);
			public void RemoveAndRecycleViewAt (int index, Recycler recycler) => recycler.RecycleView (GetChildAt (index));
			public void RemoveAndRecycleAllViews (Recycler recycler)
			{
				for (var i = ChildCount - 1; i >= 0; i--)
					recycler.RecycleView (GetChildAt (i));
			}
			public void DetachAndScrapAttachedViews (Recycler recycler)
			{
				for (var i = ChildCount - 1; i >= 0; i--)
					DetachAndScrapViewAt (i, recycler);
			}
			/// <summary>Scraps a child for the pass; a child whose data changed (invalid, without stable ids)
			/// goes back to the pool instead, to be rebound.</summary>
			public void DetachAndScrapView (View child, Recycler recycler)
			{
				var holder = HolderOf (child);
				if (holder != null && holder.NeedsBind && !(RecyclerView.GetAdapter ()?.HasStableIds ?? false)) {
					recycler.RecycleView (child);
					return;
				}
				recycler.Scrap (child);
				RecyclerView.RemoveChild (child, true);
			}
			public void DetachAndScrapViewAt (int index, Recycler recycler) => DetachAndScrapView (GetChildAt (index), recycler);
			public void DetachView (View child) => RecyclerView.RemoveChild (child, true);
			public void AttachView (View child) => RecyclerView.AddChild (child, -1);
			public void AttachView (View child, int index) => RecyclerView.AddChild (child, index);

			public int GetPosition (View view) => HolderOf (view)?.LayoutPosition ?? NoPosition;
			public int GetItemViewType (View view) => HolderOf (view)?.ItemViewType ?? InvalidType;
			public View FindViewByPosition (int position)
			{
				for (var i = 0; i < ChildCount; i++) {
					var c = GetChildAt (i);
					if (GetPosition (c) == position)
						return c;
				}
				return null;
			}

			public void MeasureChild (View child, int widthUsed, int heightUsed)
			{
				var lp = (ViewGroup.LayoutParams) child.LayoutParameters;
				child.Measure (GetChildMeasureSpec (Width, PaddingLeft + PaddingRight + widthUsed, lp.Width, CanScrollHorizontally ()),
					GetChildMeasureSpec (Height, PaddingTop + PaddingBottom + heightUsed, lp.Height, CanScrollVertically ()));
			}

			public void MeasureChildWithMargins (View child, int widthUsed, int heightUsed)
			{
				var lp = (MarginLayoutParams) child.LayoutParameters;
				child.Measure (GetChildMeasureSpec (Width, PaddingLeft + PaddingRight + lp.LeftMargin + lp.RightMargin + widthUsed, lp.Width, CanScrollHorizontally ()),
					GetChildMeasureSpec (Height, PaddingTop + PaddingBottom + lp.TopMargin + lp.BottomMargin + heightUsed, lp.Height, CanScrollVertically ()));
			}

			public static int GetChildMeasureSpec (int parentSize, int padding, int childDimension, bool canScroll)
			{
				var size = Math.Max (0, parentSize - padding);
				if (childDimension >= 0)
					return View.MeasureSpec.MakeMeasureSpec (childDimension, MeasureSpecMode.Exactly);
				if (canScroll)
					return View.MeasureSpec.MakeMeasureSpec (0, MeasureSpecMode.Unspecified);
				return View.MeasureSpec.MakeMeasureSpec (size, childDimension == ViewGroup.LayoutParams.MatchParent ? MeasureSpecMode.Exactly : MeasureSpecMode.AtMost);
			}

			// No item decorations: decorated sizes and frames are the child's own.
			public int GetDecoratedMeasuredWidth (View child) => child.MeasuredWidth;
			public int GetDecoratedMeasuredHeight (View child) => child.MeasuredHeight;
			public void LayoutDecorated (View child, int left, int top, int right, int bottom) => child.Layout (left, top, right, bottom);
			public void LayoutDecoratedWithMargins (View child, int left, int top, int right, int bottom)
			{
				var lp = child.LayoutParameters as MarginLayoutParams;
				LayoutDecorated (child, left + (lp?.LeftMargin ?? 0), top + (lp?.TopMargin ?? 0), right - (lp?.RightMargin ?? 0), bottom - (lp?.BottomMargin ?? 0));
			}
			public int GetDecoratedLeft (View child) => child.Left;
			public int GetDecoratedTop (View child) => child.Top;
			public int GetDecoratedRight (View child) => child.Right;
			public int GetDecoratedBottom (View child) => child.Bottom;
			public void OffsetChildrenHorizontal (int dx)
			{
				for (var i = 0; i < ChildCount; i++)
					GetChildAt (i).OffsetLeftAndRight (dx);
			}
			public void OffsetChildrenVertical (int dy)
			{
				for (var i = 0; i < ChildCount; i++)
					GetChildAt (i).OffsetTopAndBottom (dy);
			}
		}
	}

	/// <summary>Lays out every item in a column (or a row), one after the other; scrolling moves them.</summary>
	[Register ("android/support/v7/widget/LinearLayoutManager", DoNotGenerateAcw = true)]
	public class LinearLayoutManager : RecyclerView.LayoutManager
	{
		public const int Horizontal = 0;
		public const int Vertical = 1;
		public const int InvalidOffset = int.MinValue;
		/// <summary>
		/// The offset is not saved with instance state: OnSaveInstanceState stays the base null.
		/// The library's LinearLayoutManager saves its anchor position and offset and restores
		/// them.
		/// </summary>
		int offset;
		int pendingPosition = RecyclerView.NoPosition;

		public LinearLayoutManager (Context context) : this (context, Vertical, false) { }
		public LinearLayoutManager (Context context, int orientation, bool reverseLayout)
		{
			Orientation = orientation;
			ReverseLayout = reverseLayout;
		}
		/// <summary>
		/// The attributes are ignored here, so the result is always vertical and not reversed. The
		/// library reads orientation, reverseLayout and stackFromEnd from them.
		/// </summary>
		public LinearLayoutManager (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this (context) { }
		protected LinearLayoutManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>
		/// Any value is accepted and no layout is requested. With a value other than Horizontal or
		/// Vertical, neither axis scrolls. The library rejects such values with
		/// IllegalArgumentException and requests a layout when the orientation changes.
		/// </summary>
		public int Orientation { get; set; }
		/// <summary>
		/// ReverseLayout and StackFromEnd are stored, but OnLayoutChildren ignores them and always
		/// places item 0 at the start. In the library they reverse the order of items or fill from
		/// the end.
		/// </summary>
		public bool ReverseLayout { get; set; }
		public bool StackFromEnd { get; set; }
		public bool RecycleChildrenOnDetach { get; set; }
		public bool SmoothScrollbarEnabled { get; set; } = true;

		public override RecyclerView.LayoutParams GenerateDefaultLayoutParams ()
			=> Orientation == Vertical ? new RecyclerView.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)
				: new RecyclerView.LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent);

		public override bool CanScrollHorizontally () => Orientation == Horizontal;
		public override bool CanScrollVertically () => Orientation == Vertical;

		public override void OnLayoutChildren (RecyclerView.Recycler recycler, RecyclerView.State state)
		{
			DetachAndScrapAttachedViews (recycler);
			var along = 0;
			var starts = new List<int> ();
			for (var i = 0; i < state.ItemCount; i++) {
				starts.Add (along);
				var view = recycler.GetViewForPosition (i);
				AddView (view);
				MeasureChildWithMargins (view, 0, 0);
				int w = GetDecoratedMeasuredWidth (view), h = GetDecoratedMeasuredHeight (view);
				int x = PaddingLeft + (Orientation == Vertical ? 0 : along), y = PaddingTop + (Orientation == Vertical ? along : 0);
				LayoutDecoratedWithMargins (view, x, y, x + w, y + h);
				along += Orientation == Vertical ? h : w;
			}
			ContentSize = along;
			if (pendingPosition != RecyclerView.NoPosition) {
				// The requested item is brought to the start edge here. For example, with rows 50
				// tall, position 3 gives offset 150, which is then clamped to MaxOffset (200 for
				// 10 rows in a 300-pixel viewport). The library scrolls only as far as needed to
				// make the item visible.
				offset = pendingPosition < starts.Count ? starts [pendingPosition] : ContentSize;
				pendingPosition = RecyclerView.NoPosition;
			}
			offset = Math.Max (0, Math.Min (offset, MaxOffset));
			if (Orientation == Vertical)
				OffsetChildrenVertical (-offset);
			else
				OffsetChildrenHorizontal (-offset);
		}

		int ContentSize { get; set; }
		int ViewportSize => Orientation == Vertical ? Height - PaddingTop - PaddingBottom : Width - PaddingLeft - PaddingRight;
		int MaxOffset => Math.Max (0, ContentSize - ViewportSize);

		int ScrollBy (int delta)
		{
			var target = Math.Max (0, Math.Min (offset + delta, MaxOffset));
			var consumed = target - offset;
			offset = target;
			if (Orientation == Vertical)
				OffsetChildrenVertical (-consumed);
			else
				OffsetChildrenHorizontal (-consumed);
			return consumed;
		}

		public override int ScrollVerticallyBy (int dy, RecyclerView.Recycler recycler, RecyclerView.State state) => Orientation == Vertical ? ScrollBy (dy) : 0;
		public override int ScrollHorizontallyBy (int dx, RecyclerView.Recycler recycler, RecyclerView.State state) => Orientation == Horizontal ? ScrollBy (dx) : 0;
		public override void ScrollToPosition (int position)
		{
			pendingPosition = position;
			RequestLayout ();
		}
	}
}
