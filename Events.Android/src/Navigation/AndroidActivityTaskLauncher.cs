/*
 * Starts screens from the splash activity, translating view-model requests into intents. When the
 * splash is the root of its task, it rebuilds a back stack with the app's start screen under the
 * requested intent. Otherwise it only starts the requested intent, if there is one.
 */
namespace Events.Android.Navigation
{
	using System;

	using global::Android.App;
	using global::Android.Content;
    using TaskStackBuilder = global::Android.Support.V4.App.TaskStackBuilder;

	using MvvmCross.Core.ViewModels;
	using MvvmCross.Platform;
    using Presentation;
	using Views;
    using AppStartDelegates;

	internal sealed class AndroidActivityTaskLauncher
    {
        private readonly Activity _activity;
        /// <summary>
        /// This is resolved when the object is constructed, so the MvvmCross container must already
        /// be set up by then.
        /// </summary>
        private readonly IAndroidViewIntentTranslator _intentTranslator = Mvx.Resolve<IAndroidViewIntentTranslator>();

		public AndroidActivityTaskLauncher(SplashScreenActivity activity)
		{
			this._activity = activity;
		}

        public Activity Context
		{
			get { return this._activity; }
		}

		public void LaunchApplicationAndStartRequest(MvxViewModelRequest request)
		{
			var intent = this._intentTranslator.GetIntentFor(request);
			this.LaunchApplicationAndStartIntent(intent);
		}

		public void LaunchApplicationAndStartIntent(Intent intent)
		{
			if (intent == null) throw new ArgumentNullException("intent");

			this.LaunchApplicationAndShowIntent(intent);
		}
        
		/// <summary>
		/// With no intent, a root splash opens only the start screen and a non-root splash starts
		/// nothing.
		/// </summary>
		public void LaunchApplicationFromStartIfNeeded()
		{
			this.LaunchApplicationAndShowIntent();
		}

		private void LaunchApplicationAndShowIntent(Intent intent = null)
		{
            if (this._activity.IsTaskRoot)
            {
                var start = _intentTranslator.GetIntentFor(Mvx.Resolve<IAppStart>().GetStartRequest(null));
                // NewTask together with ClearTask drops whatever the task held, so the start
                // screen becomes the new root of the task.
                start.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);

                var stackBuilder = TaskStackBuilder.Create(_activity);
                stackBuilder.AddNextIntent(start); 
                if (intent != null)
	                stackBuilder.AddNextIntent(intent);
                stackBuilder.StartActivities();
            }
            else
                if (intent != null)	_activity.StartActivity(intent);
            
		}
	}
}
