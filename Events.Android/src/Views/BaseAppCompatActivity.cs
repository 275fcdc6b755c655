/*
 * Base activity for MvvmCross AppCompat screens. It builds its alert handlers lazily, exposes its
 * view model for analytics, and re-raises permission results as an event. The sealed permission
 * override copies the results into a new array and hands them to a virtual method. That method
 * calls the base implementation and then raises PermissionResult. The generic subclass only
 * retypes ViewModel.
 */
using System;
using System.Collections.Generic;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Events.Android.Services.Alert;
using Events.Services.Alert;
using MvvmCross.Droid.Support.V7.AppCompat;

namespace Events.Android.Views
{
	abstract class BaseAppCompatActivity
		: MvxAppCompatActivity, IAnalyticsTrackableView, IAlertHandlerView, IPermissionsEventSourceActivity
	{
		public event EventHandler<PermissionResultEventArgs> PermissionResult;

		private readonly Lazy<IReadOnlyList<IAlertHandler>> _alertHandlers;

		protected BaseAppCompatActivity() : base()
		{
			// Lazy delays the virtual CreateAlertHandlers call until AlertHandlers is first read,
			// so an override does not run from inside this constructor.
			_alertHandlers = new Lazy<IReadOnlyList<IAlertHandler>>(() => CreateAlertHandlers());

			this.AddEventListeners();
		}

		public IReadOnlyList<IAlertHandler> AlertHandlers
		{
			get { return _alertHandlers.Value; }
		}

        public virtual Events.ViewModels.IAnalyticsTrackable AnalyticsTrackable
        {
            // This is null when the view model does not implement IAnalyticsTrackable.
            get { return ViewModel as Events.ViewModels.IAnalyticsTrackable; }
        }

        protected virtual IReadOnlyList<IAlertHandler> CreateAlertHandlers()
		{
			return new[] {
				new SimpleAlertHandler(this, AlertService.Instance)
			};
		}

		public sealed override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
		{
			// Fix the signature, otherwise MvvmCross will fail with exceptions stating that it cannot
			// find the intended method to invoke with native enumeration type.

			var fixedPermissionResults = new Permission[grantResults.Length];
			for(int i = 0; i < grantResults.Length; ++i)
			{
				// Each value round-trips through int into a new array; an empty input gives an
				// empty copy.
				int grantResult = (int) grantResults[i];
				fixedPermissionResults[i] = (Permission) grantResult;
			}

			OnRequestPermissionsResultFixed(requestCode, permissions, fixedPermissionResults);
		}

		protected virtual void OnRequestPermissionsResultFixed(int requestCode, string[] permissions, Permission[] grantResults)
		{
			base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            // requestCode is cast to short, so values outside the short range wrap.
            PermissionResult?.Invoke(this, new PermissionResultEventArgs((short) requestCode, permissions, grantResults));
        }
	}

	abstract class BaseAppCompatActivity<TViewModel> : BaseAppCompatActivity
		where TViewModel : class, MvvmCross.Core.ViewModels.IMvxViewModel
	{
		protected BaseAppCompatActivity() : base()
		{
				
		}

		public new TViewModel ViewModel
		{
			// A view model of another type makes this cast throw; null passes through.
			get { return (TViewModel) base.ViewModel; }
			set { base.ViewModel = value; }
		}
	}
}
