// Stand-in for Mono.Android's Android.Widget layouts: frame, linear, relative, table and scroll views.
// They keep their children and layout parameters; sizes are plausible numbers (see View).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public enum Orientation { Horizontal = 0, Vertical = 1 }

	public enum LayoutRules
	{
		LeftOf = 0, RightOf = 1, Above = 2, Below = 3, AlignBaseline = 4, AlignLeft = 5, AlignTop = 6, AlignRight = 7,
		AlignBottom = 8, AlignParentLeft = 9, AlignParentTop = 10, AlignParentRight = 11, AlignParentBottom = 12,
		CenterInParent = 13, CenterHorizontal = 14, CenterVertical = 15, StartOf = 16, EndOf = 17, AlignStart = 18,
		AlignEnd = 19, AlignParentStart = 20, AlignParentEnd = 21,
	}

	[Register ("android/widget/FrameLayout", DoNotGenerateAcw = true)]
	public class FrameLayout : ViewGroup
	{
		public FrameLayout (Context context) : base (context) { }
		public FrameLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public FrameLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public FrameLayout (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }
		protected FrameLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public bool MeasureAllChildren { get; set; }
		public virtual GravityFlags ForegroundGravity { get; set; }

		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			int maxW = 0, maxH = 0;
			for (var i = 0; i < ChildCount; i++) {
				var c = GetChildAt (i);
				if (c.Visibility == ViewStates.Gone && !MeasureAllChildren)
					continue;
				MeasureChildWithMargins (c, widthMeasureSpec, 0, heightMeasureSpec, 0);
				var m = c.LayoutParameters as MarginLayoutParams;
				maxW = Math.Max (maxW, c.MeasuredWidth + (m?.LeftMargin ?? 0) + (m?.RightMargin ?? 0));
				maxH = Math.Max (maxH, c.MeasuredHeight + (m?.TopMargin ?? 0) + (m?.BottomMargin ?? 0));
			}
			maxW = Math.Max (maxW + PaddingLeft + PaddingRight, SuggestedMinimumWidth);
			maxH = Math.Max (maxH + PaddingTop + PaddingBottom, SuggestedMinimumHeight);
			SetMeasuredDimension (ResolveSize (maxW, widthMeasureSpec), ResolveSize (maxH, heightMeasureSpec));
		}

		/// <summary>
		/// Every visible child is placed at the top-left padding corner plus its margins, whatever
		/// its layout_gravity or ForegroundGravity. Android's FrameLayout instead positions each
		/// child by its gravity within the frame.
		/// </summary>
		protected override void OnLayout (bool changed, int left, int top, int right, int bottom)
		{
			for (var i = 0; i < ChildCount; i++) {
				var c = GetChildAt (i);
				if (c.Visibility == ViewStates.Gone)
					continue;
				var m = c.LayoutParameters as MarginLayoutParams;
				int l = PaddingLeft + (m?.LeftMargin ?? 0), t = PaddingTop + (m?.TopMargin ?? 0);
				c.Layout (l, t, l + c.MeasuredWidth, t + c.MeasuredHeight);
			}
		}

		protected override bool CheckLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams;
		public override ViewGroup.LayoutParams GenerateLayoutParams (IAttributeSet attrs) => new LayoutParams (Context, attrs);
		protected override ViewGroup.LayoutParams GenerateLayoutParams (ViewGroup.LayoutParams p)
			=> p is MarginLayoutParams m ? new LayoutParams (m) : new LayoutParams (p);
		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (LayoutParams.MatchParent, LayoutParams.MatchParent);

		[Register ("android/widget/FrameLayout$LayoutParams", DoNotGenerateAcw = true)]
		public new class LayoutParams : MarginLayoutParams
		{
			public const int UnspecifiedGravity = -1;
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (int width, int height, GravityFlags gravity) : base (width, height) { Gravity = gravity; }
			public LayoutParams (ViewGroup.LayoutParams source) : base (source) { }
			public LayoutParams (MarginLayoutParams source) : base (source) { }
			public LayoutParams (LayoutParams source) : base (source) { Gravity = source.Gravity; }
			public LayoutParams (Context c, IAttributeSet attrs) : base (c, attrs)
			{
				Gravity = (GravityFlags) Android.Host.Inflation.ReadFlags (attrs, "layout_gravity", UnspecifiedGravity);
			}
			protected LayoutParams (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
			public GravityFlags Gravity { get; set; } = (GravityFlags) UnspecifiedGravity;
		}
	}

	[Register ("android/widget/LinearLayout", DoNotGenerateAcw = true)]
	public class LinearLayout : ViewGroup
	{
		const string AndroidNs = Android.Host.XmlAttributeSet.AndroidNamespace;

		public LinearLayout (Context context) : this (context, null) { }
		public LinearLayout (Context context, IAttributeSet attrs) : this (context, attrs, 0) { }
		public LinearLayout (Context context, IAttributeSet attrs, int defStyleAttr) : this (context, attrs, defStyleAttr, 0) { }
		public LinearLayout (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes)
		{
			if (attrs == null)
				return;
			Orientation = (Orientation) Android.Host.Inflation.ReadFlags (attrs, "orientation", (int) Orientation);
			if (attrs.GetAttributeValue (AndroidNs, "gravity") != null)
				SetGravity ((GravityFlags) Android.Host.Inflation.ReadFlags (attrs, "gravity", 0));
			WeightSum = Android.Host.Inflation.ReadFloat (attrs, "weightSum", -1f);
			BaselineAligned = attrs.GetAttributeBooleanValue (AndroidNs, "baselineAligned", true);
		}
		protected LinearLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public virtual Orientation Orientation { get; set; } = Orientation.Horizontal;
		public GravityFlags Gravity { get; private set; } = GravityFlags.Start | GravityFlags.Top;
		/// <summary>
		/// The gravity is stored exactly as given. Android's LinearLayout adds Start when no
		/// horizontal gravity is set and Top when no vertical gravity is set, so Gravity here can
		/// read back without those bits.
		/// </summary>
		public virtual void SetGravity (GravityFlags gravity) { Gravity = gravity; RequestLayout (); }
		public virtual void SetHorizontalGravity (GravityFlags horizontalGravity) => SetGravity ((Gravity & GravityFlags.VerticalGravityMask) | horizontalGravity);
		public virtual void SetVerticalGravity (GravityFlags verticalGravity) => SetGravity ((Gravity & ~GravityFlags.VerticalGravityMask) | verticalGravity);
		public virtual float WeightSum { get; set; } = -1f;
		public virtual bool BaselineAligned { get; set; } = true;
		/// <summary>
		/// Dividers are only stored here: neither measure nor layout leaves room for them or draws
		/// them, unlike Android.
		/// </summary>
		public virtual ShowDividers ShowDividers { get; set; }
		public virtual Android.Graphics.Drawables.Drawable DividerDrawable { get; set; }
		public virtual void SetDividerDrawable (Android.Graphics.Drawables.Drawable divider) => DividerDrawable = divider;

		internal override int WrapContentHeight ()
		{
			if (Orientation == Orientation.Horizontal)
				return base.WrapContentHeight ();
			var h = 0;
			for (var i = 0; i < ChildCount; i++) {
				var c = GetChildAt (i);
				if (c.Visibility != ViewStates.Gone)
					h += HeightInWrap (c) + MarginsHeight (c);
			}
			return Math.Max (MinimumHeight, h + PaddingTop + PaddingBottom);
		}

		/// <summary>
		/// Children are measured in turn and summed along the orientation, and layout_weight,
		/// WeightSum and gravity play no part. Android's LinearLayout shares the leftover space by
		/// weight.
		/// </summary>
		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			int w = 0, h = 0;
			for (var i = 0; i < ChildCount; i++) {
				var c = GetChildAt (i);
				if (c.Visibility == ViewStates.Gone)
					continue;
				MeasureChildWithMargins (c, widthMeasureSpec, Orientation == Orientation.Horizontal ? w : 0, heightMeasureSpec, Orientation == Orientation.Vertical ? h : 0);
				var m = c.LayoutParameters as MarginLayoutParams;
				int cw = c.MeasuredWidth + (m?.LeftMargin ?? 0) + (m?.RightMargin ?? 0), ch = c.MeasuredHeight + (m?.TopMargin ?? 0) + (m?.BottomMargin ?? 0);
				if (Orientation == Orientation.Vertical) {
					h += ch;
					w = Math.Max (w, cw);
				} else {
					w += cw;
					h = Math.Max (h, ch);
				}
			}
			w = Math.Max (w + PaddingLeft + PaddingRight, SuggestedMinimumWidth);
			h = Math.Max (h + PaddingTop + PaddingBottom, SuggestedMinimumHeight);
			SetMeasuredDimension (ResolveSize (w, widthMeasureSpec), ResolveSize (h, heightMeasureSpec));
		}

		/// <summary>
		/// Children are stacked from the padding corner along the orientation, with no gravity
		/// applied to the line or to any child, unlike Android.
		/// </summary>
		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
			int x = PaddingLeft, y = PaddingTop;
			for (var i = 0; i < ChildCount; i++) {
				var c = GetChildAt (i);
				if (c.Visibility == ViewStates.Gone)
					continue;
				var m = c.LayoutParameters as MarginLayoutParams;
				int cl = x + (m?.LeftMargin ?? 0), ct = y + (m?.TopMargin ?? 0);
				c.Layout (cl, ct, cl + c.MeasuredWidth, ct + c.MeasuredHeight);
				if (Orientation == Orientation.Vertical)
					y = ct + c.MeasuredHeight + (m?.BottomMargin ?? 0);
				else
					x = cl + c.MeasuredWidth + (m?.RightMargin ?? 0);
			}
		}

		protected override bool CheckLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams;
		public override ViewGroup.LayoutParams GenerateLayoutParams (IAttributeSet attrs) => new LayoutParams (Context, attrs);
		protected override ViewGroup.LayoutParams GenerateLayoutParams (ViewGroup.LayoutParams p)
			=> p is MarginLayoutParams m ? new LayoutParams (m) : new LayoutParams (p);
		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams ()
			=> Orientation == Orientation.Horizontal ? new LayoutParams (LayoutParams.WrapContent, LayoutParams.WrapContent)
				: new LayoutParams (LayoutParams.MatchParent, LayoutParams.WrapContent);

		[Register ("android/widget/LinearLayout$LayoutParams", DoNotGenerateAcw = true)]
		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (int width, int height, float weight) : base (width, height) { Weight = weight; }
			public LayoutParams (ViewGroup.LayoutParams source) : base (source) { }
			public LayoutParams (MarginLayoutParams source) : base (source) { }
			public LayoutParams (LayoutParams source) : base (source) { Weight = source.Weight; Gravity = source.Gravity; }
			public LayoutParams (Context c, IAttributeSet attrs) : base (c, attrs)
			{
				Weight = Android.Host.Inflation.ReadFloat (attrs, "layout_weight", 0f);
				Gravity = (GravityFlags) Android.Host.Inflation.ReadFlags (attrs, "layout_gravity", -1);
			}
			protected LayoutParams (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
			public float Weight { get; set; }
			public GravityFlags Gravity { get; set; } = (GravityFlags) (-1);
		}
	}

	[Flags]
	public enum ShowDividers { None = 0, Beginning = 1, Middle = 2, End = 4 }

	[Register ("android/widget/RelativeLayout", DoNotGenerateAcw = true)]
	public class RelativeLayout : ViewGroup
	{
		public const int True = -1;
		const string AndroidNs = Android.Host.XmlAttributeSet.AndroidNamespace;

		public RelativeLayout (Context context) : this (context, null) { }
		public RelativeLayout (Context context, IAttributeSet attrs) : this (context, attrs, 0) { }
		public RelativeLayout (Context context, IAttributeSet attrs, int defStyleAttr) : this (context, attrs, defStyleAttr, 0) { }
		public RelativeLayout (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes)
		{
			if (attrs?.GetAttributeValue (AndroidNs, "gravity") != null)
				SetGravity ((GravityFlags) Android.Host.Inflation.ReadFlags (attrs, "gravity", 0));
		}
		protected RelativeLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public GravityFlags Gravity { get; private set; } = GravityFlags.Start | GravityFlags.Top;
		public virtual void SetGravity (GravityFlags gravity) { Gravity = gravity; RequestLayout (); }

		/// <summary>
		/// The size is the largest child plus padding, with margins and layout rules ignored.
		/// Android's RelativeLayout sizes and places children by their rules.
		/// </summary>
		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			int maxW = 0, maxH = 0;
			for (var i = 0; i < ChildCount; i++) {
				var c = GetChildAt (i);
				if (c.Visibility == ViewStates.Gone)
					continue;
				MeasureChildWithMargins (c, widthMeasureSpec, 0, heightMeasureSpec, 0);
				maxW = Math.Max (maxW, c.MeasuredWidth);
				maxH = Math.Max (maxH, c.MeasuredHeight);
			}
			SetMeasuredDimension (ResolveSize (maxW + PaddingLeft + PaddingRight, widthMeasureSpec), ResolveSize (maxH + PaddingTop + PaddingBottom, heightMeasureSpec));
		}

		/// <summary>
		/// All visible children land at the padding corner plus their margins, so they overlap
		/// whatever rules they carry, unlike Android.
		/// </summary>
		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
			for (var i = 0; i < ChildCount; i++) {
				var c = GetChildAt (i);
				if (c.Visibility == ViewStates.Gone)
					continue;
				var m = c.LayoutParameters as MarginLayoutParams;
				int cl = PaddingLeft + (m?.LeftMargin ?? 0), ct = PaddingTop + (m?.TopMargin ?? 0);
				c.Layout (cl, ct, cl + c.MeasuredWidth, ct + c.MeasuredHeight);
			}
		}

		protected override bool CheckLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams;
		public override ViewGroup.LayoutParams GenerateLayoutParams (IAttributeSet attrs) => new LayoutParams (Context, attrs);
		protected override ViewGroup.LayoutParams GenerateLayoutParams (ViewGroup.LayoutParams p)
			=> p is MarginLayoutParams m ? new LayoutParams (m) : new LayoutParams (p);
		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (LayoutParams.WrapContent, LayoutParams.WrapContent);

		[Register ("android/widget/RelativeLayout$LayoutParams", DoNotGenerateAcw = true)]
		public new class LayoutParams : MarginLayoutParams
		{
			static readonly string [] RuleAttributes = {
				"layout_toLeftOf", "layout_toRightOf", "layout_above", "layout_below", "layout_alignBaseline", "layout_alignLeft",
				"layout_alignTop", "layout_alignRight", "layout_alignBottom", "layout_alignParentLeft", "layout_alignParentTop",
				"layout_alignParentRight", "layout_alignParentBottom", "layout_centerInParent", "layout_centerHorizontal",
				"layout_centerVertical", "layout_toStartOf", "layout_toEndOf", "layout_alignStart", "layout_alignEnd",
				"layout_alignParentStart", "layout_alignParentEnd",
			};
			readonly int [] rules = new int [RuleAttributes.Length];

			public LayoutParams (int w, int h) : base (w, h) { }
			public LayoutParams (ViewGroup.LayoutParams source) : base (source) { }
			public LayoutParams (MarginLayoutParams source) : base (source) { }
			public LayoutParams (LayoutParams source) : base (source) { Array.Copy (source.rules, rules, rules.Length); }
			public LayoutParams (Context c, IAttributeSet attrs) : base (c, attrs)
			{
				for (var i = 0; i < RuleAttributes.Length; i++) {
					var raw = attrs.GetAttributeValue (AndroidNs, RuleAttributes [i]);
					if (raw == null)
						continue;
					rules [i] = raw.StartsWith ("@", StringComparison.Ordinal) ? attrs.GetAttributeResourceValue (AndroidNs, RuleAttributes [i], 0)
						: attrs.GetAttributeBooleanValue (AndroidNs, RuleAttributes [i], false) ? True : 0;
				}
				AlignWithParent = attrs.GetAttributeBooleanValue (AndroidNs, "layout_alignWithParentIfMissing", false);
			}
			protected LayoutParams (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

			public bool AlignWithParent { get; set; }
			public void AddRule (LayoutRules verb) => rules [(int) verb] = True;
			public void AddRule (LayoutRules verb, int subject) => rules [(int) verb] = subject;
			public void RemoveRule (LayoutRules verb) => rules [(int) verb] = 0;
			public int GetRule (LayoutRules verb) => rules [(int) verb];
			public int [] GetRules () => rules;
		}
	}

	[Register ("android/widget/AbsoluteLayout", DoNotGenerateAcw = true)]
	public class AbsoluteLayout : ViewGroup
	{
		public AbsoluteLayout (Context context) : base (context) { }
		public AbsoluteLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public AbsoluteLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected AbsoluteLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>
		/// Every child, gone ones included, is put at the padding corner. Android's AbsoluteLayout
		/// places each child at its layout x and y and skips gone children.
		/// </summary>
		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
			for (var i = 0; i < ChildCount; i++) {
				var c = GetChildAt (i);
				c.Layout (PaddingLeft, PaddingTop, PaddingLeft + c.MeasuredWidth, PaddingTop + c.MeasuredHeight);
			}
		}
	}

	[Register ("android/widget/TableRow", DoNotGenerateAcw = true)]
	public class TableRow : LinearLayout
	{
		public TableRow (Context context) : base (context) { Orientation = Orientation.Horizontal; }
		public TableRow (Context context, IAttributeSet attrs) : base (context, attrs) { Orientation = Orientation.Horizontal; }
		protected TableRow (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public View GetVirtualChildAt (int i) => GetChildAt (i);
		public int VirtualChildCount => ChildCount;
	}

	/// <summary>A frame whose one child scrolls vertically; scroll offsets are kept within the child.</summary>
	[Register ("android/widget/ScrollView", DoNotGenerateAcw = true)]
	public class ScrollView : FrameLayout
	{
		const string AndroidNs = Android.Host.XmlAttributeSet.AndroidNamespace;

		public ScrollView (Context context) : this (context, null) { }
		public ScrollView (Context context, IAttributeSet attrs) : this (context, attrs, 0) { }
		public ScrollView (Context context, IAttributeSet attrs, int defStyleAttr) : this (context, attrs, defStyleAttr, 0) { }
		public ScrollView (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes)
		{
			FillViewport = attrs?.GetAttributeBooleanValue (AndroidNs, "fillViewport", false) ?? false;
		}
		protected ScrollView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>
		/// FillViewport is read and stored, but measuring never stretches the child to fill the
		/// viewport, unlike Android.
		/// </summary>
		public virtual bool FillViewport { get; set; }
		public virtual bool SmoothScrollingEnabled { get; set; } = true;
		public int MaxScrollAmount => (int) (0.5f * Height);

		public override void AddView (View child, int index, ViewGroup.LayoutParams @params)
		{
			if (ChildCount > 0)
				throw new Java.Lang.IllegalStateException ("ScrollView can host only one direct child");
			base.AddView (child, index, @params);
		}

		int ScrollRange => ChildCount == 0 ? 0 : Math.Max (0, GetChildAt (0).Height - (Height - PaddingTop - PaddingBottom));

		public override void ScrollTo (int x, int y)
		{
			if (ChildCount > 0)
				base.ScrollTo (ScrollX, Math.Max (0, Math.Min (y, ScrollRange)));
		}

		public override bool CanScrollVertically (int direction) => direction < 0 ? ScrollY > 0 : ScrollY < ScrollRange;
		/// <summary>
		/// Smooth scrolls jump at once here, whereas Android animates them.
		/// </summary>
		public void SmoothScrollTo (int x, int y) => ScrollTo (x, y);
		public void SmoothScrollBy (int dx, int dy) => ScrollTo (ScrollX + dx, ScrollY + dy);
		/// <summary>
		/// The fling scrolls at once by a tenth of the velocity, whereas Android runs a decaying
		/// animation from it. For example, a velocity of 2500 moves 250 pixels, clamped to the
		/// scroll range.
		/// </summary>
		public virtual void Fling (int velocityY) => SmoothScrollBy (0, velocityY / 10);

		/// <summary>
		/// Touch input never scrolls this view: it neither intercepts nor acts on drags, yet
		/// reports each touch as consumed. Android scrolls on drag.
		/// </summary>
		public override bool OnInterceptTouchEvent (MotionEvent ev) => false;
		public override bool OnTouchEvent (MotionEvent ev) => true;

		protected override void MeasureChildWithMargins (View child, int parentWidthMeasureSpec, int widthUsed, int parentHeightMeasureSpec, int heightUsed)
			=> base.MeasureChildWithMargins (child, parentWidthMeasureSpec, widthUsed, MeasureSpec.MakeMeasureSpec (0, MeasureSpecMode.Unspecified), heightUsed);
	}

	/// <summary>A frame whose one child scrolls horizontally.</summary>
	[Register ("android/widget/HorizontalScrollView", DoNotGenerateAcw = true)]
	public class HorizontalScrollView : FrameLayout
	{
		const string AndroidNs = Android.Host.XmlAttributeSet.AndroidNamespace;

		public HorizontalScrollView (Context context) : this (context, null) { }
		public HorizontalScrollView (Context context, IAttributeSet attrs) : this (context, attrs, 0) { }
		public HorizontalScrollView (Context context, IAttributeSet attrs, int defStyleAttr) : this (context, attrs, defStyleAttr, 0) { }
		public HorizontalScrollView (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes)
		{
			FillViewport = attrs?.GetAttributeBooleanValue (AndroidNs, "fillViewport", false) ?? false;
		}
		protected HorizontalScrollView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public virtual bool FillViewport { get; set; }
		public virtual bool SmoothScrollingEnabled { get; set; } = true;

		public override void AddView (View child, int index, ViewGroup.LayoutParams @params)
		{
			if (ChildCount > 0)
				throw new Java.Lang.IllegalStateException ("HorizontalScrollView can host only one direct child");
			base.AddView (child, index, @params);
		}

		int ScrollRange => ChildCount == 0 ? 0 : Math.Max (0, ContentWidth (GetChildAt (0)) - (Width - PaddingLeft - PaddingRight));

		static int ContentWidth (View child)
		{
			if (child.IsLaidOut || (child.LayoutParameters?.Width ?? -1) >= 0 || !(child is ViewGroup g))
				return child.Width;
			var w = 0;
			for (var i = 0; i < g.ChildCount; i++)
				w += g.GetChildAt (i).Visibility == ViewStates.Gone ? 0 : g.GetChildAt (i).Width;
			return w + child.PaddingLeft + child.PaddingRight;
		}

		public override void ScrollTo (int x, int y)
		{
			if (ChildCount > 0)
				base.ScrollTo (Math.Max (0, Math.Min (x, ScrollRange)), ScrollY);
		}

		public override bool CanScrollHorizontally (int direction) => direction < 0 ? ScrollX > 0 : ScrollX < ScrollRange;
		/// <summary>
		/// As in ScrollView here, smooth scrolls and flings jump at once rather than animating as
		/// in Android, and touch input never scrolls.
		/// </summary>
		public void SmoothScrollTo (int x, int y) => ScrollTo (x, y);
		public void SmoothScrollBy (int dx, int dy) => ScrollTo (ScrollX + dx, ScrollY + dy);
		public virtual void Fling (int velocityX) => SmoothScrollBy (velocityX / 10, 0);

		public override bool OnInterceptTouchEvent (MotionEvent ev) => false;
		public override bool OnTouchEvent (MotionEvent ev) => true;
	}
}
