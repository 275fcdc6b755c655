// Stand-in for MvvmCross 4's support fragments (MvvmCross.Droid.Support.V4): a fragment with a view model and a
// binding context, and the fragment cache registration of caching host activities.
using System;
using Android.Runtime;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Caching;
using MvvmCross.Droid.Shared.Fragments;
using MvvmCross.Droid.Shared.Fragments.EventSource;
using MvvmCross.Droid.Support.V4.EventSource;
using MvvmCross.Droid.Views;
using Fragment = Android.Support.V4.App.Fragment;

namespace MvvmCross.Droid.Support.V4
{
	public class MvxFragment : MvxEventSourceFragment, IMvxFragmentView
	{
		private object _dataContext;

		protected MvxFragment()
		{
			new MvxBindingFragmentAdapter(this);
		}

		protected MvxFragment(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public IMvxBindingContext BindingContext { get; set; }

		/// <summary>
		/// Kept while the fragment has no binding context yet, and given to it when it has one.
		/// </summary>
		public object DataContext
		{
			get { return _dataContext; }
			set
			{
				_dataContext = value;
				if (BindingContext != null)
					BindingContext.DataContext = value;
			}
		}

		public virtual IMvxViewModel ViewModel
		{
			get { return DataContext as IMvxViewModel; }
			set
			{
				DataContext = value;
				OnViewModelSet();
			}
		}

		public virtual string UniqueImmutableCacheTag
		{
			get { return Tag; }
		}

		public virtual void OnViewModelSet()
		{
		}
	}

	public abstract class MvxFragment<TViewModel> : MvxFragment, IMvxFragmentView<TViewModel>
		where TViewModel : class, IMvxViewModel
	{
		protected MvxFragment()
		{
		}

		protected MvxFragment(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public new TViewModel ViewModel
		{
			get { return (TViewModel)base.ViewModel; }
			set { base.ViewModel = value; }
		}
	}

	public static class MvxFragmentExtensions
	{
		/// <summary>
		/// A caching host activity keeps the fragment's tag, type and view model type.
		/// </summary>
		public static void RegisterFragmentViewToCacheIfNeeded(this IMvxFragmentView fragmentView, Type fragmentParentActivityType)
		{
			var host = (fragmentView as Fragment)?.Activity as IFragmentCacheableActivity;
			var tag = fragmentView.UniqueImmutableCacheTag;
			if (host == null || string.IsNullOrEmpty(tag))
				return;
			host.FragmentCacheConfiguration.RegisterFragmentToCache(tag, fragmentView.GetType(), fragmentView.GetType().FindAssociatedViewModelType());
		}
	}
}
