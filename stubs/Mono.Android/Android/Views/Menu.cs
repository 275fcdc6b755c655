// Stand-in for Mono.Android's Android.Views menus: IMenu/IMenuItem, a plain menu that keeps its items,
// and the MenuInflater that reads Resources/menu/<name>.xml.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Java.Lang;

namespace Android.Views
{
	[Flags]
	public enum ShowAsAction { Never = 0, IfRoom = 1, Always = 2, WithText = 4, CollapseActionView = 8 }
	[Flags]
	public enum MenuPerformFlags { None = 0, PerformNoClose = 1, AlwaysPerformClose = 2 }
	public enum MenuAppendFlags { None = 0, AppendToGroup = 1 }

	public interface IMenu : IJavaObject
	{
		IMenuItem Add (ICharSequence title);
		IMenuItem Add (int titleRes);
		IMenuItem Add (int groupId, int itemId, int order, ICharSequence title);
		IMenuItem Add (int groupId, int itemId, int order, int titleRes);
		ISubMenu AddSubMenu (ICharSequence title);
		ISubMenu AddSubMenu (int groupId, int itemId, int order, ICharSequence title);
		void Clear ();
		void Close ();
		IMenuItem FindItem (int id);
		IMenuItem GetItem (int index);
		bool HasVisibleItems { get; }
		bool PerformIdentifierAction (int id, MenuPerformFlags flags);
		void RemoveGroup (int groupId);
		void RemoveItem (int id);
		void SetGroupVisible (int group, bool visible);
		void SetGroupEnabled (int group, bool enabled);
		int Size ();
	}

	public interface ISubMenu : IMenu
	{
		IMenuItem Item { get; }
		ISubMenu SetHeaderTitle (ICharSequence title);
		ISubMenu SetIcon (int iconRes);
	}

	public interface IMenuItem : IJavaObject
	{
		int ItemId { get; }
		int GroupId { get; }
		int Order { get; }
		ICharSequence TitleFormatted { get; }
		IMenuItem SetTitle (ICharSequence title);
		IMenuItem SetTitle (int title);
		Drawable Icon { get; }
		IMenuItem SetIcon (Drawable icon);
		IMenuItem SetIcon (int iconRes);
		bool IsVisible { get; }
		IMenuItem SetVisible (bool visible);
		bool IsEnabled { get; }
		IMenuItem SetEnabled (bool enabled);
		bool IsCheckable { get; }
		IMenuItem SetCheckable (bool checkable);
		bool IsChecked { get; }
		IMenuItem SetChecked (bool @checked);
		View ActionView { get; }
		IMenuItem SetActionView (View view);
		IMenuItem SetActionView (int resId);
		void SetShowAsAction (ShowAsAction actionEnum);
		IMenuItem SetShowAsActionFlags (ShowAsAction actionEnum);
		bool HasSubMenu { get; }
		ISubMenu SubMenu { get; }
		Intent Intent { get; }
		IMenuItem SetIntent (Intent intent);
		bool ExpandActionView ();
		bool CollapseActionView ();
		bool IsActionViewExpanded { get; }
		IMenuItem SetOnMenuItemClickListener (IMenuItemOnMenuItemClickListener menuItemClickListener);
	}

	public interface IMenuItemOnMenuItemClickListener : IJavaObject
	{
		bool OnMenuItemClick (IMenuItem item);
	}

	public static class IMenuExtensions
	{
		public static IMenuItem Add (this IMenu menu, string title) => menu.Add (new Java.Lang.String (title));
		public static IMenuItem Add (this IMenu menu, int groupId, int itemId, int order, string title) => menu.Add (groupId, itemId, order, new Java.Lang.String (title));
		public static ISubMenu AddSubMenu (this IMenu menu, string title) => menu.AddSubMenu (new Java.Lang.String (title));
	}

	public static class IMenuItemExtensions
	{
		public static IMenuItem SetTitle (this IMenuItem item, string title) => item.SetTitle (new Java.Lang.String (title));
	}

	/// <summary>A menu that keeps its items in order (the menu an activity, toolbar or popup shows).</summary>
	[Register ("com/android/internal/view/menu/MenuBuilder", DoNotGenerateAcw = true)]
	public class SimpleMenu : Java.Lang.Object, IMenu
	{
		readonly List<SimpleMenuItem> items = new List<SimpleMenuItem> ();

