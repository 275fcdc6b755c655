/*
 * String dictionary that can be written to an Android parcel. Every dictionary call goes straight
 * to the wrapped dictionary, so changes are shared with it. WriteToParcel writes the count, then
 * each key and value in enumeration order. The exported CREATOR reads them back in the same order
 * into a new Dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using global::Android.Content;
using global::Android.OS;
using Events.Android.Utils;
using Java.Interop;

namespace Events.Android.Misc.Parcelable
{
	sealed class ParcelableDictionary : Java.Lang.Object, IDictionary<string, string>, IParcelable
	{
		readonly IDictionary<string, string> _origin;

		/// <summary>
		/// The dictionary is wrapped, not copied.
		/// </summary>
		public ParcelableDictionary(IDictionary<string, string> origin)
		{
			_origin = origin;
		}

		public string this[string key]
		{
			get { return _origin[key]; }
			set { _origin[key] = value; }
		}

		public int Count
		{
			get { return _origin.Count; }
		}

		public bool IsReadOnly
		{
			get { return _origin.IsReadOnly; }
		}

		public ICollection<string> Keys
		{
			get { return _origin.Keys; }
		}

		public ICollection<string> Values
		{
			get { return _origin.Values; }
		}

		public void Add(KeyValuePair<string, string> item)
		{
			_origin.Add(item);
		}

		public void Add(string key, string value)
		{
			_origin.Add(key, value);
		}

		public void Clear()
		{
			_origin.Clear();
		}

		public bool Contains(KeyValuePair<string, string> item)
		{
			return _origin.Contains(item);
		}

		public bool ContainsKey(string key)
		{
			return _origin.ContainsKey(key);
		}

		public void CopyTo(KeyValuePair<string, string>[] array, int arrayIndex)
		{
			_origin.CopyTo(array, arrayIndex);
		}

		public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
		{
			return _origin.GetEnumerator();
		}

		public bool Remove(KeyValuePair<string, string> item)
		{
			return _origin.Remove(item);
		}

		public bool Remove(string key)
		{
			return _origin.Remove(key);
		}

		public bool TryGetValue(string key, out string value)
		{
			return _origin.TryGetValue(key, out value);
		}

		int IParcelable.DescribeContents()
		{
			// 0 means the parcel holds no file descriptors.
			return 0;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _origin.GetEnumerator();
		}

		void IParcelable.WriteToParcel(Parcel dest, ParcelableWriteFlags flags)
		{
			// ReadParcel reads this count first, so the count and the number of pairs written must
			// agree.
			dest.WriteInt(Count);
			foreach (var item in this)
			{
				dest.WriteString(item.Key);
				dest.WriteString(item.Value);
			}
		}

		/// <summary>
		/// Exported as the static CREATOR field that Android looks up on Parcelable classes when
		/// unparceling.
		/// </summary>
		[ExportField("CREATOR")]
		public static IParcelableCreator Creator()
		{
			return _creator;
		}

		static ParcelableDictionary ReadParcel(Parcel parcel)
		{
			var size = parcel.ReadInt();

			// A fresh Dictionary, so the unparceled object no longer shares the sender's
			// dictionary.
			var result = new Dictionary<string, string>(size);
			for (var i = 0; i < size; ++i)
			{
				var key = parcel.ReadString();
				var value = parcel.ReadString();
				// Add throws on a duplicate key.
				result.Add(key, value);
			}

			return new ParcelableDictionary(result);
		}

		/// <summary>
		/// Set when the class is first used, before Creator can return it.
		/// </summary>
		private static readonly IParcelableCreator _creator = new GenericParcelableCreator<ParcelableDictionary>(ReadParcel);
	}
}
