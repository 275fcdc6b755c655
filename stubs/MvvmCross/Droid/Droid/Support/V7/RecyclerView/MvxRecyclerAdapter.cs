// Stand-in for MvvmCross 4's bindable RecyclerView (MvvmCross.Droid.Support.V7.RecyclerView): the view, its adapter
// over ItemsSource with templates chosen per item, and holders whose item views are bound to their item.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Binding.ExtensionMethods;
using MvvmCross.Droid.Support.V7.RecyclerView.ItemTemplates;
using MvvmCross.Platform.Core;
using SupportRecyclerView = Android.Support.V7.Widget.RecyclerView;

namespace MvvmCross.Droid.Support.V7.RecyclerView
{
	public interface IMvxRecyclerAdapter
	{
		IEnumerable ItemsSource { get; set; }
		int ItemTemplateId { get; set; }
		IMvxTemplateSelector ItemTemplateSelector { get; set; }
		ICommand ItemClick { get; set; }
		ICommand ItemLongClick { get; set; }
		object GetItem(int position);
	}

	public interface IMvxRecyclerViewHolder : IMvxBindingContextOwner
	{
		object DataContext { get; set; }
	}

	public class MvxRecyclerAdapter : SupportRecyclerView.Adapter, IMvxRecyclerAdapter
	{
		private IEnumerable _itemsSource;
		private IMvxTemplateSelector _itemTemplateSelector;

		public MvxRecyclerAdapter()
			: this(MvxAndroidBindingContextHelpers.Current())
		{
		}

		public MvxRecyclerAdapter(IMvxAndroidBindingContext bindingContext)
		{
			BindingContext = bindingContext;
		}

		protected MvxRecyclerAdapter(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		protected IMvxAndroidBindingContext BindingContext { get; private set; }

		public ICommand ItemClick { get; set; }
		public ICommand ItemLongClick { get; set; }

		public virtual IEnumerable ItemsSource
		{
			get { return _itemsSource; }
			set { SetItemsSource(value); }
		}

		public IMvxTemplateSelector ItemTemplateSelector
		{
			get { return _itemTemplateSelector ?? (_itemTemplateSelector = new MvxDefaultTemplateSelector(0)); }
			set
			{
				_itemTemplateSelector = value;
				if (_itemsSource != null)
					NotifyDataSetChanged();
			}
		}

		/// <summary>
		/// The layout of every item (a default template selector).
		/// </summary>
		public int ItemTemplateId
		{
			get { return (ItemTemplateSelector as MvxDefaultTemplateSelector)?.ItemTemplateId ?? 0; }
			set { ItemTemplateSelector = new MvxDefaultTemplateSelector(value); }
		}

		protected virtual void SetItemsSource(IEnumerable value)
		{
			if (ReferenceEquals(_itemsSource, value))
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

		/// <summary>
		/// Every collection change refreshes the whole list in this stub, whereas the MvvmCross
		/// adapter turns adds, removes, moves and replaces into the matching ranged item
		/// notifications and refreshes everything only on a reset.
		/// </summary>
		protected virtual void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			var dispatcher = MvxSingleton<IMvxMainThreadDispatcher>.Instance;
			if (dispatcher != null)
				dispatcher.RequestMainThreadAction(NotifyDataSetChanged);
			else
				NotifyDataSetChanged();
		}

		public override int ItemCount
		{
			get { return _itemsSource.Count(); }
		}

		public virtual object GetItem(int position)
		{
			return _itemsSource?.ElementAt(position);
		}

		public override int GetItemViewType(int position)
		{
			return ItemTemplateSelector.GetItemViewType(GetItem(position));
		}

		/// <summary>
		/// A holder whose view is the item's template, inflated in a binding context of its own.
		/// </summary>
		public override SupportRecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			var itemBindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext?.LayoutInflaterHolder ?? parent.Context as IMvxLayoutInflaterHolder);
			return new MvxRecyclerViewHolder(InflateViewForHolder(parent, viewType, itemBindingContext), itemBindingContext)
			{
				Click = ItemClick,
				LongClick = ItemLongClick
			};
		}

		protected virtual View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
		{
			return bindingContext.BindingInflate(ItemTemplateSelector.GetItemLayoutId(viewType), parent, false);
		}

