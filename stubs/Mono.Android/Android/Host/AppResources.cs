// Stand-in for the Android resource table (aapt's R and the compiled res/ folder): the app's Resource
// designer class gives (kind, name) <-> id, the files under Device.ResourcesDirectory give the values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;

namespace Android.Host
{
	public static class AppResources
	{
		public const string AndroidNamespace = "http://schemas.android.com/apk/res/android";
		public const string AutoNamespace = "http://schemas.android.com/apk/res-auto";

		// designer class name -> Android resource kind
		static readonly Dictionary<string, string> kinds = new Dictionary<string, string> (StringComparer.OrdinalIgnoreCase) {
			{ "Id", "id" }, { "Layout", "layout" }, { "String", "string" }, { "Color", "color" }, { "Dimension", "dimen" },
			{ "Boolean", "bool" }, { "Integer", "integer" }, { "Array", "array" }, { "Attribute", "attr" }, { "Style", "style" },
			{ "Drawable", "drawable" }, { "Mipmap", "mipmap" }, { "Menu", "menu" }, { "Xml", "xml" }, { "Animation", "anim" },
			{ "Animator", "animator" }, { "Interpolator", "interpolator" }, { "Raw", "raw" }, { "Plurals", "plurals" },
			{ "Font", "font" }, { "Transition", "transition" },
		};

		static readonly object gate = new object ();
		static Table table;

		sealed class Table
		{
			public Assembly App;
			public string Dir;
			public readonly Dictionary<string, int> Ids = new Dictionary<string, int> (StringComparer.Ordinal);           // "kind/name" -> id (app)
			public readonly Dictionary<string, int> IdsNoCase = new Dictionary<string, int> (StringComparer.OrdinalIgnoreCase);
			public readonly Dictionary<string, int> Framework = new Dictionary<string, int> (StringComparer.Ordinal);     // "kind/normalized" -> id
			public readonly Dictionary<int, (string Kind, string Name, bool Android)> Names = new Dictionary<int, (string, string, bool)> ();
			public readonly Dictionary<int, string> AttrNames = new Dictionary<int, string> ();                          // attr id -> local name
			public readonly Dictionary<string, XElement> Values = new Dictionary<string, XElement> (StringComparer.OrdinalIgnoreCase); // "kind/name"
			public readonly Dictionary<string, Dictionary<string, int>> Enums = new Dictionary<string, Dictionary<string, int>> (StringComparer.OrdinalIgnoreCase);
		}

		/// <summary>Forgets what was read, so the next look-up reads the app and its folder again.</summary>
		public static void Reload ()
		{
			lock (gate)
				table = null;
		}

		static Table T {
			get {
				lock (gate) {
					var app = Device.AppAssembly;
					var dir = Device.ResourcesDirectory;
					if (table == null || table.App != app || table.Dir != dir)
						table = Load (app, dir);
					return table;
				}
			}
		}