		public SimpleMenu (Context context) { Context = context; }
		protected SimpleMenu (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Context Context { get; }

		/// <summary>Called when an item without its own click listener is performed (the owner's
		/// OnOptionsItemSelected / OnMenuItemClick).</summary>
		public Func<IMenuItem, bool> ItemSelected { get; set; }

		/// <summary>Raised by Close ().</summary>
		public event EventHandler Closed;

		public IReadOnlyList<SimpleMenuItem> Items => items;

		public IMenuItem Add (ICharSequence title) => Add (0, 0, 0, title);
		public IMenuItem Add (int titleRes) => Add (0, 0, 0, titleRes);
		public IMenuItem Add (int groupId, int itemId, int order, int titleRes) => Add (groupId, itemId, order, new Java.Lang.String (Android.Host.Inflation.GetString (Context, titleRes)));
		public virtual IMenuItem Add (int groupId, int itemId, int order, ICharSequence title)
		{
			var item = new SimpleMenuItem (this, groupId, itemId, order, title);
			var at = items.FindLastIndex (i => i.Order <= order) + 1;
			items.Insert (at, item);
			return item;
		}
		public ISubMenu AddSubMenu (ICharSequence title) => AddSubMenu (0, 0, 0, title);
		public ISubMenu AddSubMenu (int groupId, int itemId, int order, ICharSequence title)
		{
			var item = (SimpleMenuItem) Add (groupId, itemId, order, title);
			var sub = new SimpleSubMenu (Context, item) { ItemSelected = i => ItemSelected?.Invoke (i) ?? false };
			item.SubMenuInternal = sub;
			return sub;
		}
		public void Clear () => items.Clear ();
		public void Close () => Closed?.Invoke (this, EventArgs.Empty);
		public IMenuItem FindItem (int id)
		{
			foreach (var i in items) {
				if (i.ItemId == id)
					return i;
				var found = i.SubMenu?.FindItem (id);
				if (found != null)
					return found;
			}
			return null;
		}
		public IMenuItem GetItem (int index) => items [index];
		public bool HasVisibleItems => items.Any (i => i.IsVisible);
		/// <summary>
		/// The flags are ignored and the menu is never closed, unlike Android, which closes it
		/// after the action unless PerformNoClose is given.
		/// </summary>
		public bool PerformIdentifierAction (int id, MenuPerformFlags flags)
		{
			var item = FindItem (id) as SimpleMenuItem;
			return item != null && item.Invoke ();
		}
		public void RemoveGroup (int groupId) => items.RemoveAll (i => i.GroupId == groupId);
		/// <summary>
		/// This removes every item with the id, whereas Android removes only the first match.
		/// </summary>
		public void RemoveItem (int id) => items.RemoveAll (i => i.ItemId == id);
		public void SetGroupVisible (int group, bool visible) { foreach (var i in items.Where (i => i.GroupId == group)) i.SetVisible (visible); }
		public void SetGroupEnabled (int group, bool enabled) { foreach (var i in items.Where (i => i.GroupId == group)) i.SetEnabled (enabled); }
		public int Size () => items.Count;
	}

	[Register ("com/android/internal/view/menu/SubMenuBuilder", DoNotGenerateAcw = true)]
	public class SimpleSubMenu : SimpleMenu, ISubMenu
	{
		public SimpleSubMenu (Context context, IMenuItem item) : base (context) { Item = item; }
		protected SimpleSubMenu (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public IMenuItem Item { get; }
		public ICharSequence HeaderTitle { get; private set; }
		public ISubMenu SetHeaderTitle (ICharSequence title) { HeaderTitle = title; return this; }
		public ISubMenu SetIcon (int iconRes) { Item.SetIcon (iconRes); return this; }
	}

	[Register ("com/android/internal/view/menu/MenuItemImpl", DoNotGenerateAcw = true)]
	public class SimpleMenuItem : Java.Lang.Object, IMenuItem
	{
		readonly SimpleMenu menu;
		IMenuItemOnMenuItemClickListener clickListener;

