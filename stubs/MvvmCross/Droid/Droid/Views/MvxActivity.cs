// Stand-in for MvvmCross 4's MvxActivity (MvvmCross.Droid.Views): an activity with a view model and a binding
// context; its layouts are inflated with their bindings.
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Droid.Views;

namespace MvvmCross.Droid.Views
{
	public abstract class MvxActivity : MvxEventSourceActivity, IMvxAndroidView
	{
		protected MvxActivity()
		{
			BindingContext = new MvxAndroidBindingContext(this, this);
			new MvxActivityAdapter(this);
		}

		protected MvxActivity(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public IMvxBindingContext BindingContext { get; set; }

		public object DataContext
		{
			get { return BindingContext.DataContext; }
			set { BindingContext.DataContext = value; }
		}

		/// <summary>
		/// Setting it makes it the data context, then calls OnViewModelSet.
		/// </summary>
		public IMvxViewModel ViewModel
		{
			get { return DataContext as IMvxViewModel; }
			set
			{
				DataContext = value;
				OnViewModelSet();
			}
		}

		protected virtual void OnViewModelSet()
		{
		}

		public void MvxInternalStartActivityForResult(Intent intent, int requestCode)
		{
			StartActivityForResult(intent, requestCode);
		}

		/// <summary>
		/// The layout is inflated with its bindings to the view model.
		/// </summary>
		public override void SetContentView(int layoutResId)
		{
			var view = this.BindingInflate(layoutResId, null);
			SetContentView(view);
		}
	}

	public abstract class MvxActivity<TViewModel> : MvxActivity, IMvxAndroidView<TViewModel>
		where TViewModel : class, IMvxViewModel
	{
		protected MvxActivity()
		{
		}

		protected MvxActivity(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public new TViewModel ViewModel
		{
			get { return (TViewModel)base.ViewModel; }
			set { base.ViewModel = value; }
		}
	}
}
