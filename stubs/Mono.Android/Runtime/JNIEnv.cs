// Stand-in for Mono.Android's JNIEnv. There is no Java VM here: a handle is a key into a table of
// objects. A handle names either a managed Android object of this stand-in (its own Java side), a
// string, or a JavaInstance: the Java side of a bound library class, whose methods are answered by
// the replacements registered in JavaClasses. Calls that no replacement answers return defaults.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Android.Runtime
{
	/// <summary>A Java class as the table knows it: its JNI name ("com/example/Foo").</summary>
	public sealed class JavaClass
	{
		internal JavaClass (string name) { Name = name; }
		public string Name { get; }
		public override string ToString () => Name;
	}

	/// <summary>A method or field id.</summary>
	public sealed class JavaMember
	{
		internal JavaMember (JavaClass owner, string name, string signature, bool isStatic)
		{
			Owner = owner;
			Name = name;
			Signature = signature;
			IsStatic = isStatic;
		}
		public JavaClass Owner { get; }
		public string Name { get; }
		public string Signature { get; }
		public bool IsStatic { get; }
	}

	/// <summary>The Java side of an object of a bound library class.</summary>
	public class JavaInstance
	{
		public JavaInstance (string className, string name = null)
		{
			ClassName = className;
			Name = name;
		}
		/// <summary>JNI class name.</summary>
		public string ClassName { get; }
		/// <summary>The constant's name when this is an enum constant.</summary>
		public string Name { get; }
		public Dictionary<string, object> Fields { get; } = new Dictionary<string, object> ();
		/// <summary>What the replacement keeps for this object.</summary>
		public object State { get; set; }
		public override string ToString () => Name ?? ClassName;
	}

	public static partial class JNIEnv
	{
		static readonly object gate = new object ();
		static long next = 0x10000;
		static readonly Dictionary<IntPtr, object> strong = new Dictionary<IntPtr, object> ();
		static readonly Dictionary<IntPtr, WeakReference<object>> weak = new Dictionary<IntPtr, WeakReference<object>> ();
		static readonly ConditionalWeakTable<object, StrongBox<IntPtr>> handleOf = new ConditionalWeakTable<object, StrongBox<IntPtr>> ();
		static readonly Dictionary<IntPtr, WeakReference<Java.Lang.Object>> peers = new Dictionary<IntPtr, WeakReference<Java.Lang.Object>> ();
		static readonly Dictionary<string, JavaClass> classes = new Dictionary<string, JavaClass> ();
		static readonly Dictionary<string, object> statics = new Dictionary<string, object> ();

		/// <summary>
		/// A fixed value here, not a pointer to a JNI environment as in Mono.Android.
		/// </summary>
		public static IntPtr Handle => new IntPtr (1);

		// ---- the handle table ----

		/// <summary>The handle of a Java-side object, made on first use.</summary>
		public static IntPtr HandleOf (object target)
		{
			if (target == null)
				return IntPtr.Zero;
			if (target is IJavaObject jo && !(target is Java.Lang.Object o && o.Handle == IntPtr.Zero))
				return jo.Handle;
			lock (gate) {
				if (handleOf.TryGetValue (target, out var box))
					return box.Value;
				var h = new IntPtr (++next);
				if (target is Java.Lang.Object)
					weak [h] = new WeakReference<object> (target);
				else
					strong [h] = target;
				handleOf.Add (target, new StrongBox<IntPtr> (h));
				return h;
			}
		}

		/// <summary>Gives a managed Android object of this stand-in its own handle.</summary>
		internal static IntPtr RegisterSelf (Java.Lang.Object self)
		{
			lock (gate) {
				var h = new IntPtr (++next);
				weak [h] = new WeakReference<object> (self);
				handleOf.AddOrUpdate (self, new StrongBox<IntPtr> (h));
				return h;
			}
		}

		internal static void BindPeer (IntPtr handle, Java.Lang.Object peer)
		{
			if (handle == IntPtr.Zero)
				return;
			lock (gate)
				peers [handle] = new WeakReference<Java.Lang.Object> (peer);
		}

		internal static void Forget (IntPtr handle)
		{
			lock (gate) {
				peers.Remove (handle);
				weak.Remove (handle);
			}
		}

		/// <summary>The Java-side object a handle names.</summary>
		public static object Target (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (gate) {
				if (strong.TryGetValue (handle, out var s))
					return s;
				if (weak.TryGetValue (handle, out var w) && w.TryGetTarget (out var t))
					return t;
				if (peers.TryGetValue (handle, out var p) && p.TryGetTarget (out var peer))
					return peer;
			}
			return null;
		}

		internal static Java.Lang.Object PeerOf (IntPtr handle)
		{
			lock (gate)
				return peers.TryGetValue (handle, out var p) && p.TryGetTarget (out var peer) ? peer : null;
		}

		/// <summary>The managed object for a handle, made through the type's (IntPtr, JniHandleOwnership)
		/// constructor (or its Invoker's) when none is bound yet.</summary>
		public static T GetObject<T> (IntPtr handle) where T : class
		{
			return (T) GetObject (handle, typeof (T));
		}

		public static object GetObject (IntPtr handle, Type type)
		{
			if (handle == IntPtr.Zero)
				return null;
			var peer = PeerOf (handle);
			if (peer != null && type.IsInstanceOfType (peer))
				return peer;
			var target = Target (handle);
			if (target != null && type.IsInstanceOfType (target))
				return target;
			if (target is string s) {
				if (type == typeof (string))
					return s;
				if (type.IsAssignableFrom (typeof (Java.Lang.String)))
					return new Java.Lang.String (s);
			}
			if (target is IConvertible && type.IsAssignableFrom (typeof (Java.Lang.Object)))
				return Java.Lang.Object.FromValue (target);
			var concrete = type;
			if (concrete.IsInterface || concrete.IsAbstract)
				concrete = concrete.Assembly.GetType (concrete.FullName + "Invoker") ?? concrete;
			var ctor = concrete.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
				new [] { typeof (IntPtr), typeof (JniHandleOwnership) }, null);
			if (ctor == null)
				throw new InvalidCastException ($"No peer of type {type} for handle {handle} ({target?.GetType ().Name ?? "null"}).");
			var made = (Java.Lang.Object) ctor.Invoke (new object [] { handle, JniHandleOwnership.DoNotTransfer });
			if (made.Handle == IntPtr.Zero)
				made.SetHandleInternal (handle);
			return made;
		}

		// ---- classes and members ----

		public static IntPtr FindClass (string name)
		{
			JavaClass c;
			lock (gate) {
				if (!classes.TryGetValue (name, out c))
					classes [name] = c = new JavaClass (name);
			}
			return HandleOf (c);
		}

		public static IntPtr FindClass (string name, ref IntPtr cachedHandle)
		{
			if (cachedHandle == IntPtr.Zero)
				cachedHandle = FindClass (name);
			return cachedHandle;
		}

		public static IntPtr FindClass (Type type) => FindClass (JavaClassName (type));

		/// <summary>The JNI name that a managed type, or its nearest base, registers.</summary>
		public static string JavaClassName (Type type)
		{
			for (var t = type; t != null; t = t.BaseType) {
				var reg = t.GetCustomAttribute<RegisterAttribute> (false);
				if (reg != null)
					return reg.Name;
			}
			return "java/lang/Object";
		}

		static JavaClass ClassOf (IntPtr jclass) => Target (jclass) as JavaClass ?? new JavaClass ("java/lang/Object");

		static IntPtr Member (IntPtr jclass, string name, string sig, bool isStatic) => HandleOf (new JavaMember (ClassOf (jclass), name, sig, isStatic));

		/// <summary>
		/// Any name and signature give an id, even on an unknown class, which ClassOf turns into
		/// java/lang/Object, and each call makes a new handle for the member; Mono.Android throws
		/// when the class has no such method.
		/// </summary>
		public static IntPtr GetMethodID (IntPtr jclass, string name, string sig) => Member (jclass, name, sig, false);
		public static IntPtr GetStaticMethodID (IntPtr jclass, string name, string sig) => Member (jclass, name, sig, true);
		public static IntPtr GetFieldID (IntPtr jclass, string name, string sig) => Member (jclass, name, sig, false);
		public static IntPtr GetStaticFieldID (IntPtr jclass, string name, string sig) => Member (jclass, name, sig, true);

		public static IntPtr GetObjectClass (IntPtr jobject) => FindClass (ClassNameOf (Target (jobject)));

		static string ClassNameOf (object target)
		{
			switch (target) {
			case null: return "java/lang/Object";
			case JavaInstance ji: return ji.ClassName;
			case string _: return "java/lang/String";
			default: return JavaClassName (target.GetType ());
			}
		}

		public static string GetClassNameFromInstance (IntPtr jobject) => ClassNameOf (Target (jobject)).Replace ('/', '.');

		public static bool IsInstanceOf (IntPtr jobject, IntPtr jclass)
		{
			var target = Target (jobject);
			var name = ClassOf (jclass).Name;
			// A null object gives false here, while JNI's IsInstanceOf treats a null object as an
			// instance of every class.
			if (target == null)
				return false;
			if (name == "java/lang/Object" || ClassNameOf (target) == name)
				return true;
			return JavaClasses.IsSubclass (ClassNameOf (target), name);
		}

		// ---- references and strings ----

		public static IntPtr NewGlobalRef (IntPtr handle) => handle;
		/// <summary>
		/// References are the handles themselves: NewGlobalRef and NewLocalRef give back the same
		/// handle and the global deletes do nothing, where JNI makes a distinct reference that the
		/// matching delete frees.
		/// </summary>
		public static void DeleteGlobalRef (IntPtr handle) { }
		public static void DeleteWeakGlobalRef (IntPtr handle) { }
		public static IntPtr NewLocalRef (IntPtr handle) => handle;

		/// <summary>
		/// Only a handle naming a string is dropped; every other handle stays valid after this
		/// call, unlike a deleted JNI local reference.
		/// </summary>
		public static void DeleteLocalRef (IntPtr handle)
		{
			lock (gate) {
				if (strong.TryGetValue (handle, out var t) && t is string)
					strong.Remove (handle);
			}
		}

		public static IntPtr NewString (string text)
		{
			if (text == null)
				return IntPtr.Zero;
			lock (gate) {
				var h = new IntPtr (++next);
				strong [h] = text;
				return h;
			}
		}

		public static string GetString (IntPtr handle, JniHandleOwnership transfer)
		{
			var target = Target (handle);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteLocalRef (handle);
			return target?.ToString ();
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : HandleOf (value);

		public static IntPtr ToLocalJniHandle (object value) => HandleOf (value);

		public static IntPtr ToJniHandle (IJavaObject value) => ToLocalJniHandle (value);

		// ---- object creation ----

		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, params JValue [] args)
		{
			// The class's registered constructor replacement runs here, or a bare JavaInstance is
			// made, so the object is complete before FinishCreateInstance is called.
			var cls = ClassOf (jclass);
			var ctor = Target (constructorId) as JavaMember;
			return HandleOf (JavaClasses.Create (cls.Name, ctor?.Signature ?? "()V", Arguments (ctor?.Signature, args)));
		}

		public static unsafe IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, JValue* args)
		{
			var ctor = Target (constructorId) as JavaMember;
			return StartCreateInstance (jclass, constructorId, Copy (ctor?.Signature, args));
		}

		public static IntPtr StartCreateInstance (Type type, string signature, params JValue [] args)
		{
			var name = JavaClassName (type);
			return HandleOf (JavaClasses.Create (name, signature, Arguments (signature, args)));
		}

		public static unsafe IntPtr StartCreateInstance (Type type, string signature, JValue* args) => StartCreateInstance (type, signature, Copy (signature, args));

		public static IntPtr StartCreateInstance (string jniClassName, string signature, params JValue [] args)
			=> HandleOf (JavaClasses.Create (jniClassName, signature, Arguments (signature, args)));

		/// <summary>
		/// These do nothing here, since StartCreateInstance has already built the object;
		/// Mono.Android may run the Java constructor in FinishCreateInstance.
		/// </summary>
		public static void FinishCreateInstance (IntPtr instance, string signature, params JValue [] args) { }
		public static unsafe void FinishCreateInstance (IntPtr instance, string signature, JValue* args) { }
		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue [] args) { }
		public static unsafe void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* args) { }

		public static IntPtr AllocObject (Type type) => HandleOf (new JavaInstance (JavaClassName (type)));

		// ---- calls ----

		static object Invoke (IntPtr self, IntPtr methodId, JValue [] args, IntPtr nonvirtualClass = default (IntPtr))
		{
			var method = Target (methodId) as JavaMember;
			if (method == null)
				return null;
			var target = method.IsStatic ? null : Target (self);
			return JavaClasses.Invoke (method.Owner.Name, target, method.Name, method.Signature, Arguments (method.Signature, args));
		}

		static unsafe JValue [] Copy (string signature, JValue* args)
		{
			var n = args == null ? 0 : ParameterTypes (signature).Count;
			var copy = new JValue [n];
			for (int i = 0; i < n; i++)
				copy [i] = args [i];
			return copy;
		}

		static unsafe JValue [] Copy (IntPtr methodId, JValue* args) => Copy ((Target (methodId) as JavaMember)?.Signature, args);

		static IntPtr Ref (object result) => result == null ? IntPtr.Zero : result is string s ? NewString (s) : HandleOf (result);

		static T Value<T> (object result)
		{
			if (result == null)
				return default (T);
			if (result is T t)
				return t;
			return (T) Convert.ChangeType (result, typeof (T));
		}

		public static void CallVoidMethod (IntPtr self, IntPtr methodId, params JValue [] args) => Invoke (self, methodId, args);
		public static unsafe void CallVoidMethod (IntPtr self, IntPtr methodId, JValue* args) => Invoke (self, methodId, Copy (methodId, args));
		public static IntPtr CallObjectMethod (IntPtr self, IntPtr methodId, params JValue [] args) => Ref (Invoke (self, methodId, args));
		public static unsafe IntPtr CallObjectMethod (IntPtr self, IntPtr methodId, JValue* args) => Ref (Invoke (self, methodId, Copy (methodId, args)));
		public static bool CallBooleanMethod (IntPtr self, IntPtr methodId, params JValue [] args) => Value<bool> (Invoke (self, methodId, args));
		public static unsafe bool CallBooleanMethod (IntPtr self, IntPtr methodId, JValue* args) => Value<bool> (Invoke (self, methodId, Copy (methodId, args)));
		public static int CallIntMethod (IntPtr self, IntPtr methodId, params JValue [] args) => Value<int> (Invoke (self, methodId, args));
		public static unsafe int CallIntMethod (IntPtr self, IntPtr methodId, JValue* args) => Value<int> (Invoke (self, methodId, Copy (methodId, args)));
		public static long CallLongMethod (IntPtr self, IntPtr methodId, params JValue [] args) => Value<long> (Invoke (self, methodId, args));
		public static float CallFloatMethod (IntPtr self, IntPtr methodId, params JValue [] args) => Value<float> (Invoke (self, methodId, args));
		public static unsafe float CallFloatMethod (IntPtr self, IntPtr methodId, JValue* args) => Value<float> (Invoke (self, methodId, Copy (methodId, args)));
		public static double CallDoubleMethod (IntPtr self, IntPtr methodId, params JValue [] args) => Value<double> (Invoke (self, methodId, args));

		/// <summary>
		/// The jclass reaches Invoke but is not used there, and JavaClasses.Invoke tries the
		/// object's own class before the method's owner, so a nonvirtual call dispatches like a
		/// virtual one here, unlike JNI.
		/// </summary>
		public static void CallNonvirtualVoidMethod (IntPtr self, IntPtr jclass, IntPtr methodId, params JValue [] args) => Invoke (self, methodId, args, jclass);
		public static unsafe void CallNonvirtualVoidMethod (IntPtr self, IntPtr jclass, IntPtr methodId, JValue* args) => Invoke (self, methodId, Copy (methodId, args), jclass);
		public static IntPtr CallNonvirtualObjectMethod (IntPtr self, IntPtr jclass, IntPtr methodId, params JValue [] args) => Ref (Invoke (self, methodId, args, jclass));
		public static unsafe IntPtr CallNonvirtualObjectMethod (IntPtr self, IntPtr jclass, IntPtr methodId, JValue* args) => Ref (Invoke (self, methodId, Copy (methodId, args), jclass));
		public static bool CallNonvirtualBooleanMethod (IntPtr self, IntPtr jclass, IntPtr methodId, params JValue [] args) => Value<bool> (Invoke (self, methodId, args, jclass));
		public static unsafe bool CallNonvirtualBooleanMethod (IntPtr self, IntPtr jclass, IntPtr methodId, JValue* args) => Value<bool> (Invoke (self, methodId, Copy (methodId, args), jclass));
		public static int CallNonvirtualIntMethod (IntPtr self, IntPtr jclass, IntPtr methodId, params JValue [] args) => Value<int> (Invoke (self, methodId, args, jclass));
		public static unsafe int CallNonvirtualIntMethod (IntPtr self, IntPtr jclass, IntPtr methodId, JValue* args) => Value<int> (Invoke (self, methodId, Copy (methodId, args), jclass));
		public static float CallNonvirtualFloatMethod (IntPtr self, IntPtr jclass, IntPtr methodId, params JValue [] args) => Value<float> (Invoke (self, methodId, args, jclass));

		/// <summary>
		/// The jclass is ignored; the method id's owner names the class the call is made on.
		/// </summary>
		public static void CallStaticVoidMethod (IntPtr jclass, IntPtr methodId, params JValue [] args) => Invoke (IntPtr.Zero, methodId, args);
		public static unsafe void CallStaticVoidMethod (IntPtr jclass, IntPtr methodId, JValue* args) => Invoke (IntPtr.Zero, methodId, Copy (methodId, args));
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr methodId, params JValue [] args) => Ref (Invoke (IntPtr.Zero, methodId, args));
		public static unsafe IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr methodId, JValue* args) => Ref (Invoke (IntPtr.Zero, methodId, Copy (methodId, args)));
		public static bool CallStaticBooleanMethod (IntPtr jclass, IntPtr methodId, params JValue [] args) => Value<bool> (Invoke (IntPtr.Zero, methodId, args));
		public static int CallStaticIntMethod (IntPtr jclass, IntPtr methodId, params JValue [] args) => Value<int> (Invoke (IntPtr.Zero, methodId, args));

		// ---- fields ----

		static string StaticKey (IntPtr fieldId)
		{
			var f = Target (fieldId) as JavaMember;
			return f == null ? "?" : f.Owner.Name + "." + f.Name;
		}

		/// <summary>
		/// With no Java class to read from, a static field's first value comes from
		/// JavaClasses.StaticField and is kept under owner.name, so each later read, and each set,
		/// uses that one entry.
		/// </summary>
		static object GetStatic (IntPtr fieldId)
		{
			var f = Target (fieldId) as JavaMember;
			if (f == null)
				return null;
			lock (gate) {
				if (statics.TryGetValue (StaticKey (fieldId), out var v))
					return v;
			}
			var made = JavaClasses.StaticField (f.Owner.Name, f.Name, f.Signature);
			lock (gate)
				statics [StaticKey (fieldId)] = made;
			return made;
		}

		static void SetStatic (IntPtr fieldId, object value)
		{
			lock (gate)
				statics [StaticKey (fieldId)] = value;
		}

		public static int GetStaticIntField (IntPtr jclass, IntPtr fieldId) => Value<int> (GetStatic (fieldId));
		public static bool GetStaticBooleanField (IntPtr jclass, IntPtr fieldId) => Value<bool> (GetStatic (fieldId));
		public static IntPtr GetStaticObjectField (IntPtr jclass, IntPtr fieldId) => Ref (GetStatic (fieldId));
		public static void SetStaticField (IntPtr jclass, IntPtr fieldId, int value) => SetStatic (fieldId, value);
		public static void SetStaticField (IntPtr jclass, IntPtr fieldId, bool value) => SetStatic (fieldId, value);
		public static void SetStaticField (IntPtr jclass, IntPtr fieldId, IntPtr value) => SetStatic (fieldId, Target (value));

		/// <summary>
		/// Instance fields exist only on a JavaInstance: for any other object a read gives null,
		/// and so the default of the asked type, and a write is dropped, where JNI reads and writes
		/// the real field.
		/// </summary>
		static Dictionary<string, object> FieldsOf (IntPtr self) => (Target (self) as JavaInstance)?.Fields;

		static object GetField (IntPtr self, IntPtr fieldId)
		{
			var f = Target (fieldId) as JavaMember;
			var fields = FieldsOf (self);
			return f != null && fields != null && fields.TryGetValue (f.Name, out var v) ? v : null;
		}

		static void SetField (IntPtr self, IntPtr fieldId, object value)
		{
			var f = Target (fieldId) as JavaMember;
			var fields = FieldsOf (self);
			if (f != null && fields != null)
				fields [f.Name] = value;
		}

		public static IntPtr GetObjectField (IntPtr self, IntPtr fieldId) => Ref (GetField (self, fieldId));
		public static bool GetBooleanField (IntPtr self, IntPtr fieldId) => Value<bool> (GetField (self, fieldId));
		public static int GetIntField (IntPtr self, IntPtr fieldId) => Value<int> (GetField (self, fieldId));
		public static void SetField (IntPtr self, IntPtr fieldId, IntPtr value) => SetField (self, fieldId, Target (value));
		public static void SetField (IntPtr self, IntPtr fieldId, bool value) => SetField (self, fieldId, (object) value);
		public static void SetField (IntPtr self, IntPtr fieldId, int value) => SetField (self, fieldId, (object) value);

		// ---- arrays ----

		public static Array GetArray (IntPtr array, JniHandleOwnership transfer, Type elementType)
		{
			// The transfer is ignored, so no local reference is deleted, and a target that is not
			// enumerable gives an empty array, where Mono.Android reads the Java array.
			var items = (Target (array) as IEnumerable)?.Cast<object> ().ToList () ?? new List<object> ();
			var result = Array.CreateInstance (elementType, items.Count);
			for (int i = 0; i < items.Count; i++)
				result.SetValue (ToManaged (items [i], elementType), i);
			return result;
		}

		public static T [] GetArray<T> (IntPtr array) => (T []) GetArray (array, JniHandleOwnership.DoNotTransfer, typeof (T));

		public static IntPtr NewArray<T> (T [] array) => array == null ? IntPtr.Zero : HandleOf (array.Cast<object> ().ToList ());

		internal static object ToManaged (object item, Type type)
		{
			if (item == null || type.IsInstanceOfType (item))
				return item;
			return GetObject (HandleOf (item), type);
		}

		// ---- arguments ----

		static readonly Dictionary<string, List<char>> parameterTypes = new Dictionary<string, List<char>> ();

		/// <summary>The kinds of a JNI signature's parameters: Z B C S I J F D, or L for any reference.</summary>
		internal static List<char> ParameterTypes (string signature)
		{
			if (string.IsNullOrEmpty (signature) || signature [0] != '(')
				return new List<char> ();
			lock (gate) {
				if (parameterTypes.TryGetValue (signature, out var known))
					return known;
			}
			var kinds = new List<char> ();
			for (int i = 1; i < signature.Length && signature [i] != ')'; i++) {
				var c = signature [i];
				if (c == '[') {
					while (signature [i] == '[')
						i++;
					if (signature [i] == 'L')
						i = signature.IndexOf (';', i);
					kinds.Add ('L');
				} else if (c == 'L') {
					i = signature.IndexOf (';', i);
					kinds.Add ('L');
				} else
					kinds.Add (c);
			}
			lock (gate)
				parameterTypes [signature] = kinds;
			return kinds;
		}

		static object [] Arguments (string signature, JValue [] args)
		{
			if (args == null)
				return new object [0];
			var kinds = ParameterTypes (signature);
			var values = new object [args.Length];
			for (int i = 0; i < args.Length; i++) {
				var a = args [i];
				switch (i < kinds.Count ? kinds [i] : 'L') {
				case 'Z': values [i] = a.Z; break;
				case 'B': values [i] = a.B; break;
				case 'C': values [i] = a.C; break;
				case 'S': values [i] = a.S; break;
				case 'I': values [i] = a.I; break;
				case 'J': values [i] = a.J; break;
				case 'F': values [i] = a.F; break;
				case 'D': values [i] = a.D; break;
				default: values [i] = Target (a.L); break;
				}
			}
			return values;
		}
	}
}
