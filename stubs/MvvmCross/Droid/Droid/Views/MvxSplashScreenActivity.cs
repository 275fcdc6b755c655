// Stand-in for MvvmCross 4's splash screen (MvvmCross.Droid.Views): the launcher activity that starts the set-up
// and, once it is done and the splash is in front, starts the app (IMvxAppStart).
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Platform;
using MvvmCross.Platform;

namespace MvvmCross.Droid.Views
{
	public abstract class MvxSplashScreenActivity : MvxActivity, IMvxAndroidSplashScreenActivity
	{
		public const int NoContent = 0;

		private readonly int _resourceId;
		private bool _isResumed;

		protected MvxSplashScreenActivity(int resourceId = NoContent)
		{
			_resourceId = resourceId;
		}

		protected MvxSplashScreenActivity(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		protected virtual void RequestWindowFeatures()
		{
			RequestWindowFeature(WindowFeatures.NoTitle);
		}

		/// <summary>
		/// Starts (or joins) the set-up; the content is the plain layout, without bindings.
		/// </summary>
		protected override void OnCreate(Bundle bundle)
		{
			RequestWindowFeatures();
			MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).InitializeFromSplashScreen(this);
			base.OnCreate(bundle);
			if (_resourceId != NoContent)
				SetContentView(LayoutInflater.Inflate(_resourceId, null));
		}

		protected override void OnResume()
		{
			base.OnResume();
			_isResumed = true;
			MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).InitializeFromSplashScreen(this);
		}

		protected override void OnPause()
		{
			_isResumed = false;
			MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).RemoveSplashScreen(this);
			base.OnPause();
		}

		public virtual void InitializationComplete()
		{
			if (!_isResumed)
				return;
			TriggerFirstNavigate();
		}

		protected virtual void TriggerFirstNavigate()
		{
			Mvx.Resolve<IMvxAppStart>().Start();
		}
	}
}
