// Stand-in for MvvmCross 4's Android view plumbing (MvvmCross.Droid.Views): the view interfaces, and the adapter
// that gives an event-source activity its view model, lifetime notifications, saved state and results.
using System;
using System.Linq;
using Android.App;
using Android.OS;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Platform;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Droid.Views;
using MvvmCross.Platform.IoC;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Droid.Views
{
	public interface IMvxAndroidView : IMvxView, IMvxBindingContextOwner, IMvxLayoutInflaterHolder
	{
		void MvxInternalStartActivityForResult(Android.Content.Intent intent, int requestCode);
	}

	public interface IMvxAndroidView<TViewModel> : IMvxAndroidView, IMvxView<TViewModel>
		where TViewModel : class, IMvxViewModel
	{
	}

	public interface IMvxAndroidSplashScreenActivity
	{
		void InitializationComplete();
	}

	public static class MvxViewExtensions
	{
		/// <summary>
		/// The view model type a view shows: from IMvxView&lt;T&gt;, else from its most derived ViewModel property
		/// when that is typed more narrowly than IMvxViewModel; null when it cannot be told.
		/// </summary>
		public static Type FindAssociatedViewModelType(this Type viewType)
		{
			var typed = viewType.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IMvxView<>));
			if (typed != null)
				return typed.GetGenericArguments()[0];
			for (var current = viewType; current != null; current = current.BaseType)
			{
				var property = current.GetProperty("ViewModel", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly);
				if (property != null && typeof(IMvxViewModel).IsAssignableFrom(property.PropertyType) && property.PropertyType != typeof(IMvxViewModel))
					return property.PropertyType;
			}
			return null;
		}

		/// <summary>
		/// Blocks until the app's set-up has run (splash screens run it themselves).
		/// </summary>
		public static void EnsureSetupInitialized(this Activity activity)
		{
			if (activity is IMvxAndroidSplashScreenActivity)
				return;
			MvxAndroidSetupSingleton.EnsureSingletonAvailable(activity.ApplicationContext).EnsureInitialized();
		}
	}

	public class MvxActivityAdapter : MvxBaseActivityAdapter
	{
		public MvxActivityAdapter(IMvxEventSourceActivity eventSource)
			: base(eventSource)
		{
		}

		protected IMvxAndroidView AndroidView
		{
			get { return Activity as IMvxAndroidView; }
		}

		/// <summary>
		/// Loads the view model the intent asks for (with the saved state) and sets it on the view.
		/// </summary>
		protected override void EventSourceOnCreateCalled(object sender, MvxValueEventArgs<Bundle> eventArgs)
		{
			Activity.EnsureSetupInitialized();
			OnLifetime(listener => listener.OnCreate(Activity));
			if (Activity is IMvxAndroidSplashScreenActivity || AndroidView == null || AndroidView.ViewModel != null)
				return;
			IMvxBundle savedState = null;
			IMvxSavedStateConverter converter;
			if (eventArgs.Value != null && Mvx.TryResolve(out converter))
				savedState = converter.Read(eventArgs.Value);
			var loader = Mvx.Resolve<IMvxAndroidViewModelLoader>();
			AndroidView.ViewModel = loader.Load(Activity.Intent, savedState, Activity.GetType().FindAssociatedViewModelType());
		}

		protected override void EventSourceOnNewIntentCalled(object sender, MvxValueEventArgs<Android.Content.Intent> e)
		{
			OnLifetime(listener => listener.OnViewNewIntent(Activity));
		}

		protected override void EventSourceOnStartCalled(object sender, EventArgs eventArgs)
		{
			OnLifetime(listener => listener.OnStart(Activity));
		}

		protected override void EventSourceOnRestartCalled(object sender, EventArgs eventArgs)
		{
			OnLifetime(listener => listener.OnRestart(Activity));
		}

		protected override void EventSourceOnResumeCalled(object sender, EventArgs eventArgs)
		{
			OnLifetime(listener => listener.OnResume(Activity));
		}

		protected override void EventSourceOnPauseCalled(object sender, EventArgs eventArgs)
		{
			OnLifetime(listener => listener.OnPause(Activity));
		}

		protected override void EventSourceOnStopCalled(object sender, EventArgs eventArgs)
		{
			OnLifetime(listener => listener.OnStop(Activity));
		}

		protected override void EventSourceOnDestroyCalled(object sender, EventArgs eventArgs)
		{
			OnLifetime(listener => listener.OnDestroy(Activity));
			AndroidView?.BindingContext?.ClearAllBindings();
		}

		/// <summary>
		/// Only the saved-state bundle is written in this stub. MvvmCross also caches the live view
		/// model (IMvxSingleViewModelCache), so an activity that is recreated can take that view
		/// model back instead of loading a new one.
		/// </summary>
		protected override void EventSourceOnSaveInstanceStateCalled(object sender, MvxValueEventArgs<Bundle> bundleArgs)
		{
			var viewModel = AndroidView?.ViewModel;
			IMvxSavedStateConverter converter;
			if (viewModel == null || bundleArgs.Value == null || !Mvx.TryResolve(out converter))
				return;
			converter.Write(bundleArgs.Value, viewModel.SaveStateBundle());
		}

		protected override void EventSourceOnActivityResultCalled(object sender, MvxValueEventArgs<MvxActivityResultParameters> e)
		{
			IMvxIntentResultSink sink;
			// With no result sink registered, the result is dropped silently in this stub, whereas
			// MvvmCross resolves the sink outright and throws when it is missing.
			if (Mvx.TryResolve(out sink))
				sink.OnResult(new MvxIntentResultEventArgs(e.Value.RequestCode, e.Value.ResultCode, e.Value.Data));
		}

		private static void OnLifetime(Action<IMvxAndroidActivityLifetimeListener> action)
		{
			IMvxAndroidActivityLifetimeListener listener;
			// Lifetime events are skipped in this stub when there is no IoC provider or no
			// listener is registered, whereas MvvmCross resolves the listener outright and throws
			// when it is missing.
			if (MvxSingleton<IMvxIoCProvider>.Instance != null && Mvx.TryResolve(out listener))
				action(listener);
		}
	}
}
