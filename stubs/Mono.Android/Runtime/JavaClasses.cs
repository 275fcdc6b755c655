// Stand-in for the Java side of the bound libraries: a registry of replacements for the Java classes
// that the app's bindings reach through JNIEnv. A class or method with no replacement answers with
// defaults (a plain JavaInstance, null, 0, false).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Runtime
{
	public static class JavaClasses
	{
		static readonly object gate = new object ();
		static readonly Dictionary<string, Func<object [], object>> constructors = new Dictionary<string, Func<object [], object>> ();
		static readonly Dictionary<string, Func<object, object [], object>> methods = new Dictionary<string, Func<object, object [], object>> ();
		static readonly Dictionary<string, string> superclasses = new Dictionary<string, string> ();
		static readonly Dictionary<string, List<JavaInstance>> constants = new Dictionary<string, List<JavaInstance>> ();

		static JavaClasses ()
		{
			JavaSide.HtmlSpannerLibrary.Register ();
			JavaSide.HelpDeskLibrary.Register ();
		}

		/// <summary>Registers what the Java constructor with this signature makes.</summary>
		public static void Constructor (string className, string signature, Func<object [], object> create)
		{
			lock (gate)
				constructors [className + "." + signature] = create;
		}

		/// <summary>Registers a method by its JNI name and signature, e.g. "fromHtml(Ljava/lang/String;)Landroid/text/Spannable;".</summary>
		public static void Method (string className, string nameAndSignature, Func<object, object [], object> body)
		{
			lock (gate)
				methods [className + "." + nameAndSignature] = body;
		}

		public static void Superclass (string className, string superclass)
		{
			lock (gate)
				superclasses [className] = superclass;
		}

		internal static bool IsSubclass (string className, string superclass)
		{
			lock (gate) {
				for (var c = className; c != null; c = superclasses.TryGetValue (c, out var s) ? s : null)
					if (c == superclass)
						return true;
			}
			return false;
		}

		internal static object Create (string className, string signature, object [] args)
		{
			Func<object [], object> create;
			lock (gate)
				constructors.TryGetValue (className + "." + signature, out create);
			return create != null ? create (args) : new JavaInstance (className);
		}

		internal static object Invoke (string className, object self, string name, string signature, object [] args)
		{
			var body = Find ((self as JavaInstance)?.ClassName, name, signature) ?? Find (className, name, signature);
			if (body != null)
				return body (self, args);
			if (name == "values" && signature.StartsWith ("()[L", StringComparison.Ordinal)) {
				lock (gate)
					return constants.TryGetValue (className, out var list) ? list.Cast<object> ().ToList () : new List<object> ();
			}
			if (name == "toString" && self != null)
				return self.ToString ();
			return null;
		}

		static Func<object, object [], object> Find (string className, string name, string signature)
		{
			lock (gate) {
				for (var c = className; c != null; c = superclasses.TryGetValue (c, out var s) ? s : null)
					if (methods.TryGetValue (c + "." + name + signature, out var body))
						return body;
			}
			return null;
		}

		/// <summary>A static field's first value: an enum constant for an upper-case field of its own
		/// class's type, else the type's default.</summary>
		internal static object StaticField (string className, string name, string signature)
		{
			if (signature.StartsWith ("L", StringComparison.Ordinal) && name.ToUpperInvariant () == name) {
				var type = signature.Substring (1, signature.Length - 2);
				var constant = new JavaInstance (type, name);
				lock (gate) {
					if (!constants.TryGetValue (type, out var list))
						constants [type] = list = new List<JavaInstance> ();
					list.Add (constant);
				}
				return constant;
			}
			switch (signature) {
			case "I": return 0;
			case "Z": return false;
			case "J": return 0L;
			case "F": return 0f;
			case "D": return 0d;
			}
			return null;
		}
	}
}
