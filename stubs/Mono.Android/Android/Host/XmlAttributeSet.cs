// Stand-in for the attribute set Android's XML parser hands to views: the attributes of one element of
// a layout or menu file, in order, with namespace, local name and raw value.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Host
{
	/// <summary>The attributes of one XML element. Namespaces: android stays android; any other prefixed
	/// namespace (xmlns:local, xmlns:app, ...) is res-auto; unprefixed attributes (style, layout, class)
	/// have a null namespace. A null namespace in a look-up matches an unprefixed attribute.</summary>
	public class XmlAttributeSet : Java.Lang.Object, IAttributeSet
	{
		/// <summary>
		/// Holds the attributes of one element, skipping namespace declarations. Any namespace
		/// other than android becomes res-auto, and an attribute with no namespace keeps null. It
		/// answers IAttributeSet queries by index, or by namespace and name, and converts the raw
		/// strings, after resource resolution, into integers, flags, booleans, floats and resource
		/// ids.
		/// </summary>
		public const string AndroidNamespace = AppResources.AndroidNamespace;
		public const string ResAutoNamespace = AppResources.AutoNamespace;

		public sealed class Attribute
		{
			public Attribute (string @namespace, string name, string value)
			{
				Namespace = @namespace;
				Name = name;
				Value = value;
			}
			public string Namespace { get; }
			public string Name { get; }
			public string Value { get; }
		}

		readonly List<Attribute> attributes = new List<Attribute> ();

		public XmlAttributeSet (XElement element, Context context = null)
		{
			Element = element;
			Context = context;
			ElementName = element.Name.LocalName;
			LineNumber = element is IXmlLineInfo info && info.HasLineInfo () ? info.LineNumber : 0;
			foreach (var a in element.Attributes ()) {
				if (a.IsNamespaceDeclaration)
					continue;
				var ns = a.Name.NamespaceName;
				attributes.Add (new Attribute (ns.Length == 0 ? null : ns == AndroidNamespace ? AndroidNamespace : ResAutoNamespace, a.Name.LocalName, a.Value));
			}
		}

		public XmlAttributeSet (string elementName, IEnumerable<Attribute> attributes, Context context = null)
		{
			ElementName = elementName;
			Context = context;
			this.attributes.AddRange (attributes);
		}

		protected XmlAttributeSet (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>The element the attributes come from (null when built from a list).</summary>
		public XElement Element { get; }
		/// <summary>The element's local name ("TextView", "Mvx.MvxListView", "include", ...).</summary>
		public string ElementName { get; }
		public Context Context { get; }
		public int LineNumber { get; }
		public IReadOnlyList<Attribute> Attributes => attributes;

		public int AttributeCount => attributes.Count;
		public string GetAttributeNamespace (int index) => attributes [index].Namespace;
		public string GetAttributeName (int index) => attributes [index].Name;
		public string GetAttributeValue (int index) => attributes [index].Value;

		public string GetAttributeValue (string @namespace, string name)
		{
			foreach (var a in attributes)
				if (a.Name == name && (a.Namespace == @namespace || (@namespace != null && @namespace != AndroidNamespace && a.Namespace == ResAutoNamespace)))
					return a.Value;
			return null;
		}

		/// <summary>The value of the attribute with this local name in any namespace, or null.</summary>
		public string GetAttributeValueAnyNamespace (string name) => attributes.FirstOrDefault (a => a.Name == name)?.Value;

		public int GetAttributeResourceValue (int index, int defaultValue) => Reference (attributes [index].Value, defaultValue);
		public int GetAttributeResourceValue (string @namespace, string attribute, int defaultValue) => Reference (GetAttributeValue (@namespace, attribute), defaultValue);

		public int GetAttributeIntValue (int index, int defaultValue) => Int (attributes [index].Name, attributes [index].Value, defaultValue);
		public int GetAttributeIntValue (string @namespace, string attribute, int defaultValue) => Int (attribute, GetAttributeValue (@namespace, attribute), defaultValue);
		/// <summary>
		/// The unsigned getters simply call the signed ones. A decimal value above int.MaxValue
		/// therefore fails to parse and gives the default, unlike Android's unsigned conversion.
		/// </summary>
		public int GetAttributeUnsignedIntValue (int index, int defaultValue) => GetAttributeIntValue (index, defaultValue);
		public int GetAttributeUnsignedIntValue (string @namespace, string attribute, int defaultValue) => GetAttributeIntValue (@namespace, attribute, defaultValue);

		/// <summary>
		/// Only the exact strings "true" and "false" count here, and anything else gives the
		/// default. Android also takes "1" and "TRUE" as true.
		/// </summary>
		public bool GetAttributeBooleanValue (int index, bool defaultValue) => Bool (attributes [index].Value, defaultValue);
		public bool GetAttributeBooleanValue (string @namespace, string attribute, bool defaultValue) => Bool (GetAttributeValue (@namespace, attribute), defaultValue);

		public float GetAttributeFloatValue (int index, float defaultValue) => Float (attributes [index].Value, defaultValue);
		public float GetAttributeFloatValue (string @namespace, string attribute, float defaultValue) => Float (GetAttributeValue (@namespace, attribute), defaultValue);

		public int GetAttributeListValue (int index, string [] options, int defaultValue) => List (attributes [index].Value, options, defaultValue);
		public int GetAttributeListValue (string @namespace, string attribute, string [] options, int defaultValue) => List (GetAttributeValue (@namespace, attribute), options, defaultValue);

		public int GetAttributeNameResource (int index)
		{
			var a = attributes [index];
			return AppResources.GetIdentifier (a.Name, "attr", a.Namespace == AndroidNamespace ? "android" : null);
		}

		public string IdAttribute => GetAttributeValue (AndroidNamespace, "id");
		public int GetIdAttributeResourceValue (int defaultValue) => GetAttributeResourceValue (AndroidNamespace, "id", defaultValue);
		public string ClassAttribute => GetAttributeValue (null, "class");
		public int StyleAttribute => Reference (GetAttributeValue (null, "style"), 0);
		public string PositionDescription => "Binary XML file line #" + LineNumber;

		static int Reference (string value, int defaultValue)
		{
			if (string.IsNullOrEmpty (value) || (value [0] != '@' && value [0] != '?'))
				return defaultValue;
			var id = AppResources.ResolveReference (value);
			return id == 0 ? defaultValue : id;
		}

		static int Int (string attribute, string value, int defaultValue)
		{
			if (value == null)
				return defaultValue;
			value = AppResources.Resolve (value).Trim ();
			if (value.StartsWith ("#", StringComparison.Ordinal))
				return AppResources.ParseColor (value);
			if (value.StartsWith ("0x", StringComparison.OrdinalIgnoreCase)
				&& int.TryParse (value.Substring (2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var hex))
				return hex;
			if (int.TryParse (value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i))
				return i;
			return Inflation.ParseFlags (attribute, value) ?? AppResources.GetEnumValue (attribute, value) ?? defaultValue;
		}

		static bool Bool (string value, bool defaultValue)
		{
			value = value == null ? null : AppResources.Resolve (value).Trim ();
			return value == "true" ? true : value == "false" ? false : defaultValue;
		}

		static float Float (string value, float defaultValue)
		{
			value = value == null ? null : AppResources.Resolve (value).Trim ();
			return float.TryParse (value, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : defaultValue;
		}

		static int List (string value, string [] options, int defaultValue)
		{
			var i = value == null ? -1 : Array.IndexOf (options, value);
			return i < 0 ? defaultValue : i;
		}

		public override string ToString () => "<" + ElementName + " " + string.Join (" ", attributes.Select (a => a.Name + "=\"" + a.Value + "\"")) + ">";
	}
}
