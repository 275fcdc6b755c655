// Stand-in for the phone's screen and touch: prints what the device stand-in shows (the top activity's views, dialogs,
// menus, toasts, notifications) and taps or types into what is shown, as a user would.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Android.App;
using Android.Host;
using Android.Runtime.JavaSide;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using RecyclerView = Android.Support.V7.Widget.RecyclerView;
using ViewPager = Android.Support.V4.View.ViewPager;

namespace DeviceStandIn
{
    public sealed partial class Phone
    {
        int _toastsShown, _errorsShown, _outsideShown, _helpDeskShown;

        /// <summary>
        /// The screen as text: the top activity's visible views in order (id name or -, type, text), the dialogs and
        /// menus showing, then the toasts, the intents that left the app, the help desk screens and the uncaught errors
        /// since the last call, and the notifications in the status bar.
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
            List<KeyValuePair<string, IDictionary<string, string>>> helpDesk;
            lock (HelpDeskLibrary.Shown)
                helpDesk = HelpDeskLibrary.Shown.ToList();
            foreach (var shown in helpDesk.Skip(Math.Min(_helpDeskShown, helpDesk.Count)))
                text.AppendLine("help desk " + HelpDeskLibrary.Domain + " (key " + HelpDeskLibrary.ApiKey + ", app " + HelpDeskLibrary.AppId + ", language "
                    + HelpDeskLibrary.Language + "): " + shown.Key + string.Concat(shown.Value.Select(o => " " + o.Key + "=" + o.Value)));
            var errors = Device.Errors;
            foreach (var e in errors.Skip(Math.Min(_errorsShown, errors.Count)))
                text.AppendLine("error: " + e.GetType().Name + ": " + e.Message);
            if (consume)
            {
                _toastsShown = toasts.Count;
                _outsideShown = outside.Count;
                _errorsShown = errors.Count;
                _helpDeskShown = helpDesk.Count;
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
                + (what == null ? "" : " " + what) + (view.Enabled ? "" : " (disabled)") + (view.Selected ? " (selected)" : ""));
            lines.AddRange(below);
            if (view is Android.Gms.Maps.MapView map && map.Map != null)
                foreach (var marker in map.Map.Markers)
                {
                    lines.Add(new string(' ', depth * 2 + 2) + "marker " + Quote(marker.Title) + (marker.IsInfoWindowShown ? " (info window)" : ""));
                    if (marker.IsInfoWindowShown)
                        lines.AddRange(Lines(marker.InfoWindowView, depth + 2));
                }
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