		static Table Load (Assembly app, string dir)
		{
			var t = new Table { App = app, Dir = dir };
			foreach (var nested in typeof (Android.Resource).GetNestedTypes ())
				if (kinds.TryGetValue (nested.Name, out var kind))
					foreach (var f in nested.GetFields (BindingFlags.Public | BindingFlags.Static).Where (f => f.FieldType == typeof (int))) {
						var id = (int) f.GetValue (null);
						t.Framework [kind + "/" + Normalize (f.Name)] = id;
						if (!t.Names.ContainsKey (id))
							t.Names [id] = (kind, f.Name, true);
						if (kind == "attr")
							t.AttrNames [id] = f.Name;
					}
			var r = app?.GetTypes ().FirstOrDefault (x => x.Name == "Resource" && x.IsClass && !x.IsNested && x.GetNestedTypes ().Any (n => n.Name == "Id" || n.Name == "Layout"));
			if (r != null) {
				foreach (var nested in r.GetNestedTypes ()) {
					if (!kinds.TryGetValue (nested.Name, out var kind))
						continue;
					foreach (var f in nested.GetFields (BindingFlags.Public | BindingFlags.Static).Where (f => f.FieldType == typeof (int))) {
						var id = (int) f.GetValue (null);
						t.Ids [kind + "/" + f.Name] = id;
						t.IdsNoCase [kind + "/" + f.Name] = id;
						t.Names [id] = (kind, f.Name, false);
						if (kind == "attr")
							t.AttrNames [id] = f.Name;
					}
				}
				// Styleable: X_name = index into int[] X names the attribute at that index.
				var styleable = r.GetNestedTypes ().FirstOrDefault (n => n.Name == "Styleable");
				if (styleable != null) {
					var fields = styleable.GetFields (BindingFlags.Public | BindingFlags.Static);
					var arrays = fields.Where (f => f.FieldType == typeof (int [])).ToDictionary (f => f.Name, f => (int []) f.GetValue (null));
					foreach (var f in fields.Where (f => f.FieldType == typeof (int))) {
						var owner = arrays.Where (a => a.Value != null && f.Name.StartsWith (a.Key + "_", StringComparison.Ordinal))
							.OrderByDescending (a => a.Key.Length).FirstOrDefault ();
						if (owner.Key == null)
							continue;
						var index = (int) f.GetValue (null);
						var name = f.Name.Substring (owner.Key.Length + 1);
						if (name.StartsWith ("android_", StringComparison.Ordinal))
							name = name.Substring (8);
						if (index >= 0 && index < owner.Value.Length && !t.AttrNames.ContainsKey (owner.Value [index]))
							t.AttrNames [owner.Value [index]] = name;
					}
				}
			}
			var values = dir == null ? null : Path.Combine (dir, "values");
			if (values != null && Directory.Exists (values))
				foreach (var file in Directory.GetFiles (values, "*.xml").OrderBy (x => x, StringComparer.Ordinal))
					ReadValues (t, XDocument.Load (file).Root);
			AssignFileIds (t, dir);
			return t;
		}

		// As aapt does, every name the resource files give (a file, an @+id/ in a layout or menu) has an id,
		// also when the designer class lacks it: those get new ids after the designer's.
		static void AssignFileIds (Table t, string dir)
		{
			if (dir == null || !Directory.Exists (dir))
				return;
			var next = t.Names.Keys.Where (id => !t.Names [id].Android).DefaultIfEmpty (0x7f000000).Max () + 1;
			void Assign (string kind, string name)
			{
				var key = kind + "/" + name.Replace ('.', '_');
				if (t.Ids.ContainsKey (key) || t.IdsNoCase.ContainsKey (key))
					return;
				t.Ids [key] = t.IdsNoCase [key] = next;
				t.Names [next++] = (kind, name, false);
			}
			foreach (var folder in Directory.GetDirectories (dir).OrderBy (x => x, StringComparer.Ordinal)) {
				var kind = Path.GetFileName (folder).Split ('-') [0];
				if (kind == "values")
					continue;
				foreach (var file in Directory.GetFiles (folder).OrderBy (x => x, StringComparer.Ordinal)) {
					var name = Path.GetFileNameWithoutExtension (file);
					Assign (kind, name.EndsWith (".9", StringComparison.Ordinal) ? name.Substring (0, name.Length - 2) : name);
					if (kind == "layout" || kind == "menu")
						foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches (File.ReadAllText (file), "@\\+id/([A-Za-z0-9_.]+)"))
							Assign ("id", m.Groups [1].Value);
				}
			}
		}

		static void ReadValues (Table t, XElement root)
		{
			if (root == null)
				return;
			foreach (var e in root.Elements ()) {
				var name = (string) e.Attribute ("name");
				if (name == null)
					continue;
				var tag = e.Name.LocalName;
				switch (tag) {
				case "item":
					tag = (string) e.Attribute ("type") ?? "item";
					break;
				case "string-array":
				case "integer-array":
					tag = "array";
					break;
				case "declare-styleable":
					foreach (var a in e.Elements ("attr"))
						ReadAttr (t, a);
					continue;
				case "attr":
					ReadAttr (t, e);
					continue;
				}
				t.Values [tag + "/" + name.Replace ('.', '_')] = e;
			}
		}

