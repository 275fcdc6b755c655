// Stand-in for Mono.Android's Android.Widget.PopupMenu: a menu anchored to a view; while shown it is in
// PopupMenu.Shown, and performing one of its items calls the click listener and dismisses it.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/PopupMenu", DoNotGenerateAcw = true)]
	public class PopupMenu : Java.Lang.Object
	{
		static readonly List<PopupMenu> shown = new List<PopupMenu> ();
		readonly SimpleMenu menu;
		IOnMenuItemClickListener menuItemClickListener;
		EventHandler<MenuItemClickEventArgs> menuItemClick;
		IOnDismissListener dismissListener;
		EventHandler<DismissEventArgs> dismiss;

		public PopupMenu (Context context, View anchor) : this (context, anchor, GravityFlags.NoGravity) { }
		public PopupMenu (Context context, View anchor, GravityFlags gravity)
		{
			Context = context;
			Anchor = anchor;
			Gravity = gravity;
			menu = new SimpleMenu (context) { ItemSelected = OnItemSelected };
		}
		protected PopupMenu (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>The popup menus shown and not dismissed, oldest first.</summary>
		public static IReadOnlyList<PopupMenu> Shown {
			get {
				lock (shown)
					return shown.ToArray ();
			}
		}

		public Context Context { get; }
		public View Anchor { get; }
		public GravityFlags Gravity { get; set; }
		public IMenu Menu => menu;
		public MenuInflater MenuInflater => new MenuInflater (Context);
		public void Inflate (int menuRes) => MenuInflater.Inflate (menuRes, menu);
		public bool IsShowing { get; private set; }

		/// <summary>
		/// This stub draws nothing. Showing only records the menu in Shown, while Android opens a
		/// popup window at the anchor.
		/// </summary>
		public void Show ()
		{
			IsShowing = true;
			lock (shown)
				if (!shown.Contains (this))
					shown.Add (this);
		}

		public void Dismiss ()
		{
			if (!IsShowing)
				return;
			IsShowing = false;
			lock (shown)
				shown.Remove (this);
			dismissListener?.OnDismiss (this);
			dismiss?.Invoke (this, new DismissEventArgs (this));
		}

		bool OnItemSelected (IMenuItem item)
		{
			var handled = false;
			if (menuItemClick != null) {
				var e = new MenuItemClickEventArgs (true, item);
				menuItemClick (this, e);
				handled = e.Handled;
			} else if (menuItemClickListener != null)
				handled = menuItemClickListener.OnMenuItemClick (item);
			Dismiss ();
			return handled;
		}

		public void SetOnMenuItemClickListener (IOnMenuItemClickListener listener)
		{
			menuItemClick = null;
			menuItemClickListener = listener;
		}
		public event EventHandler<MenuItemClickEventArgs> MenuItemClick {
			add { menuItemClickListener = null; menuItemClick += value; }
			remove { menuItemClick -= value; }
		}
		public void SetOnDismissListener (IOnDismissListener listener)
		{
			dismiss = null;
			dismissListener = listener;
		}
		public event EventHandler<DismissEventArgs> DismissEvent {
			add { dismissListener = null; dismiss += value; }
			remove { dismiss -= value; }
		}

		public interface IOnMenuItemClickListener : IJavaObject
		{
			bool OnMenuItemClick (IMenuItem item);
		}

		public interface IOnDismissListener : IJavaObject
		{
			void OnDismiss (PopupMenu menu);
		}

		public class MenuItemClickEventArgs : EventArgs
		{
			public MenuItemClickEventArgs (bool handled, IMenuItem item) { Handled = handled; Item = item; }
			public bool Handled { get; set; }
			public IMenuItem Item { get; }
		}

		public class DismissEventArgs : EventArgs
		{
			public DismissEventArgs (PopupMenu menu) { Menu = menu; }
			public PopupMenu Menu { get; }
		}
	}
}
