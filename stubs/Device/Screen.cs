// Stand-in for the phone's screen and touch: prints what the device stand-in shows (the top activity's views, dialogs,
// menus, toasts, notifications) and taps or types into what is shown, as a user would.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Host;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using RecyclerView = Android.Support.V7.Widget.RecyclerView;
using ViewPager = Android.Support.V4.View.ViewPager;

namespace DeviceStandIn
{
    public sealed partial class Phone
    {
        int _toastsShown, _errorsShown, _outsideShown;

        /// <summary>
        /// The screen as text: the top activity's visible views in order (id name or -, type, text), the dialogs and
        /// menus showing, then the toasts, the intents that left the app and the uncaught errors since the last call,
        /// and the notifications in the status bar.
        /// </summary>
        public string Screen() => Render(true);

        string Render(bool consume)
        {
            var text = new StringBuilder();
            Device.Invoke(() =>
            {
                var top = Device.TopActivity;
                if (top == null)
                    text.AppendLine("== (no activity) ==");
                else
                {
                    text.AppendLine("== " + top.GetType().Name + (string.IsNullOrEmpty(top.Title) ? "" : " " + Quote(top.Title)) + " ==");
                    Print(text, top.Window?.PeekDecorView());
                    var items = MenuItems(top).Select(i => i.Title).ToList();
                    if (items.Count > 0)
                        text.AppendLine("menu: " + string.Join(" | ", items));
                }
                foreach (var dialog in Device.Dialogs.Where(d => d.IsShowing))
                {
                    text.AppendLine("-- dialog " + dialog.GetType().Name + " --");
                    Print(text, dialog.Window?.PeekDecorView());
                }
                foreach (var popup in PopupMenu.Shown)
                    text.AppendLine("-- popup menu: " + string.Join(" | ", Items(popup.Menu).Select(i => i.Title)));
            });
            var toasts = Device.Toasts;
            foreach (var toast in toasts.Skip(Math.Min(_toastsShown, toasts.Count)))
                text.AppendLine("toast: " + Quote(toast.Text));
            foreach (var n in Device.Notifications)
                text.AppendLine("notification #" + n.Id + ": " + Quote(n.Title) + " " + Quote(n.Text));
            var outside = Device.ExternalIntents;
            foreach (var intent in outside.Skip(Math.Min(_outsideShown, outside.Count)))
                text.AppendLine("left the app: " + intent.Action + " " + intent.DataString);
            var errors = Device.Errors;
            foreach (var e in errors.Skip(Math.Min(_errorsShown, errors.Count)))
                text.AppendLine("error: " + e.GetType().Name + ": " + e.Message);
            if (consume)
            {
                _toastsShown = toasts.Count;
                _outsideShown = outside.Count;
                _errorsShown = errors.Count;
            }
            return text.ToString();
        }

        static void Print(StringBuilder text, View root)
        {
            foreach (var line in Lines(root, 0))
                text.AppendLine(line);
        }

        /// <summary>
        /// The lines of the visible subtree, one line a view; the window's own frames are not printed, nor views that say
        /// nothing (no id, no text, nothing printed below them). Rows of lists are marked with their index.
        /// </summary>
        static List<string> Lines(View view, int depth)
        {
            var lines = new List<string>();
            if (view == null || view.Visibility != ViewStates.Visible)
                return lines;
            var frame = view.Parent == null || view.Id == Android.Resource.Id.Content;
            var below = Children(view, false).SelectMany(c => Lines(c, frame ? depth : depth + 1)).ToList();
            if (frame)
                return below;
            var name = IdName(view);
            var what = Describe(view);
            var row = view.Parent is AdapterView || view.Parent is RecyclerView;
            if (name == null && what == null && below.Count == 0 && !row)
                return lines;
            lines.Add(new string(' ', depth * 2) + (name ?? "-") + " " + view.GetType().Name
                + (row ? " (row " + ((ViewGroup)view.Parent).IndexOfChild(view) + ")" : "")
                + (what == null ? "" : " " + what) + (view.Enabled ? "" : " (disabled)"));
            lines.AddRange(below);
            return lines;
        }