		public SimpleMenuItem (SimpleMenu menu, int groupId, int itemId, int order, ICharSequence title)
		{
			this.menu = menu;
			GroupId = groupId;
			ItemId = itemId;
			Order = order;
			TitleFormatted = title;
		}
		protected SimpleMenuItem (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public int ItemId { get; }
		public int GroupId { get; }
		public int Order { get; }
		public ICharSequence TitleFormatted { get; private set; }
		public string Title => TitleFormatted?.ToString ();
		public IMenuItem SetTitle (ICharSequence title) { TitleFormatted = title; return this; }
		public IMenuItem SetTitle (int title) => SetTitle (new Java.Lang.String (Android.Host.Inflation.GetString (menu?.Context, title)));
		public Drawable Icon { get; private set; }
		public int IconResource { get; private set; }
		public IMenuItem SetIcon (Drawable icon) { Icon = icon; return this; }
		public IMenuItem SetIcon (int iconRes)
		{
			IconResource = iconRes;
			Icon = iconRes == 0 ? null : Android.Host.Inflation.GetDrawable (menu?.Context, iconRes);
			return this;
		}
		public bool IsVisible { get; private set; } = true;
		public IMenuItem SetVisible (bool visible) { IsVisible = visible; return this; }
		public bool IsEnabled { get; private set; } = true;
		public IMenuItem SetEnabled (bool enabled) { IsEnabled = enabled; return this; }
		public bool IsCheckable { get; private set; }
		public IMenuItem SetCheckable (bool checkable) { IsCheckable = checkable; return this; }
		public bool IsChecked { get; private set; }
		public IMenuItem SetChecked (bool @checked) { IsChecked = @checked; return this; }
		public View ActionView { get; private set; }
		public IMenuItem SetActionView (View view) { ActionView = view; return this; }
		public IMenuItem SetActionView (int resId) => SetActionView (LayoutInflater.From (menu.Context).Inflate (resId, null));
		public ShowAsAction ShowAsAction { get; private set; }
		public void SetShowAsAction (ShowAsAction actionEnum) => ShowAsAction = actionEnum;
		public IMenuItem SetShowAsActionFlags (ShowAsAction actionEnum) { ShowAsAction = actionEnum; return this; }
		internal SimpleSubMenu SubMenuInternal { get; set; }
		public bool HasSubMenu => SubMenuInternal != null;
		public ISubMenu SubMenu => SubMenuInternal;
		public Intent Intent { get; private set; }
		public IMenuItem SetIntent (Intent intent) { Intent = intent; return this; }
		public bool IsActionViewExpanded { get; private set; }
		/// <summary>
		/// This stub needs only an action view; Android expands only when the item also has the
		/// CollapseActionView show flag, and it calls the expand listener.
		/// </summary>
		public bool ExpandActionView () { IsActionViewExpanded = ActionView != null; return IsActionViewExpanded; }
		public bool CollapseActionView () { var was = IsActionViewExpanded; IsActionViewExpanded = false; return was; }
		public IMenuItem SetOnMenuItemClickListener (IMenuItemOnMenuItemClickListener menuItemClickListener) { clickListener = menuItemClickListener; return this; }

		/// <summary>Performs the item as a tap does: its click listener, else the menu owner's callback,
		/// else its intent.</summary>
		public bool Invoke ()
		{
			if (!IsEnabled)
				return false;
			if (clickListener != null && clickListener.OnMenuItemClick (this))
				return true;
			if (menu?.ItemSelected != null && menu.ItemSelected (this))
				return true;
			if (Intent != null && menu?.Context != null) {
				menu.Context.StartActivity (Intent);
				return true;
			}
			return false;
		}

		public override string ToString () => Title ?? string.Empty;
	}

	[Register ("android/view/MenuInflater", DoNotGenerateAcw = true)]
	public class MenuInflater : Java.Lang.Object
	{
		const string AndroidNs = Android.Host.XmlAttributeSet.AndroidNamespace;
		const string AutoNs = Android.Host.XmlAttributeSet.ResAutoNamespace;
		readonly Context context;

