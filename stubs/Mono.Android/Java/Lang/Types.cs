// Stand-in for Mono.Android's java.lang value types and helpers that the app and its bindings name.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Lang
{
	public interface ICharSequence : IJavaObject, IEnumerable<char>
	{
		char CharAt (int index);
		int Length ();
		ICharSequence SubSequenceFormatted (int start, int end);
		string ToString ();
	}

	public static class ICharSequenceExtensions
	{
		/// <summary>The characters from start to end (exclusive) as a string.</summary>
		public static string SubSequence (this ICharSequence self, int start, int end) => self.SubSequenceFormatted (start, end)?.ToString ();
	}

	public interface IComparable : IJavaObject
	{
		int CompareTo (Object another);
	}

	public interface IRunnable : IJavaObject
	{
		void Run ();
	}

	public interface ICloneable : IJavaObject { }

	public interface IIterable : IJavaObject { }

	[Register ("java/lang/String", DoNotGenerateAcw = true)]
	public sealed class String : Object, ICharSequence
	{
		readonly string value;
		public String (string value) { this.value = value ?? string.Empty; }
		public String (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { value = JNIEnv.Target (handle)?.ToString () ?? string.Empty; }
		public char CharAt (int index) => value [index];
		public int Length () => value.Length;
		public ICharSequence SubSequenceFormatted (int start, int end) => new String (value.Substring (start, end - start));
		public override string ToString () => value;
		public IEnumerator<char> GetEnumerator () => value.GetEnumerator ();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () => value.GetEnumerator ();
		public override bool Equals (object obj) => obj is String s && s.value == value;
		public override int GetHashCode () => value.GetHashCode ();

		/// <summary>java.lang.String.format: %[index$][flags][width][.precision]conversion (s, d, f, x, c, b, %, n).</summary>
		public static string Format (string format, params Object [] args) => Format (format, Array.ConvertAll (args ?? new Object [0], a => (object) a));

		internal static string Format (string format, object [] args)
		{
			var rx = new System.Text.RegularExpressions.Regex (@"%(\d+\$)?([-#+ 0,(]*)(\d+)?(\.\d+)?([a-zA-Z%])");
			int next = 0;
			return rx.Replace (format, m => {
				var conv = m.Groups [5].Value;
				if (conv == "%")
					return "%";
				if (conv == "n")
					return "\n";
				var index = m.Groups [1].Success ? int.Parse (m.Groups [1].Value.TrimEnd ('$')) - 1 : next++;
				// A missing argument prints as null here, where Java's format throws
				// MissingFormatArgumentException; numbers use the invariant culture, not Java's
				// default locale.
				var arg = index < args.Length ? args [index] : null;
				var flags = m.Groups [2].Value;
				var precision = m.Groups [4].Success ? int.Parse (m.Groups [4].Value.Substring (1)) : -1;
				var inv = System.Globalization.CultureInfo.InvariantCulture;
				string text;
				switch (char.ToLowerInvariant (conv [0])) {
				case 'd':
					text = Convert.ToInt64 (Plain (arg), inv).ToString (flags.Contains (",") ? "#,0" : "0", inv);
					break;
				case 'f':
					text = Convert.ToDouble (Plain (arg), inv).ToString ((flags.Contains (",") ? "#,0." : "0.") + new string ('0', precision < 0 ? 6 : precision), inv).TrimEnd ('.');
					break;
				case 'x':
					// An Integer arrives as a long, so -1 prints as sixteen f digits, where Java's
					// %x of an Integer gives eight.
					text = Convert.ToInt64 (Plain (arg), inv).ToString ("x", inv);
					break;
				case 'c':
					text = Convert.ToChar (Plain (arg), inv).ToString ();
					break;
				case 'b':
					text = arg == null ? "false" : (Plain (arg) is bool b ? (b ? "true" : "false") : "true");
					break;
				// Conversions with no case above, such as e, g, o or t, print the argument's plain
				// string here, while Java formats them by their own rules.
				default:
					text = arg == null ? "null" : (Plain (arg) is bool sb ? (sb ? "true" : "false") : Convert.ToString (Plain (arg), inv));
					if (precision >= 0 && text.Length > precision)
						text = text.Substring (0, precision);
					break;
				}
				// Only the -, 0, + and comma flags take effect; Java's space, ( and # flags are
				// matched but ignored here.
				if (flags.Contains ("+") && conv != "s" && !text.StartsWith ("-", StringComparison.Ordinal))
					text = "+" + text;
				if (m.Groups [3].Success) {
					var width = int.Parse (m.Groups [3].Value);
					text = flags.Contains ("-") ? text.PadRight (width) : flags.Contains ("0") ? text.PadLeft (width, '0') : text.PadLeft (width);
				}
				if (char.IsUpper (conv [0]))
					text = text.ToUpperInvariant ();
				return text;
			});
		}

		static object Plain (object arg)
		{
			switch (arg) {
			case Integer i: return i.IntValue ();
			case Long l: return l.LongValue ();
			case Number n: return n.DoubleValue ();
			case Boolean b: return b.BooleanValue ();
			case Object o: return o.ToString ();
			default: return arg;
			}
		}
	}

	public abstract class Number : Object
	{
		protected Number () { }
		protected Number (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public abstract double DoubleValue ();
		public virtual int IntValue () => (int) DoubleValue ();
		public virtual long LongValue () => (long) DoubleValue ();
		public virtual float FloatValue () => (float) DoubleValue ();
		/// <summary>
		/// Float and Double inherit this, so 1.0 prints as 1, where Java's toString gives 1.0.
		/// </summary>
		public override string ToString () => DoubleValue ().ToString (System.Globalization.CultureInfo.InvariantCulture);
	}

	[Register ("java/lang/Integer", DoNotGenerateAcw = true)]
	public sealed class Integer : Number
	{
		readonly int value;
		public Integer (int value) { this.value = value; }
		public Integer (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { value = Convert.ToInt32 (JNIEnv.Target (handle) ?? 0); }
		public override int IntValue () => value;
		public override double DoubleValue () => value;
		public override string ToString () => value.ToString ();
		public override bool Equals (object obj) => obj is Integer i && i.value == value;
		public override int GetHashCode () => value;
		/// <summary>
		/// int.Parse throws FormatException and accepts surrounding whitespace, where Java's
		/// parseInt throws NumberFormatException, whitespace included.
		/// </summary>
		public static int ParseInt (string s) => int.Parse (s);
		public static Integer ValueOf (int i) => new Integer (i);
	}

	/// <summary>
	/// Long, Float and Double keep reference Equals here, unlike Java, whose equals compares the
	/// wrapped values.
	/// </summary>
	[Register ("java/lang/Long", DoNotGenerateAcw = true)]
	public sealed class Long : Number
	{
		readonly long value;
		public Long (long value) { this.value = value; }
		public Long (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { value = Convert.ToInt64 (JNIEnv.Target (handle) ?? 0L); }
		public override long LongValue () => value;
		public override double DoubleValue () => value;
		public override string ToString () => value.ToString ();
	}

	[Register ("java/lang/Float", DoNotGenerateAcw = true)]
	public sealed class Float : Number
	{
		readonly float value;
		public Float (float value) { this.value = value; }
		public Float (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { value = Convert.ToSingle (JNIEnv.Target (handle) ?? 0f); }
		public override float FloatValue () => value;
		public override double DoubleValue () => value;
	}

	[Register ("java/lang/Double", DoNotGenerateAcw = true)]
	public sealed class Double : Number
	{
		readonly double value;
		public Double (double value) { this.value = value; }
		public Double (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { value = Convert.ToDouble (JNIEnv.Target (handle) ?? 0d); }
		public override double DoubleValue () => value;
	}

	/// <summary>
	/// Equals is by reference here, unlike Java's Boolean.equals, which compares values.
	/// </summary>
	[Register ("java/lang/Boolean", DoNotGenerateAcw = true)]
	public sealed class Boolean : Object
	{
		readonly bool value;
		public Boolean (bool value) { this.value = value; }
		public Boolean (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { value = Convert.ToBoolean (JNIEnv.Target (handle) ?? false); }
		public bool BooleanValue () => value;
		public override string ToString () => value ? "true" : "false";
		public static readonly Boolean True = new Boolean (true);
		public static readonly Boolean False = new Boolean (false);
	}

	[Register ("java/lang/Enum", DoNotGenerateAcw = true)]
	public abstract class Enum : Object
	{
		protected Enum (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public string Name () => (JNIEnv.Target (Handle) as JavaInstance)?.Name ?? ToString ();
		/// <summary>
		/// Every constant reports ordinal 0 here; Java gives its position in the enum declaration.
		/// </summary>
		public int Ordinal () => 0;
		public override bool Equals (object obj) => obj is Enum e && e.Handle == Handle;
		public override int GetHashCode () => Handle.GetHashCode ();
	}

	[Register ("java/lang/Class", DoNotGenerateAcw = true)]
	public sealed class Class : Object
	{
		public Class (string name) { Name = name.Replace ('/', '.'); }
		public string Name { get; }
		public string SimpleName => Name.Substring (Name.LastIndexOf ('.') + 1);
		public static Class FromType (Type type) => new Class (JNIEnv.JavaClassName (type));
		public static Class ForName (string name) => new Class (name);
		public override string ToString () => "class " + Name;
	}

	[Register ("java/lang/Runnable", DoNotGenerateAcw = true)]
	public class Runnable : Object, IRunnable
	{
		readonly Action action;
		public Runnable () { }
		public Runnable (Action action) { this.action = action; }
		public virtual void Run () => action?.Invoke ();
	}

	[Register ("java/lang/Thread", DoNotGenerateAcw = true)]
	public class Thread : Object, IRunnable
	{
		readonly IRunnable target;
		System.Threading.Thread thread;
		public Thread () { }
		public Thread (IRunnable target) { this.target = target; }
		public Thread (Action action) { target = new Runnable (action); }
		public Thread (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public virtual void Run () => target?.Run ();
		/// <summary>
		/// A second Start here begins another thread, where Java throws
		/// IllegalThreadStateException.
		/// </summary>
		public void Start ()
		{
			thread = new System.Threading.Thread (Run) { IsBackground = true };
			thread.Start ();
		}
		public void Interrupt () => thread?.Interrupt ();
		/// <summary>
		/// Each call makes a new, unstarted Thread here, where Java returns the object for the
		/// calling thread.
		/// </summary>
		public static Thread CurrentThread () => new Thread ();
		public static void Sleep (long millis) => System.Threading.Thread.Sleep ((int) millis);
	}

	[Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
	public class Throwable : System.Exception, IJavaObject
	{
		readonly Object peer = new Object ();
		public Throwable () { }
		public Throwable (string message) : base (message) { }
		public Throwable (string message, System.Exception inner) : base (message, inner) { }
		public Throwable (IntPtr handle, JniHandleOwnership transfer) { }
		public IntPtr Handle => peer.Handle;
		public void Dispose () { }
		public virtual void PrintStackTrace () => Console.Error.WriteLine (this);
		public static Throwable FromException (System.Exception e) => e as Throwable ?? new Throwable (e.Message, e);
	}

	[Register ("java/lang/Exception", DoNotGenerateAcw = true)]
	public class Exception : Throwable
	{
		public Exception () { }
		public Exception (string message) : base (message) { }
		public Exception (string message, System.Exception inner) : base (message, inner) { }
		public Exception (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/lang/RuntimeException", DoNotGenerateAcw = true)]
	public class RuntimeException : Exception
	{
		public RuntimeException () { }
		public RuntimeException (string message) : base (message) { }
	}

	[Register ("java/lang/IllegalStateException", DoNotGenerateAcw = true)]
	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException () { }
		public IllegalStateException (string message) : base (message) { }
	}

	[Register ("java/lang/IllegalArgumentException", DoNotGenerateAcw = true)]
	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException () { }
		public IllegalArgumentException (string message) : base (message) { }
	}

	[Register ("java/lang/NullPointerException", DoNotGenerateAcw = true)]
	public class NullPointerException : RuntimeException
	{
		public NullPointerException () { }
		public NullPointerException (string message) : base (message) { }
	}

	[Register ("java/lang/UnsupportedOperationException", DoNotGenerateAcw = true)]
	public class UnsupportedOperationException : RuntimeException
	{
		public UnsupportedOperationException () { }
		public UnsupportedOperationException (string message) : base (message) { }
	}

	[Register ("java/lang/ClassCastException", DoNotGenerateAcw = true)]
	public class ClassCastException : RuntimeException
	{
		public ClassCastException () { }
		public ClassCastException (string message) : base (message) { }
	}

	[Register ("java/lang/ClassLoader", DoNotGenerateAcw = true)]
	public class ClassLoader : Object
	{
		internal static readonly ClassLoader SystemClassLoader = new ClassLoader ();
		protected ClassLoader () { }
		protected ClassLoader (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public static ClassLoader GetSystemClassLoader () => SystemClassLoader;
	}

	/// <summary>The runtime: memory figures are this process's.</summary>
	[Register ("java/lang/Runtime", DoNotGenerateAcw = true)]
	public class Runtime : Object
	{
		static readonly Runtime runtime = new Runtime ();
		Runtime () { }
		public static Runtime GetRuntime () => runtime;
		public long MaxMemory () => GC.GetGCMemoryInfo ().TotalAvailableMemoryBytes;
		public long TotalMemory () => GC.GetGCMemoryInfo ().HeapSizeBytes;
		public long FreeMemory () => Math.Max (0, TotalMemory () - GC.GetTotalMemory (false));
		public int AvailableProcessors () => Environment.ProcessorCount;
		public void Gc () => GC.Collect ();
	}

	[Register ("java/lang/StringBuilder", DoNotGenerateAcw = true)]
	public sealed class StringBuilder : Object, ICharSequence
	{
		readonly System.Text.StringBuilder text = new System.Text.StringBuilder ();
		public StringBuilder () { }
		public StringBuilder (string s) { text.Append (s); }
		public StringBuilder (int capacity) { text.Capacity = capacity; }
		/// <summary>
		/// A null string or object appends nothing here, where Java's StringBuilder appends the
		/// text null.
		/// </summary>
		public StringBuilder Append (string s) { text.Append (s); return this; }
		public StringBuilder Append (object o) { text.Append (o); return this; }
		public char CharAt (int index) => text [index];
		public int Length () => text.Length;
		public ICharSequence SubSequenceFormatted (int start, int end) => new String (text.ToString (start, end - start));
		public override string ToString () => text.ToString ();
		public IEnumerator<char> GetEnumerator () => text.ToString ().GetEnumerator ();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () => GetEnumerator ();
	}

	public static class JavaSystem
	{
		/// <summary>
		/// Starts empty, so properties Java predefines, such as line.separator, read as null until
		/// SetProperty.
		/// </summary>
		static readonly Dictionary<string, string> properties = new Dictionary<string, string> ();

		public static string GetProperty (string name)
		{
			lock (properties)
				return properties.TryGetValue (name, out var v) ? v : null;
		}

		public static string GetProperty (string name, string defaultValue) => GetProperty (name) ?? defaultValue;

		public static string SetProperty (string name, string value)
		{
			lock (properties) {
				properties.TryGetValue (name, out var old);
				// A null value removes the key here, where Java's setProperty throws
				// NullPointerException.
				if (value == null)
					properties.Remove (name);
				else
					properties [name] = value;
				return old;
			}
		}

		public static long CurrentTimeMillis () => (long) (Android.Host.Device.Now - DateTime.UnixEpoch).TotalMilliseconds;
		public static long NanoTime () => Android.OS.SystemClock.ElapsedRealtimeNanos ();
		public static void Gc () => GC.Collect ();
	}
}
