// Stand-in for Mono.Android's Android.OS.Bundle and PersistableBundle: a map of keys to values. Values
// that are IParcelable are written to a Parcel and read back through their CREATOR whenever the system
// carries a bundle to another component (see Copy), as Android does.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/BaseBundle", DoNotGenerateAcw = true)]
	public class BaseBundle : Java.Lang.Object
	{
		internal readonly Dictionary<string, object> Map = new Dictionary<string, object> ();

		public BaseBundle () { }
		protected BaseBundle (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		internal T GetValue<T> (string key, T defaultValue)
		{
			if (key != null && Map.TryGetValue (key, out var v) && v is T t)
				return t;
			return defaultValue;
		}

		public bool ContainsKey (string key) => key != null && Map.ContainsKey (key);
		public void Remove (string key) { if (key != null) Map.Remove (key); }
		public void Clear () => Map.Clear ();
		public int Size () => Map.Count;
		public bool IsEmpty => Map.Count == 0;
		/// <summary>
		/// A snapshot copy: removing from it leaves the bundle unchanged, unlike Android's live key
		/// view.
		/// </summary>
		public ICollection<string> KeySet () => Map.Keys.ToList ();

		/// <summary>The value under a key as a Java object (strings, numbers and booleans boxed).</summary>
		public Java.Lang.Object Get (string key) => key != null && Map.TryGetValue (key, out var v) ? Java.Lang.Object.FromValue (v) : null;

		public void PutString (string key, string value) => Map [key] = value;
		public string GetString (string key) => GetValue<string> (key, null);
		public string GetString (string key, string defaultValue) => GetValue<string> (key, null) ?? defaultValue;
		public void PutInt (string key, int value) => Map [key] = value;
		public int GetInt (string key) => GetValue (key, 0);
		public int GetInt (string key, int defaultValue) => GetValue (key, defaultValue);
		public void PutLong (string key, long value) => Map [key] = value;
		public long GetLong (string key) => GetValue (key, 0L);
		public long GetLong (string key, long defaultValue) => GetValue (key, defaultValue);
		public void PutBoolean (string key, bool value) => Map [key] = value;
		public bool GetBoolean (string key) => GetValue (key, false);
		public bool GetBoolean (string key, bool defaultValue) => GetValue (key, defaultValue);
		public void PutDouble (string key, double value) => Map [key] = value;
		public double GetDouble (string key) => GetValue (key, 0d);
		public double GetDouble (string key, double defaultValue) => GetValue (key, defaultValue);
		public void PutStringArray (string key, string [] value) => Map [key] = value;
		public string [] GetStringArray (string key) => GetValue<string []> (key, null);
		public void PutIntArray (string key, int [] value) => Map [key] = value;
		public int [] GetIntArray (string key) => GetValue<int []> (key, null);
		public void PutLongArray (string key, long [] value) => Map [key] = value;
		public long [] GetLongArray (string key) => GetValue<long []> (key, null);

		public override string ToString () => "Bundle[{" + string.Join (", ", Map.Select (kv => kv.Key + "=" + kv.Value)) + "}]";
	}

	[Register ("android/os/Bundle", DoNotGenerateAcw = true)]
	public sealed class Bundle : BaseBundle, IParcelable
	{
		/// <summary>
		/// Shared and writable here; on Android the empty bundle cannot be modified.
		/// </summary>
		public static readonly Bundle Empty = new Bundle ();

		public Bundle () { }
		public Bundle (Bundle b) { if (b != null) PutAll (b); }
		public Bundle (int capacity) { }
		/// <summary>
		/// The loader is ignored, so ClassLoader stays null, where Android stores it.
		/// </summary>
		public Bundle (Java.Lang.ClassLoader loader) { }
		public Bundle (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public void PutAll (Bundle bundle)
		{
			foreach (var kv in bundle.Map)
				Map [kv.Key] = kv.Value;
		}

		public Java.Lang.ClassLoader ClassLoader { get; set; }

		public void PutFloat (string key, float value) => Map [key] = value;
		public float GetFloat (string key) => GetValue (key, 0f);
		public float GetFloat (string key, float defaultValue) => GetValue (key, defaultValue);
		public void PutShort (string key, short value) => Map [key] = value;
		public short GetShort (string key) => GetValue<short> (key, 0);
		public void PutByte (string key, sbyte value) => Map [key] = value;
		public sbyte GetByte (string key) => GetValue<sbyte> (key, 0);
		public void PutChar (string key, char value) => Map [key] = value;
		public char GetChar (string key) => GetValue (key, '\0');
		public void PutByteArray (string key, byte [] value) => Map [key] = value;
		public byte [] GetByteArray (string key) => GetValue<byte []> (key, null);
		public void PutCharSequence (string key, Java.Lang.ICharSequence value) => Map [key] = value;
		public Java.Lang.ICharSequence GetCharSequenceFormatted (string key) => Map.TryGetValue (key ?? "", out var v) ? v as Java.Lang.ICharSequence ?? (v is string s ? new Java.Lang.String (s) : null) : null;
		public string GetCharSequence (string key) => GetCharSequenceFormatted (key)?.ToString ();
		public void PutBundle (string key, Bundle value) => Map [key] = value;
		public Bundle GetBundle (string key) => GetValue<Bundle> (key, null);
		public void PutParcelable (string key, IParcelable value) => Map [key] = value;
		public IParcelable GetParcelable (string key) => GetValue<IParcelable> (key, null);
		public void PutParcelableArray (string key, IParcelable [] value) => Map [key] = value;
		public IParcelable [] GetParcelableArray (string key) => GetValue<IParcelable []> (key, null);
		public void PutParcelableArrayList (string key, IList<IParcelable> value) => Map [key] = value?.ToList ();
		public IList<IParcelable> GetParcelableArrayList (string key) => GetValue<List<IParcelable>> (key, null);
		public void PutStringArrayList (string key, IList<string> value) => Map [key] = value?.ToList ();
		public IList<string> GetStringArrayList (string key) => GetValue<List<string>> (key, null);
		public void PutIntegerArrayList (string key, IList<Java.Lang.Integer> value) => Map [key] = value?.ToList ();
		public IList<Java.Lang.Integer> GetIntegerArrayList (string key) => GetValue<List<Java.Lang.Integer>> (key, null);
		public void PutSerializable (string key, Java.IO.ISerializable value) => Map [key] = value;
		public Java.IO.ISerializable GetSerializable (string key) => GetValue<Java.IO.ISerializable> (key, null);

		public int DescribeContents () => 0;

		public void WriteToParcel (Parcel dest, ParcelableWriteFlags flags) => dest.WriteBundle (this);

		/// <summary>A copy as another component receives it: nested bundles copied, parcelables marshalled.</summary>
		internal Bundle Copy ()
		{
			var copy = new Bundle ();
			foreach (var kv in Map)
				copy.Map [kv.Key] = CopyValue (kv.Value);
			return copy;
		}

		internal static object CopyValue (object value)
		{
			switch (value) {
			case Bundle b: return b.Copy ();
			case IParcelable p: return Parcel.Marshal (p);
			case IParcelable [] a: return a.Select (p => (IParcelable) Parcel.Marshal (p)).ToArray ();
			case List<IParcelable> l: return l.Select (p => (IParcelable) Parcel.Marshal (p)).ToList ();
			case Array a: return a.Clone ();
			case List<string> l: return l.ToList ();
			default: return value;
			}
		}
	}

	[Register ("android/os/PersistableBundle", DoNotGenerateAcw = true)]
	public sealed class PersistableBundle : BaseBundle
	{
		public PersistableBundle () { }
		public PersistableBundle (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public void PutPersistableBundle (string key, PersistableBundle value) => Map [key] = value;
		public PersistableBundle GetPersistableBundle (string key) => GetValue<PersistableBundle> (key, null);
	}
}
