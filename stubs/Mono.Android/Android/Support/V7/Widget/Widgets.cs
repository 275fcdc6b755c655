// Stand-in for the support library's Android.Support.V7.Widget views: toolbar (title, navigation button and
// menu kept as views and a menu), card view, the AppCompat widgets and the search view (a query field).
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.Widget
{
	[Register ("android/support/v7/widget/Toolbar", DoNotGenerateAcw = true)]
	public class Toolbar : ViewGroup
	{
		const string AndroidNs = Android.Host.XmlAttributeSet.AndroidNamespace;
		const string AutoNs = Android.Host.XmlAttributeSet.ResAutoNamespace;
		TextView titleView, subtitleView;
		ImageButton navigationButton;
		EventHandler<NavigationClickEventArgs> navigationClick;
		View.IOnClickListener navigationListener;

		public Toolbar (Context context) : this (context, null) { }
		public Toolbar (Context context, IAttributeSet attrs) : this (context, attrs, 0) { }
		/// <summary>
		/// Only title, subtitle and navigationIcon are read from the attributes here; the real
		/// Toolbar also applies theme and layout attributes such as title colours and content
		/// insets.
		/// </summary>
		public Toolbar (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
		{
			if (attrs == null)
				return;
			var title = attrs.GetAttributeValue (AutoNs, "title") ?? attrs.GetAttributeValue (AndroidNs, "title");
			if (title != null)
				Title = Android.Host.Inflation.ResolveText (context, title);
			var subtitle = attrs.GetAttributeValue (AutoNs, "subtitle") ?? attrs.GetAttributeValue (AndroidNs, "subtitle");
			if (subtitle != null)
				Subtitle = Android.Host.Inflation.ResolveText (context, subtitle);
			var nav = attrs.GetAttributeResourceValue (AutoNs, "navigationIcon", 0);
			if (nav != 0)
				SetNavigationIcon (nav);
		}
		protected Toolbar (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Java.Lang.ICharSequence TitleFormatted {
			get => titleView?.TextFormatted;
			set {
				if (titleView == null && value != null) {
					titleView = new TextView (Context);
					AddView (titleView, 0, new LayoutParams (LayoutParams.WrapContent, LayoutParams.WrapContent));
				}
				if (titleView != null)
					titleView.TextFormatted = value ?? new Java.Lang.String (string.Empty);
			}
		}
		public string Title { get => TitleFormatted?.ToString (); set => TitleFormatted = value == null ? null : new Java.Lang.String (value); }
		public void SetTitle (int resId) => Title = Android.Host.Inflation.GetString (Context, resId);
		public Java.Lang.ICharSequence SubtitleFormatted {
			get => subtitleView?.TextFormatted;
			set {
				if (subtitleView == null && value != null) {
					subtitleView = new TextView (Context);
					AddView (subtitleView, titleView == null ? 0 : IndexOfChild (titleView) + 1, new LayoutParams (LayoutParams.WrapContent, LayoutParams.WrapContent));
				}
				if (subtitleView != null)
					subtitleView.TextFormatted = value ?? new Java.Lang.String (string.Empty);
			}
		}
		public string Subtitle { get => SubtitleFormatted?.ToString (); set => SubtitleFormatted = value == null ? null : new Java.Lang.String (value); }
		public void SetTitleTextColor (Color color) => TitleView.SetTextColor (color);
		public void SetTitleTextColor (int color) => SetTitleTextColor (new Color (color));
		TextView TitleView { get { if (titleView == null) Title = string.Empty; return titleView; } }

		/// <summary>The navigation button (an ImageButton child), once an icon is set.</summary>
		public Drawable NavigationIcon {
			get => navigationButton?.Drawable;
			set {
				if (value == null) {
					if (navigationButton != null)
						RemoveView (navigationButton);
					navigationButton = null;
					return;
				}
				if (navigationButton == null) {
					navigationButton = new ImageButton (Context);
					navigationButton.Click += (s, e) => PerformNavigationClick ();
					AddView (navigationButton, 0, new LayoutParams (LayoutParams.WrapContent, LayoutParams.WrapContent));
				}
				navigationButton.SetImageDrawable (value);
			}
		}
		public void SetNavigationIcon (int resId)
		{
			NavigationIcon = Android.Host.Inflation.GetDrawable (Context, resId) ?? new ColorDrawable (Color.Transparent);
			navigationButton?.SetImageResource (resId);
		}
		public void SetNavigationIcon (Drawable icon) => NavigationIcon = icon;
		/// <summary>
		/// Only stored here and never applied to the navigation button, unlike the real Toolbar,
		/// which sets it as the button's content description.
		/// </summary>
		public string NavigationContentDescription { get; set; }
		public void SetNavigationOnClickListener (View.IOnClickListener listener)
		{
			navigationClick = null;
			navigationListener = listener;
		}
		public event EventHandler<NavigationClickEventArgs> NavigationClick {
			add { navigationListener = null; navigationClick += value; }
			remove { navigationClick -= value; }
		}
		void PerformNavigationClick ()
		{
			navigationClick?.Invoke (this, new NavigationClickEventArgs (navigationButton));
			navigationListener?.OnClick (navigationButton);
		}

		public int ContentInsetLeft { get; private set; }
		public int ContentInsetRight { get; private set; }
		/// <summary>
		/// Start and end always equal left and right in this stub; the real Toolbar swaps them in
		/// right-to-left layouts.
		/// </summary>
		public int ContentInsetStart => ContentInsetLeft;
		public int ContentInsetEnd => ContentInsetRight;
		public void SetContentInsetsAbsolute (int contentInsetLeft, int contentInsetRight)
		{
			ContentInsetLeft = contentInsetLeft;
			ContentInsetRight = contentInsetRight;
		}
		public void SetContentInsetsRelative (int contentInsetStart, int contentInsetEnd) => SetContentInsetsAbsolute (contentInsetStart, contentInsetEnd);

		internal override int WrapContentHeight () => Math.Max (MinimumHeight, Android.Host.Inflation.ParseDimension ("56dp"));

		/// <summary>
		/// Children go left to right in child order, top-aligned at the padding, with
		/// LayoutParams.Gravity ignored; the real Toolbar centres them vertically and honours
		/// gravity.
		/// </summary>
		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
			var x = PaddingLeft + ContentInsetLeft;
			for (var i = 0; i < ChildCount; i++) {
				var c = GetChildAt (i);
				if (c.Visibility == ViewStates.Gone)
					continue;
				c.Layout (x, PaddingTop, x + c.MeasuredWidth, PaddingTop + c.MeasuredHeight);
				x += c.MeasuredWidth;
			}
		}

		protected override bool CheckLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams;
		public override ViewGroup.LayoutParams GenerateLayoutParams (IAttributeSet attrs) => new LayoutParams (Context, attrs);
		protected override ViewGroup.LayoutParams GenerateLayoutParams (ViewGroup.LayoutParams p) => p is MarginLayoutParams m ? new LayoutParams (m) : new LayoutParams (p);
		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (LayoutParams.WrapContent, LayoutParams.WrapContent);

		public class NavigationClickEventArgs : EventArgs
		{
			public NavigationClickEventArgs (View view) { View = view; }
			public View View { get; }
		}

		[Register ("android/support/v7/widget/Toolbar$LayoutParams", DoNotGenerateAcw = true)]
		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (int width, int height, int gravity) : base (width, height) { Gravity = gravity; }
			public LayoutParams (int gravity) : base (WrapContent, MatchParent) { Gravity = gravity; }
			public LayoutParams (Context c, IAttributeSet attrs) : base (c, attrs) { Gravity = Android.Host.Inflation.ReadFlags (attrs, "layout_gravity", 0); }
			public LayoutParams (ViewGroup.LayoutParams source) : base (source) { }
			public LayoutParams (MarginLayoutParams source) : base (source) { }
			protected LayoutParams (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
			public int Gravity { get; set; }
		}
	}

	[Register ("android/support/v7/widget/CardView", DoNotGenerateAcw = true)]
	public class CardView : FrameLayout
	{
		public CardView (Context context) : base (context) { }
		public CardView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public CardView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected CardView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Color CardBackgroundColorValue { get; private set; } = Color.White;
		/// <summary>
		/// Only records the colour; the real CardView repaints its card background with it.
		/// </summary>
		public void SetCardBackgroundColor (Color color) => CardBackgroundColorValue = color;
	}

	[Register ("android/support/v7/widget/AppCompatButton", DoNotGenerateAcw = true)]
	public class AppCompatButton : Button
	{
		public AppCompatButton (Context context) : base (context) { }
		public AppCompatButton (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public AppCompatButton (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected AppCompatButton (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		/// <summary>
		/// A plain stored value that never tints the button, unlike the real AppCompatButton.
		/// </summary>
		public Android.Content.Res.ColorStateList SupportBackgroundTintList { get; set; }
	}

	[Register ("android/support/v7/widget/AppCompatTextView", DoNotGenerateAcw = true)]
	public class AppCompatTextView : TextView
	{
		public AppCompatTextView (Context context) : base (context) { }
		public AppCompatTextView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public AppCompatTextView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected AppCompatTextView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("android/support/v7/widget/AppCompatImageView", DoNotGenerateAcw = true)]
	public class AppCompatImageView : ImageView
	{
		public AppCompatImageView (Context context) : base (context) { }
		public AppCompatImageView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public AppCompatImageView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected AppCompatImageView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("android/support/v7/widget/AppCompatEditText", DoNotGenerateAcw = true)]
	public class AppCompatEditText : EditText
	{
		public AppCompatEditText (Context context) : base (context) { }
		public AppCompatEditText (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public AppCompatEditText (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected AppCompatEditText (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	/// <summary>A search box: its query is the text of an EditText child (typing into it raises
	/// QueryTextChange; its editor action submits).</summary>
	[Register ("android/support/v7/widget/SearchView", DoNotGenerateAcw = true)]
	public class SearchView : LinearLayout
	{
		readonly EditText queryView;
		EventHandler<QueryTextChangeEventArgs> queryTextChange;
		EventHandler<QueryTextSubmitEventArgs> queryTextSubmit;
		bool iconified = true;

		public SearchView (Context context) : this (context, null) { }
		public SearchView (Context context, IAttributeSet attrs) : this (context, attrs, 0) { }
		public SearchView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
		{
			Focusable = true;
			Clickable = true;
			queryView = new EditText (Context) { Id = Android.Host.AppResources.GetIdentifier ("search_src_text", "id") is int id && id != 0 ? id : NoId };
			queryView.SetSingleLine (true);
			queryView.TextChanged += (s, e) => OnQueryTextChanged ();
			queryView.EditorAction += (s, e) => {
				e.Handled = true;
				Submit ();
			};
			AddView (queryView, new LinearLayout.LayoutParams (LayoutParams.MatchParent, LayoutParams.WrapContent));
		}
		protected SearchView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Java.Lang.ICharSequence QueryFormatted => queryView.TextFormatted;
		public string Query => queryView.Text;
		public void SetQuery (string query, bool submit) => SetQuery (new Java.Lang.String (query ?? string.Empty), submit);
		public void SetQuery (Java.Lang.ICharSequence query, bool submit)
		{
			queryView.TextFormatted = query;
			if (submit)
				Submit ();
		}
		public Java.Lang.ICharSequence QueryHintFormatted { get => queryView.HintFormatted; set => queryView.HintFormatted = value; }
		public string QueryHint { get => queryView.Hint; set => queryView.Hint = value; }
		/// <summary>
		/// Only moves focus in this stub; the real SearchView also collapses to or expands from a
		/// search icon, hiding or showing the text field.
		/// </summary>
		public bool Iconified {
			get => iconified;
			set {
				iconified = value;
				if (value)
					queryView.ClearFocus ();
				else
					queryView.RequestFocus ();
			}
		}

		void OnQueryTextChanged ()
		{
			var handled = false;
			if (queryTextChange != null) {
				var e = new QueryTextChangeEventArgs (false, queryView.Text);
				queryTextChange (this, e);
				handled = e.Handled;
			}

		}

		void Submit ()
		{
			var query = queryView.Text;
			// Only an empty query is skipped here, so a query of spaces still submits; the real
			// SearchView skips queries that are blank after trimming.
			if (string.IsNullOrEmpty (query))
				return;
			var handled = false;
			if (queryTextSubmit != null) {
				var e = new QueryTextSubmitEventArgs (false, query);
				queryTextSubmit (this, e);
				handled = e.Handled;
			}

		}

		public event EventHandler<QueryTextChangeEventArgs> QueryTextChange {
			add { queryTextChange += value; }
			remove { queryTextChange -= value; }
		}
		public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit {
			add { queryTextSubmit += value; }
			remove { queryTextSubmit -= value; }
		}

		public class QueryTextChangeEventArgs : EventArgs
		{
			public QueryTextChangeEventArgs (bool handled, string newText) { Handled = handled; NewText = newText; }
			public bool Handled { get; set; }
			public string NewText { get; }
		}

		public class QueryTextSubmitEventArgs : EventArgs
		{
			public QueryTextSubmitEventArgs (bool handled, string query) { Handled = handled; Query = query; }
			public bool Handled { get; set; }
			public string Query { get; }
		}
	}
}

namespace Android.Support.V7.Widget.Helper
{
	/// <summary>Swipe and drag support for a RecyclerView (kept attached; gestures are not simulated).</summary>
	[Register ("android/support/v7/widget/helper/ItemTouchHelper", DoNotGenerateAcw = true)]
	public class ItemTouchHelper : Java.Lang.Object
	{
		public ItemTouchHelper (Java.Lang.Object callback) { Callback = callback; }
		protected ItemTouchHelper (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Java.Lang.Object Callback { get; }
		public RecyclerView RecyclerView { get; private set; }
		/// <summary>
		/// Only stores the view; the real helper registers touch handling on it and detaches from
		/// any earlier view.
		/// </summary>
		public void AttachToRecyclerView (RecyclerView recyclerView) => RecyclerView = recyclerView;
	}
}
