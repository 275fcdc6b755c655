// Stand-in for MvvmCross 4's list adapters (MvvmCross.Binding.Droid.Views): rows built from an item template, each
// bound to its item, following the item source's collection changes.
using System;
using System.Collections;
using System.Collections.Specialized;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.ExtensionMethods;
using MvvmCross.Platform.Core;

namespace MvvmCross.Binding.Droid.Views
{
	public interface IMvxAdapter : IListAdapter, ISpinnerAdapter
	{
		int ItemTemplateId { get; set; }
		int DropDownItemTemplateId { get; set; }
		IEnumerable ItemsSource { get; set; }
		object GetRawItem(int position);
		int GetPosition(object value);
		void NotifyDataSetChanged();
	}

	/// <summary>
	/// A Java object carrying a managed item (what GetItem gives for a row).
	/// </summary>
	public class MvxJavaContainer : Java.Lang.Object
	{
		public MvxJavaContainer(object item)
		{
			Object = item;
		}

		public object Object { get; private set; }

		public override string ToString()
		{
			return Object?.ToString() ?? string.Empty;
		}
	}

	public class MvxAdapter : BaseAdapter, IMvxAdapter
	{
		private IEnumerable _itemsSource;
		private int _itemTemplateId;
		private int _dropDownItemTemplateId;

		public MvxAdapter(Context context)
			: this(context, MvxAndroidBindingContextHelpers.Current())
		{
		}

		/// <summary>
		/// Without a binding context (none current), rows bind in a new one over the context's inflater.
		/// </summary>
		public MvxAdapter(Context context, IMvxAndroidBindingContext bindingContext)
		{
			Context = context;
			// Without a current binding context, this stub makes a new one over the context's
			// inflater; MvvmCross instead throws an MvxException when the binding context is null.
			BindingContext = bindingContext ?? new MvxAndroidBindingContext(context, context as IMvxLayoutInflaterHolder);
			SimpleViewLayoutId = Android.Resource.Layout.SimpleListItem1;
		}

		protected MvxAdapter(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		protected Context Context { get; private set; }
		protected IMvxAndroidBindingContext BindingContext { get; private set; }
		public int SimpleViewLayoutId { get; set; }
		public bool ReloadOnAllItemsSourceSets { get; set; }

		public virtual IEnumerable ItemsSource
		{
			get { return _itemsSource; }
			set { SetItemsSource(value); }
		}

		public virtual int ItemTemplateId
		{
			get { return _itemTemplateId; }
			set
			{
				if (_itemTemplateId == value)
					return;
				_itemTemplateId = value;
				if (_itemsSource != null)
					NotifyDataSetChanged();
			}
		}

		public virtual int DropDownItemTemplateId
		{
			get { return _dropDownItemTemplateId; }
			set
			{
				if (_dropDownItemTemplateId == value)
					return;
				_dropDownItemTemplateId = value;
				if (_itemsSource != null)
					NotifyDataSetChanged();
			}
		}

		/// <summary>
		/// Takes the new source (listening to it when it raises CollectionChanged) and tells the list.
		/// </summary>
		protected virtual void SetItemsSource(IEnumerable value)
		{
			if (ReferenceEquals(_itemsSource, value) && !ReloadOnAllItemsSourceSets)
				return;
			var oldCollection = _itemsSource as INotifyCollectionChanged;
			if (oldCollection != null)
				oldCollection.CollectionChanged -= OnItemsSourceCollectionChanged;
			_itemsSource = value;
			var newCollection = _itemsSource as INotifyCollectionChanged;
			if (newCollection != null)
				newCollection.CollectionChanged += OnItemsSourceCollectionChanged;
			NotifyDataSetChanged();
		}

		protected virtual void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			var dispatcher = MvxSingleton<IMvxMainThreadDispatcher>.Instance;
			if (dispatcher != null)
				dispatcher.RequestMainThreadAction(() => NotifyDataSetChanged(e));
			else
				NotifyDataSetChanged(e);
		}

		public virtual void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
		{
			// Exceptions from the base notification reach the caller in this stub; MvvmCross
			// catches and logs them.
			base.NotifyDataSetChanged();
		}

		public override int Count
		{
			get { return _itemsSource.Count(); }
		}

		public virtual object GetRawItem(int position)
		{
			return _itemsSource?.ElementAt(position);
		}

		public virtual int GetPosition(object value)
		{
			return _itemsSource == null ? -1 : _itemsSource.GetPosition(value);
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return new MvxJavaContainer(GetRawItem(position));
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			return GetView(position, convertView, parent, ItemTemplateId);
		}

		public override View GetDropDownView(int position, View convertView, ViewGroup parent)
		{
			return GetView(position, convertView, parent, DropDownItemTemplateId);
		}

		protected virtual View GetView(int position, View convertView, ViewGroup parent, int templateId)
		{
			if (_itemsSource == null)
				return null;
			return GetBindableView(convertView, GetRawItem(position), templateId);
		}

		protected virtual View GetBindableView(View convertView, object dataContext)
		{
			return GetBindableView(convertView, dataContext, ItemTemplateId);
		}

		/// <summary>
		/// A row of the template bound to the item (the convert view is reused when it has that template); with no
		/// template, a simple text row showing the item.
		/// </summary>
		protected virtual View GetBindableView(View convertView, object dataContext, int templateId)
		{
			if (templateId == 0)
				return GetSimpleView(convertView, dataContext);
			var viewToUse = convertView as IMvxListItemView;
			if (viewToUse != null && viewToUse.TemplateId != templateId)
				viewToUse = null;
			if (viewToUse == null)
				viewToUse = CreateBindableView(dataContext, templateId);
			else
				BindBindableView(dataContext, viewToUse);
			return viewToUse as View;
		}

		protected virtual View GetSimpleView(View convertView, object dataContext)
		{
			var view = convertView as TextView ?? (TextView)LayoutInflater.From(Context).Inflate(SimpleViewLayoutId, null);
			view.Text = dataContext?.ToString() ?? string.Empty;
			return view;
		}

		protected virtual IMvxListItemView CreateBindableView(object dataContext, int templateId)
		{
			return new MvxListItemView(Context, BindingContext.LayoutInflaterHolder, dataContext, templateId);
		}

		protected virtual void BindBindableView(object source, IMvxListItemView viewToUse)
		{
			viewToUse.DataContext = source;
		}
	}

	/// <summary>
	/// An adapter that also tells, through DataSetChanged, every change of its data.
	/// </summary>
	public class MvxAdapterWithChangedEvent : MvxAdapter
	{
		public MvxAdapterWithChangedEvent(Context context)
			: base(context)
		{
		}

		public MvxAdapterWithChangedEvent(Context context, IMvxAndroidBindingContext bindingContext)
			: base(context, bindingContext)
		{
		}

		protected MvxAdapterWithChangedEvent(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public event EventHandler<NotifyCollectionChangedEventArgs> DataSetChanged;

		public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
		{
			base.NotifyDataSetChanged(e);
			DataSetChanged?.Invoke(this, e);
		}

		public override void NotifyDataSetChanged()
		{
			NotifyDataSetChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}
	}
}
