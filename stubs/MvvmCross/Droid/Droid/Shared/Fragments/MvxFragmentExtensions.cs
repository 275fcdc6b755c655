// Stand-in for MvvmCross 4's fragment views (MvvmCross.Droid.Shared.Fragments): the fragment view interfaces and
// the helpers that set a fragment up, give it its view model and its binding context.
using System;
using System.Linq;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Platform;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using Fragment = Android.Support.V4.App.Fragment;

namespace MvvmCross.Droid.Shared.Fragments
{
	public interface IMvxFragmentView : IMvxBindingContextOwner, IMvxView
	{
		string UniqueImmutableCacheTag { get; }
	}

	public interface IMvxFragmentView<TViewModel> : IMvxFragmentView, IMvxView<TViewModel>
		where TViewModel : class, IMvxViewModel
	{
	}

	public class MvxSimpleLayoutInflaterHolder : IMvxLayoutInflaterHolder
	{
		public MvxSimpleLayoutInflaterHolder(LayoutInflater layoutInflater)
		{
			LayoutInflater = layoutInflater;
		}

		public LayoutInflater LayoutInflater { get; private set; }
	}

	public static class MvxFragmentExtensions
	{
		public static void EnsureSetupInitialized(this IMvxFragmentView fragmentView)
		{
			var fragment = (Fragment)fragmentView;
			MvxAndroidSetupSingleton.EnsureSingletonAvailable(fragment.Activity.ApplicationContext).EnsureInitialized();
		}

		/// <summary>
		/// Loads the view model (of the request, else of the fragment's own view model type) unless it has one.
		/// </summary>
		public static void OnCreate(this IMvxFragmentView fragmentView, IMvxBundle bundle, MvxViewModelRequest request = null)
		{
			if (fragmentView.ViewModel != null)
				return;
			if (request == null)
			{
				var viewModelType = fragmentView.GetType().FindAssociatedViewModelType();
				if (viewModelType == null)
				{
					MvxTrace.Warning("No view model type known for fragment {0}", fragmentView.GetType().Name);
					return;
				}
				request = MvxViewModelRequest.GetDefaultRequest(viewModelType);
			}
			fragmentView.ViewModel = Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, bundle);
		}

		/// <summary>
		/// True when the fragment's [MvxFragment] for the host activity's view model allows caching.
		/// </summary>
		public static bool IsFragmentCacheable(this Type fragmentViewType, Type fragmentActivityParentType)
		{
			var hostViewModelType = fragmentActivityParentType.FindAssociatedViewModelType();
			var attributes = fragmentViewType.GetCustomAttributes(typeof(MvxFragmentAttribute), true).Cast<MvxFragmentAttribute>().ToList();
			var attribute = attributes.FirstOrDefault(a => a.ParentActivityViewModelType == hostViewModelType)
				?? (hostViewModelType == null ? attributes.FirstOrDefault() : null);
			return attribute != null && attribute.IsCacheableFragment;
		}

		/// <summary>
		/// The fragment binds through a binding context over the inflater it was given, whose data context is the
		/// fragment's.
		/// </summary>
		public static void EnsureBindingContextIsSet(this IMvxFragmentView fragmentView, LayoutInflater inflater)
		{
			var fragment = (Fragment)fragmentView;
			var holder = new MvxSimpleLayoutInflaterHolder(inflater);
			if (fragmentView.BindingContext == null)
			{
				fragmentView.BindingContext = new MvxAndroidBindingContext(fragment.Activity, holder, fragmentView.DataContext);
				return;
			}
			var androidContext = fragmentView.BindingContext as IMvxAndroidBindingContext;
			if (androidContext != null)
				androidContext.LayoutInflaterHolder = holder;
		}
	}
}