        /// <summary>
        /// A view's visible children in order; a pager shows its current page only; open drawers first when asked.
        /// </summary>
        static IEnumerable<View> Children(View view, bool drawersFirst)
        {
            if (view is ViewPager pager)
                return pager.CurrentPageView == null ? new View[0] : new[] { pager.CurrentPageView };
            var group = view as ViewGroup;
            if (group == null)
                return new View[0];
            var children = Enumerable.Range(0, group.ChildCount).Select(group.GetChildAt).Where(c => c != null && c.Visibility == ViewStates.Visible);
            if (drawersFirst && view is DrawerLayout drawer)
                children = children.OrderBy(c => drawer.IsDrawerView(c) ? 0 : 1);
            return children.ToList();
        }

        /// <summary>
        /// The visible views of a tree, depth first (open drawers before the content they cover).
        /// </summary>
        static IEnumerable<View> Views(View root)
        {
            if (root == null || root.Visibility != ViewStates.Visible)
                yield break;
            yield return root;
            foreach (var child in Children(root, true))
                foreach (var v in Views(child))
                    yield return v;
        }

        static string IdName(View view) => view.Id != View.NoId && AppResources.TryGetName(view.Id, out _, out var name) ? name : null;

        static string Describe(View view)
        {
            switch (view)
            {
                case EditText edit:
                    return edit.Text.Length > 0 || string.IsNullOrEmpty(edit.Hint) ? Quote(edit.Text) : "[" + edit.Hint + "]";
                case CompoundButton check:
                    return (check.Checked ? "[x]" : "[ ]") + (check.Text.Length > 0 ? " " + Quote(check.Text) : "");
                case TextView label:
                    return label.Text.Length > 0 ? Quote(label.Text) : null;
                case ProgressBar progress:
                    return progress.Indeterminate ? "(busy)" : "(" + progress.Progress + "/" + progress.Max + ")";
                case Android.Webkit.WebView web:
                    return web.Url;
                case DrawerLayout drawer:
                    return Enumerable.Range(0, drawer.ChildCount).Any(i => drawer.IsDrawerView(drawer.GetChildAt(i)) && drawer.IsDrawerOpen(drawer.GetChildAt(i))) ? "(drawer open)" : null;
            }
            return null;
        }

        static string Quote(string s)
        {
            s = (s ?? "").Replace("\r\n", "\\n").Replace("\n", "\\n");
            return "\"" + (s.Length > 160 ? s.Substring(0, 157) + "..." : s) + "\"";
        }

        static IEnumerable<SimpleMenuItem> Items(IMenu menu) => (menu as SimpleMenu)?.Items.Where(i => i.IsVisible) ?? Enumerable.Empty<SimpleMenuItem>();

        static IEnumerable<SimpleMenuItem> MenuItems(Activity activity) =>
            activity.IsFinishing || activity.IsDestroyed ? Enumerable.Empty<SimpleMenuItem>() : Items(activity.OptionsMenu);

        /// <summary>
        /// The views a finger can reach: the dialogs showing (the last one first), then the top activity's window.
        /// </summary>
        static List<View> Reachable()
        {
            var roots = Device.Dialogs.Where(d => d.IsShowing).Reverse().Select(d => d.Window?.PeekDecorView()).ToList();
            roots.Add(Device.TopActivity?.Window?.PeekDecorView());
            return roots.SelectMany(Views).ToList();
        }

        static string Text(View view) => view is EditText edit && edit.Text.Length == 0 ? edit.Hint : (view as TextView)?.Text;

        /// <summary>
        /// The first reachable view whose id name is the given one, else whose text is it (ignoring case), else whose
        /// text contains it.
        /// </summary>
        static View Find(List<View> views, string idOrText, int pass)
        {
            switch (pass)
            {
                case 0:
                    return views.FirstOrDefault(v => IdName(v) == idOrText);
                case 1:
                    return views.FirstOrDefault(v => string.Equals(Text(v), idOrText, StringComparison.OrdinalIgnoreCase));
                default:
                    return views.FirstOrDefault(v => Text(v)?.IndexOf(idOrText, StringComparison.OrdinalIgnoreCase) >= 0);
            }
        }

