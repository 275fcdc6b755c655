// Stand-in for MvvmCross 4's bindable list views (MvvmCross.Binding.Droid.Views): MvxListView and MvxLinearLayout,
// whose rows come from an MvxAdapter over ItemsSource, and whose item clicks run commands with the item.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace MvvmCross.Binding.Droid.Views
{
	[Register("mvvmcross.binding.droid.views.MvxListView")]
	public class MvxListView : ListView
	{
		public MvxListView(Context context, IAttributeSet attrs)
			: this(context, attrs, new MvxAdapter(context))
		{
		}

		public MvxListView(Context context, IAttributeSet attrs, IMvxAdapter adapter)
			: base(context, attrs)
		{
			if (adapter != null)
			{
				adapter.ItemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
				adapter.DropDownItemTemplateId = MvxAttributeHelpers.ReadDropDownListItemTemplateId(context, attrs);
				Adapter = adapter;
			}
			base.ItemClick += (sender, args) => ExecuteCommandOnItem(ItemClick, args.Position);
			base.ItemLongClick += (sender, args) => args.Handled = ExecuteCommandOnItem(ItemLongClick, args.Position);
		}

		protected MvxListView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		/// <summary>
		/// A new adapter takes over the item source and templates of the one it replaces when it has none.
		/// </summary>
		public new IMvxAdapter Adapter
		{
			get { return base.Adapter as IMvxAdapter; }
			set
			{
				var existing = Adapter;
				if (existing == value)
					return;
				if (existing != null && value != null)
				{
					if (value.ItemsSource == null)
						value.ItemsSource = existing.ItemsSource;
					if (value.ItemTemplateId == 0)
						value.ItemTemplateId = existing.ItemTemplateId;
					if (value.DropDownItemTemplateId == 0)
						value.DropDownItemTemplateId = existing.DropDownItemTemplateId;
				}
				base.Adapter = value;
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

		public new ICommand ItemClick { get; set; }

		public new ICommand ItemLongClick { get; set; }

		/// <summary>
		/// Runs the command with the item at the row's position (header rows count first); false when it did not run.
		/// </summary>
		protected virtual bool ExecuteCommandOnItem(ICommand command, int position)
		{
			var adapter = Adapter;
			if (command == null || adapter == null)
				return false;
			position -= HeaderViewsCount;
			if (position < 0 || position >= adapter.Count)
				return false;
			var item = adapter.GetRawItem(position);
			if (item == null || !command.CanExecute(item))
				return false;
			command.Execute(item);
			return true;
		}
	}

	/// <summary>
	/// A linear layout with one child per item, made by its adapter from the item template.
	/// </summary>
	[Register("mvvmcross.binding.droid.views.MvxLinearLayout")]
	public class MvxLinearLayout : LinearLayout
	{
		private MvxAdapterWithChangedEvent _adapter;

		public MvxLinearLayout(Context context, IAttributeSet attrs)
			: this(context, attrs, new MvxAdapterWithChangedEvent(context))
		{
		}

		public MvxLinearLayout(Context context, IAttributeSet attrs, MvxAdapterWithChangedEvent adapter)
			: base(context, attrs)
		{
			if (adapter != null)
			{
				adapter.ItemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
				Adapter = adapter;
			}
		}

		protected MvxLinearLayout(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public MvxAdapterWithChangedEvent Adapter
		{
			get { return _adapter; }
			protected set
			{
				if (_adapter == value)
					return;
				if (_adapter != null)
				{
					_adapter.DataSetChanged -= OnAdapterDataSetChanged;
					if (value != null)
					{
						value.ItemsSource = _adapter.ItemsSource;
						value.ItemTemplateId = _adapter.ItemTemplateId;
					}
				}
				_adapter = value;
				if (_adapter != null)
					_adapter.DataSetChanged += OnAdapterDataSetChanged;
				Refill();
			}
		}

		public IEnumerable ItemsSource
		{
			get { return _adapter?.ItemsSource; }
			set
			{
				if (_adapter != null)
					_adapter.ItemsSource = value;
			}
		}

		public int ItemTemplateId
		{
			get { return _adapter?.ItemTemplateId ?? 0; }
			set
			{
				if (_adapter != null)
					_adapter.ItemTemplateId = value;
			}
		}

		private void OnAdapterDataSetChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			Refill();
		}

		/// <summary>
		/// Replaces the children by a row per item.
		/// </summary>
		protected virtual void Refill()
		{
			RemoveAllViews();
			if (_adapter == null)
				return;
			for (var i = 0; i < _adapter.Count; i++)
			{
				var view = _adapter.GetView(i, null, this);
				if (view != null)
					AddView(view);
			}
		}
	}
}
