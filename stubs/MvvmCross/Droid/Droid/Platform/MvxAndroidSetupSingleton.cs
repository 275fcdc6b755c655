// Stand-in for MvvmCross 4's set-up singleton (MvvmCross.Droid.Platform): finds the app's Setup class, creates it
// once, and runs it either at once (EnsureInitialized) or behind a splash screen (InitializeFromSplashScreen).
using System;
using System.Linq;
using System.Threading;
using Android.Content;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Platform.IoC;

namespace MvvmCross.Droid.Platform
{
	public class MvxAndroidSetupSingleton : MvxSingleton<MvxAndroidSetupSingleton>, IDisposable
	{
		private static readonly object LockObject = new object();
		private MvxAndroidSetup _setup;
		private bool _initialized;
		private bool _initializing;
		private IMvxAndroidSplashScreenActivity _currentSplashScreen;

		protected MvxAndroidSetupSingleton()
		{
		}

		/// <summary>
		/// Runs the whole set-up on the calling thread unless it has run or is running (then waits for it).
		/// </summary>
		public virtual void EnsureInitialized()
		{
			lock (LockObject)
			{
				while (_initializing)
					Monitor.Wait(LockObject);
				if (_initialized)
					return;
				_initializing = true;
			}
			try
			{
				_setup.Initialize();
			}
			finally
			{
				lock (LockObject)
				{
					_initializing = false;
					_initialized = true;
					Monitor.PulseAll(LockObject);
				}
			}
		}

		/// <summary>
		/// The primary set-up runs now, the secondary on a pool thread; the splash screen is told on the main thread
		/// when it is done (at once when it already is).
		/// </summary>
		public virtual void InitializeFromSplashScreen(IMvxAndroidSplashScreenActivity splashScreen)
		{
			lock (LockObject)
			{
				_currentSplashScreen = splashScreen;
				if (_initialized)
				{
					splashScreen.InitializationComplete();
					return;
				}
				if (_initializing)
					return;
				_initializing = true;
			}
			_setup.InitializePrimary();
			ThreadPool.QueueUserWorkItem(_ =>
			{
				_setup.InitializeSecondary();
				lock (LockObject)
				{
					_initializing = false;
					_initialized = true;
					Monitor.PulseAll(LockObject);
				}
				Mvx.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(() =>
				{
					IMvxAndroidSplashScreenActivity current;
					lock (LockObject)
						current = _currentSplashScreen;
					current?.InitializationComplete();
				});
			});
		}

		public virtual void RemoveSplashScreen(IMvxAndroidSplashScreenActivity splashScreen)
		{
			lock (LockObject)
			{
				if (_currentSplashScreen == splashScreen)
					_currentSplashScreen = null;
			}
		}

		public static MvxAndroidSetupSingleton EnsureSingletonAvailable(Context applicationContext)
		{
			if (Instance != null)
				return Instance;
			lock (LockObject)
			{
				if (Instance != null)
					return Instance;
				var instance = new MvxAndroidSetupSingleton();
				instance.CreateSetup(applicationContext);
				return Instance;
			}
		}

		protected virtual void CreateSetup(Context applicationContext)
		{
			var setupType = FindSetupType();
			if (setupType == null)
				throw new MvxException("Could not find a Setup class for application");
			try
			{
				_setup = (MvxAndroidSetup)Activator.CreateInstance(setupType, applicationContext);
			}
			catch (Exception exception)
			{
				throw exception.MvxWrap("Failed to create instance of {0}", setupType.FullName);
			}
		}

		/// <summary>
		/// The class named Setup deriving from MvxAndroidSetup, in any loaded assembly.
		/// </summary>
		protected virtual Type FindSetupType()
		{
			return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.ExceptionSafeGetTypes())
				.FirstOrDefault(t => t.Name == "Setup" && typeof(MvxAndroidSetup).IsAssignableFrom(t));
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool isDisposing)
		{
			if (isDisposing)
			{
				lock (LockObject)
					_currentSplashScreen = null;
			}
		}
	}
}