		public MenuInflater (Context context) { this.context = context; }
		protected MenuInflater (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public virtual void Inflate (int menuRes, IMenu menu)
		{
			var root = Android.Host.Inflation.LoadXml (context, menuRes, "menu");
			Fill (root, menu, 0, true, true);
		}

		/// <summary>
		/// Only id, orderInCategory, title, icon, visible, enabled, checkable, checked,
		/// showAsAction and the action view attributes are read; Android also reads menuCategory,
		/// shortcuts, titleCondensed, onClick and actionProviderClass.
		/// </summary>
		void Fill (XElement element, IMenu menu, int groupId, bool groupVisible, bool groupEnabled)
		{
			foreach (var child in element.Elements ()) {
				var attrs = new Android.Host.XmlAttributeSet (child, context);
				switch (child.Name.LocalName) {
				case "group":
					Fill (child, menu, attrs.GetAttributeResourceValue (AndroidNs, "id", 0),
						attrs.GetAttributeBooleanValue (AndroidNs, "visible", true), attrs.GetAttributeBooleanValue (AndroidNs, "enabled", true));
					break;
				case "item":
					AddItem (child, attrs, menu, groupId, groupVisible, groupEnabled);
					break;
				}
			}
		}

		void AddItem (XElement element, Android.Host.XmlAttributeSet attrs, IMenu menu, int groupId, bool groupVisible, bool groupEnabled)
		{
			var id = attrs.GetAttributeResourceValue (AndroidNs, "id", 0);
			var order = attrs.GetAttributeIntValue (AndroidNs, "orderInCategory", 0);
			var title = new Java.Lang.String (Android.Host.Inflation.ResolveText (context, attrs.GetAttributeValue (AndroidNs, "title")) ?? string.Empty);
			var subMenu = element.Element (element.Name.Namespace + "menu");
			IMenuItem item;
			if (subMenu != null) {
				var sub = menu.AddSubMenu (groupId, id, order, title);
				Fill (subMenu, sub, 0, true, true);
				item = sub.Item;
			} else {
				item = menu.Add (groupId, id, order, title);
			}
			var icon = attrs.GetAttributeResourceValue (AndroidNs, "icon", 0);
			if (icon != 0)
				item.SetIcon (icon);
			// Here an item is hidden or disabled whenever its group is; in Android the group's
			// value is only the default, so an item's own visible or enabled attribute overrides
			// it.
			item.SetVisible (groupVisible && attrs.GetAttributeBooleanValue (AndroidNs, "visible", true));
			item.SetEnabled (groupEnabled && attrs.GetAttributeBooleanValue (AndroidNs, "enabled", true));
			// This defaults to false, whereas Android falls back to the group's checkableBehavior.
			item.SetCheckable (attrs.GetAttributeBooleanValue (AndroidNs, "checkable", false));
			item.SetChecked (attrs.GetAttributeBooleanValue (AndroidNs, "checked", false));
			// The app: namespace is read first, then android:; Android's own MenuInflater reads
			// only the android: forms of showAsAction, actionViewClass and actionLayout, the app:
			// forms being AppCompat's.
			var show = attrs.GetAttributeValue (AutoNs, "showAsAction") ?? attrs.GetAttributeValue (AndroidNs, "showAsAction");
			if (show != null)
				item.SetShowAsAction (ParseShowAsAction (show));
			var actionViewClass = attrs.GetAttributeValue (AutoNs, "actionViewClass") ?? attrs.GetAttributeValue (AndroidNs, "actionViewClass");
			var actionLayout = attrs.GetAttributeResourceValue (AutoNs, "actionLayout", attrs.GetAttributeResourceValue (AndroidNs, "actionLayout", 0));
			if (actionViewClass != null)
				item.SetActionView (Android.Host.Inflation.CreateView (context, actionViewClass, null));
			else if (actionLayout != 0)
				item.SetActionView (actionLayout);
		}

		static ShowAsAction ParseShowAsAction (string value)
		{
			var result = ShowAsAction.Never;
			foreach (var part in value.Split ('|')) {
				switch (part.Trim ()) {
				case "ifRoom": result |= ShowAsAction.IfRoom; break;
				case "always": result |= ShowAsAction.Always; break;
				case "withText": result |= ShowAsAction.WithText; break;
				case "collapseActionView": result |= ShowAsAction.CollapseActionView; break;
				}
			}
			return result;
		}
	}
}