        static bool Matches(string title, string idOrText, int pass) => pass == 1
            ? string.Equals(title, idOrText, StringComparison.OrdinalIgnoreCase)
            : pass == 2 && title?.IndexOf(idOrText, StringComparison.OrdinalIgnoreCase) >= 0;

        /// <summary>
        /// Taps what shows the id name or text: a view (the nearest clickable one from it up, or the row of the list it is
        /// in), an options or popup menu item, or a notification; waits for it to show up for as long as the device takes
        /// to settle. Returns what was tapped; throws when nothing matches.
        /// </summary>
        public string Tap(string idOrText)
        {
            var done = Soon(() =>
            {
                var views = Reachable();
                var top = Device.TopActivity;
                for (var pass = 0; pass < 3; pass++)
                {
                    var view = Find(views, idOrText, pass);
                    if (view != null)
                        return Click(view);
                    var item = PopupMenu.Shown.Reverse().SelectMany(p => Items(p.Menu)).Concat(top == null ? Enumerable.Empty<SimpleMenuItem>() : MenuItems(top))
                        .FirstOrDefault(i => pass == 0 ? i.ItemId != 0 && AppResources.GetName(i.ItemId) == idOrText : Matches(i.Title, idOrText, pass));
                    if (item != null)
                    {
                        item.Invoke();
                        return "menu item " + Quote(item.Title);
                    }
                    var notification = Device.Notifications.FirstOrDefault(n => Matches(n.Title, idOrText, pass));
                    if (notification != null)
                    {
                        Device.TapNotification(notification);
                        return "notification " + Quote(notification.Title);
                    }
                }
                return null;
            }, null);
            if (done == null)
                throw new InvalidOperationException("Nothing on the screen shows " + Quote(idOrText) + ".");
            WaitForIdle();
            return done;
        }

        /// <summary>
        /// Runs the action on the main thread until it gives something other than none, for at most SettleTimeout.
        /// </summary>
        static T Soon<T>(Func<T> action, T none)
        {
            var end = DateTime.UtcNow + SettleTimeout;
            while (true)
            {
                var result = Device.Invoke(action);
                if (!Equals(result, none) || DateTime.UtcNow >= end)
                    return result;
                System.Threading.Thread.Sleep(100);
            }
        }

        static string Click(View view)
        {
            var name = (IdName(view) ?? "-") + " " + view.GetType().Name + (Text(view) == null ? "" : " " + Quote(Text(view)));
            for (var v = view; v != null; v = v.Parent as View)
            {
                if (!v.Enabled)
                    return name + " (disabled: nothing happens)";
                if (v is CompoundButton || v.HasOnClickListeners)
                {
                    v.PerformClick();
                    return name;
                }
                if (v.Parent is AdapterView list)
                {
                    var position = list.GetPositionForView(v);
                    if (list.PerformItemClick(v, position, list.GetItemIdAtPosition(position)))
                        return name + " (row " + position + ")";
                }
                if (v is EditText)
                {
                    v.RequestFocus();
                    return name + " (focused)";
                }
            }
            return name + " (not clickable: nothing happens)";
        }

        /// <summary>
        /// Types the text into the field with that id name (or hint, or text): the field's text becomes it, as the
        /// keyboard leaves it, and its text events fire (waiting for the field to show up as Tap does).
        /// </summary>
        public void Type(string id, string text)
        {
            var found = Soon(() =>
            {
                var views = Reachable();
                var view = Find(views, id, 0) ?? Find(views, id, 1);
                var field = view as EditText ?? Views(view).OfType<EditText>().FirstOrDefault();
                if (field == null)
                    return false;
                field.RequestFocus();
                field.Text = text;
                return true;
            }, false);
            if (!found)
                throw new InvalidOperationException("No field " + Quote(id) + " on the screen.");
            WaitForIdle();
        }
    }
}
