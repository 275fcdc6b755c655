// Stand-in for Mono.Android's Java collection wrappers: managed lists and maps that are their own Java side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Android.Runtime
{
	[Register ("java/util/ArrayList", DoNotGenerateAcw = true)]
	public class JavaList : Java.Lang.Object, IList
	{
		protected readonly List<object> items;

		public JavaList () { items = new List<object> (); }
		public JavaList (IEnumerable items) { this.items = items == null ? new List<object> () : items.Cast<object> ().ToList (); }
		public JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { items = new List<object> (); }

		public static JavaList FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			var target = JNIEnv.Target (handle);
			if (target == null)
				return null;
			// A target that is not already a JavaList is copied into a new one, so changes through
			// the result do not reach the object the handle names; Mono.Android's wrapper works on
			// the Java list itself.
			return target as JavaList ?? new JavaList (target as IEnumerable);
		}

		public static IntPtr ToLocalJniHandle (IList items) => items == null ? IntPtr.Zero : JNIEnv.HandleOf (items as JavaList ?? new JavaList (items));

		public object this [int index] { get => items [index]; set => items [index] = value; }
		public int Count => items.Count;
		public bool IsFixedSize => false;
		public bool IsReadOnly => false;
		public bool IsSynchronized => false;
		public object SyncRoot => items;
		public int Add (object value) { items.Add (value); return items.Count - 1; }
		public void Clear () => items.Clear ();
		public bool Contains (object value) => items.Contains (value);
		public int IndexOf (object value) => items.IndexOf (value);
		public void Insert (int index, object value) => items.Insert (index, value);
		public void Remove (object value) => items.Remove (value);
		public void RemoveAt (int index) => items.RemoveAt (index);
		public void CopyTo (Array array, int index) => ((ICollection) items).CopyTo (array, index);
		public IEnumerator GetEnumerator () => items.GetEnumerator ();
	}

	[Register ("java/util/ArrayList", DoNotGenerateAcw = true)]
	public class JavaList<T> : JavaList, IList<T>
	{
		public JavaList () { }
		public JavaList (IEnumerable<T> items) : base (items) { }
		public JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public static new IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			var target = JNIEnv.Target (handle);
			if (target == null)
				return null;
			return target as JavaList<T> ?? new JavaList<T> (((IEnumerable) target).Cast<object> ().Select (i => (T) JNIEnv.ToManaged (i, typeof (T))));
		}

		public static IntPtr ToLocalJniHandle (IList<T> items) => items == null ? IntPtr.Zero : JNIEnv.HandleOf (items as JavaList<T> ?? new JavaList<T> (items));

		public new T this [int index] { get => (T) JNIEnv.ToManaged (items [index], typeof (T)); set => items [index] = value; }
		public void Add (T item) => items.Add (item);
		public bool Contains (T item) => items.Contains (item);
		public void CopyTo (T [] array, int arrayIndex) { for (int i = 0; i < Count; i++) array [arrayIndex + i] = this [i]; }
		public int IndexOf (T item) => items.IndexOf (item);
		public void Insert (int index, T item) => items.Insert (index, item);
		public bool Remove (T item) => items.Remove (item);
		public new IEnumerator<T> GetEnumerator () { for (int i = 0; i < Count; i++) yield return this [i]; }
	}

	[Register ("java/util/HashMap", DoNotGenerateAcw = true)]
	public class JavaDictionary : Java.Lang.Object, IDictionary
	{
		protected readonly Dictionary<object, object> map = new Dictionary<object, object> ();

		public JavaDictionary () { }
		public JavaDictionary (IDictionary items) { if (items != null) foreach (DictionaryEntry e in items) map [e.Key] = e.Value; }
		public JavaDictionary (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public static IDictionary FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			var target = JNIEnv.Target (handle);
			// Anything that is not already an IDictionary gives null here rather than a wrapper
			// over the Java map.
			return target as IDictionary;
		}

		public static IntPtr ToLocalJniHandle (IDictionary items) => items == null ? IntPtr.Zero : JNIEnv.HandleOf (items as JavaDictionary ?? new JavaDictionary (items));

		public object this [object key] { get => map.TryGetValue (key, out var v) ? v : null; set => map [key] = value; }
		public bool IsFixedSize => false;
		public bool IsReadOnly => false;
		public ICollection Keys => map.Keys;
		public ICollection Values => map.Values;
		public int Count => map.Count;
		public bool IsSynchronized => false;
		public object SyncRoot => map;
		public void Add (object key, object value) => map.Add (key, value);
		public void Clear () => map.Clear ();
		public bool Contains (object key) => map.ContainsKey (key);
		public void Remove (object key) => map.Remove (key);
		public void CopyTo (Array array, int index) => ((ICollection) map).CopyTo (array, index);
		public IDictionaryEnumerator GetEnumerator () => ((IDictionary) map).GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () => ((IDictionary) map).GetEnumerator ();
	}

	[Register ("java/util/HashMap", DoNotGenerateAcw = true)]
	public class JavaDictionary<K, V> : JavaDictionary, IDictionary<K, V>
	{
		public JavaDictionary () { }
		public JavaDictionary (IDictionary<K, V> items) { if (items != null) foreach (var e in items) map [e.Key] = e.Value; }
		public JavaDictionary (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public V this [K key] { get => map.TryGetValue (key, out var v) ? (V) v : default (V); set => map [key] = value; }
		public new ICollection<K> Keys => map.Keys.Cast<K> ().ToList ();
		public new ICollection<V> Values => map.Values.Cast<V> ().ToList ();
		public void Add (K key, V value) => map.Add (key, value);
		public void Add (KeyValuePair<K, V> item) => map.Add (item.Key, item.Value);
		public bool Contains (KeyValuePair<K, V> item) => map.TryGetValue (item.Key, out var v) && Equals (v, item.Value);
		public bool ContainsKey (K key) => map.ContainsKey (key);
		public void CopyTo (KeyValuePair<K, V> [] array, int arrayIndex) { foreach (var e in this) array [arrayIndex++] = e; }
		public bool Remove (K key) => map.Remove (key);
		public bool Remove (KeyValuePair<K, V> item) => map.Remove (item.Key);
		public bool TryGetValue (K key, out V value)
		{
			var found = map.TryGetValue (key, out var v);
			value = found ? (V) v : default (V);
			return found;
		}
		public new IEnumerator<KeyValuePair<K, V>> GetEnumerator ()
		{
			foreach (var e in map)
				yield return new KeyValuePair<K, V> ((K) e.Key, (V) e.Value);
		}
	}

	public static class JavaArray<T>
	{
		public static T [] FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			var target = JNIEnv.Target (handle);
			return target == null ? null : (T []) JNIEnv.GetArray (handle, transfer, typeof (T));
		}

		public static IntPtr ToLocalJniHandle (IList<T> items) => items == null ? IntPtr.Zero : JNIEnv.HandleOf (items.Cast<object> ().ToList ());
	}

	public static class Extensions
	{
		/// <summary>
		/// No Java-side type check runs: GetObject builds the requested type for any handle whose
		/// class has the (IntPtr, JniHandleOwnership) constructor, where Mono.Android's JavaCast
		/// throws InvalidCastException for an object of another Java class.
		/// </summary>
		public static TResult JavaCast<TResult> (this IJavaObject instance) where TResult : class, IJavaObject
			=> instance == null ? null : instance as TResult ?? JNIEnv.GetObject<TResult> (instance.Handle);
	}
}
