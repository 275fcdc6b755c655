// Stand-in for MvvmCross 4's AppCompat activities (MvvmCross.Droid.Support.V7.AppCompat): an AppCompatActivity with a
// view model and binding context, and the caching host that shows fragments by request.
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Shared.Caching;
using MvvmCross.Droid.Shared.Fragments;
using MvvmCross.Droid.Support.V7.AppCompat.EventSource;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Droid.Support.V7.AppCompat
{
	public abstract class MvxAppCompatActivity : MvxEventSourceAppCompatActivity, IMvxAndroidView
	{
		protected MvxAppCompatActivity()
		{
			BindingContext = new MvxAndroidBindingContext(this, this);
			new MvxActivityAdapter(this);
		}

		protected MvxAppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer)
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
			SetContentView(this.BindingInflate(layoutResId, null));
		}
	}

	public abstract class MvxAppCompatActivity<TViewModel> : MvxAppCompatActivity, IMvxAndroidView<TViewModel>
		where TViewModel : class, IMvxViewModel
	{
		protected MvxAppCompatActivity()
		{
		}

		protected MvxAppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public new TViewModel ViewModel
		{
			get { return (TViewModel)base.ViewModel; }
			set { base.ViewModel = value; }
		}
	}

	/// <summary>
	/// The AppCompat activity of older code (MvxActionBarActivity).
	/// </summary>
	public abstract class MvxActionBarActivity : MvxAppCompatActivity
	{
		protected MvxActionBarActivity()
		{
		}

		protected MvxActionBarActivity(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}
	}

	/// <summary>
	/// A host of fragments: Show puts the fragment for a request (with its view model) into the container its
	/// [MvxFragment] names, reusing the fragment of the same tag; Close removes the fragment of a view model. A
	/// fragment request given in the starting intent is shown once the activity is created.
	/// </summary>
	public abstract class MvxCachingFragmentCompatActivity : MvxAppCompatActivity, IFragmentCacheableActivity
	{
		public const string ViewModelRequestBundleKey = "__mvxViewModelRequest";

		private readonly IFragmentCacheConfiguration _fragmentCacheConfiguration = new MvxFragmentCacheConfiguration();

		protected MvxCachingFragmentCompatActivity()
		{
		}

		protected MvxCachingFragmentCompatActivity(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public IFragmentCacheConfiguration FragmentCacheConfiguration
		{
			get { return _fragmentCacheConfiguration; }
		}

		protected override void OnPostCreate(Bundle savedInstanceState)
		{
			base.OnPostCreate(savedInstanceState);
			var requestText = savedInstanceState == null ? Intent?.Extras?.GetString(ViewModelRequestBundleKey) : null;
			if (string.IsNullOrEmpty(requestText))
				return;
			var request = Mvx.Resolve<IMvxNavigationSerializer>().Serializer.DeserializeObject<MvxViewModelRequest>(requestText);
			Mvx.Resolve<IMvxAndroidViewPresenter>().Show(request);
		}

		protected virtual string GetFragmentTag(MvxViewModelRequest request, Bundle bundle, Type fragmentType)
		{
			return fragmentType.FullName;
		}

		public virtual bool Show(MvxViewModelRequest request, Bundle bundle, Type fragmentType, MvxFragmentAttribute fragmentAttribute)
		{
			var tag = GetFragmentTag(request, bundle, fragmentType);
			var fragment = SupportFragmentManager.FindFragmentByTag(tag);
			if (fragment == null)
			{
				fragment = (Fragment)Activator.CreateInstance(fragmentType);
				fragment.Arguments = bundle;
				var view = fragment as IMvxFragmentView;
				if (view != null && view.ViewModel == null)
					view.ViewModel = Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
			}
			var transaction = SupportFragmentManager.BeginTransaction();
			transaction.Replace(fragmentAttribute.FragmentContentId, fragment, tag);
			if (fragmentAttribute.AddToBackStack)
				transaction.AddToBackStack(tag);
			transaction.Commit();
			return true;
		}

		/// <summary>
		/// Pops the back stack when the view model's fragment is on it, else removes the fragment.
		/// </summary>
		public virtual bool Close(IMvxViewModel viewModel)
		{
			var fragment = SupportFragmentManager.Fragments.FirstOrDefault(f => (f as IMvxFragmentView)?.ViewModel == viewModel);
			if (fragment == null)
			{
				MvxTrace.Warning("No fragment shows {0}", viewModel?.GetType().Name);
				return false;
			}
			var manager = SupportFragmentManager;
			if (manager.BackStackEntryCount == 0 || !manager.PopBackStackImmediate(fragment.Tag, Android.Support.V4.App.FragmentManager.PopBackStackInclusive))
				manager.BeginTransaction().Remove(fragment).Commit();
			return true;
		}
	}
}
