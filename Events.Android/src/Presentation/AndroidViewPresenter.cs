/*
 * Routes MvvmCross show and close requests on Android to either activities or fragments. The
 * choice depends on whether the view model type is registered as a fragment in the
 * FragmentHostRegistrationSettings built from the given assemblies. A fragment request whose
 * proper host activity is not on top starts that host's activity with the fragment request
 * serialized into the intent. Otherwise the current top activity, treated as an IFragmentHost,
 * shows the fragment itself. Presentation hints for closing to root, going to the main screen,
 * opening or closing the side menu and showing toasts are handled first, and anything else falls
 * back to the base presenter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Events.Android.PlatformBridge.Alert;
using Events.Android.Views;
using Events.Presentation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Shared.Presenter;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Platform;

namespace Events.Android.Presentation
{
	public class AndroidViewPresenter : MvxAndroidViewPresenter, IAndroidViewIntentTranslator
	{
		/// <summary>
		/// Both ShowFragment's bundle and GetIntent's intent extra store the serialized fragment
		/// request under this one key.
		/// </summary>
		public const string ViewModelRequestBundleKey = "__mvxViewModelRequest";
		public static class IntentAction
		{	
			public const string ToMainScreen = "com.quasalia.events.AndroidViewPresenter.ToMainScreen";
		}

		private readonly FragmentHostRegistrationSettings _fragmentHostRegistrationSettings;
		/// <summary>
		/// The navigation serializer is resolved from Mvx on first use of Serializer, not in the
		/// constructor.
		/// </summary>
		private readonly Lazy<IMvxNavigationSerializer> _lazyNavigationSerializerFactory;

		private const string EmptyViewFragmentTag = "empty_view_fragment_tag";
		
		public AndroidViewPresenter(IEnumerable<Assembly> AndroidViewAssemblies)
		{
			_lazyNavigationSerializerFactory = new Lazy<IMvxNavigationSerializer>(Mvx.Resolve<IMvxNavigationSerializer>);
			_fragmentHostRegistrationSettings = new FragmentHostRegistrationSettings(AndroidViewAssemblies);
		}

        protected IMvxNavigationSerializer Serializer
        {
            get { return _lazyNavigationSerializerFactory.Value; }
        }
		
		/// <summary>
		/// A CloseToRootPresentationHint does not return after its Close call, so it still runs
		/// through the remaining type checks and reaches base.ChangePresentation. Every other
		/// handled hint returns once it has been dealt with.
		/// </summary>
		public override void ChangePresentation(MvxPresentationHint hint)
		{
			var closeToRootHint = hint as CloseToRootPresentationHint;
			if (closeToRootHint != null)
			{	
				Close (closeToRootHint.ViewModelToClose, CloseMode.PopToRoot);
			}
				
			var toMainScreenHint = hint as ToMainScreenPresentationHint;
			if(toMainScreenHint != null)
			{
				ToMainOrClose(toMainScreenHint.ViewModelToClose);
				return;
			}

			var sideMenuHint = hint as SideMenuPresentationHint;
			if (sideMenuHint != null)
			{
				switch (sideMenuHint.StateRequest)
				{
					case SideMenuStateRequest.Open:
						OpenNavigationDrawer();
							break;
					case SideMenuStateRequest.Close:
						// The fragment holder is replaced with the empty view before the drawer
						// closes, so the screen behind the closing menu shows no stale panel.
						// It is taken away again once the chosen item's action has run.
						var host = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity as FragmentActivity;
						ClearFragmentArea();
						// The callback runs the hint's action first and then removes the
						// placeholder from the activity captured above, even if the top activity
						// has changed by then. If that activity was not a FragmentActivity, host
						// is null and the removal does nothing.
						CloseNavigationDrawer(() => { sideMenuHint.StateChangedAction?.Invoke(); RemoveFragmentAreaPlaceholder(host); });
							break;
				}
				return;
			}
			var toastPresentationHint = hint as ToastPresentationHint;

			if (toastPresentationHint != null)
			{
				var toastPresenter = new ToastPresenter (toastPresentationHint.Message, toastPresentationHint.Type);
				toastPresenter.ShowToast ();
				return;
			}
			
			base.ChangePresentation(hint);
		}

		/// <summary>
		/// Swaps whatever fills fragment_holder for BaseFragmentView.EmptyView under
		/// EmptyViewFragmentTag, so RemoveFragmentAreaPlaceholder can later find it by that tag.
		/// Commit schedules the transaction rather than running it at once.
		/// </summary>
		private void ClearFragmentArea()
		{
			var currentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
			var fragmentActivity = currentActivity as FragmentActivity;
			if (fragmentActivity == null)
			{
				MvxTrace.Error("Cannot clear fragment area - current top activity is not {0}", "FragmentActivity");
				return;
			}

			var fragmentManager = fragmentActivity.SupportFragmentManager;			
			using (var fragmentTransaction = fragmentManager.BeginTransaction ()) 
			{				
				fragmentTransaction.Replace (Resource.Id.fragment_holder, BaseFragmentView.EmptyView, EmptyViewFragmentTag);
				fragmentTransaction.Commit ();
			}
		}

		/// <summary>
		/// Nothing happens when host is null or no fragment carries the placeholder tag.
		/// </summary>
		private void RemoveFragmentAreaPlaceholder(FragmentActivity host)
		{
			var fragmentManager = host?.SupportFragmentManager;
			var placeholder = fragmentManager?.FindFragmentByTag(EmptyViewFragmentTag);
			if (placeholder != null)
				fragmentManager.BeginTransaction().Remove(placeholder).Commit();
		}

		protected override void Show(global::Android.Content.Intent intent)
		{
			var activity = Activity;

			if (activity == null)
			{
				MvxTrace.Warning("Cannot Resolve current top activity");
				return;
			}

				// When the splash screen launches an intent with both NewTask and ClearTask, both
				// flags are stripped so the activity starts normally. For example,
				// NewTask|ClearTask|SingleTop becomes SingleTop. NewTask with ClearTask from any
				// other activity keeps its flags.
				if (intent.Flags.HasFlag(ActivityFlags.NewTask))
				{
					if (intent.Flags.HasFlag(ActivityFlags.ClearTask) && activity is MvxSplashScreenActivity)
					{					
						var flags = intent.Flags;
						flags &= ~(ActivityFlags.NewTask | ActivityFlags.ClearTask);
						intent.SetFlags(flags);
					}				
				}

			activity.StartActivity(intent);
		}

		/// <summary>
		/// This method is sealed, so subclasses change behaviour through ShowFragment and
		/// ShowActivity instead.
		/// </summary>
		public sealed override void Show(MvxViewModelRequest request)
		{
			// A pop request (BackNavigation) names no screen: it goes back as the back button does.
			if (request.RequestedBy?.Type == MvxRequestedByType.PopNavigation)
			{
				Activity?.OnBackPressed();
				return;
			}

			if (_fragmentHostRegistrationSettings.IsTypeRegisteredAsFragment(request.ViewModelType))
			{
				ShowFragment(request);
			}
			else
			{
				ShowActivity(request);
			}
		}

		/// <summary>
		/// Builds an intent for the activity request with the fragment request attached, then
		/// starts it through the Intent overload of Show.
		/// </summary>
		public void Show(MvxViewModelRequest request, MvxViewModelRequest fragmentRequest)
		{
			var presentationHints = GetIntent(request, fragmentRequest);
			Show(presentationHints);
		}

		/// <summary>
		/// With no fragment request, the base presenter builds and starts the intent. With one, the
		/// intent goes through GetIntent so the fragment request travels with it.
		/// </summary>
		protected virtual void ShowActivity(MvxViewModelRequest request, MvxViewModelRequest fragmentRequest = null)
		{
			if (fragmentRequest == null)
			{
				base.Show(request);
			}
			else
			{
				Show(request, fragmentRequest);
			}
		}

		protected virtual void ShowFragment(MvxViewModelRequest request)
		{
			var bundle = new Bundle();
		    var requestInJson = Serializer.Serializer.SerializeObject(request);
			bundle.PutString(ViewModelRequestBundleKey, requestInJson);

			// When the top activity is not the host registered for this view model, the host's
			// default request is shown as an activity, carrying the original request along. The
			// steps below only run when the host is already on top.
			if (!_fragmentHostRegistrationSettings.IsActualHostValid(request.ViewModelType))
			{
				Type hostTypeProperForCurrentRequest = _fragmentHostRegistrationSettings.GetFragmentHostViewModelType(request.ViewModelType);
				var hostRequest = MvxViewModelRequest.GetDefaultRequest(hostTypeProperForCurrentRequest);
				ShowActivity(hostRequest, request);
				return;
			}
			var attribute = _fragmentHostRegistrationSettings.GetMvxFragmentAttributeAssociatedWithCurrentHost(request.ViewModelType);
		
			// A fragment attribute with AddToBackStack false empties the whole fragment back stack
			// before the new fragment is shown.
			if (!attribute.AddToBackStack)
			{
				ClearActualFragmentsBackstack();
			}
		
			var fragmentType = _fragmentHostRegistrationSettings.GetFragmentTypeAssociatedWith(request.ViewModelType);
		
			GetActualFragmentHost().Show(request, bundle, fragmentType, attribute);
		}

		/// <summary>
		/// A plain close carries no special mode, so it uses CloseMode.None.
		/// </summary>
		public sealed override void Close(IMvxViewModel viewModel)
		{
			Close(viewModel, CloseMode.None);
		}

		public virtual void Close(IMvxViewModel viewModel, CloseMode closeMode)
		{
			if (_fragmentHostRegistrationSettings.IsTypeRegisteredAsFragment(viewModel.GetType()))
			{
				CloseFragment(viewModel, closeMode);
			}
			else
			{
				CloseActivity(viewModel);
			}
		}

		protected virtual void CloseActivity(IMvxViewModel viewModel)
		{		
			base.Close(viewModel);
		}

		protected virtual void CloseFragment(IMvxViewModel viewModel, CloseMode closeMode)
		{
			GetActualFragmentHost().Close(viewModel, closeMode);
		}

		/// <summary>
		/// The view model is closed first; only after that is the top activity resolved and
		/// NetworkingLoginStartView started with the ToMainScreen action.
		/// </summary>
		public virtual void ToMainOrClose(IMvxViewModel toClose)
		{		
			Close(toClose);
			var currentContext = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
			var intent = new Intent(currentContext.Activity, typeof(NetworkingLoginStartView));
			intent.SetAction(IntentAction.ToMainScreen);

			currentContext.Activity.StartActivity(intent);
		}

		private void OpenNavigationDrawer()
		{
			var currentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
			var idrawerHolder = currentActivity as INavigationDrawerHolder;
			if (idrawerHolder == null)
			{
				MvxTrace.Error("Cannot open navigation drawer - current top activity is not {0}", "INavigationDrawerHolder");
				return;
			}
			idrawerHolder.OpenNavigationDrawer();
		}

		private void CloseNavigationDrawer(Action action)
		{
			var currentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
			var idrawerHolder = currentActivity as INavigationDrawerHolder;
			if (idrawerHolder == null)
			{
				MvxTrace.Error("Cannot close navigation drawer - current top activity is not {0}", "INavigationDrawerHolder");
				return;
			}
			idrawerHolder.CloseNavigationDrawer(action);
		}

		/// <summary>
		/// Throws InvalidOperationException rather than returning null when the top activity is not
		/// an IFragmentHost. Both ShowFragment and CloseFragment call it.
		/// </summary>
		protected IFragmentHost GetActualFragmentHost()
		{
			var currentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
			var fragmentHost = currentActivity as IFragmentHost;

			if (fragmentHost == null)
			{
				throw new InvalidOperationException(string.Format("You are trying to close ViewModel associated with Fragment when currently top Activity ({0} does not implement IFragmentHost interface!", currentActivity.GetType()));
			}
			return fragmentHost;
		}

		/// <summary>
		/// PopBackStackImmediate with a null name and the Inclusive flag pops every back stack
		/// entry synchronously. It uses the support fragment manager for a FragmentActivity and the
		/// platform one otherwise.
		/// </summary>
		protected void ClearActualFragmentsBackstack()
		{
			var currentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

			if (currentActivity is FragmentActivity)
			{
				var fragmentActivity = (FragmentActivity)currentActivity;
				fragmentActivity.SupportFragmentManager.PopBackStackImmediate(null, (int)PopBackStackFlags.Inclusive);
			}
			else
			{
				currentActivity.FragmentManager.PopBackStackImmediate(null, PopBackStackFlags.Inclusive);
			}
		}

		protected Intent GetIntent(MvxViewModelRequest request, MvxViewModelRequest fragmentRequest)
		{
			var intent = CreateIntentForRequest(request);
			if (fragmentRequest != null)
			{
				// The serializer is resolved from Mvx on each call here, not through the lazy
				// Serializer property.
				var navigationSerializer = Mvx.Resolve<IMvxNavigationSerializer>();
				var fragmentsRequestJson = navigationSerializer.Serializer.SerializeObject(fragmentRequest);
				intent.PutExtra(ViewModelRequestBundleKey, fragmentsRequestJson);
			}
			return intent;
		}

		/// <summary>
		/// For a fragment view model, returns an intent for its host's default request with the
		/// fragment request attached. For anything else, returns a plain intent for the request.
		/// </summary>
		public Intent GetIntentFor(MvxViewModelRequest request )
		{
			if (_fragmentHostRegistrationSettings.IsTypeRegisteredAsFragment(request.ViewModelType))
			{
				Type hostTypeProperForCurrentRequest = _fragmentHostRegistrationSettings.GetFragmentHostViewModelType(request.ViewModelType);
				var hostRequest = MvxViewModelRequest.GetDefaultRequest(hostTypeProperForCurrentRequest);
				return GetIntent(hostRequest, request);
			}
			return GetIntent(request, null);
		}
	}
}