		static void ReadAttr (Table t, XElement a)
		{
			var name = (string) a.Attribute ("name");
			var items = a.Elements ().Where (x => x.Name.LocalName == "enum" || x.Name.LocalName == "flag").ToList ();
			if (name == null || items.Count == 0)
				return;
			var map = new Dictionary<string, int> ();
			foreach (var i in items)
				map [(string) i.Attribute ("name")] = ParseInt ((string) i.Attribute ("value"));
			t.Enums [StripPrefix (name)] = map;
		}

		static string StripPrefix (string name) => name.StartsWith ("android:", StringComparison.Ordinal) ? name.Substring (8) : name;

		internal static string Normalize (string name) => name.Replace ("_", "").Replace (".", "").ToLowerInvariant ();

		static string KindOf (string kind)
		{
			if (kind == null)
				return null;
			return kinds.TryGetValue (kind, out var k) ? k : kind;
		}

		/// <summary>The id of a resource by name and kind ("id", "layout", "string", "dimen", "attr", ...); 0 if unknown.
		/// A name "package:kind/name" or "kind/name" carries its own kind; package "android" names a framework resource.</summary>
		public static int GetIdentifier (string name, string kind, string package = null)
		{
			if (string.IsNullOrEmpty (name))
				return 0;
			name = name.TrimStart ('@', '?').Replace ("+", "");
			var colon = name.IndexOf (':');
			if (colon >= 0) {
				package = name.Substring (0, colon);
				name = name.Substring (colon + 1);
			}
			var slash = name.IndexOf ('/');
			if (slash >= 0) {
				kind = name.Substring (0, slash);
				name = name.Substring (slash + 1);
			}
			kind = KindOf (kind);
			var t = T;
			if (package == "android")
				return t.Framework.TryGetValue (kind + "/" + Normalize (name), out var fid) ? fid : 0;
			var key = kind + "/" + name.Replace ('.', '_');
			if (t.Ids.TryGetValue (key, out var id) || t.IdsNoCase.TryGetValue (key, out id))
				return id;
			return 0;
		}

		/// <summary>The kind and name of a resource id (the app's, else the framework's).</summary>
		public static bool TryGetName (int id, out string kind, out string name)
		{
			if (T.Names.TryGetValue (id, out var n)) {
				kind = n.Kind;
				name = n.Name;
				return true;
			}
			kind = name = null;
			return false;
		}

		/// <summary>The entry name of a resource id ("content_frame"), or null.</summary>
		public static string GetName (int id) => TryGetName (id, out _, out var name) ? name : null;

		/// <summary>The kind of a resource id ("id", "layout", ...), or null.</summary>
		public static string GetKind (int id) => TryGetName (id, out var kind, out _) ? kind : null;

		/// <summary>Whether the id is one of the framework's (android.R).</summary>
		public static bool IsFramework (int id) => T.Names.TryGetValue (id, out var n) && n.Android;

		/// <summary>The id named by a reference ("@+id/x", "@id/x", "@layout/x", "@android:id/list", "?attr/x"); 0 if the text is no reference.</summary>
		public static int ResolveReference (string value)
		{
			if (string.IsNullOrEmpty (value) || (value [0] != '@' && value [0] != '?') || value == "@null")
				return 0;
			if (value [0] == '?' && value.IndexOf ('/') < 0)
				return GetIdentifier (value, "attr");
			return GetIdentifier (value, null);
		}

		/// <summary>The local name of an attribute id ("layout_width", "MvxBind"), or null.</summary>
		public static string GetAttributeName (int attrId) => T.AttrNames.TryGetValue (attrId, out var n) ? n : null;

		/// <summary>The file of a file resource (layout, menu, xml, drawable, anim, raw), or null.</summary>
		public static string GetFile (int id)
		{
			if (!TryGetName (id, out var kind, out var name) || IsFramework (id))
				return null;
			return GetFile (kind, name);
		}

