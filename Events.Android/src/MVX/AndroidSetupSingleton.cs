/*
 * Creates the app's MvvmCross Android setup once per process and runs it, either blocking a caller
 * until it is ready or notifying a splash screen when it finishes. EnsureSingletonAvailable builds
 * the setup from the discovered Setup type. StartSetupInitialization then runs primary
 * initialization on the calling thread and secondary initialization on the thread pool. LockObject
 * guards the shared completion source, the initialized flag and the current splash screen. A
 * non-null completion source means a run has started, so later callers join that run instead of
 * starting another.
 */
using Android.Content;
using MvvmCross.Droid.Platform;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Platform.IoC;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Events.Android.MVX
{
    public sealed class AndroidSetupSingleton
        : MvxAndroidSetupSingleton
    {
        private AndroidSetupSingleton()
        {
        }

        private static readonly object LockObject = new object();
        /// <summary>
        /// Static, so it is shared process-wide; whichever of EnsureInitialized or
        /// InitializeFromSplashScreen runs first creates it, and nothing here resets it.
        /// </summary>
        private static TaskCompletionSource<bool> IsInitialisedTaskCompletionSource;

        private MvxAndroidSetup _setup;
        private bool _initialized;
        private IMvxAndroidSplashScreenActivity _currentSplashScreen;

        public override void EnsureInitialized()
        {
            lock (LockObject)
            {
                if (_initialized)
                    return;

                if (IsInitialisedTaskCompletionSource == null)
                    IsInitialisedTaskCompletionSource = StartSetupInitialization();
                else
                    Mvx.Trace("EnsureInitialized has already been called so now waiting for completion");
            }

            // Waits outside the lock because the background work must take LockObject to complete
            // the task; waiting inside it would deadlock.
            IsInitialisedTaskCompletionSource.Task.Wait();
        }

        public override void RemoveSplashScreen(IMvxAndroidSplashScreenActivity splashScreen)
        {
            lock (LockObject)
            {
                // Clears whichever splash screen is current, whatever the argument, so the
                // completion callback has nothing to notify.
                _currentSplashScreen = null;
            }
        }

        public override void InitializeFromSplashScreen(IMvxAndroidSplashScreenActivity splashScreen)
        {
            lock (LockObject)
            {
                _currentSplashScreen = splashScreen;

                // Setup has already finished, so the splash screen is notified at once on the
                // calling thread.
                if (_initialized)
                {
                    _currentSplashScreen?.InitializationComplete();

                    return;
                }
                // Setup is still running; storing the splash screen above is enough for the
                // completion callback to notify it.
                if (IsInitialisedTaskCompletionSource != null)
                    return;

                IsInitialisedTaskCompletionSource = StartSetupInitialization();
            }
        }

        public static void Initialize(Context applicationContext)
        {
            if (!(EnsureSingletonAvailable(applicationContext) is AndroidSetupSingleton))
            {
                throw new InvalidOperationException($"{nameof(AndroidSetupSingleton)} initialization failed");
            }
        }

        public static MvxAndroidSetupSingleton EnsureSingletonAvailable(Context applicationContext)
        {
            // The unlocked test skips the lock once an instance exists; the locked test stops two
            // threads from both creating a setup.
            if (Instance != null) return Instance;
            lock (LockObject)
            {
                if (Instance != null) return Instance;
                var setup = new AndroidSetupSingleton();
                setup.CreateSetup(applicationContext);
                return Instance;
            }
        }

        protected override void CreateSetup(Context applicationContext)
        {
            var setupType = FindSetupType();
            if (setupType == null)
            {
                throw new MvxException("Could not find a Setup class for application");
            }

            try
            {
                // The Setup type needs a public constructor taking the application Context; any
                // failure is rethrown, wrapped with the type name.
                _setup = (MvxAndroidSetup)Activator.CreateInstance(setupType, applicationContext);
            }
            catch (Exception e)
            {
                throw e.MvxWrap("Failed to create instance of {0}", setupType.FullName);
            }
        }

        protected override Type FindSetupType()
        {
            // Scans every loaded assembly for a type named exactly Setup that derives from
            // MvxAndroidSetup; the first match in enumeration order wins, and null makes
            // CreateSetup throw.
            var setupTypes = AppDomain.CurrentDomain.GetAssemblies()
                 .SelectMany(assembly => assembly.ExceptionSafeGetTypes(), (assembly, type) => new { assembly, type })
                     .Where(a => a.type.Name == "Setup")
                     .Where(a => typeof(MvxAndroidSetup).IsAssignableFrom(a.type))
                     .Select(a => a.type);
            return setupTypes.FirstOrDefault();
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                lock (LockObject)
                {
                    _currentSplashScreen = null;
                }
            }
            base.Dispose(isDisposing);
        }

        private TaskCompletionSource<bool> StartSetupInitialization()
        {
            var tcs = new TaskCompletionSource<bool>();

            // Runs synchronously on the caller's thread while it holds LockObject, so other
            // initialization requests block until it returns.
            _setup.InitializePrimary();
            ThreadPool.QueueUserWorkItem(_ =>
            {
                _setup.InitializeSecondary();

                lock (LockObject)
                {
                    // The task and the flag are set together under the lock, so no caller that
                    // takes the lock sees one without the other.
                    tcs.SetResult(true);
                    _initialized = true;

                    var dispatcher = Mvx.GetSingleton<IMvxMainThreadDispatcher>();
                    // The splash screen is read only when this runs on the main thread, so one
                    // removed or disposed in the meantime is skipped.
                    dispatcher.RequestMainThreadAction(() =>
                    {
                        if (_currentSplashScreen != null)
                            _currentSplashScreen?.InitializationComplete();
                    });
                }
            });

            return tcs;
        }
    }
}
