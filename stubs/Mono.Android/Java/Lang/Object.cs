// Stand-in for Mono.Android's Java.Lang.Object: the base of every Java-side type. An object made by
// managed code is its own Java side and gets a handle at once; a bound library object takes the
// handle of its Java side (see JNIEnv).
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IJavaObject, IDisposable
	{
		IntPtr handle;

		public Object ()
		{
			handle = JNIEnv.RegisterSelf (this);
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		public IntPtr Handle => handle;

		public bool IsDisposed { get; private set; }

		protected virtual IntPtr ThresholdClass => JNIEnv.FindClass (JNIEnv.JavaClassName (GetType ()));

		protected virtual Type ThresholdType => typeof (Object);

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			JNIEnv.BindPeer (value, this);
		}

		internal void SetHandleInternal (IntPtr value) => SetHandle (value, JniHandleOwnership.DoNotTransfer);

		/// <summary>
		/// The ownership argument is ignored here and in the two overloads below; Mono.Android uses
		/// it to decide whether to release the passed reference.
		/// </summary>
		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
			=> JNIEnv.GetObject<T> (handle);

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
			=> JNIEnv.GetObject<T> (handle);

		public static object GetObject (IntPtr handle, JniHandleOwnership transfer, Type type) => JNIEnv.GetObject (handle, type);

		internal static Object FromValue (object value)
		{
			switch (value) {
			case null: return null;
			case Object o: return o;
			case string s: return new String (s);
			case int i: return new Integer (i);
			case bool b: return new Boolean (b);
			case float f: return new Float (f);
			case double d: return new Double (d);
			case long l: return new Long (l);
			default: return new String (value.ToString ());
			}
		}

		public static implicit operator Object (string value) => value == null ? null : new String (value);
		public static implicit operator Object (int value) => new Integer (value);
		public static implicit operator Object (bool value) => new Boolean (value);
		public static implicit operator Object (long value) => new Long (value);
		public static implicit operator Object (float value) => new Float (value);
		public static implicit operator Object (double value) => new Double (value);
		public static explicit operator string (Object value) => value?.ToString ();
		public static explicit operator int (Object value) => ((Number) value).IntValue ();
		public static explicit operator long (Object value) => ((Number) value).LongValue ();
		public static explicit operator float (Object value) => ((Number) value).FloatValue ();
		public static explicit operator double (Object value) => ((Number) value).DoubleValue ();
		public static explicit operator bool (Object value) => ((Boolean) value).BooleanValue ();

		public Class Class => new Class (JNIEnv.JavaClassName (GetType ()));

		public virtual int JniIdentityHashCode => base.GetHashCode ();

		public override string ToString ()
		{
			var target = JNIEnv.Target (handle);
			if (target != null && !ReferenceEquals (target, this))
				return target.ToString ();
			return GetType ().FullName + "@" + base.GetHashCode ().ToString ("x");
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		/// <summary>
		/// Only IsDisposed is set here; Mono.Android's Dispose also releases the Java reference and
		/// zeroes Handle.
		/// </summary>
		protected virtual void Dispose (bool disposing)
		{
			IsDisposed = true;
		}

		/// <summary>
		/// These three do nothing here, so Wait returns at once, where Java's wait blocks until
		/// notified or interrupted.
		/// </summary>
		public void Notify () { }
		public void NotifyAll () { }
		public void Wait () { }
	}
}