		public override void OnBindViewHolder(SupportRecyclerView.ViewHolder holder, int position)
		{
			((IMvxRecyclerViewHolder)holder).DataContext = GetItem(position);
			var mvxHolder = holder as MvxRecyclerViewHolder;
			if (mvxHolder != null)
			{
				mvxHolder.Click = ItemClick;
				mvxHolder.LongClick = ItemLongClick;
			}
		}
	}

	/// <summary>
	/// A holder bound to its item; tapping (or long-tapping) the item view runs Click (LongClick) with the item.
	/// </summary>
	public class MvxRecyclerViewHolder : SupportRecyclerView.ViewHolder, IMvxRecyclerViewHolder
	{
		private readonly IMvxBindingContext _bindingContext;
		private ICommand _click;
		private ICommand _longClick;

		public MvxRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
			: base(itemView)
		{
			_bindingContext = context;
		}

		protected MvxRecyclerViewHolder(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public IMvxBindingContext BindingContext
		{
			get { return _bindingContext; }
			set { throw new NotSupportedException("BindingContext is readonly in the holder"); }
		}

		public object DataContext
		{
			get { return _bindingContext.DataContext; }
			set { _bindingContext.DataContext = value; }
		}

		public ICommand Click
		{
			get { return _click; }
			set
			{
				if (_click == null && value != null)
					ItemView.Click += OnItemViewClick;
				_click = value;
			}
		}

		public ICommand LongClick
		{
			get { return _longClick; }
			set
			{
				if (_longClick == null && value != null)
					ItemView.LongClick += OnItemViewLongClick;
				_longClick = value;
			}
		}

		private void OnItemViewClick(object sender, EventArgs e)
		{
			Execute(_click);
		}

		private void OnItemViewLongClick(object sender, View.LongClickEventArgs e)
		{
			e.Handled = Execute(_longClick);
		}

		private bool Execute(ICommand command)
		{
			var item = DataContext;
			if (command == null || !command.CanExecute(item))
				return false;
			command.Execute(item);
			return true;
		}
	}

	[Register("mvvmcross.droid.support.v7.recyclerview.MvxRecyclerView")]
	public class MvxRecyclerView : SupportRecyclerView
	{
		public MvxRecyclerView(Context context, IAttributeSet attrs)
			: this(context, attrs, 0, new MvxRecyclerAdapter())
		{
		}

		public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle)
			: this(context, attrs, defStyle, new MvxRecyclerAdapter())
		{
		}

		/// <summary>
		/// Lays its items out in a vertical list unless given another layout manager; the item template comes from
		/// the MvxItemTemplate attribute.
		/// </summary>
		public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle, IMvxRecyclerAdapter adapter)
			: base(context, attrs, defStyle)
		{
			if (GetLayoutManager() == null)
				SetLayoutManager(new Android.Support.V7.Widget.LinearLayoutManager(context));
			if (adapter == null)
				return;
			// Only the MvxItemTemplate attribute is read in this stub, so the MvxTemplateSelector
			// attribute has no effect. MvvmCross builds the adapter's template selector from that
			// attribute.
			adapter.ItemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
			Adapter = adapter;
		}

		protected MvxRecyclerView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		/// <summary>
		/// A new adapter takes over the source, template and commands of the one it replaces where it has none.
		/// </summary>
		public IMvxRecyclerAdapter Adapter
		{
			get { return GetAdapter() as IMvxRecyclerAdapter; }
			set
			{
				var existing = Adapter;
				if (existing == value)
					return;
				if (existing != null && value != null)
				{
					if (value.ItemsSource == null)
						value.ItemsSource = existing.ItemsSource;
					if (value.ItemClick == null)
						value.ItemClick = existing.ItemClick;
					if (value.ItemLongClick == null)
						value.ItemLongClick = existing.ItemLongClick;
					if (value.ItemTemplateSelector is MvxDefaultTemplateSelector none && none.ItemTemplateId == 0)
						value.ItemTemplateSelector = existing.ItemTemplateSelector;
				}
				SetAdapter((SupportRecyclerView.Adapter)value);
			}
		}

		public IEnumerable ItemsSource
		{
			get { return Adapter?.ItemsSource; }
			set
			{
				if (Adapter != null)
					Adapter.ItemsSource = value;
			}
		}

		public int ItemTemplateId
		{
			get { return Adapter?.ItemTemplateId ?? 0; }
			set
			{
				if (Adapter != null)
					Adapter.ItemTemplateId = value;
			}
		}

		public IMvxTemplateSelector ItemTemplateSelector
		{
			get { return Adapter?.ItemTemplateSelector; }
			set
			{
				if (Adapter != null)
					Adapter.ItemTemplateSelector = value;
			}
		}

		/// <summary>
		/// Given to the adapter and to the holders already shown.
		/// </summary>
		public ICommand ItemClick
		{
			get { return Adapter?.ItemClick; }
			set
			{
				if (Adapter == null)
					return;
				Adapter.ItemClick = value;
				ForEachHolder(holder => holder.Click = value);
			}
		}

		public ICommand ItemLongClick
		{
			get { return Adapter?.ItemLongClick; }
			set
			{
				if (Adapter == null)
					return;
				Adapter.ItemLongClick = value;
				ForEachHolder(holder => holder.LongClick = value);
			}
		}

		private void ForEachHolder(Action<MvxRecyclerViewHolder> action)
		{
			for (var i = 0; i < ChildCount; i++)
			{
				var holder = GetChildViewHolder(GetChildAt(i)) as MvxRecyclerViewHolder;
				if (holder != null)
					action(holder);
			}
		}
	}
}
