// Stand-in for Android's layout inflation machinery (LayoutInflater's XML walk, view class look-up and
// the attributes every view reads): how Resources/layout/*.axml becomes a view tree.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Host
{
	public static class Inflation
	{
		const string AndroidNs = XmlAttributeSet.AndroidNamespace;
		internal const int ContentId = 16908290;
		internal const int StateFocused = 16842908, StateEnabled = 16842910, StateChecked = 16842912;
		internal const int StateSelected = 16842913, StatePressed = 16842919, StateActivated = 16843518;

		// ---- System services of the UI part (Context.GetSystemService asks here) ----

		static readonly ConditionalWeakTable<Context, LayoutInflater> inflaters = new ConditionalWeakTable<Context, LayoutInflater> ();
		static readonly ConditionalWeakTable<Context, IWindowManager> windowManagers = new ConditionalWeakTable<Context, IWindowManager> ();
		static readonly Android.Views.InputMethods.InputMethodManager inputMethodManager = new Android.Views.InputMethods.InputMethodManager ();

		/// <summary>The UI services a context hands out by name: "layout_inflater" (one inflater per
		/// context, so a factory set on it stays), "window" (IWindowManager), "input_method"
		/// (InputMethodManager); null for other names.</summary>
		public static Java.Lang.Object GetUiService (Context context, string name)
		{
			switch (name) {
			case "layout_inflater":
				// As Android: a plain wrapper hands out its base context's inflater, a theme wrapper (an
				// activity) a clone of it in itself (keeping its factories), the device's context a new one.
				var wrapper = context as ContextWrapper;
				var baseContext = wrapper?.BaseContext;
				if (baseContext == null || baseContext is ContextImpl)
					return inflaters.GetValue (context, c => new PhoneLayoutInflater (c));
				if (!(context is ContextThemeWrapper))
					return GetUiService (baseContext, name);
				return inflaters.GetValue (context, c => ((LayoutInflater) GetUiService (baseContext, name)).CloneInContext (c));
			case "window":
				return (Java.Lang.Object) windowManagers.GetValue (context, c => new WindowManagerImpl (c));
			case "input_method":
				return inputMethodManager;
			}
			return null;
		}

		// ---- Inflating ----

		static readonly Dictionary<string, XElement> files = new Dictionary<string, XElement> (StringComparer.Ordinal);

		/// <summary>The root element of a file resource (layout, menu, xml) by id.</summary>
		public static XElement LoadXml (Context context, int resource, string kind)
		{
			if (!AppResources.TryGetName (resource, out var k, out var name))
				throw new Android.Content.Res.Resources.NotFoundException ("Resource ID #0x" + resource.ToString ("x"));
			if (AppResources.IsFramework (resource)) {
				// Only these framework layouts are provided, and any other framework layout throws
				// NotFoundException. Android ships every framework layout.
				if (FrameworkLayouts.TryGetValue (name, out var text))
					return XElement.Parse (text, LoadOptions.SetLineInfo);
				throw new Android.Content.Res.Resources.NotFoundException ("Framework resource " + name + " is not provided");
			}
			var path = AppResources.GetFile (kind ?? k, name) ?? AppResources.GetFile (k, name)
				?? throw new Android.Content.Res.Resources.NotFoundException ("File res/" + (kind ?? k) + "/" + name + " not found in " + Device.ResourcesDirectory);
			lock (files) {
				if (!files.TryGetValue (path, out var root))
					files [path] = root = XDocument.Load (path, LoadOptions.SetLineInfo).Root;
				return root;
			}
		}

		static readonly Dictionary<string, string> FrameworkLayouts = new Dictionary<string, string> {
			{ "SimpleListItem1", "<TextView xmlns:android=\"" + AndroidNs + "\" android:id=\"@android:id/text1\" android:layout_width=\"match_parent\" android:layout_height=\"wrap_content\" />" },
			{ "SimpleSpinnerItem", "<TextView xmlns:android=\"" + AndroidNs + "\" android:id=\"@android:id/text1\" android:layout_width=\"match_parent\" android:layout_height=\"wrap_content\" />" },
		};

		public static View Inflate (LayoutInflater inflater, int resource, ViewGroup root, bool attachToRoot)
			=> Inflate (inflater, LoadXml (inflater.Context, resource, "layout"), root, attachToRoot);

		/// <summary>Android's inflate (parser, root, attachToRoot): the root element becomes a view (or, for
		/// &lt;merge&gt;, its children go into root); with a root its layout parameters are made by the
		/// root; with attachToRoot the view is added to root and root is returned.</summary>
		public static View Inflate (LayoutInflater inflater, XElement element, ViewGroup root, bool attachToRoot)
		{
			var context = inflater.Context;
			if (element.Name.LocalName == "merge") {
				if (root == null || !attachToRoot)
					throw new InflateException ("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
				InflateChildren (inflater, element, root, false);
				return root;
			}
			var attrs = new XmlAttributeSet (element, context);
			var temp = CreateViewFromTag (inflater, root, element.Name.LocalName, context, attrs);
			ViewGroup.LayoutParams p = null;
			if (root != null) {
				p = root.GenerateLayoutParams (attrs);
				if (!attachToRoot)
					temp.LayoutParameters = p;
			}
			InflateChildren (inflater, element, temp, true);
			if (root != null && attachToRoot) {
				root.AddView (temp, p);
				return root;
			}
			return temp;
		}

		static void InflateChildren (LayoutInflater inflater, XElement element, View parent, bool finishInflate)
		{
			var context = inflater.Context;
			var requestFocus = false;
			foreach (var child in element.Elements ()) {
				var name = child.Name.LocalName;
				switch (name) {
				case "requestFocus":
					requestFocus = true;
					continue;
				case "tag":
					var tagAttrs = new XmlAttributeSet (child, context);
					parent.SetTag (tagAttrs.GetAttributeResourceValue (AndroidNs, "id", 0), new Java.Lang.String (ResolveText (context, tagAttrs.GetAttributeValue (AndroidNs, "value"))));
					continue;
				case "include":
					if (!(parent is ViewGroup includeParent))
						throw new InflateException ("<include /> can only be used inside of a ViewGroup");
					Include (inflater, child, includeParent);
					continue;
				case "merge":
					throw new InflateException ("<merge /> must be the root element");
				}
				var attrs = new XmlAttributeSet (child, context);
				var view = CreateViewFromTag (inflater, parent, name, context, attrs);
				var group = parent as ViewGroup ?? throw new InflateException (attrs.PositionDescription + ": " + parent.GetType ().Name + " cannot have children");
				var p = group.GenerateLayoutParams (attrs);
				InflateChildren (inflater, child, view, true);
				group.AddView (view, p);
			}
			if (requestFocus)
				parent.RequestFocus ();
			if (finishInflate)
				parent.FinishInflate ();
		}

		static void Include (LayoutInflater inflater, XElement include, ViewGroup group)
		{
			var context = inflater.Context;
			var includeAttrs = new XmlAttributeSet (include, context);
			var layout = includeAttrs.GetAttributeResourceValue (null, "layout", 0);
			if (layout == 0)
				throw new InflateException ("You must specify a valid layout reference. The layout ID " + includeAttrs.GetAttributeValue (null, "layout") + " is not valid.");
			var element = LoadXml (context, layout, "layout");
			if (element.Name.LocalName == "merge") {
				InflateChildren (inflater, element, group, false);
				return;
			}
			var attrs = new XmlAttributeSet (element, context);
			var view = CreateViewFromTag (inflater, group, element.Name.LocalName, context, attrs);
			var p = includeAttrs.GetAttributeValue (AndroidNs, "layout_width") != null && includeAttrs.GetAttributeValue (AndroidNs, "layout_height") != null
				? group.GenerateLayoutParams (includeAttrs) : group.GenerateLayoutParams (attrs);
			view.LayoutParameters = p;
			InflateChildren (inflater, element, view, true);
			var id = includeAttrs.GetAttributeResourceValue (AndroidNs, "id", View.NoId);
			if (id != View.NoId)
				view.Id = id;
			var visibility = includeAttrs.GetAttributeValue (AndroidNs, "visibility");
			if (visibility != null)
				view.Visibility = ParseVisibility (visibility);
			group.AddView (view);
		}

		/// <summary>Android's createViewFromTag: Factory2, else Factory, else the context's activity when it is
		/// a factory itself (as Activity is, for &lt;fragment&gt;), else the inflater creates the view.</summary>
		static View CreateViewFromTag (LayoutInflater inflater, View parent, string name, Context context, XmlAttributeSet attrs)
		{
			if (name == "view")
				name = attrs.ClassAttribute ?? throw new InflateException (attrs.PositionDescription + ": <view> without class");
			View view = null;
			if (inflater.Factory2 != null)
				view = inflater.Factory2.OnCreateView (parent, name, context, attrs);
			else if (inflater.Factory != null)
				view = inflater.Factory.OnCreateView (name, context, attrs);
			if (view == null && PrivateFactory (context) is LayoutInflater.IFactory2 privateFactory && !ReferenceEquals (privateFactory, inflater.Factory2))
				view = privateFactory.OnCreateView (parent, name, context, attrs);
			if (view == null)
				view = name.IndexOf ('.') < 0 ? inflater.OnCreateViewInternal (parent, name, attrs) : inflater.CreateView (name, null, attrs);
			return view;
		}

		static object PrivateFactory (Context context)
		{
			for (var c = context; c != null; c = (c as ContextWrapper)?.BaseContext) {
				if (c is LayoutInflater.IFactory2)
					return c;
				if (!(c is ContextWrapper) || ReferenceEquals ((c as ContextWrapper).BaseContext, c))
					break;
			}
			return null;
		}

		// ---- View classes by name ----

		static readonly object typesGate = new object ();
		static Dictionary<string, Type> viewTypes;
		static int scannedAssemblies;

		/// <summary>The view class for a name used in a layout: a Java name registered with [Register]
		/// ("android.widget.TextView", "controls.SnappingRecyclerView") or a CLR full name compared without
		/// regard to case ("events.android.controls.Foo"); null if none.</summary>
		public static Type FindViewType (string className)
		{
			lock (typesGate) {
				var assemblies = AppDomain.CurrentDomain.GetAssemblies ();
				if (viewTypes == null || (!viewTypes.ContainsKey (className) && assemblies.Length != scannedAssemblies)) {
					scannedAssemblies = assemblies.Length;
					viewTypes = new Dictionary<string, Type> (StringComparer.OrdinalIgnoreCase);
					var byClr = new List<Type> ();
					foreach (var a in assemblies) {
						if (a.IsDynamic)
							continue;
						Type [] types;
						try {
							types = a.GetTypes ();
						} catch (ReflectionTypeLoadException e) {
							types = e.Types.Where (t => t != null).ToArray ();
						}
						foreach (var t in types) {
							if (t.IsAbstract || !typeof (View).IsAssignableFrom (t))
								continue;
							var reg = t.GetCustomAttribute<RegisterAttribute> (false);
							if (reg != null)
								viewTypes [reg.Name.Replace ('/', '.').Replace ('$', '.')] = t;
							byClr.Add (t);
						}
					}
					foreach (var t in byClr)
						viewTypes.TryAdd (t.FullName.Replace ('+', '.'), t);
				}
				return viewTypes.TryGetValue (className, out var type) ? type : null;
			}
		}

		/// <summary>Creates a view by class name with its (Context, IAttributeSet) constructor, else its
		/// (Context) one; null when no view class has that name.</summary>
		public static View CreateView (Context context, string className, IAttributeSet attrs)
		{
			var type = FindViewType (className);
			if (type == null)
				return null;
			const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
			try {
				var ctor = type.GetConstructor (flags, null, new [] { typeof (Context), typeof (IAttributeSet) }, null);
				if (ctor != null)
					return (View) ctor.Invoke (new object [] { context, attrs });
				ctor = type.GetConstructor (flags, null, new [] { typeof (Context) }, null);
				if (ctor != null)
					return (View) ctor.Invoke (new object [] { context });
			} catch (TargetInvocationException e) when (e.InnerException != null) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
			throw new InflateException ("Error inflating class " + className + ": no (Context, IAttributeSet) or (Context) constructor");
		}

		// ---- Attributes every view reads ----

		internal static void ApplyViewAttributes (View view, IAttributeSet attrs)
		{
			var context = view.Context;
			var id = attrs.GetAttributeResourceValue (AndroidNs, "id", View.NoId);
			if (id != View.NoId)
				view.Id = id;
			var tag = attrs.GetAttributeValue (AndroidNs, "tag");
			if (tag != null)
				view.Tag = new Java.Lang.String (ResolveText (context, tag));
			var visibility = attrs.GetAttributeValue (AndroidNs, "visibility");
			if (visibility != null)
				view.Visibility = ParseVisibility (visibility);
			view.Enabled = attrs.GetAttributeBooleanValue (AndroidNs, "enabled", true);
			var alpha = attrs.GetAttributeValue (AndroidNs, "alpha");
			if (alpha != null && float.TryParse (AppResources.Resolve (alpha), NumberStyles.Float, CultureInfo.InvariantCulture, out var a))
				view.Alpha = a;
			var padding = ReadDimension (context, attrs, "padding", -1);
			var pl = ReadDimension (context, attrs, "paddingLeft", ReadDimension (context, attrs, "paddingStart", padding));
			var pt = ReadDimension (context, attrs, "paddingTop", padding);
			var pr = ReadDimension (context, attrs, "paddingRight", ReadDimension (context, attrs, "paddingEnd", padding));
			var pb = ReadDimension (context, attrs, "paddingBottom", padding);
			if (pl >= 0 || pt >= 0 || pr >= 0 || pb >= 0)
				view.SetPadding (Math.Max (0, pl), Math.Max (0, pt), Math.Max (0, pr), Math.Max (0, pb));
			if (attrs.GetAttributeValue (AndroidNs, "clickable") != null)
				view.Clickable = attrs.GetAttributeBooleanValue (AndroidNs, "clickable", false);
			if (attrs.GetAttributeValue (AndroidNs, "longClickable") != null)
				view.LongClickable = attrs.GetAttributeBooleanValue (AndroidNs, "longClickable", false);
			if (attrs.GetAttributeValue (AndroidNs, "focusable") != null)
				view.Focusable = attrs.GetAttributeBooleanValue (AndroidNs, "focusable", false);
			if (attrs.GetAttributeValue (AndroidNs, "focusableInTouchMode") != null)
				view.FocusableInTouchMode = attrs.GetAttributeBooleanValue (AndroidNs, "focusableInTouchMode", false);
			view.MinimumHeight = ReadDimension (context, attrs, "minHeight", 0);
			view.MinimumWidth = ReadDimension (context, attrs, "minWidth", 0);
			var description = attrs.GetAttributeValue (AndroidNs, "contentDescription");
			if (description != null)
				view.ContentDescription = ResolveText (context, description);
			var background = attrs.GetAttributeValue (AndroidNs, "background");
			if (background != null && background != "@null")
				view.Background = ParseDrawable (context, background);
			var elevation = attrs.GetAttributeValue (AndroidNs, "elevation");
			if (elevation != null)
				view.Elevation = ParseDimension (elevation);
		}

		internal static ViewStates ParseVisibility (string value)
		{
			switch (AppResources.Resolve (value)) {
			case "invisible": case "1": return ViewStates.Invisible;
			case "gone": case "2": return ViewStates.Gone;
			default: return ViewStates.Visible;
			}
		}

		// ---- Values ----

		/// <summary>Text of an attribute: "@string/x" followed to its value, "@null" as null, escapes undone.</summary>
		public static string ResolveText (Context context, string raw)
		{
			if (raw == null || raw == "@null")
				return null;
			// Text that refers to a theme attribute ("?attr/...") gives null here, while Android
			// resolves it against the context's theme.
			if (raw.StartsWith ("?", StringComparison.Ordinal))
				return null;
			if (raw.StartsWith ("\\@", StringComparison.Ordinal) || raw.StartsWith ("\\?", StringComparison.Ordinal))
				return raw.Substring (1);
			var text = AppResources.Resolve (raw);
			return raw.StartsWith ("@", StringComparison.Ordinal) && text != raw ? text : text.Replace ("\\n", "\n").Replace ("\\'", "'").Replace ("\\\"", "\"");
		}

		public static string GetString (Context context, int resId) => AppResources.GetValue (resId);

		/// <summary>A drawable resource as a blank placeholder that keeps what the resource says: a color
		/// (ColorDrawable), an image file (BitmapDrawable with the image's size), or a drawable XML
		/// (selector, shape, layer-list, bitmap, inset, clip, ripple, color); a resource without a file is a
		/// transparent ColorDrawable.</summary>
		public static Drawable GetDrawable (Context context, int resId)
		{
			if (!AppResources.TryGetName (resId, out var kind, out var name))
				throw new Android.Content.Res.Resources.NotFoundException ("Resource ID #0x" + resId.ToString ("x"));
			if (kind == "color") {
				var value = AppResources.GetValue (resId);
				return new ColorDrawable (new Color (value != null && value.StartsWith ("#", StringComparison.Ordinal) ? AppResources.ParseColor (value) : 0));
			}
			var file = AppResources.IsFramework (resId) ? null : DrawableFile (kind, name);
			// A framework drawable gives a transparent ColorDrawable here, where Android loads the
			// framework's own image or XML.
			if (file == null)
				return new ColorDrawable (Color.Transparent);
			if (!file.EndsWith (".xml", StringComparison.OrdinalIgnoreCase) && !file.EndsWith (".axml", StringComparison.OrdinalIgnoreCase))
				return new BitmapDrawable (file);
			return DrawableFromXml (context, XDocument.Load (file).Root);
		}

		static string DrawableFile (string kind, string name)
		{
			var file = AppResources.GetFile (kind, name);
			if (file != null || Device.ResourcesDirectory == null || !Directory.Exists (Device.ResourcesDirectory))
				return file;
			// The first qualified folder in ordinal name order that has the file wins. Android
			// instead picks the qualifier folder that best matches the device configuration.
			foreach (var dir in Directory.GetDirectories (Device.ResourcesDirectory).OrderBy (d => d, StringComparer.Ordinal)) {
				var folder = System.IO.Path.GetFileName (dir);
				if ((folder.StartsWith (kind + "-", StringComparison.Ordinal) || folder.StartsWith ("mipmap", StringComparison.Ordinal))
					&& AppResources.GetFile (folder, name) is string found)
					return found;
			}
			return null;
		}

		static Drawable DrawableFromXml (Context context, XElement e)
		{
			var attrs = new XmlAttributeSet (e, context);
			Drawable Child ()
			{
				var id = attrs.GetAttributeResourceValue (AndroidNs, "drawable", 0);
				if (id != 0)
					return GetDrawable (context, id);
				var color = ReadColor (attrs, "color");
				if (color != null)
					return new ColorDrawable (new Color (color.Value));
				var inner = e.Elements ().FirstOrDefault ();
				return inner == null ? null : DrawableFromXml (context, inner);
			}
			switch (e.Name.LocalName) {
			case "selector":
				var list = new StateListDrawable ();
				foreach (var item in e.Elements ()) {
					var itemAttrs = new XmlAttributeSet (item, context);
					var states = new List<int> ();
					for (var i = 0; i < itemAttrs.AttributeCount; i++) {
						var n = itemAttrs.GetAttributeName (i);
						if (!n.StartsWith ("state_", StringComparison.Ordinal))
							continue;
						var id = AppResources.GetIdentifier (n, "attr", "android");
						if (id != 0)
							states.Add (itemAttrs.GetAttributeBooleanValue (i, false) ? id : -id);
					}
					list.AddState (states.ToArray (), DrawableFromXml (context, item));
				}
				return list;
			case "item":
				// An item with no drawable attribute, color or child becomes transparent here,
				// while Android throws XmlPullParserException.
				return Child () ?? new ColorDrawable (Color.Transparent);
			case "layer-list":
				var items = e.Elements ().ToList ();
				var layers = new LayerDrawable (items.Select (i => DrawableFromXml (context, i)).ToArray ());
				for (var i = 0; i < items.Count; i++) {
					var id = new XmlAttributeSet (items [i], context).GetAttributeResourceValue (AndroidNs, "id", View.NoId);
					if (id != View.NoId)
						layers.SetId (i, id);
				}
				return layers;
			case "shape":
				var shape = new GradientDrawable ();
				switch (attrs.GetAttributeValue (AndroidNs, "shape")) {
				case "oval": shape.SetShape (ShapeType.Oval); break;
				case "line": shape.SetShape (ShapeType.Line); break;
				case "ring": shape.SetShape (ShapeType.Ring); break;
				}
				foreach (var part in e.Elements ()) {
					var pa = new XmlAttributeSet (part, context);
					switch (part.Name.LocalName) {
					case "solid":
						shape.SetColor (ReadColor (pa, "color") ?? 0);
						break;
					case "corners":
						// Only android:radius is read. Android also reads topLeftRadius,
						// topRightRadius, bottomLeftRadius and bottomRightRadius.
						shape.SetCornerRadius (ReadDimension (context, pa, "radius", 0));
						break;
					case "stroke":
						shape.SetStroke (ReadDimension (context, pa, "width", 0), new Color (ReadColor (pa, "color") ?? 0));
						break;
					case "gradient":
						// Only startColor and endColor are read. Android also reads centerColor,
						// the gradient type and the angle.
						shape.SetColors (new [] { ReadColor (pa, "startColor") ?? 0, ReadColor (pa, "endColor") ?? 0 });
						break;
					case "size":
						shape.SetSize (ReadDimension (context, pa, "width", -1), ReadDimension (context, pa, "height", -1));
						break;
					}
				}
				return shape;
			case "bitmap":
			case "nine-patch":
				var src = attrs.GetAttributeResourceValue (AndroidNs, "src", 0);
				// A bitmap without src gives a blank BitmapDrawable here, while Android throws
				// XmlPullParserException for a missing src.
				return src == 0 ? new BitmapDrawable () : GetDrawable (context, src);
			case "inset":
				// Only the single android:inset value is read. Android also reads insetLeft,
				// insetTop, insetRight and insetBottom.
				return new InsetDrawable (Child (), ReadDimension (context, attrs, "inset", 0));
			case "clip":
				// android:clipOrientation is not read and the clip is always horizontal. Android
				// takes the orientation from that attribute.
				return new ClipDrawable (Child (), (GravityFlags) ReadFlags (attrs, "gravity", (int) GravityFlags.Left), ClipDrawableOrientation.Horizontal);
			case "ripple":
				var content = e.Elements ().Where (i => new XmlAttributeSet (i, context).GetAttributeResourceValue (AndroidNs, "id", 0) == 0).Select (i => DrawableFromXml (context, i)).FirstOrDefault ();
				// android:color is not read and is passed as null, and children with an id (such
				// as a mask) are dropped. Android's ripple takes its color from android:color.
				return new RippleDrawable (null, content, null);
			case "color":
				return new ColorDrawable (new Color (ReadColor (attrs, "color") ?? 0));
			default:
				// An unknown root tag becomes a transparent ColorDrawable here, while Android
				// throws XmlPullParserException for an invalid drawable tag.
				return new ColorDrawable (Color.Transparent);
			}
		}

		internal static Drawable ParseDrawable (Context context, string raw)
		{
			var resolved = AppResources.Resolve (raw);
			if (resolved.StartsWith ("#", StringComparison.Ordinal))
				return new ColorDrawable (new Color (AppResources.ParseColor (resolved)));
			var id = AppResources.ResolveReference (raw);
			return id == 0 ? null : GetDrawable (context, id);
		}

		public static int ParseDimension (string raw)
		{
			var px = AppResources.ParseDimension (raw);
			return (int) (px >= 0 ? px + 0.5f : px - 0.5f);
		}

		/// <summary>An android: dimension attribute in pixels; defaultValue when absent or not a dimension
		/// (a theme attribute such as ?attr/actionBarSize is 56dp).</summary>
		public static int ReadDimension (Context context, IAttributeSet attrs, string name, int defaultValue)
		{
			var raw = attrs?.GetAttributeValue (AndroidNs, name);
			if (raw == null)
				return defaultValue;
			if (raw.StartsWith ("?", StringComparison.Ordinal))
				return raw.EndsWith ("actionBarSize", StringComparison.Ordinal) ? ParseDimension ("56dp") : defaultValue;
			var resolved = AppResources.Resolve (raw);
			if (resolved.Length == 0 || !(char.IsDigit (resolved [0]) || resolved [0] == '-' || resolved [0] == '.'))
				return defaultValue;
			return ParseDimension (resolved);
		}

		/// <summary>layout_width / layout_height: match_parent / fill_parent (-1), wrap_content (-2) or a dimension.</summary>
		public static int ReadLayoutSize (Context context, IAttributeSet attrs, string name)
		{
			var raw = attrs?.GetAttributeValue (AndroidNs, name);
			switch (raw == null ? null : AppResources.Resolve (raw)) {
			case null:
			case "wrap_content":
			case "-2":
				return ViewGroup.LayoutParams.WrapContent;
			case "match_parent":
			case "fill_parent":
			case "-1":
				return ViewGroup.LayoutParams.MatchParent;
			}
			return ReadDimension (context, attrs, name, ViewGroup.LayoutParams.WrapContent);
		}

		/// <summary>A color attribute as ARGB, or null when absent or not a color.</summary>
		public static int? ReadColor (IAttributeSet attrs, string name)
		{
			var raw = attrs?.GetAttributeValue (AndroidNs, name);
			var resolved = raw == null ? null : AppResources.Resolve (raw);
			return resolved != null && resolved.StartsWith ("#", StringComparison.Ordinal) ? AppResources.ParseColor (resolved) : (int?) null;
		}

		/// <summary>The framework's flag attributes written as names (gravity, layout_gravity, orientation,
		/// textStyle, ellipsize, visibility); null for others.</summary>
		public static int? ParseFlags (string attribute, string value)
		{
			Dictionary<string, int> map;
			switch (attribute) {
			case "gravity":
			case "layout_gravity":
			case "foregroundGravity":
				map = Gravities;
				break;
			case "orientation":
				map = new Dictionary<string, int> { { "horizontal", 0 }, { "vertical", 1 } };
				break;
			case "textStyle":
				map = new Dictionary<string, int> { { "normal", 0 }, { "bold", 1 }, { "italic", 2 } };
				break;
			case "ellipsize":
				map = new Dictionary<string, int> { { "none", 0 }, { "start", 1 }, { "middle", 2 }, { "end", 3 }, { "marquee", 4 } };
				break;
			case "visibility":
				map = new Dictionary<string, int> { { "visible", 0 }, { "invisible", 1 }, { "gone", 2 } };
				break;
			default:
				return null;
			}
			var result = 0;
			foreach (var part in value.Split ('|')) {
				if (!map.TryGetValue (part.Trim (), out var v))
					return null;
				result |= v;
			}
			return result;
		}

		static readonly Dictionary<string, int> Gravities = new Dictionary<string, int> {
			{ "top", 48 }, { "bottom", 80 }, { "left", 3 }, { "right", 5 }, { "center_vertical", 16 }, { "fill_vertical", 112 },
			{ "center_horizontal", 1 }, { "fill_horizontal", 7 }, { "center", 17 }, { "fill", 119 }, { "clip_vertical", 128 },
			{ "clip_horizontal", 8 }, { "start", 8388611 }, { "end", 8388613 },
		};

		/// <summary>A float android: attribute, or defaultValue when absent or not a number.</summary>
		public static float ReadFloat (IAttributeSet attrs, string name, float defaultValue)
		{
			var raw = attrs?.GetAttributeValue (AndroidNs, name);
			return raw != null && float.TryParse (AppResources.Resolve (raw), NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : defaultValue;
		}

		/// <summary>An attribute given as flag names or a number, or defaultValue.</summary>
		public static int ReadFlags (IAttributeSet attrs, string name, int defaultValue)
			=> attrs?.GetAttributeIntValue (AndroidNs, name, defaultValue) ?? defaultValue;

		internal static void CopyDisplayMetrics (DisplayMetrics outMetrics) => outMetrics.SetTo (DisplayMetrics.Device);
	}
}
