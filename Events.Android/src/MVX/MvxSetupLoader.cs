/*
 * Runs MvvmCross setup on a background loader thread and reports the outcome as a Result object. A
 * static lock makes concurrent loaders wait on a single initialization. Once a loader has
 * succeeded, starting it again delivers a success result without loading again. Results are
 * delivered only while the loader is started.
 */
using Android.App;

namespace Events.Android.MVX
{
	using global::Android.Content;
	using global::Android.Util;

	using MvvmCross.Droid.Platform;
	using MvvmCross.Platform.Exceptions;

	using Java.Lang;

	using IOC;

	internal sealed class MvxSetupLoader : AsyncTaskLoader
    {
		private readonly static object _lock = new object();

		/// <summary>
		///     Indicates if the MVVM Cross initialization process was successfully completed.
		/// </summary>
		private bool _initializationCompleted;

		public MvxSetupLoader(Context context)
			: base(context)
		{
		}

		/// <summary>
		/// The outcome is wrapped in a Java object because loader results are passed as
		/// Java.Lang.Object.
		/// </summary>
		public sealed class Result : Object
		{
			private readonly bool _success;
			public Result(bool success)
			{
                _success = success;
			}

			public bool Success
			{
				get
				{
					return _success;
				}
			}
		}
        
		public override Object LoadInBackground()
		{
			lock (_lock)
			{
			    try
			    {
			        MvxAndroidSetupSingleton.EnsureSingletonAvailable(Context.ApplicationContext).EnsureInitialized();
                }
			    catch (MvxException ex)
			    {
			        // Setup failures of this type are logged and turned into a false result
			        // instead of being thrown.
			        Log.Error("MvxSetupLoader", "Failed to setup mvx: {0}", ex.Message);

			        return new Result(false);
			    }

				_initializationCompleted = true;
			}

			return new Result(true);
		}

		protected override void OnStartLoading()
		{
			if (!_initializationCompleted)
				ForceLoad();
			else
			{
				DeliverResult(new Result(true));
			}
		}

		public override void DeliverResult(Object data)
		{
			if (IsStarted)
				base.DeliverResult(data);
		}

		protected override void OnStopLoading()
        {
            CancelLoad();
        }

		protected override void OnReset()
        {
            OnStopLoading();
        }
	}
}