		/// <summary>The file ResourcesDirectory/folder/name.* (axml, xml, any other), found without regard to case; or null.</summary>
		public static string GetFile (string folder, string name)
		{
			var dir = Device.ResourcesDirectory;
			if (dir == null || name == null)
				return null;
			var path = Path.Combine (dir, folder);
			if (!Directory.Exists (path))
				return null;
			string found = null;
			foreach (var f in Directory.GetFiles (path)) {
				var n = Path.GetFileNameWithoutExtension (f);
				if (n.EndsWith (".9", StringComparison.Ordinal))
					n = n.Substring (0, n.Length - 2);
				if (!string.Equals (n, name, StringComparison.OrdinalIgnoreCase))
					continue;
				if (n == name && (f.EndsWith (".axml", StringComparison.OrdinalIgnoreCase) || f.EndsWith (".xml", StringComparison.OrdinalIgnoreCase)))
					return f;
				found = found ?? f;
			}
			return found;
		}

		/// <summary>The XML element of a value resource (&lt;string&gt;, &lt;color&gt;, &lt;style&gt;, ...) by id, or null.</summary>
		public static XElement GetValueElement (int id) => TryGetName (id, out var kind, out var name) ? GetValueElement (kind, name) : null;

		public static XElement GetValueElement (string kind, string name)
		{
			var t = T;
			kind = KindOf (kind);
			if (t.Values.TryGetValue (kind + "/" + name.Replace ('.', '_'), out var e))
				return e;
			if (kind == "array") {
				if (t.Values.TryGetValue ("string-array/" + name, out e))
					return e;
			}
			return null;
		}

		/// <summary>The text of a value resource with references followed (@string/x, @color/x, @dimen/x ...), or null.</summary>
		public static string GetValue (int id)
		{
			if (IsFramework (id))
				return FrameworkValue (id);
			var e = GetValueElement (id);
			return e == null ? null : Resolve (Text (e));
		}

		public static string GetValue (string kind, string name)
		{
			var e = GetValueElement (kind, name);
			return e == null ? null : Resolve (Text (e));
		}

		static string FrameworkValue (int id)
		{
			switch (GetName (id)) {
			case "Ok": return "OK";
			case "Cancel": return "Cancel";
			case "Yes": return "Yes";
			case "No": return "No";
			case "White": return "#ffffffff";
			case "Black": return "#ff000000";
			case "Transparent": return "#00000000";
			}
			return null;
		}

		/// <summary>The items of an array resource (string-array, integer-array, array), references followed.</summary>
		public static string [] GetArray (int id)
		{
			var e = GetValueElement (id);
			return e == null ? null : e.Elements ("item").Select (i => Resolve (Text (i))).ToArray ();
		}

		/// <summary>The items of a style and its parents (parent attribute or dotted name): attribute local name -> raw value.</summary>
		public static IDictionary<string, string> GetStyle (int id)
		{
			var result = new Dictionary<string, string> (StringComparer.Ordinal);
			if (TryGetName (id, out var kind, out var name) && kind == "style")
				FillStyle (name, result, 0);
			return result;
		}

		static void FillStyle (string name, Dictionary<string, string> result, int depth)
		{
			var e = GetValueElement ("style", name);
			if (e == null || depth > 20)
				return;
			foreach (var item in e.Elements ("item")) {
				var n = StripPrefix ((string) item.Attribute ("name") ?? "");
				if (!result.ContainsKey (n))
					result [n] = Text (item);
			}
			var parent = (string) e.Attribute ("parent");
			if (parent != null)
				parent = parent.Replace ("@style/", "").Replace ("style/", "");
			else if (name.Contains ('.'))
				parent = name.Substring (0, name.LastIndexOf ('.'));
			else if (name.Contains ('_'))
				parent = name.Substring (0, name.LastIndexOf ('_'));
			if (!string.IsNullOrEmpty (parent) && !parent.StartsWith ("@android", StringComparison.Ordinal) && !parent.StartsWith ("android:", StringComparison.Ordinal))
				FillStyle (parent, result, depth + 1);
		}

