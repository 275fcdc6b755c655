// Stand-in for the design library's Android.Support.Design.Widget: coordinator, app bar (offset events),
// collapsing toolbar and tab layout (tabs are real child views; tapping one selects it).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using ViewPager = Android.Support.V4.View.ViewPager;

namespace Android.Support.Design.Widget
{
	[Register ("android/support/design/widget/CoordinatorLayout", DoNotGenerateAcw = true)]
	public class CoordinatorLayout : ViewGroup
	{
		public CoordinatorLayout (Context context) : base (context) { }
		public CoordinatorLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public CoordinatorLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected CoordinatorLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>
		/// Children are stacked down from the top padding, all at the left padding, but only an
		/// AppBarLayout pushes later children down by its measured height, so other children
		/// overlap each other. layout_gravity and behaviors are not used, unlike the library's
		/// CoordinatorLayout, which places children through their behaviors.
		/// </summary>
		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
			var y = PaddingTop;
			for (var i = 0; i < ChildCount; i++) {
				var c = GetChildAt (i);
				if (c.Visibility == ViewStates.Gone)
					continue;
				c.Layout (PaddingLeft, y, PaddingLeft + c.MeasuredWidth, y + c.MeasuredHeight);
				if (c is AppBarLayout)
					y += c.MeasuredHeight;
			}
		}

		protected override bool CheckLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams;
		public override ViewGroup.LayoutParams GenerateLayoutParams (IAttributeSet attrs) => new LayoutParams (Context, attrs);
		protected override ViewGroup.LayoutParams GenerateLayoutParams (ViewGroup.LayoutParams p)
			=> p is MarginLayoutParams m ? new LayoutParams (m) : new LayoutParams (p);
		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (LayoutParams.WrapContent, LayoutParams.WrapContent);

