/*
 * Opens meeting links that reach the app through a browser intent. It waits for MvvmCross setup
 * through a loader, then reads meetingId, conferenceId and pin from the link, builds the
 * meeting-status address, and opens UniversalWebViewModel as a modal. The activity finishes once
 * that is launched, or straight away when a parameter is missing or not a valid integer. Whether
 * MvvmCross was already set up when the activity was created is passed along as appStarted. It
 * serves a fixed null view model and refuses any attempt to replace it.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Views;
using MvvmCross.Droid.Platform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using Events.Android.Misc;
using Events.Android.MVX;
using Events.Android.Utils;
using Events.Components.Impl;
using Events.Components.Util;
using Events.Services.ServerConfig;
using Events.Utils;

namespace Events.Android.Views
{
    // Matches http and https links on three hosts, with the accepted paths taken from a string
    // resource.
    [Activity(Theme = "@style/Theme.Bravodor", ScreenOrientation = ScreenOrientation.Portrait)]
    [IntentFilter(new[] { Intent.ActionView },
		  Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
		  DataScheme = "http",
		  DataHost = "dev.meetings.example",
		  DataPathPattern = "@string/startup_meeting_filter_path")]
    [IntentFilter(new[] { Intent.ActionView },
		  Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
		  DataScheme = "https",
		  DataHost = "dev.meetings.example",
		  DataPathPattern = "@string/startup_meeting_filter_path")]
    [IntentFilter(new[] { Intent.ActionView },
		  Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
		  DataScheme = "http",
		  DataHost = "test.meetings.example",
		  DataPathPattern = "@string/startup_meeting_filter_path")]
    [IntentFilter(new[] { Intent.ActionView },
		  Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
		  DataScheme = "https",
		  DataHost = "test.meetings.example",
		  DataPathPattern = "@string/startup_meeting_filter_path")]
    [IntentFilter(new[] { Intent.ActionView },
		  Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
		  DataScheme = "http",
		  DataHost = "meetings.example",
		  DataPathPattern = "@string/startup_meeting_filter_path")]
    [IntentFilter(new[] { Intent.ActionView },
		  Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
		  DataScheme = "https",
		  DataHost = "meetings.example",
		  DataPathPattern = "@string/startup_meeting_filter_path")]
    [Register("events.android.MeetingLinkActivity")]
	internal sealed class MeetingLinkActivity : AppCompatActivity, LoaderManager.ILoaderCallbacks, IModalView, IMvxView, MvvmCross.Platform.Core.IMvxDataConsumer
	{
        // Read before setup runs, so it tells whether MvvmCross was already initialized when this
        // link arrived.
        private bool _isAppStarted;
        // Returned as both ViewModel and DataContext; setting either one throws.
        private readonly IMvxViewModel _viewModel = new MvxNullViewModel();

		protected override void OnCreate(Bundle savedInstanceState)
		{
		    _isAppStarted = MvxUtils.IsMvxInitialized;

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.MeetingLinkView);

            // Loader 0 runs MvxSetupLoader, and OnLoadFinished carries on once setup is done.
            LoaderManager.InitLoader(0, null, this);
		}

	    IMvxViewModel IMvxView.ViewModel
	    {
            get
            {
                return _viewModel;
            }

            set
            {
                throw new InvalidOperationException();
            }
	    }

        object MvvmCross.Platform.Core.IMvxDataConsumer.DataContext
        {
            get
            {
                return _viewModel;
            }

            set
            {
                throw new InvalidOperationException();
            }
        }

	    global::Android.Content.Loader LoaderManager.ILoaderCallbacks.OnCreateLoader(int id, Bundle args)
	    {
            return new MvxSetupLoader(this);
	    }

	    void LoaderManager.ILoaderCallbacks.OnLoaderReset(global::Android.Content.Loader loader)
	    {
	    }

        void LoaderManager.ILoaderCallbacks.OnLoadFinished(global::Android.Content.Loader loader, Java.Lang.Object data)
	    {
	        // After setup, this activity reports its creation to the lifetime listener by hand,
	        // then opens the link from the intent's data.
	        Mvx.Resolve<IMvxAndroidActivityLifetimeListener>().OnCreate(this);
            OpenUrl(Intent.DataString);
	    }

		protected override void OnDestroy()
		{
			base.OnDestroy();

            IMvxAndroidActivityLifetimeListener lifetime;
            // Tries to resolve the listener rather than requiring it, because it may not be
            // registered if setup never finished.
            if (MvxUtils.SafeTryResolve(out lifetime))
            {
                lifetime.OnDestroy(this);
            }
		}
		
		private void OpenUrl(string url)
		{
			OpenUrl(StartupLink.Parse(url));
		}

        private void OpenUrl(StartupLink link)
        {
            var @params = link.Params;
            // Adds the startup flag to the parsed link's own parameter dictionary, which then goes
            // to RequestBundle.
            @params.Add("appStarted", _isAppStarted.ToString());

            IMvxBundle bundle;
            try
            {
                // A missing key, a non-numeric id or an id outside the Int32 range ends the
                // activity without navigating.
                bundle = RequestBundle(@params);
            }
            catch (KeyNotFoundException)
            {
                Finish();
                return;
            }
            catch (FormatException)
            {
                Finish();
                return;
            }
            catch (OverflowException)
            {
                Finish();
                return;
            }

            OpenUrl(bundle);
        }

		private void OpenUrl(IMvxBundle paramentersBundle)
		{
            var presentationBundle = new MvxBundle();
            // Marks the presentation as modal for the launcher.
            presentationBundle.Data.Add("NavigationType", "Modal");

            var launcher = new ViewModelLauncher<Events.ViewModels.UniversalWebViewModel>(paramentersBundle, presentationBundle, null);
            launcher.Launch();


			// Finished right after launching, so this activity does not stay in the back stack.
			Finish();
		}

		// Needs meetingId and conferenceId as Int32 strings and a pin; "12" parses, while "abc"
		// throws FormatException and a missing key throws KeyNotFoundException. The resource
		// address is built from the default server settings.
		private IMvxBundle RequestBundle(IDictionary<string, string> @params)
		{
            var meetingId = Int32.Parse(@params["meetingId"]);
            var conferenceId = Int32.Parse(@params["conferenceId"]);
            var pin = @params["pin"];

			var resource = new NetworkingUriComposer(ServerSettings.DefaultSettings).NotificationMeetingStatus(conferenceId, pin, meetingId);

            return Events.ViewModels.UniversalWebViewModel.CreateViewModelParametersBundle(resource,
                                                                              Strings.Title_firstLogin,
                                                                              null,
                                                                              true,
                                                                              true,
                                                                              null,
                                                                              WebViewImageType.Unknown,
                                                                              _isAppStarted,
                                                                              null);
		}

        // Closing the modal finishes this activity and then calls ResumeApp.
        public void Close()
        {
            Finish();
            this.ResumeApp();
        }
	}
}
