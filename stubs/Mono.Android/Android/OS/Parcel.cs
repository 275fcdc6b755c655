// Stand-in for Mono.Android's Android.OS.Parcel and IParcelable: a parcel keeps the values written to it
// in order and hands them back in the same order; a parcelable is rebuilt through the CREATOR its type
// exports ([ExportField("CREATOR")] or a static CREATOR/Creator member).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Android.OS
{
	[Flags]
	public enum ParcelableWriteFlags { None = 0, ReturnValue = 1 }

	public interface IParcelable : IJavaObject
	{
		int DescribeContents ();
		void WriteToParcel (Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags);
	}

	public interface IParcelableCreator : IJavaObject
	{
		Java.Lang.Object CreateFromParcel (Parcel source);
		Java.Lang.Object [] NewArray (int size);
	}

	public interface IParcelableClassLoaderCreator : IParcelableCreator
	{
		Java.Lang.Object CreateFromParcel (Parcel source, Java.Lang.ClassLoader loader);
	}

	[Register ("android/os/Parcel", DoNotGenerateAcw = true)]
	public sealed class Parcel : Java.Lang.Object
	{
		readonly List<object> values = new List<object> ();
		int position;

		Parcel () { }

		public static Parcel Obtain () => new Parcel ();
		public void Recycle () { values.Clear (); position = 0; }

		/// <summary>
		/// DataSize, DataPosition and DataAvail count values in this stub, not bytes as in Android.
		/// </summary>
		public int DataSize () => values.Count;
		public int DataPosition () => position;
		public void SetDataPosition (int pos) => position = pos;
		public int DataAvail () => values.Count - position;

		void Write (object value) => values.Add (value);
		/// <summary>
		/// If the value is of another type than the one asked for, this stub returns the default
		/// and still skips the value; Android reads the raw bytes as the asked type.
		/// </summary>
		T Read<T> (T defaultValue = default (T)) => position < values.Count && values [position++] is T t ? t : defaultValue;

		public void WriteInt (int value) => Write (value);
		public int ReadInt () => Read<int> ();
		public void WriteLong (long value) => Write (value);
		public long ReadLong () => Read<long> ();
		public void WriteFloat (float value) => Write (value);
		public float ReadFloat () => Read<float> ();
		public void WriteDouble (double value) => Write (value);
		public double ReadDouble () => Read<double> ();
		public void WriteByte (sbyte value) => Write (value);
		public sbyte ReadByte () => Read<sbyte> ();
		public void WriteString (string value) => Write (value);
		public string ReadString () => Read<string> ();
		public void WriteStringArray (string [] value) => Write (value?.ToArray ());
		public string [] CreateStringArray () => Read<string []> ();
		public void WriteStringList (IList<string> value) => Write (value?.ToList ());
		public IList<string> CreateStringArrayList () => Read<List<string>> ();
		public void WriteIntArray (int [] value) => Write (value?.ToArray ());
		public int [] CreateIntArray () => Read<int []> ();
		public void WriteByteArray (byte [] value) => Write (value?.ToArray ());
		public byte [] CreateByteArray () => Read<byte []> ();
		public void WriteBundle (Bundle value) => Write (value?.Copy ());
		public Bundle ReadBundle () => Read<Bundle> ();
		public Bundle ReadBundle (Java.Lang.ClassLoader loader) => ReadBundle ();
		/// <summary>
		/// The flags are ignored, and the object is rebuilt through its CREATOR when it is written
		/// rather than when it is read, so ReadParcelable ignores its loader and returns that copy.
		/// </summary>
		public void WriteParcelable (IParcelable p, ParcelableWriteFlags flags) => Write (p == null ? null : Marshal (p));
		public IParcelable ReadParcelable (Java.Lang.ClassLoader loader) => Read<IParcelable> ();

		/// <summary>The object another component gets for a parcelable: written to a parcel and created
		/// again through its CREATOR; the same object when its type has none.</summary>
		internal static Java.Lang.Object Marshal (IParcelable p)
		{
			if (p is Bundle b)
				return b.Copy ();
			var creator = CreatorOf (p.GetType ());
			if (creator == null)
				return p as Java.Lang.Object;
			var parcel = Obtain ();
			p.WriteToParcel (parcel, ParcelableWriteFlags.None);
			parcel.SetDataPosition (0);
			return creator.CreateFromParcel (parcel);
		}

		static readonly Dictionary<Type, IParcelableCreator> creators = new Dictionary<Type, IParcelableCreator> ();

		internal static IParcelableCreator CreatorOf (Type type)
		{
			lock (creators) {
				if (creators.TryGetValue (type, out var known))
					return known;
			}
			IParcelableCreator creator = null;
			const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
			foreach (var m in type.GetMembers (flags)) {
				var export = m.GetCustomAttribute<Java.Interop.ExportFieldAttribute> ();
				if (export?.Name != "CREATOR" && m.Name != "CREATOR" && m.Name != "Creator")
					continue;
				object value = null;
				if (m is MethodInfo mi && mi.GetParameters ().Length == 0)
					value = mi.Invoke (null, null);
				else if (m is FieldInfo fi)
					value = fi.GetValue (null);
				else if (m is PropertyInfo pi && pi.GetIndexParameters ().Length == 0)
					value = pi.GetValue (null);
				if (value is IParcelableCreator c) {
					creator = c;
					break;
				}
			}
			lock (creators)
				creators [type] = creator;
			return creator;
		}
	}
}