        static string DrawableName(View view) => view is ImageView image && image.ImageResource != 0 && AppResources.TryGetName(image.ImageResource, out _, out var name) ? name : null;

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
                    return label.Text.Length > 0 ? Quote(label.Text) + Spans(label) : null;
                case ProgressBar progress:
                    return progress.Indeterminate ? "(busy)" : "(" + progress.Progress + "/" + progress.Max + ")";
                case ImageView image when image.Drawable is Android.Graphics.Drawables.BitmapDrawable shown && shown.Bitmap != null:
                    return "(image " + shown.Bitmap.Width + "x" + shown.Bitmap.Height + ")";
                case ImageView icon when DrawableName(icon) != null:
                    return "(" + DrawableName(icon) + ")";
                case Android.Webkit.WebView web:
                    return web.Url + (web.PageSource == null ? "" : " " + Quote(PageText(web.PageSource)));
                case DrawerLayout drawer:
                    return Enumerable.Range(0, drawer.ChildCount).Any(i => drawer.IsDrawerView(drawer.GetChildAt(i)) && drawer.IsDrawerOpen(drawer.GetChildAt(i))) ? "(drawer open)" : null;
            }
            return null;
        }

        /// <summary>
        /// The links (tappable) and coloured parts a text shows, if any.
        /// </summary>
        static string Spans(TextView label)
        {
            if (!(label.TextFormatted is Android.Text.ISpanned spanned))
                return "";
            var spans = spanned.GetSpans(0, spanned.Length(), null);
            string Covered(Java.Lang.Object span) => Quote(LinkText(label, span));
            var links = spans.OfType<Android.Text.Style.ClickableSpan>().Select(Covered).ToList();
            var colored = spans.OfType<Android.Text.Style.ForegroundColorSpan>().Select(Covered).ToList();
            return (links.Count == 0 ? "" : " links: " + string.Join(" ", links)) + (colored.Count == 0 ? "" : " coloured: " + string.Join(" ", colored));
        }

        /// <summary>
        /// What a page shows as text: its body without scripts, styles, comments and tags, blanks run together.
        /// </summary>
        static string PageText(string html)
        {
            var body = Regex.Match(html, "<body[^>]*>(.*)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            var text = Regex.Replace(body.Success ? body.Groups[1].Value : html, "<(script|style)[^>]*>.*?</\\1>|<!--.*?-->|<[^>]*>", " ", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return Regex.Replace(System.Net.WebUtility.HtmlDecode(text), "\\s+", " ").Trim();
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
        /// The first reachable view whose id name (or icon's drawable name) is the given one, else whose text is it
        /// (ignoring case), else whose text contains it.
        /// </summary>
        static View Find(List<View> views, string idOrText, int pass)
        {
            switch (pass)
            {
                case 0:
                    return views.FirstOrDefault(v => IdName(v) == idOrText) ?? views.FirstOrDefault(v => DrawableName(v) == idOrText);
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
        /// in), an options or popup menu item, a link in a text, a map's marker (then its info window), a notification (title or text), a
        /// web page's submit button (by id or text) or link (by text); waits for it
        /// to show up for as long as the device takes to settle. Returns what was tapped; throws when nothing matches.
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
                    var link = pass == 0 ? default : views.OfType<TextView>().Where(v => v.TextFormatted is Android.Text.ISpanned).SelectMany(v => ((Android.Text.ISpanned)v.TextFormatted).GetSpans(0, v.Text.Length, null)
                        .OfType<Android.Text.Style.ClickableSpan>().Select(span => (View: v, Span: span))).FirstOrDefault(l => Matches(LinkText(l.View, l.Span), idOrText, pass));
                    if (link.Span != null)
                    {
                        link.Span.OnClick(link.View);
                        return "link " + Quote(LinkText(link.View, link.Span));
                    }
                    var (map, marker) = views.OfType<Android.Gms.Maps.MapView>().Where(m => m.Map != null).SelectMany(m => m.Map.Markers.Select(k => (m.Map, k)))
                        .FirstOrDefault(m => Matches(m.k.Title, idOrText, pass));
                    if (marker != null)
                    {
                        // A marker's first tap shows its info window; a tap on that window is the window's click.
                        var shown = marker.IsInfoWindowShown;
                        if (shown)
                            map.PerformInfoWindowClick(marker);
                        else
                            map.PerformMarkerClick(marker);
                        return (shown ? "info window of marker " : "marker ") + Quote(marker.Title);
                    }
                    var notification = Device.Notifications.FirstOrDefault(n => Matches(n.Title, idOrText, pass) || Matches(n.Text, idOrText, pass));
                    if (notification != null)
                    {
                        Device.TapNotification(notification);
                        return "notification " + Quote(notification.Title);
                    }
                    if (pass == 0 && views.OfType<Android.Webkit.WebView>().Any(w => w.SubmitForm(idOrText)))
                        return "web page button " + Quote(idOrText);
                    if (pass > 0 && views.OfType<Android.Webkit.WebView>().Any(w => FollowLink(w, idOrText, pass)))
                        return "web page link " + Quote(idOrText);
                }
                return null;
            }, null);
            if (done == null)
                throw new InvalidOperationException("Nothing on the screen shows " + Quote(idOrText) + ".");
            WaitForIdle();
            return done;
        }

        /// <summary>
        /// A tap on a link of the page (by its text): the page's client may take the address, else the page goes there.
        /// </summary>
        static bool FollowLink(Android.Webkit.WebView web, string text, int pass)
        {
            if (web.PageSource == null || web.Url == null)
                return false;
            var page = new HtmlAgilityPack.HtmlDocument();
            page.LoadHtml(web.PageSource);
            var link = page.DocumentNode.Descendants("a").FirstOrDefault(a => a.GetAttributeValue("href", null) != null
                && Matches(System.Net.WebUtility.HtmlDecode(a.InnerText).Trim(), text, pass));
            if (link == null)
                return false;
            var url = new Uri(new Uri(web.Url), System.Net.WebUtility.HtmlDecode(link.GetAttributeValue("href", ""))).ToString();
            if (web.WebViewClient == null || !web.WebViewClient.ShouldOverrideUrlLoading(web, url))
                web.LoadUrl(url);
            return true;
        }

        /// <summary>
        /// The part of the text a span covers.
        /// </summary>
        static string LinkText(TextView view, Java.Lang.Object span)
        {
            var spanned = (Android.Text.ISpanned)view.TextFormatted;
            return view.Text.Substring(spanned.GetSpanStart(span), spanned.GetSpanEnd(span) - spanned.GetSpanStart(span));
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
        /// A finger put down on the middle of the view with that id name (or text) and drawn 600 pixels up, down, left or
        /// right, then lifted (the touches go to that view). Returns what was swiped; throws when nothing matches.
        /// </summary>
        public string Swipe(string idOrText, string direction)
        {
            var done = Soon(() =>
            {
                var views = Reachable();
                var view = Find(views, idOrText, 0) ?? Find(views, idOrText, 1) ?? Find(views, idOrText, 2);
                if (view == null)
                    return null;
                float dx = direction == "left" ? -60 : direction == "right" ? 60 : 0, dy = direction == "up" ? -60 : direction == "down" ? 60 : 0;
                float x = view.Width / 2f, y = view.Height / 2f;
                var down = Android.OS.SystemClock.UptimeMillis();
                view.DispatchTouchEvent(MotionEvent.Obtain(down, down, MotionEventActions.Down, x, y, MetaKeyStates.None));
                for (var step = 1; step <= 10; step++)
                    view.DispatchTouchEvent(MotionEvent.Obtain(down, down + step * 16, MotionEventActions.Move, x + step * dx, y + step * dy, MetaKeyStates.None));
                view.DispatchTouchEvent(MotionEvent.Obtain(down, down + 176, MotionEventActions.Up, x + 10 * dx, y + 10 * dy, MetaKeyStates.None));
                return (IdName(view) ?? "-") + " " + view.GetType().Name + " " + direction;
            }, null);
            if (done == null)
                throw new InvalidOperationException("Nothing on the screen shows " + Quote(idOrText) + ".");
            WaitForIdle();
            return done;
        }

        /// <summary>
        /// Types the text into the field with that id name (or hint, or text): the field's text becomes it, as the
        /// keyboard leaves it, and its text events fire (waiting for the field to show up as Tap does). A web page's
        /// field is found by its id or name.
        /// </summary>
        public void Type(string id, string text)
        {
            var found = Soon(() =>
            {
                var views = Reachable();
                var view = Find(views, id, 0) ?? Find(views, id, 1);
                var field = view as EditText ?? Views(view).OfType<EditText>().FirstOrDefault();
                if (field == null)
                    return views.OfType<Android.Webkit.WebView>().Any(w => w.TypeIntoField(id, text));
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