		/// <summary>The value of an enum or flag attribute given by its constant names ("title", "top|left"); null if the attribute has none.</summary>
		public static int? GetEnumValue (string attributeName, string text)
		{
			if (text == null || !T.Enums.TryGetValue (StripPrefix (attributeName), out var map))
				return null;
			int value = 0;
			foreach (var part in text.Split ('|')) {
				if (!map.TryGetValue (part.Trim (), out var v))
					return null;
				value |= v;
			}
			return value;
		}

		/// <summary>Follows a reference to a value (@string/x, @color/x, @dimen/x, @bool/x, @integer/x); other text is returned unchanged.</summary>
		public static string Resolve (string raw)
		{
			for (int depth = 0; depth < 20 && raw != null && raw.StartsWith ("@", StringComparison.Ordinal) && raw != "@null"; depth++) {
				var id = ResolveReference (raw);
				var kind = id == 0 ? null : GetKind (id);
				if (kind == null || kind == "id" || kind == "layout" || kind == "drawable" || kind == "menu" || kind == "xml" || kind == "style" || kind == "anim" || kind == "raw" || kind == "mipmap")
					return raw;
				var next = IsFramework (id) ? FrameworkValue (id) : (GetValueElement (id) is XElement e ? Text (e) : null);
				if (next == null)
					return raw;
				raw = next;
			}
			return raw;
		}

		/// <summary>The text of a value element, with Android's string escapes undone.</summary>
		static string Text (XElement e)
		{
			var s = e.Value;
			if (e.Name.LocalName != "string" && e.Name.LocalName != "item")
				return s.Trim ();
			var sb = new StringBuilder ();
			bool quoted = false;
			for (int i = 0; i < s.Length; i++) {
				var c = s [i];
				if (c == '\\' && i + 1 < s.Length) {
					var n = s [++i];
					sb.Append (n == 'n' ? '\n' : n == 't' ? '\t' : n);
				} else if (c == '"')
					quoted = !quoted;
				else if (!quoted && char.IsWhiteSpace (c)) {
					if (sb.Length > 0 && sb [sb.Length - 1] != ' ')
						sb.Append (' ');
				} else
					sb.Append (c);
			}
			return quoted ? sb.ToString () : sb.ToString ().Trim ();
		}

		/// <summary>A color as ARGB: #RGB, #ARGB, #RRGGBB, #AARRGGBB or a reference to one.</summary>
		public static int ParseColor (string text)
		{
			text = Resolve (text)?.Trim ();
			if (string.IsNullOrEmpty (text) || text [0] != '#')
				throw new FormatException ("Not a color: " + text);
			var hex = text.Substring (1);
			if (hex.Length == 3 || hex.Length == 4)
				hex = string.Concat (hex.Select (c => new string (c, 2)));
			var v = uint.Parse (hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			if (hex.Length == 6)
				v |= 0xff000000;
			return unchecked ((int) v);
		}

		/// <summary>A dimension in pixels on this device (Density 2): px, dp/dip, sp, pt, in, mm, or a reference to one.</summary>
		public static float ParseDimension (string text)
		{
			text = Resolve (text)?.Trim ();
			if (string.IsNullOrEmpty (text))
				return 0;
			int i = 0;
			while (i < text.Length && (char.IsDigit (text [i]) || text [i] == '.' || text [i] == '-' || text [i] == '+'))
				i++;
			var number = float.Parse (text.Substring (0, i), CultureInfo.InvariantCulture);
			var unit = text.Substring (i).Trim ().ToLowerInvariant ();
			var m = Android.Util.DisplayMetrics.Device;
			switch (unit) {
			case "dp": case "dip": return number * m.Density;
			case "sp": return number * m.ScaledDensity;
			case "pt": return number * m.Xdpi / 72f;
			case "in": return number * m.Xdpi;
			case "mm": return number * m.Xdpi / 25.4f;
			default: return number;
			}
		}

		internal static int ParseInt (string text)
		{
			text = Resolve (text)?.Trim ();
			if (text == null)
				return 0;
			if (text.StartsWith ("0x", StringComparison.OrdinalIgnoreCase))
				return unchecked ((int) uint.Parse (text.Substring (2), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
			return int.Parse (text, CultureInfo.InvariantCulture);
		}
	}
}
