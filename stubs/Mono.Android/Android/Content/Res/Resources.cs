// Stand-in for Mono.Android's Android.Content.Res: the app's resources (values through Android.Host.AppResources),
// themes and styled attributes, color state lists, the configuration and the assets folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Host;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
	[Register ("android/content/res/Resources", DoNotGenerateAcw = true)]
	public class Resources : Java.Lang.Object
	{
		internal static readonly Resources App = new Resources ();

		Resources () { }
		protected Resources (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>
		/// Gives the app's own resources, unlike Android, whose Resources.System holds only
		/// framework resources and throws for app resource ids.
		/// </summary>
		public static Resources System => App;

		public DisplayMetrics DisplayMetrics => DisplayMetrics.Device;
		public Configuration Configuration { get; } = new Configuration ();

		[Register ("android/content/res/Resources$NotFoundException", DoNotGenerateAcw = true)]
		public class NotFoundException : Java.Lang.RuntimeException
		{
			public NotFoundException () { }
			public NotFoundException (string message) : base (message) { }
		}

		static NotFoundException NotFound (int id) => new NotFoundException ("Resource ID #0x" + id.ToString ("x"));

		string Value (int id) => AppResources.GetValue (id) ?? throw NotFound (id);

		public string GetString (int id) => Value (id);
		public string GetString (int id, params Java.Lang.Object [] formatArgs) => Java.Lang.String.Format (Value (id), formatArgs);
		public string GetText (int id) => Value (id);
		public Java.Lang.ICharSequence GetTextFormatted (int id) => new Java.Lang.String (Value (id));
		public string GetQuantityString (int id, int quantity) => GetQuantityString (id, quantity, null);
		public string GetQuantityString (int id, int quantity, params Java.Lang.Object [] formatArgs)
		{
			var e = AppResources.GetValueElement (id) ?? throw NotFound (id);
			// Here a quantity of 0 picks the "zero" item whatever the locale, while Android
			// follows the locale's plural rules, so in English 0 uses "other".
			var wanted = quantity == 1 ? "one" : quantity == 0 ? "zero" : "other";
			var item = e.Elements ("item").FirstOrDefault (i => (string) i.Attribute ("quantity") == wanted)
				?? e.Elements ("item").FirstOrDefault (i => (string) i.Attribute ("quantity") == "other") ?? throw NotFound (id);
			var text = AppResources.Resolve (item.Value.Trim ());
			return formatArgs == null ? text : Java.Lang.String.Format (text, formatArgs);
		}
		public string [] GetStringArray (int id) => AppResources.GetArray (id) ?? throw NotFound (id);
		public int [] GetIntArray (int id) => GetStringArray (id).Select (AppResources.ParseInt).ToArray ();
		public bool GetBoolean (int id) => bool.Parse (Value (id));
		public int GetInteger (int id) => AppResources.ParseInt (Value (id));
		public float GetDimension (int id) => AppResources.ParseDimension (Value (id));
		public int GetDimensionPixelOffset (int id) => (int) GetDimension (id);
		public int GetDimensionPixelSize (int id)
		{
			var f = GetDimension (id);
			var px = (int) (f + 0.5f);
			return px != 0 || f == 0 ? px : 1;
		}

		public Android.Graphics.Color GetColor (int id) => GetColor (id, null);
		/// <summary>
		/// The theme argument is ignored in this stub, while Android uses it to resolve theme
		/// attributes that the color refers to.
		/// </summary>
		public Android.Graphics.Color GetColor (int id, Theme theme)
		{
			var file = AppResources.GetFile (id);
			if (file != null)
				return new Android.Graphics.Color (ColorStateList.Load (file).DefaultColor);
			return new Android.Graphics.Color (AppResources.ParseColor (Value (id)));
		}

		public ColorStateList GetColorStateList (int id) => GetColorStateList (id, null);
		public ColorStateList GetColorStateList (int id, Theme theme)
		{
			var file = AppResources.GetFile (id);
			if (file != null && AppResources.GetKind (id) == "color")
				return ColorStateList.Load (file);
			return ColorStateList.ValueOf (GetColor (id, theme));
		}

		public Android.Graphics.Drawables.Drawable GetDrawable (int id) => GetDrawable (id, null);
		/// <summary>
		/// The theme argument is ignored, and the drawable is always inflated against the
		/// application context.
		/// </summary>
		public Android.Graphics.Drawables.Drawable GetDrawable (int id, Theme theme) => Inflation.GetDrawable (Android.App.Application.Context, id);

		public Stream OpenRawResource (int id)
		{
			var file = AppResources.GetFile (id) ?? throw NotFound (id);
			return File.OpenRead (file);
		}

		/// <summary>The id of a resource by name and type; "package:type/name" names may carry both. 0 if none.</summary>
		public int GetIdentifier (string name, string defType, string defPackage)
			=> AppResources.GetIdentifier (name, defType, defPackage == "android" ? "android" : null);

		public string GetResourceEntryName (int id) => AppResources.GetName (id) ?? throw NotFound (id);
		public string GetResourceTypeName (int id) => AppResources.GetKind (id) ?? throw NotFound (id);
		public string GetResourcePackageName (int id) => AppResources.IsFramework (id) ? "android" : Android.Content.PM.PackageManager.AppPackageName;
		public string GetResourceName (int id) => GetResourcePackageName (id) + ":" + GetResourceTypeName (id) + "/" + GetResourceEntryName (id);

		public void GetValue (int id, TypedValue outValue, bool resolveRefs)
		{
			var raw = AppResources.GetValue (id) ?? throw NotFound (id);
			TypedArray.Fill (outValue, raw, id);
		}

		public Theme NewTheme () => new Theme (this);

		[Register ("android/content/res/Resources$Theme", DoNotGenerateAcw = true)]
		public sealed class Theme : Java.Lang.Object
		{
			readonly Resources resources;
			internal readonly Dictionary<string, string> Items = new Dictionary<string, string> (StringComparer.Ordinal);

			internal Theme (Resources resources) { this.resources = resources; }

			public Resources Resources => resources;

			/// <summary>Adds a style's items (and its parents') to the theme; force replaces items already there.</summary>
			public void ApplyStyle (int resId, bool force)
			{
				foreach (var kv in AppResources.GetStyle (resId))
					if (force || !Items.ContainsKey (kv.Key))
						Items [kv.Key] = kv.Value;
			}

			public void SetTo (Theme other)
			{
				Items.Clear ();
				foreach (var kv in other.Items)
					Items [kv.Key] = kv.Value;
			}

			public bool ResolveAttribute (int resid, TypedValue outValue, bool resolveRefs)
			{
				var name = AppResources.GetAttributeName (resid);
				if (name == null || !Items.TryGetValue (name, out var raw))
					return false;
				TypedArray.Fill (outValue, resolveRefs ? AppResources.Resolve (raw) : raw, 0);
				return true;
			}

			public TypedArray ObtainStyledAttributes (int [] attrs) => ObtainStyledAttributes (null, attrs, 0, 0);
			public TypedArray ObtainStyledAttributes (int resid, int [] attrs) => ObtainStyledAttributes (null, attrs, 0, resid);

			/// <summary>For each attribute id: the value in the set (by name, any namespace), else in the set's
			/// style="", else in the style the theme's defStyleAttr names, else in defStyleRes, else in the theme.</summary>
			public TypedArray ObtainStyledAttributes (IAttributeSet set, int [] attrs, int defStyleAttr, int defStyleRes)
			{
				var fromSet = new Dictionary<string, string> (StringComparer.Ordinal);
				string style = null;
				if (set != null)
					for (int i = 0; i < set.AttributeCount; i++) {
						var n = set.GetAttributeName (i);
						n = n.Substring (n.IndexOf (':') + 1);
						if (n == "style")
							style = set.GetAttributeValue (i);
						else if (!fromSet.ContainsKey (n))
							fromSet [n] = set.GetAttributeValue (i);
					}
				var layers = new List<IDictionary<string, string>> { fromSet };
				if (style != null)
					layers.Add (AppResources.GetStyle (AppResources.ResolveReference (style)));
				if (defStyleAttr != 0 && AppResources.GetAttributeName (defStyleAttr) is string dsa && Items.TryGetValue (dsa, out var styleRef))
					layers.Add (AppResources.GetStyle (AppResources.ResolveReference (styleRef)));
				// In this stub defStyleRes is layered even when defStyleAttr was found in the
				// theme, whereas Android uses defStyleRes only when defStyleAttr is 0 or cannot be
				// found in the theme.
				if (defStyleRes != 0)
					layers.Add (AppResources.GetStyle (defStyleRes));
				layers.Add (Items);
				var values = new string [attrs?.Length ?? 0];
				var names = new string [values.Length];
				for (int i = 0; i < values.Length; i++) {
					names [i] = AppResources.GetAttributeName (attrs [i]);
					if (names [i] == null)
						continue;
					foreach (var layer in layers)
						if (layer.TryGetValue (names [i], out var v)) {
							values [i] = v;
							break;
						}
					if (values [i] != null && values [i].StartsWith ("?", StringComparison.Ordinal)) {
						var themeName = values [i].Substring (values [i].IndexOf ('/') + 1).TrimStart ('?');
						themeName = themeName.Substring (themeName.IndexOf (':') + 1);
						values [i] = Items.TryGetValue (themeName, out var tv) ? tv : null;
					}
				}
				return new TypedArray (resources, names, values);
			}
		}
	}

	[Register ("android/content/res/TypedArray", DoNotGenerateAcw = true)]
	public class TypedArray : Java.Lang.Object
	{
		readonly Resources resources;
		readonly string [] names, values;

		internal TypedArray (Resources resources, string [] names, string [] values)
		{
			this.resources = resources;
			this.names = names;
			this.values = values;
		}
		protected TypedArray (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Resources Resources => resources;
		public int Length () => values.Length;
		public int IndexCount => values.Count (v => v != null);
		public int GetIndex (int at) => Enumerable.Range (0, values.Length).Where (i => values [i] != null).ElementAt (at);
		public bool HasValue (int index) => Raw (index) != null;
		public bool HasValueOrEmpty (int index) => index >= 0 && index < values.Length && values [index] != null;

		string Raw (int index) => index >= 0 && index < values.Length && values [index] != "@null" ? values [index] : null;
		string Resolved (int index) => Raw (index) == null ? null : AppResources.Resolve (Raw (index));

		public string GetString (int index) => Resolved (index);
		public string GetText (int index) => Resolved (index);
		public Java.Lang.ICharSequence GetTextFormatted (int index) => Resolved (index) is string s ? new Java.Lang.String (s) : null;
		public string GetNonResourceString (int index) => Raw (index)?.StartsWith ("@", StringComparison.Ordinal) == true ? null : Raw (index);

		public int GetInt (int index, int defValue)
		{
			var v = Resolved (index);
			if (v == null)
				return defValue;
			var e = AppResources.GetEnumValue (names [index], v);
			if (e.HasValue)
				return e.Value;
			if (v.StartsWith ("#", StringComparison.Ordinal))
				return AppResources.ParseColor (v);
			if (bool.TryParse (v, out var b))
				return b ? 1 : 0;
			return int.TryParse (v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : AppResources.ParseInt (v);
		}

		public int GetInteger (int index, int defValue) => GetInt (index, defValue);
		public bool GetBoolean (int index, bool defValue) => Resolved (index) is string v ? v == "true" || v == "1" : defValue;
		public float GetFloat (int index, float defValue) => Resolved (index) is string v && float.TryParse (v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : defValue;
		public int GetColor (int index, int defValue) => Resolved (index) is string v && v.StartsWith ("#", StringComparison.Ordinal) ? AppResources.ParseColor (v)
			: Raw (index) is string r && AppResources.ResolveReference (r) is int id && id != 0 && AppResources.GetFile (id) != null ? ColorStateList.Load (AppResources.GetFile (id)).DefaultColor : defValue;
		public ColorStateList GetColorStateList (int index)
		{
			var r = Raw (index);
			if (r == null)
				return null;
			var id = AppResources.ResolveReference (r);
			return id != 0 && AppResources.GetFile (id) != null ? ColorStateList.Load (AppResources.GetFile (id)) : ColorStateList.ValueOf (new Android.Graphics.Color (GetColor (index, 0)));
		}
		public float GetDimension (int index, float defValue) => Resolved (index) is string v ? AppResources.ParseDimension (v) : defValue;
		public int GetDimensionPixelOffset (int index, int defValue) => Resolved (index) is string v ? (int) AppResources.ParseDimension (v) : defValue;
		public int GetDimensionPixelSize (int index, int defValue)
		{
			if (!(Resolved (index) is string v))
				return defValue;
			var f = AppResources.ParseDimension (v);
			var px = (int) (f + 0.5f);
			return px != 0 || f == 0 ? px : 1;
		}
		public int GetLayoutDimension (int index, int defValue)
		{
			var v = Resolved (index);
			if (v == null)
				return defValue;
			if (v == "match_parent" || v == "fill_parent")
				return -1;
			if (v == "wrap_content")
				return -2;
			return (int) AppResources.ParseDimension (v);
		}
		/// <summary>
		/// Ignores name and returns 0 when the attribute is absent, unlike Android, which throws
		/// there with a message naming the missing attribute.
		/// </summary>
		public int GetLayoutDimension (int index, string name) => GetLayoutDimension (index, 0);
		public int GetResourceId (int index, int defValue)
		{
			var r = Raw (index);
			var id = r == null ? 0 : AppResources.ResolveReference (r);
			return id != 0 ? id : defValue;
		}
		public Android.Graphics.Drawables.Drawable GetDrawable (int index)
		{
			var id = GetResourceId (index, 0);
			return id != 0 ? Inflation.GetDrawable (Android.App.Application.Context, id) : null;
		}
		public string [] GetTextArray (int index)
		{
			var id = GetResourceId (index, 0);
			return id != 0 ? AppResources.GetArray (id) : null;
		}
		public bool GetValue (int index, TypedValue outValue)
		{
			var r = Raw (index);
			if (r == null)
				return false;
			Fill (outValue, AppResources.Resolve (r), AppResources.ResolveReference (r));
			return true;
		}

		internal static void Fill (TypedValue tv, string value, int resourceId)
		{
			tv.ResourceId = resourceId;
			tv.StringFormatted = value == null ? null : new Java.Lang.String (value);
			if (value != null && value.StartsWith ("#", StringComparison.Ordinal)) {
				tv.Type = DataType.IntColorArgb8;
				tv.Data = AppResources.ParseColor (value);
			} else if (value != null && int.TryParse (value, out var i)) {
				tv.Type = DataType.IntDec;
				tv.Data = i;
			} else if (value != null && (value == "true" || value == "false")) {
				tv.Type = DataType.IntBoolean;
				tv.Data = value == "true" ? 1 : 0;
			} else if (value != null && System.Text.RegularExpressions.Regex.IsMatch (value, "^-?[0-9.]+(px|dp|dip|sp|pt|in|mm)$")) {
				tv.Type = DataType.Dimension;
				tv.Data = (int) AppResources.ParseDimension (value) << 8;
			} else if (resourceId != 0) {
				tv.Type = DataType.Reference;
				tv.Data = resourceId;
			} else
				tv.Type = DataType.String;
		}

		/// <summary>
		/// Does nothing, so the array stays usable, unlike Android, where a recycled TypedArray
		/// must not be used again and a second Recycle throws.
		/// </summary>
		public void Recycle () { }
	}

	[Register ("android/content/res/ColorStateList", DoNotGenerateAcw = true)]
	public class ColorStateList : Java.Lang.Object
	{
		readonly int [] [] states;
		readonly int [] colors;

		public ColorStateList (int [] [] states, int [] colors)
		{
			this.states = states;
			this.colors = colors;
			DefaultColor = colors.Length == 0 ? 0 : colors [Array.FindIndex (states, s => s.Length == 0) is int i && i >= 0 ? i : 0];
		}
		protected ColorStateList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public int DefaultColor { get; }
		public bool IsStateful => states.Length > 1 || (states.Length == 1 && states [0].Length > 0);

		public static ColorStateList ValueOf (Android.Graphics.Color color) => new ColorStateList (new [] { new int [0] }, new [] { color.ToArgb () });

		/// <summary>The color of the first item whose states all hold (a negative id means the state must not hold).</summary>
		public int GetColorForState (int [] stateSet, int defaultColor)
		{
			stateSet = stateSet ?? new int [0];
			for (int i = 0; i < states.Length; i++)
				if (states [i].All (s => s > 0 ? stateSet.Contains (s) : !stateSet.Contains (-s)))
					return colors [i];
			return defaultColor;
		}

		/// <summary>Reads res/color/x.xml: a &lt;selector&gt; of items with android:color and android:state_* attributes.</summary>
		internal static ColorStateList Load (string file)
		{
			XNamespace android = AppResources.AndroidNamespace;
			var items = XDocument.Load (file).Root.Elements ("item").ToList ();
			var states = new List<int []> ();
			var colors = new List<int> ();
			foreach (var item in items) {
				var color = (string) item.Attribute (android + "color");
				if (color == null)
					continue;
				colors.Add (AppResources.ParseColor (color));
				states.Add (item.Attributes ().Where (a => a.Name.LocalName.StartsWith ("state_", StringComparison.Ordinal))
					.Select (a => {
						var id = AppResources.GetIdentifier (a.Name.LocalName, "attr", a.Name.Namespace == android ? "android" : null);
						return a.Value == "true" ? id : -id;
					}).Where (id => id != 0).ToArray ());
			}
			return new ColorStateList (states.ToArray (), colors.ToArray ());
		}
	}

	[Register ("android/content/res/Configuration", DoNotGenerateAcw = true)]
	public sealed class Configuration : Java.Lang.Object
	{
		public Configuration () { }
		public Configuration (Configuration o) { SetTo (o); }

		public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;
		/// <summary>1: portrait, 2: landscape.</summary>
		public int Orientation { get; set; } = 1;
		/// <summary>
		/// Screen size, density and orientation are fixed defaults in this stub rather than read
		/// from the device as on Android.
		/// </summary>
		public int ScreenWidthDp { get; set; } = 540;
		public int ScreenHeightDp { get; set; } = 960;
		public int SmallestScreenWidthDp { get; set; } = 540;
		public int DensityDpi { get; set; } = 320;
		public float FontScale { get; set; } = 1f;

		public void SetLocale (Java.Util.Locale locale) => Locale = locale;
		public void SetTo (Configuration o)
		{
			Locale = o.Locale;
			Orientation = o.Orientation;
			ScreenWidthDp = o.ScreenWidthDp;
			ScreenHeightDp = o.ScreenHeightDp;
			SmallestScreenWidthDp = o.SmallestScreenWidthDp;
			DensityDpi = o.DensityDpi;
			FontScale = o.FontScale;
		}
	}

	public enum Access { Unknown = 0, Random = 1, Streaming = 2, Buffer = 3 }

	/// <summary>The app's assets: the files under Android.Host.Device.AssetsDirectory.</summary>
	[Register ("android/content/res/AssetManager", DoNotGenerateAcw = true)]
	public sealed class AssetManager : Java.Lang.Object
	{
		internal static readonly AssetManager App = new AssetManager ();

		AssetManager () { }

		static string PathOf (string fileName) => Path.Combine (Device.AssetsDirectory, fileName.TrimStart ('/'));

		public Stream Open (string fileName) => Open (fileName, Access.Streaming);

		public Stream Open (string fileName, Access accessMode)
		{
			var path = PathOf (fileName);
			if (!File.Exists (path))
				throw new Java.IO.FileNotFoundException (fileName);
			return File.OpenRead (path);
		}

		/// <summary>The names of the files and folders in an assets folder ("" for the top).</summary>
		public string [] List (string path)
		{
			var dir = PathOf (path ?? "");
			if (!Directory.Exists (dir))
				return new string [0];
			return Directory.GetFileSystemEntries (dir).Select (Path.GetFileName).OrderBy (n => n, StringComparer.Ordinal).ToArray ();
		}
	}
}
