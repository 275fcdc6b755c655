// Stand-in for the support library's Android.Support.V4.Widget.DrawerLayout: the first child is the
// content, children with a horizontal layout_gravity are drawers. A closed drawer is invisible (as
// Android's layout leaves it); opening shows it and, posted to the main thread as the end of the
// slide, marks it open and raises DrawerOpened; closing does the reverse.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.Widget
{
	[Register ("android/support/v4/widget/DrawerLayout", DoNotGenerateAcw = true)]
	public class DrawerLayout : ViewGroup
	{
		public const int LockModeUnlocked = 0;
		public const int LockModeLockedClosed = 1;
		public const int LockModeLockedOpen = 2;
		public const int LockModeUndefined = 3;

		readonly Dictionary<int, int> lockModes = new Dictionary<int, int> ();

		public DrawerLayout (Context context) : this (context, null) { }
		public DrawerLayout (Context context, IAttributeSet attrs) : this (context, attrs, 0) { }
		public DrawerLayout (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle) { }
		protected DrawerLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		static int HorizontalGravity (Android.Views.View child)
		{
			var g = (child.LayoutParameters as LayoutParams)?.Gravity ?? 0;
			g = Android.Support.V4.View.GravityCompat.GetAbsoluteGravity (g, 0);
			return g & 7;
		}

		public bool IsDrawerView (Android.Views.View child) => HorizontalGravity (child) == 3 || HorizontalGravity (child) == 5;

		Android.Views.View FindDrawerWithGravity (int gravity)
		{
			var absolute = Android.Support.V4.View.GravityCompat.GetAbsoluteGravity (gravity, 0) & 7;
			for (var i = 0; i < ChildCount; i++) {
				var c = GetChildAt (i);
				if (HorizontalGravity (c) == absolute)
					return c;
			}
			return null;
		}

		Android.Views.View Drawer (Android.Views.View view)
		{
			if (view == null || !IsDrawerView (view))
				throw new Java.Lang.IllegalArgumentException ("View " + view + " is not a sliding drawer");
			return view;
		}

		Android.Views.View Drawer (int gravity) => FindDrawerWithGravity (gravity)
			?? throw new Java.Lang.IllegalArgumentException ("No drawer view found with gravity " + gravity);

		public override void OnViewAdded (Android.Views.View child)
		{
			base.OnViewAdded (child);
			if (IsDrawerView (child) && !State (child).Open)
				child.Visibility = ViewStates.Invisible;
		}

		static LayoutParams State (Android.Views.View drawer) => (LayoutParams) drawer.LayoutParameters;

		public void OpenDrawer (Android.Views.View drawerView) => OpenDrawer (drawerView, true);
		public void OpenDrawer (int gravity) => OpenDrawer (Drawer (gravity), true);
		public void OpenDrawer (int gravity, bool animate) => OpenDrawer (Drawer (gravity), animate);
		/// <summary>
		/// The animate argument is ignored here: opening always finishes on the posted callback,
		/// with no slide in between. In the support library, true animates the drawer across and
		/// false opens it in place at once.
		/// </summary>
		public void OpenDrawer (Android.Views.View drawerView, bool animate)
		{
			var lp = State (Drawer (drawerView));
			if (lp.Open || lp.Opening)
				return;
			lp.Opening = true;
			lp.Closing = false;
			drawerView.Visibility = ViewStates.Visible;
			Android.Host.Device.Post (() => {
				if (!lp.Opening)
					return;
				lp.Opening = false;
				lp.Open = true;
				DrawerOpened?.Invoke (this, new DrawerOpenedEventArgs (drawerView));
			});
		}

		public void CloseDrawer (Android.Views.View drawerView) => CloseDrawer (drawerView, true);
		public void CloseDrawer (int gravity) => CloseDrawer (Drawer (gravity), true);
		public void CloseDrawer (int gravity, bool animate) => CloseDrawer (Drawer (gravity), animate);
		public void CloseDrawer (Android.Views.View drawerView, bool animate)
		{
			var lp = State (Drawer (drawerView));
			if ((!lp.Open && !lp.Opening) || lp.Closing)
				return;
			lp.Opening = false;
			lp.Closing = true;
			Android.Host.Device.Post (() => {
				if (!lp.Closing)
					return;
				lp.Closing = false;
				lp.Open = false;
				drawerView.Visibility = ViewStates.Invisible;
				DrawerClosed?.Invoke (this, new DrawerClosedEventArgs (drawerView));
			});
		}

		public bool IsDrawerOpen (Android.Views.View drawer) => State (Drawer (drawer)).Open;
		public bool IsDrawerOpen (int drawerGravity)
		{
			var drawer = FindDrawerWithGravity (drawerGravity);
			return drawer != null && IsDrawerOpen (drawer);
		}

		public void SetDrawerLockMode (int lockMode)
		{
			SetDrawerLockMode (lockMode, 3);
			SetDrawerLockMode (lockMode, 5);
		}
		/// <summary>
		/// Lock modes are only stored here, plus closing or opening the drawer when locked. Only
		/// GetDrawerLockMode reads them back, since this class has no drag handling of its own. In
		/// the library, a locked drawer also refuses to be opened or closed by the user's drag.
		/// </summary>
		public void SetDrawerLockMode (int lockMode, int edgeGravity)
		{
			var absolute = Android.Support.V4.View.GravityCompat.GetAbsoluteGravity (edgeGravity, 0) & 7;
			lockModes [absolute] = lockMode;
			var drawer = FindDrawerWithGravity (absolute);
			if (drawer == null)
				return;
			if (lockMode == LockModeLockedClosed)
				CloseDrawer (drawer);
			else if (lockMode == LockModeLockedOpen)
				OpenDrawer (drawer);
		}
		public void SetDrawerLockMode (int lockMode, Android.Views.View drawerView) => SetDrawerLockMode (lockMode, HorizontalGravity (Drawer (drawerView)));
		public int GetDrawerLockMode (int edgeGravity) => lockModes.TryGetValue (Android.Support.V4.View.GravityCompat.GetAbsoluteGravity (edgeGravity, 0) & 7, out var m) ? m : LockModeUnlocked;
		public int GetDrawerLockMode (Android.Views.View drawerView) => GetDrawerLockMode (HorizontalGravity (Drawer (drawerView)));

		/// <summary>
		/// Both overloads ignore the shadow here. The support library draws the given drawable
		/// along the edge of an open drawer, over the content.
		/// </summary>
		public void SetDrawerShadow (int resId, int gravity) { }
		public void SetDrawerShadow (Drawable shadowDrawable, int gravity) { }

		public event EventHandler<DrawerOpenedEventArgs> DrawerOpened;
		public event EventHandler<DrawerClosedEventArgs> DrawerClosed;

		// ---- Layout ----

		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
			for (var i = 0; i < ChildCount; i++) {
				var c = GetChildAt (i);
				if (c.Visibility == ViewStates.Gone)
					continue;
				var lp = c.LayoutParameters as LayoutParams;
				var left = lp?.LeftMargin ?? 0;
				if (IsDrawerView (c)) {
					var w = c.MeasuredWidth;
					left = HorizontalGravity (c) == 3 ? (lp.Open ? 0 : -w) : r - l - (lp.Open ? w : 0);
				}
				c.Layout (left, lp?.TopMargin ?? 0, left + c.MeasuredWidth, (lp?.TopMargin ?? 0) + c.MeasuredHeight);
			}
		}

		protected override bool CheckLayoutParams (ViewGroup.LayoutParams p) => p is LayoutParams;
		public override ViewGroup.LayoutParams GenerateLayoutParams (IAttributeSet attrs) => new LayoutParams (Context, attrs);
		protected override ViewGroup.LayoutParams GenerateLayoutParams (ViewGroup.LayoutParams p)
			=> p is LayoutParams d ? new LayoutParams (d) : p is MarginLayoutParams m ? new LayoutParams (m) : new LayoutParams (p);
		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (LayoutParams.MatchParent, LayoutParams.MatchParent);

		[Register ("android/support/v4/widget/DrawerLayout$LayoutParams", DoNotGenerateAcw = true)]
		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (int width, int height, int gravity) : base (width, height) { Gravity = gravity; }
			public LayoutParams (LayoutParams source) : base (source) { Gravity = source.Gravity; }
			public LayoutParams (ViewGroup.LayoutParams source) : base (source) { }
			public LayoutParams (MarginLayoutParams source) : base (source) { }
			public LayoutParams (Context c, IAttributeSet attrs) : base (c, attrs) { Gravity = Android.Host.Inflation.ReadFlags (attrs, "layout_gravity", 0); }
			protected LayoutParams (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
			public int Gravity { get; set; }
			internal bool Open, Opening, Closing;
		}

		public class DrawerOpenedEventArgs : EventArgs
		{
			public DrawerOpenedEventArgs (Android.Views.View drawerView) { DrawerView = drawerView; }
			public Android.Views.View DrawerView { get; }
		}

		public class DrawerClosedEventArgs : EventArgs
		{
			public DrawerClosedEventArgs (Android.Views.View drawerView) { DrawerView = drawerView; }
			public Android.Views.View DrawerView { get; }
		}
	}
}