		[Register ("android/support/design/widget/CoordinatorLayout$LayoutParams", DoNotGenerateAcw = true)]
		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (Context c, IAttributeSet attrs) : base (c, attrs)
			{
				Gravity = Android.Host.Inflation.ReadFlags (attrs, "layout_gravity", 0);
			}
			public LayoutParams (MarginLayoutParams p) : base (p) { }
			public LayoutParams (ViewGroup.LayoutParams p) : base (p) { }
			protected LayoutParams (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
			public int Gravity { get; set; }
		}
	}

	/// <summary>A vertical bar whose offset (0 expanded, down to -TotalScrollRange collapsed) is told to
	/// its listeners when it changes.</summary>
	[Register ("android/support/design/widget/AppBarLayout", DoNotGenerateAcw = true)]
	public class AppBarLayout : LinearLayout
	{
		int offset;

		public AppBarLayout (Context context) : this (context, null) { }
		public AppBarLayout (Context context, IAttributeSet attrs) : base (context, attrs) { Orientation = Orientation.Vertical; }
		protected AppBarLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>
		/// Unlike the library, this sum does not subtract a child's minimum height under
		/// exitUntilCollapsed. It also stops only at a child whose flags are 0, so a child with
		/// some flags but no scroll flag still counts.
		/// </summary>
		public int TotalScrollRange {
			get {
				var range = 0;
				for (var i = 0; i < ChildCount; i++) {
					var c = GetChildAt (i);
					if ((c.LayoutParameters as LayoutParams)?.ScrollFlags == 0)
						break;
					range += c.Height;
				}
				return range;
			}
		}

		public event EventHandler<OffsetChangedEventArgs> OffsetChanged;

		/// <summary>Moves the bar (as a scroll of the content below does) and tells the listeners.</summary>
		public void SetVerticalOffset (int verticalOffset)
		{
			// The offset is clamped to -TotalScrollRange..0: with a range of 200, -350 becomes
			// -200. The bar moves by TranslationY alone, while the library offsets it through its
			// behavior as content scrolls.
			verticalOffset = Math.Max (-TotalScrollRange, Math.Min (0, verticalOffset));
			if (verticalOffset == offset)
				return;
			offset = verticalOffset;
			TranslationY = offset;
			OffsetChanged?.Invoke (this, new OffsetChangedEventArgs (this, offset));
		}

		protected override void OnAttachedToWindow ()
		{
			base.OnAttachedToWindow ();
			OffsetChanged?.Invoke (this, new OffsetChangedEventArgs (this, offset));
		}

		protected override bool CheckLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams;
		public override ViewGroup.LayoutParams GenerateLayoutParams (IAttributeSet attrs) => new LayoutParams (Context, attrs);
		protected override ViewGroup.LayoutParams GenerateLayoutParams (ViewGroup.LayoutParams p)
			=> p is MarginLayoutParams m ? new LayoutParams (m) : new LayoutParams (p);
		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (LayoutParams.MatchParent, LayoutParams.WrapContent);

		public class OffsetChangedEventArgs : EventArgs
		{
			public OffsetChangedEventArgs (AppBarLayout appBarLayout, int verticalOffset) { AppBarLayout = appBarLayout; VerticalOffset = verticalOffset; }
			public AppBarLayout AppBarLayout { get; }
			public int VerticalOffset { get; }
		}

		[Register ("android/support/design/widget/AppBarLayout$LayoutParams", DoNotGenerateAcw = true)]
		public new class LayoutParams : LinearLayout.LayoutParams
		{
			public const int ScrollFlagScroll = 1;
			public const int ScrollFlagExitUntilCollapsed = 2;
			public const int ScrollFlagEnterAlways = 4;
			public const int ScrollFlagEnterAlwaysCollapsed = 8;
			public const int ScrollFlagSnap = 16;
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (Context c, IAttributeSet attrs) : base (c, attrs)
			{
				var flags = attrs.GetAttributeValue (Android.Host.XmlAttributeSet.ResAutoNamespace, "layout_scrollFlags");
				if (flags == null)
					return;
				foreach (var f in flags.Split ('|'))
					switch (f.Trim ()) {
					case "scroll": ScrollFlags |= ScrollFlagScroll; break;
					case "exitUntilCollapsed": ScrollFlags |= ScrollFlagExitUntilCollapsed; break;
					case "enterAlways": ScrollFlags |= ScrollFlagEnterAlways; break;
					case "enterAlwaysCollapsed": ScrollFlags |= ScrollFlagEnterAlwaysCollapsed; break;
					case "snap": ScrollFlags |= ScrollFlagSnap; break;
					}
			}
			public LayoutParams (ViewGroup.LayoutParams p) : base (p) { }
			public LayoutParams (MarginLayoutParams p) : base (p) { }
			protected LayoutParams (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
			public int ScrollFlags { get; set; }
		}
	}

	[Register ("android/support/design/widget/CollapsingToolbarLayout", DoNotGenerateAcw = true)]
	public class CollapsingToolbarLayout : FrameLayout
	{
		public CollapsingToolbarLayout (Context context) : base (context) { }
		public CollapsingToolbarLayout (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			var title = attrs?.GetAttributeValue (Android.Host.XmlAttributeSet.ResAutoNamespace, "title");
			if (title != null)
				Title = Android.Host.Inflation.ResolveText (context, title);
		}
		protected CollapsingToolbarLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>
		/// The title is only kept here and never drawn; the library's CollapsingToolbarLayout draws
		/// it and shrinks it as the bar collapses.
		/// </summary>
		public Java.Lang.ICharSequence TitleFormatted { get; set; }
		public string Title { get => TitleFormatted?.ToString (); set => TitleFormatted = value == null ? null : new Java.Lang.String (value); }
	}

	/// <summary>Tabs shown as a strip of child views (a tab's custom view, else a TextView with its text);
	/// tapping a tab's view selects it. SetupWithViewPager makes one tab per page (the adapter's titles)
	/// and keeps the selected tab and the current page together.</summary>
	[Register ("android/support/design/widget/TabLayout", DoNotGenerateAcw = true)]
	public class TabLayout : HorizontalScrollView
	{
		readonly List<Tab> tabs = new List<Tab> ();
		readonly List<IOnTabSelectedListener> listeners = new List<IOnTabSelectedListener> ();
		readonly LinearLayout strip;
		IOnTabSelectedListener tabSelectedListener;
		Tab selected;
		ViewPager viewPager;
		PageListener pageListener;

		public TabLayout (Context context) : this (context, null) { }
		public TabLayout (Context context, IAttributeSet attrs) : this (context, attrs, 0) { }
		public TabLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
		{
			strip = new LinearLayout (context) { Orientation = Orientation.Horizontal };
			AddView (strip, new FrameLayout.LayoutParams (LayoutParams.WrapContent, LayoutParams.MatchParent));
		}
		protected TabLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public int TabCount => tabs.Count;
		public Tab GetTabAt (int index) => index >= 0 && index < tabs.Count ? tabs [index] : null;
		public int SelectedTabPosition => selected?.Position ?? -1;

		public Tab NewTab () => new Tab (this);
		public void AddTab (Tab tab) => AddTab (tab, tabs.Count, tabs.Count == 0);
		public void AddTab (Tab tab, bool setSelected) => AddTab (tab, tabs.Count, setSelected);
		public void AddTab (Tab tab, int position) => AddTab (tab, position, tabs.Count == 0);
		public void AddTab (Tab tab, int position, bool setSelected)
		{
			if (tab.Parent != this)
				throw new Java.Lang.IllegalArgumentException ("Tab belongs to a different TabLayout.");
			tabs.Insert (position, tab);
			strip.AddView (tab.View, position, new LinearLayout.LayoutParams (LayoutParams.WrapContent, LayoutParams.MatchParent));
			Renumber ();
			if (setSelected)
				tab.Select ();
		}
		public void RemoveTab (Tab tab) => RemoveTabAt (tab.Position);
		public void RemoveTabAt (int position)
		{
			var tab = tabs [position];
			tabs.RemoveAt (position);
			strip.RemoveView (tab.View);
			Renumber ();
			// Removing the selected tab leaves no tab selected here and calls no listener; the
			// library instead selects the tab before it, or the new first tab.
			if (selected == tab)
				selected = null;
		}
		public void RemoveAllTabs ()
		{
			tabs.Clear ();
			strip.RemoveAllViews ();
			selected = null;
		}

		void Renumber ()
		{
			for (var i = 0; i < tabs.Count; i++)
				tabs [i].Position = i;
		}

		internal void SelectTab (Tab tab)
		{
			var previous = selected;
			// Selecting the selected tab again does nothing here; the library reports it as a
			// reselection, and IOnTabSelectedListener in this stub has no method for that.
			if (previous == tab)
				return;
			selected = tab;
			if (previous != null) {
				previous.UpdateView ();
				foreach (var l in Listeners)
					l.OnTabUnselected (previous);
				TabUnselected?.Invoke (this, new TabUnselectedEventArgs (previous));
			}
			if (tab != null) {
				tab.UpdateView ();
				foreach (var l in Listeners)
					l.OnTabSelected (tab);
				TabSelected?.Invoke (this, new TabSelectedEventArgs (tab));
			}
		}

		IEnumerable<IOnTabSelectedListener> Listeners {
			get {
				foreach (var l in listeners.ToArray ())
					yield return l;
				if (tabSelectedListener != null)
					yield return tabSelectedListener;
			}
		}

		public void SetOnTabSelectedListener (IOnTabSelectedListener listener) => tabSelectedListener = listener;
		public event EventHandler<TabSelectedEventArgs> TabSelected;
		public event EventHandler<TabUnselectedEventArgs> TabUnselected;

		public void SetupWithViewPager (ViewPager viewPager)
		{
			if (this.viewPager != null && pageListener != null)
				this.viewPager.RemoveOnPageChangeListener (pageListener);
			listeners.Remove (pagerSelector);
			this.viewPager = viewPager;
			if (viewPager == null) {
				RemoveAllTabs ();
				return;
			}
			var adapter = viewPager.Adapter ?? throw new Java.Lang.IllegalArgumentException ("ViewPager does not have a PagerAdapter set");
			RemoveAllTabs ();
			// Tabs are made once from the adapter's count and titles; unlike the library, later
			// changes to the adapter don't rebuild them.
			for (var i = 0; i < adapter.Count; i++)
				AddTab (NewTab ().SetText (adapter.GetPageTitleFormatted (i)), false);
			pageListener = new PageListener (this);
			viewPager.AddOnPageChangeListener (pageListener);
			pagerSelector = new PagerSelector (viewPager);
			listeners.Insert (0, pagerSelector);
			if (viewPager.CurrentItem < tabs.Count)
				tabs [viewPager.CurrentItem].Select ();
		}
		PagerSelector pagerSelector;

		sealed class PageListener : ViewPager.SimpleOnPageChangeListener
		{
			readonly TabLayout tabs;
			public PageListener (TabLayout tabs) { this.tabs = tabs; }
			public override void OnPageSelected (int position)
			{
				var tab = tabs.GetTabAt (position);
				if (tab != null && tabs.selected != tab)
					tab.Select ();
			}
		}

		sealed class PagerSelector : Java.Lang.Object, IOnTabSelectedListener
		{
			readonly ViewPager pager;
			public PagerSelector (ViewPager pager) { this.pager = pager; }
			public void OnTabSelected (Tab tab) => pager.CurrentItem = tab.Position;
			public void OnTabUnselected (Tab tab) { }
		}

		public interface IOnTabSelectedListener : IJavaObject
		{
			void OnTabSelected (Tab tab);
			void OnTabUnselected (Tab tab);
		}

		public class TabSelectedEventArgs : EventArgs
		{
			public TabSelectedEventArgs (Tab tab) { Tab = tab; }
			public Tab Tab { get; }
		}

		public class TabUnselectedEventArgs : EventArgs
		{
			public TabUnselectedEventArgs (Tab tab) { Tab = tab; }
			public Tab Tab { get; }
		}

		[Register ("android/support/design/widget/TabLayout$Tab", DoNotGenerateAcw = true)]
		public sealed class Tab : Java.Lang.Object
		{
			readonly TextView textView;

			internal Tab (TabLayout parent)
			{
				Parent = parent;
				View = new LinearLayout (parent.Context) { Clickable = true, Focusable = true };
				View.Click += (s, e) => Select ();
				textView = new TextView (parent.Context) { Gravity = GravityFlags.Center };
				((LinearLayout) View).AddView (textView);
			}

			internal TabLayout Parent { get; }
			/// <summary>The tab's view in the strip (tapping it selects the tab).</summary>
			public Android.Views.View View { get; }
			public int Position { get; internal set; } = -1;
			public Java.Lang.ICharSequence TextFormatted { get; private set; }
			public string Text => TextFormatted?.ToString ();
			public Drawable Icon { get; private set; }
			public Android.Views.View CustomView { get; private set; }
			public Java.Lang.Object Tag { get; private set; }
			public bool IsSelected => Parent.selected == this;

			public Tab SetText (Java.Lang.ICharSequence text)
			{
				TextFormatted = text;
				UpdateView ();
				return this;
			}
			public Tab SetText (string text) => SetText (text == null ? null : new Java.Lang.String (text));
			public Tab SetText (int resId) => SetText (Android.Host.Inflation.GetString (Parent.Context, resId));
			/// <summary>
			/// The icon is only stored, and the tab's view shows no icon in this stub, unlike the
			/// library.
			/// </summary>
			public Tab SetIcon (Drawable icon) { Icon = icon; return this; }
			public Tab SetIcon (int resId) => SetIcon (Android.Host.Inflation.GetDrawable (Parent.Context, resId));
			public Tab SetTag (Java.Lang.Object tag) { Tag = tag; return this; }
			public Tab SetCustomView (Android.Views.View view)
			{
				var container = (LinearLayout) View;
				container.RemoveAllViews ();
				CustomView = view;
				if (view != null) {
					(view.Parent as ViewGroup)?.RemoveView (view);
					container.AddView (view);
				} else
					container.AddView (textView);
				UpdateView ();
				return this;
			}
			public Tab SetCustomView (int layoutResId) => SetCustomView (LayoutInflater.From (Parent.Context).Inflate (layoutResId, (LinearLayout) View, false));
			public void Select () => Parent.SelectTab (this);

			internal void UpdateView ()
			{
				textView.TextFormatted = TextFormatted ?? new Java.Lang.String (string.Empty);
				var selected = IsSelected;
				View.Selected = selected;
				if (CustomView != null)
					CustomView.Selected = selected;
			}
		}
	}
}
