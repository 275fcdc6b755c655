/*
 * Handles an incoming startup link by first waiting for MvvmCross setup through a loader, then
 * parsing the intent's URL and showing a web view model fragment inside this activity. Only
 * networking links whose action is "autologin" and whose conference id parses as an integer are
 * accepted. Any UriFormatException raised while handling the link is logged and the activity
 * finishes. The activity is not an MvvmCross activity itself, so it exposes a fixed placeholder
 * view model and reports create and destroy to the activity lifetime listener on its own. Whether
 * MvvmCross was already running before the link arrived decides the appStarted parameter passed to
 * the web view.
 */
using System;
using amc = Events.AppStartDelegates;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Exceptions;
using MvxFragment = Events.Android.Support.V4.Fragment;
using MvvmCross.Droid.Platform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using Events.Android.Controls;
using Events.Android.MVX;
using Events.Android.Utils;
using Events.Components.Impl;
using Events.Utils;
using Events.ViewModels;

namespace Events.Android.Views
{
    /// <summary>
    /// Opened by browsable VIEW links that use the app's scheme with host bravodor.com and a path
    /// beginning with /startup.
    /// </summary>
    [Activity(Theme = "@style/Theme.Bravodor",
        ScreenOrientation = ScreenOrientation.Portrait)]
    [Register("events.android.StartedByLinkModalView")]
    [IntentFilter(new[] { Intent.ActionView, },
        Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
        DataScheme = "@string/bravodor_scheme",
        DataHost = "bravodor.com",
        DataPathPrefix = "/startup")]
    internal sealed class StartedByLinkModalView : AppCompatActivity, LoaderManager.ILoaderCallbacks, IModalView,
        IMvxView, IMvxDataConsumer
    {
        // Captured before base.OnCreate and the setup loader run, so it tells a running app apart
        // from a cold start by link.
        private bool _isAppStarted;
        // Placeholder returned by both interface properties; their setters throw, so it cannot be
        // replaced.
        private readonly IMvxViewModel _viewModel = new MvxNullViewModel();

        // Android calls this overload only for activities that persist across reboots; it loads
        // the same layout and loader as the one-argument OnCreate.
        public override void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState)
        {
            base.OnCreate(savedInstanceState, persistentState);
            SetContentView(Resource.Layout.open_link);
            LoaderManager.InitLoader(0, new Bundle(), this);
        }

        IMvxViewModel IMvxView.ViewModel
        {
            get { return _viewModel; }
            set { throw new InvalidOperationException(); }
        }

        object IMvxDataConsumer.DataContext
        {
            get { return _viewModel; }
            set { throw new InvalidOperationException(); }
        }

        protected override void OnCreate(Bundle bundle)
        {
            _isAppStarted = MvxUtils.IsMvxInitialized;

            base.OnCreate(bundle);
            SetContentView(Resource.Layout.open_link);
            // ForceLoad starts the setup loader immediately; handling of the link continues in
            // OnLoadFinished once setup completes.
            LoaderManager.InitLoader(0, new Bundle(), this).ForceLoad();
        }

        private void OpenUrl(string url)
        {
            // The link's parameters are wrapped in a launcher bundle for parsing.
            OpenLink(new UrlLauncherBundle(StartupLink.Parse(url).Params));
        }

        private void OpenLink(UrlLauncherBundle urlLauncherBundle)
        {
            amc.UrlLauncher launcher;
            // A link that cannot be parsed throws, and OnLoadFinished catches it.
            if (amc.UrlLauncher.TryParse(urlLauncherBundle, out launcher))
            {
                OpenLink(launcher);
            }
            else
            {
                throw new UriFormatException("Failed to parse launcher bundle");
            }
        }

        private void OpenLink(amc.UrlLauncher launcher)
        {
            // Any other link type throws, which closes the activity through the catch in
            // OnLoadFinished.
            if (launcher.IsNetworkingLink && "autologin".Equals(launcher.Action))
            {
                OpenAutologin(launcher);
            }
            else
            {
                throw new UriFormatException(string.Format("Unsupported launcher link type: {0}", launcher.Action));
            }
        }

        private void OpenAutologin(amc.UrlLauncher launcher)
        {
            int conferenceId;
            // For example, an id of "12" passes, while "abc" or a missing id throws.
            if (!int.TryParse(launcher.ConferenceId, out conferenceId))
            {
                throw new UriFormatException("Conference id required");
            }

            var destinationUrl = launcher.InternalUrl;
            string addonIdentifier = null;
            var title = Strings.Title_firstLogin;
            var showToolbar = true;
            // False on a cold start by link, so the web view is told the app was not started
            // before.
            var showFilters = _isAppStarted;
            var image = WebViewImageType.BackCross;
            var shouldExtendUrl = true;
            ShowWebViewModel(UniversalWebViewModel.CreateViewModelParametersBundle(destinationUrl,
                title, defaultLeftImageType: image, appStarted: showFilters,
                screenName: string.Format("Networking: \"{0}\"", Strings.Title_firstLogin)));
        }

        private void ShowWebViewModel(IMvxBundle parameters)
        {
            // Loads the view model directly through the loader, marked as requested by "autologin"
            // with an empty saved-state bundle, so its view can be hosted in this activity.
            var viewModel =
                Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(
                    new MvxViewModelRequest<UniversalWebViewModel>(
                        parameters,
                        new MvxBundle(),
                        new MvxRequestedBy(MvxRequestedByType.Other, "autologin")),
                    null);

            // The view type registered for the view model must derive from the fragment type and
            // have a parameterless constructor, or the cast or CreateInstance throws.
            var fragmentType = Mvx.Resolve<IMvxViewsContainer>().GetViewType(viewModel.GetType());
            var fragment = (MvxFragment) Activator.CreateInstance(fragmentType);
            fragment.ViewModel = viewModel;

            using (var transaction = SupportFragmentManager.BeginTransaction())
            {
                transaction.Add(Resource.Id.toolbar_actionbar_container, fragment).Commit();
            }
        }
        
        protected override void OnDestroy()
        {
            // Uses SafeTryResolve because the activity can be destroyed before setup has
            // registered the listener.
            base.OnDestroy();

            IMvxAndroidActivityLifetimeListener listener;
            if (MvxUtils.SafeTryResolve(out listener))
            {
                listener.OnDestroy(this);
            }
        }

        Loader LoaderManager.ILoaderCallbacks.OnCreateLoader(int id, Bundle args)
        {
            // The loader runs MvvmCross setup for this activity.
            return new MvxSetupLoader(this);
        }

        void LoaderManager.ILoaderCallbacks.OnLoaderReset(Loader loader) { }

        void LoaderManager.ILoaderCallbacks.OnLoadFinished(Loader loader, Java.Lang.Object data)
        {
            // Setup has finished at this point, so Resolve succeeds; this is paired with the
            // listener call in OnDestroy.
            Mvx.Resolve<IMvxAndroidActivityLifetimeListener>().OnCreate(this);
            var container = FindViewById<UntouchableLayout>(Resource.Id.toolbar_actionbar_container);
            // Touches on the container are enabled only now that setup is done.
            container.AllowTouches();
            try
            {
                // Only UriFormatException is caught; other exceptions propagate.
                OpenUrl(Intent.DataString);
            }
            catch (UriFormatException e)
            {
                Mvx.Error("Failed to open link: {0}", e.Message);
                Finish();
            }
        }

        void IModalView.Close()
        {
            Finish();
        }
    }
}
