/*
 * Base activity for fragment-caching screens. It has the same lazy alert handlers, analytics view
 * model access and permission-result event as the AppCompat base. It adds two things. Back presses
 * go first to the fragment in a fixed container, which can consume them. Cached fragments get tags
 * built from the view model type and request parameters, so each distinct request maps to its own
 * tag. The generic subclass only retypes ViewModel.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Events.Android.Services.Alert;
using Events.Android.Support.V7.AppCompat;
using Events.Android.Views;
using Events.Services.Alert;
using Events.ViewModels;
using MvvmCross.Core.ViewModels;

namespace Events.Android.Views
{
	abstract class BaseCachingFragmentCompatActivity
		: CachingFragmentCompatActivity, IAnalyticsTrackableView, IAlertHandlerView, IPermissionsEventSourceActivity
	{
		public event EventHandler<PermissionResultEventArgs> PermissionResult;

		private Lazy<IReadOnlyList<IAlertHandler>> _alertHandlers;

		protected BaseCachingFragmentCompatActivity() : base()
		{
			// The virtual factory is deferred until AlertHandlers is first read, so subclass
			// overrides run after construction.
			_alertHandlers = new Lazy<IReadOnlyList<IAlertHandler>>(() => CreateAlertHandlers());

			this.AddEventListeners();
		}

		public IReadOnlyList<IAlertHandler> AlertHandlers
		{
			get { return _alertHandlers.Value; }
		}

        public virtual IAnalyticsTrackable AnalyticsTrackable
        {
            get { return ViewModel as IAnalyticsTrackable; }
        }

        public override void OnBackPressed()
		{
			// The fragment in the container with this resource id gets first chance at the back
			// press.
			global::Android.Support.V4.App.Fragment currentFragment = SupportFragmentManager.FindFragmentById(2131427691);
			if(currentFragment is IBackHandler)
			{
				// If the fragment returns true, the activity's default back behaviour is skipped;
				// otherwise, or when it is not an IBackHandler, the base handles it.
				bool handled = ((IBackHandler) currentFragment).OnBackPressed();
				if(handled)
				{
					return;
				}
			}

			base.OnBackPressed();
		}

		public sealed override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
		{
			// Fix the signature, otherwise MvvmCross will fail with exceptions stating that it cannot
			// find the intended method to invoke with native enumeration type.

			var fixedPermissionResults = new Permission[grantResults.Length];
			for(int i = 0; i < grantResults.Length; ++i)
			{
				// The results are converted through int into a fresh array before being passed on.
				int grantResult = (int) grantResults[i];
				fixedPermissionResults[i] = (Permission) grantResult;
			}

			OnRequestPermissionsResultFixed(requestCode, permissions, fixedPermissionResults);
		}

		protected virtual void OnRequestPermissionsResultFixed(int requestCode, string[] permissions, Permission[] grantResults)
		{
			base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            // The event is raised after the base handling; requestCode is narrowed to short.
            PermissionResult?.Invoke(this, new PermissionResultEventArgs((short) requestCode, permissions, grantResults));
        }

		protected override string GetFragmentTag(MvxViewModelRequest request, Bundle bundle, Type fragmentType)
		{
			// For a view model "A.B" with parameters {id: 5}, this builds "A.B#[id:5]". The same
			// type with other parameters gets a different tag. The bundle and fragmentType are not
			// used, and parameters appear in dictionary enumeration order.
			var tag = new StringBuilder(request.ViewModelType.FullName);
			if(request.ParameterValues != null)
			{
				foreach(var pair in request.ParameterValues)
				{
					tag.AppendFormat("#[{0}:{1}]", pair.Key, pair.Value);
				}
			}

			return tag.ToString();
		}

		protected virtual IReadOnlyList<IAlertHandler> CreateAlertHandlers()
		{
			return new[] {
				new SimpleAlertHandler(this, AlertService.Instance)
			};
		}
	}

	abstract class BaseCachingFragmentCompatActivity<TViewModel> : BaseCachingFragmentCompatActivity
		where TViewModel : class, MvvmCross.Core.ViewModels.IMvxViewModel
	{
		protected BaseCachingFragmentCompatActivity() : base()
		{
				
		}

		public new TViewModel ViewModel
		{
			// The cast throws if the base view model is another type.
			get { return (TViewModel) base.ViewModel; }
			set { base.ViewModel = value; }
		}
	}
}
