/*
 * Provides a support-library fragment that is an MvvmCross fragment view and lifecycle event
 * source. Its data context doubles as its view model. Setting the view model stores it as the data
 * context, pushes it to the binding context when one exists, and then calls the OnViewModelSet
 * hook. A generic subclass exposes the same view model typed to a concrete view model class.
 */
using System;
using Android.OS;
using Android.Runtime;
using Events.Android.Support.V4.EventSource;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Fragments;
using MvvmCross.Droid.Support.V4.EventSource;


namespace Events.Android.Support.V4
{
	[Register("events.android.support.v4.Fragment")]
	public class Fragment
		: MvxEventSourceFragment, IMvxFragmentView, IMvxBindingContextOwner
	{
		private object _dataContext;

		protected Fragment()
		{
			// Only this managed constructor attaches the support event listeners; the JNI-handle
			// constructor below does not.
			this.AddSupportEventListeners();
		}

		protected Fragment(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public static Fragment NewInstance(Bundle bundle)
		{
			var fragment = new Fragment { Arguments = bundle };
			return fragment;
		}

		public IMvxBindingContext BindingContext
		{
			get;
			set;
		}

		public object DataContext
		{
			get { return _dataContext; }
			set
			{
				// The value is kept even while there is no binding context, and a binding context
				// assigned later does not receive it through this setter.
				_dataContext = value;
				if (BindingContext != null)
					BindingContext.DataContext = value;
			}
		}

		public virtual string UniqueImmutableCacheTag
		{
			get { return Tag; }
		}

		public virtual IMvxViewModel ViewModel
		{
			get
			{
				// Yields null when the data context is not an IMvxViewModel.
				return DataContext as IMvxViewModel;
			}
			set
			{
				DataContext = value;
				OnViewModelSet();
			}
		}

		public virtual void OnViewModelSet()
		{
		}
	}

	abstract class MvxFragment<TViewModel> : Fragment, IMvxFragmentView<TViewModel>
			where TViewModel : class, IMvxViewModel
	{
		protected MvxFragment()
			: base()
		{
		}

		protected MvxFragment(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public new TViewModel ViewModel
		{
			get
			{
				// A null view model passes through, but one of another view model type makes this
				// cast throw.
				return (TViewModel)base.ViewModel;
			}
			set
			{
				base.ViewModel = value;
			}
		}
	}
}
