// Stand-in for MvvmCross 4's Android binding context (MvvmCross.Binding.Droid.BindingContext): a binding context
// that inflates layouts with their MvxBind attributes bound to its data context.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings;
using MvvmCross.Binding.Droid.Binders;
using MvvmCross.Platform;

namespace MvvmCross.Binding.Droid.BindingContext
{
	public interface IMvxLayoutInflaterHolder
	{
		LayoutInflater LayoutInflater { get; }
	}

	public interface IMvxAndroidBindingContext : IMvxBindingContext, IMvxLayoutInflaterHolder
	{
		IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }
		View BindingInflate(int resourceId, ViewGroup viewGroup);
		View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot);
	}

	public class MvxAndroidBindingContext : MvxBindingContext, IMvxAndroidBindingContext
	{
		private readonly Context _droidContext;

		public MvxAndroidBindingContext(Context droidContext, IMvxLayoutInflaterHolder layoutInflater, object source = null)
			: base(source)
		{
			_droidContext = droidContext;
			LayoutInflaterHolder = layoutInflater;
		}

		public IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }

		public LayoutInflater LayoutInflater
		{
			get { return LayoutInflaterHolder?.LayoutInflater ?? LayoutInflater.From(_droidContext); }
		}

		/// <summary>
		/// As LayoutInflater.Inflate(resourceId, viewGroup): attached when there is a view group.
		/// </summary>
		public virtual View BindingInflate(int resourceId, ViewGroup viewGroup)
		{
			return BindingInflate(resourceId, viewGroup, viewGroup != null);
		}

		/// <summary>
		/// Inflates through a clone of the holder's inflater whose factory creates each view and binds its MvxBind
		/// attribute to this context's data context; the bindings then follow this context.
		/// </summary>
		public virtual View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
		{
			var binder = Mvx.Resolve<IMvxAndroidViewBinderFactory>().Create(DataContext);
			var inflater = LayoutInflater.CloneInContext(_droidContext ?? LayoutInflater.Context);
			inflater.Factory2 = new MvxBindingLayoutInflaterFactory(binder);
			View view;
			using (new MvxBindingContextStackRegistration<IMvxAndroidBindingContext>(this))
				view = inflater.Inflate(resourceId, viewGroup, attachToRoot);
			if (view != null)
				RegisterBindingsWithClearKey(view, binder.CreatedBindings);
			return view;
		}
	}

	public static class MvxAndroidBindingContextHelpers
	{
		/// <summary>
		/// The binding context registered as current (a BindingInflate under way, or an MvxBindingContextStackRegistration).
		/// </summary>
		public static IMvxAndroidBindingContext Current()
		{
			return MvxBindingContextStackRegistration<IMvxAndroidBindingContext>.Current;
		}
	}

	public static class MvxAndroidBindingContextOwnerExtensions
	{
		public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup)
		{
			return ((IMvxAndroidBindingContext)owner.BindingContext).BindingInflate(resourceId, viewGroup);
		}

		public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup, bool attachToRoot)
		{
			return ((IMvxAndroidBindingContext)owner.BindingContext).BindingInflate(resourceId, viewGroup, attachToRoot);
		}
	}
}
