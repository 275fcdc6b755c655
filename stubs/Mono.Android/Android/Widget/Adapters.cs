// Stand-in for Mono.Android's Android.Widget adapters: BaseAdapter (observers told on change) and
// ArrayAdapter (rows inflated from a layout, the item's text in its TextView).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Database;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	public interface IAdapter : IJavaObject
	{
		int Count { get; }
		bool HasStableIds { get; }
		bool IsEmpty { get; }
		int ViewTypeCount { get; }
		Java.Lang.Object GetItem (int position);
		long GetItemId (int position);
		int GetItemViewType (int position);
		View GetView (int position, View convertView, ViewGroup parent);
		void RegisterDataSetObserver (DataSetObserver observer);
		void UnregisterDataSetObserver (DataSetObserver observer);
	}

	public interface IListAdapter : IAdapter
	{
		bool AreAllItemsEnabled ();
		bool IsEnabled (int position);
	}

	public interface ISpinnerAdapter : IAdapter
	{
		View GetDropDownView (int position, View convertView, ViewGroup parent);
	}

	public interface ISectionIndexer : IJavaObject
	{
		int GetPositionForSection (int sectionIndex);
		int GetSectionForPosition (int position);
		Java.Lang.Object [] GetSections ();
	}

	public interface IFilterable : IJavaObject
	{
		Filter Filter { get; }
	}

	[Register ("android/widget/Filter", DoNotGenerateAcw = true)]
	public abstract class Filter : Java.Lang.Object
	{
		protected Filter () { }
		protected Filter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("android/widget/BaseAdapter", DoNotGenerateAcw = true)]
	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
	{
		readonly List<DataSetObserver> observers = new List<DataSetObserver> ();

		protected BaseAdapter () { }
		protected BaseAdapter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem (int position);
		public abstract long GetItemId (int position);
		public abstract View GetView (int position, View convertView, ViewGroup parent);
		public virtual View GetDropDownView (int position, View convertView, ViewGroup parent) => GetView (position, convertView, parent);
		public virtual int GetItemViewType (int position) => 0;
		public virtual int ViewTypeCount => 1;
		public virtual bool HasStableIds => false;
		public virtual bool IsEmpty => Count == 0;
		public virtual bool AreAllItemsEnabled () => true;
		public virtual bool IsEnabled (int position) => true;

		public virtual void RegisterDataSetObserver (DataSetObserver observer)
		{
			// A second registration of the same observer is silently ignored in this stub, whereas
			// Android's adapters throw IllegalStateException for it.
			if (!observers.Contains (observer))
				observers.Add (observer);
		}

		/// <summary>
		/// Removing an observer that was never registered does nothing in this stub, whereas
		/// Android throws IllegalStateException.
		/// </summary>
		public virtual void UnregisterDataSetObserver (DataSetObserver observer) => observers.Remove (observer);

		public virtual void NotifyDataSetChanged ()
		{
			foreach (var o in observers.ToArray ())
				o.OnChanged ();
		}

		public virtual void NotifyDataSetInvalidated ()
		{
			foreach (var o in observers.ToArray ())
				o.OnInvalidated ();
		}
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		protected BaseAdapter () { }
		protected BaseAdapter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public abstract T this [int position] { get; }
		public override Java.Lang.Object GetItem (int position) => Java.Lang.Object.FromValue (this [position]);
	}

	/// <summary>Rows are inflated from a layout resource; each shows its item's text (ToString) in the
	/// TextView with the given id, or in the row itself when it is a TextView.</summary>
	[Register ("android/widget/ArrayAdapter", DoNotGenerateAcw = true)]
	public class ArrayAdapter : BaseAdapter, IFilterable
	{
		readonly List<Java.Lang.Object> items = new List<Java.Lang.Object> ();
		readonly int resource, textViewResourceId;
		int dropDownResource;

		public ArrayAdapter (Context context, int resource) : this (context, resource, 0) { }
		public ArrayAdapter (Context context, int resource, int textViewResourceId)
		{
			Context = context;
			this.resource = dropDownResource = resource;
			this.textViewResourceId = textViewResourceId;
		}
		public ArrayAdapter (Context context, int resource, IList<Java.Lang.Object> objects) : this (context, resource, 0, objects) { }
		public ArrayAdapter (Context context, int resource, int textViewResourceId, IList<Java.Lang.Object> objects) : this (context, resource, textViewResourceId)
		{
			items.AddRange (objects);
		}
		public ArrayAdapter (Context context, int resource, Java.Lang.Object [] objects) : this (context, resource, 0, objects) { }
		protected ArrayAdapter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Context Context { get; }
		public bool NotifyOnChange { get; set; } = true;
		/// <summary>
		/// This is always null in this stub, whereas Android's ArrayAdapter returns a filter that
		/// narrows the items by their text.
		/// </summary>
		public Filter Filter => null;

		public override int Count => items.Count;
		public override Java.Lang.Object GetItem (int position) => items [position];
		public override long GetItemId (int position) => position;
		public int GetPosition (Java.Lang.Object item) => items.IndexOf (item);

		public void Add (Java.Lang.Object @object) { items.Add (@object); Changed (); }
		public void AddAll (ICollection<Java.Lang.Object> collection) { items.AddRange (collection); Changed (); }
		public void Insert (Java.Lang.Object @object, int index) { items.Insert (index, @object); Changed (); }
		public void Remove (Java.Lang.Object @object) { items.Remove (@object); Changed (); }
		public void Clear () { items.Clear (); Changed (); }
		public void Sort (IComparer<Java.Lang.Object> comparer) { items.Sort (comparer); Changed (); }

		void Changed ()
		{
			if (NotifyOnChange)
				NotifyDataSetChanged ();
		}

		public override void NotifyDataSetChanged ()
		{
			base.NotifyDataSetChanged ();
			NotifyOnChange = true;
		}

		public void SetDropDownViewResource (int resource) => dropDownResource = resource;

		public override View GetView (int position, View convertView, ViewGroup parent) => CreateView (position, convertView, parent, resource);
		public override View GetDropDownView (int position, View convertView, ViewGroup parent) => CreateView (position, convertView, parent, dropDownResource);

		View CreateView (int position, View convertView, ViewGroup parent, int layout)
		{
			var view = convertView ?? LayoutInflater.From (Context).Inflate (layout, parent, false);
			var text = textViewResourceId == 0 ? view as TextView : view.FindViewById<TextView> (textViewResourceId);
			if (text == null)
				throw new Java.Lang.IllegalStateException ("ArrayAdapter requires the resource ID to be a TextView");
			var item = GetItem (position);
			if (item is Java.Lang.ICharSequence cs)
				text.TextFormatted = cs;
			else
				text.Text = item?.ToString ();
			return view;
		}
	}

	public class ArrayAdapter<T> : ArrayAdapter
	{
		readonly List<T> items = new List<T> ();

		public ArrayAdapter (Context context, int resource) : base (context, resource) { }
		public ArrayAdapter (Context context, int resource, int textViewResourceId) : base (context, resource, textViewResourceId) { }
		public ArrayAdapter (Context context, int resource, IList<T> objects) : base (context, resource) { items.AddRange (objects); }
		public ArrayAdapter (Context context, int resource, int textViewResourceId, IList<T> objects) : base (context, resource, textViewResourceId) { items.AddRange (objects); }
		public ArrayAdapter (Context context, int resource, T [] objects) : base (context, resource) { items.AddRange (objects); }
		protected ArrayAdapter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public override int Count => items.Count;
		public override Java.Lang.Object GetItem (int position) => Java.Lang.Object.FromValue (items [position]);
		public T this [int position] => items [position];
		public int GetPosition (T item) => items.IndexOf (item);
		/// <summary>
		/// These generic methods use their own list, which is the list Count and GetItem read. They
		/// notify observers whatever NotifyOnChange holds, whereas Android's ArrayAdapter honours
		/// that flag for every change.
		/// </summary>
		public void Add (T item) { items.Add (item); NotifyDataSetChanged (); }
		public void AddAll (IEnumerable<T> collection) { items.AddRange (collection); NotifyDataSetChanged (); }
		public void Insert (T item, int index) { items.Insert (index, item); NotifyDataSetChanged (); }
		public void Remove (T item) { items.Remove (item); NotifyDataSetChanged (); }
		public new void Clear () { items.Clear (); NotifyDataSetChanged (); }
	}
}
