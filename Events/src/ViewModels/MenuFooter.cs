/*
 * Backs a menu footer: a logo URL, whether the logo is enabled for the current conference, and a
 * command that opens a website. Conference settings are read from the conference manager on every
 * access, never cached. With no menu logo URL, the command records an analytics event and opens a
 * default site. Otherwise it opens the conference's own logo target. ShowWebsiteClicked stays true
 * while the command runs.
 */
using System;
using System.Windows.Input;
using Events.AppSettings;
using Events.AppSettings.Configuration;
using Events.Analytics;
using Events.Utils;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.WebBrowser;

namespace Events.ViewModels
{
    public sealed class MenuFooter : MvxNavigatingObject
    {
        #region Local dependencies
        private readonly IConferenceManager _conferenceManager;
        private readonly Events.Analytics.IAnalyticsService _analiticsService;
		private readonly Events.AppSettings.IAppSettings _appSettings;
		private readonly IMvxWebBrowserTask _browserTask;
        #endregion

        #region Fields
        private bool _showWebsiteClicked;
        private string _logoUrl;
        private ICommand _showWebsiteCommand;
        #endregion


        internal MenuFooter(IConferenceManager conferenceManager, IAnalyticsService analiticsService, IAppSettings appSettings, IMvxWebBrowserTask browserTask)
        {
            _conferenceManager = conferenceManager;
            _analiticsService = analiticsService;
            _appSettings = appSettings;
            _browserTask = browserTask;
        }


        #region Accessory properties

        public bool ShowWebsiteClicked
        {
            get { return _showWebsiteClicked; }
            internal set
            {
                // Notifies only on an actual change, so setting the same value twice raises one
                // event.
                if (_showWebsiteClicked == value)
                    return;

                _showWebsiteClicked = value;
                RaisePropertyChanged(() => ShowWebsiteClicked);
            }
        }

        public string LogoUrl
        {
            get { return _logoUrl; }
            internal set
            {
                // Unlike ShowWebsiteClicked, this notifies on every assignment, even when the
                // value is unchanged.
                _logoUrl = value;
                RaisePropertyChanged(() => LogoUrl);
            }
        }

        #endregion


        #region Command properties

        public ICommand ShowWebsiteCommand
        {
            get
            {
                // Created once and reused; the command evaluates CanShowWebSite each time it
                // checks whether it can run.
                _showWebsiteCommand = _showWebsiteCommand ??
                                      new MvxCommand(ShowWebSite, CanShowWebSite);
                return _showWebsiteCommand;
            }
        }

		public bool LogoEnabled
        {
            get { return _conferenceManager.CurrentConference.Settings.BravodorLogoEnabled; }
        }

        #endregion

        #region Private methods

        private bool CanShowWebSite()
        {
            // Allowed only when the logo is enabled and there is somewhere to go. That means
            // either no conference logo URL, so the default site is used, or a logo URL together
            // with a target link. A logo URL without a target disables the command.
            return LogoEnabled &&
                   (string.IsNullOrEmpty(_conferenceManager.CurrentConference.Settings.MenuLogoUrl) ||
                    _conferenceManager.CurrentConference.Settings.MenuLogoTarget != null);
        }

        private void ShowWebSite()
        {
            ShowWebsiteClicked = true;
            try
            {
			    var menuLogoUrl = _conferenceManager.CurrentConference.Settings.MenuLogoUrl;
                if (string.IsNullOrEmpty(menuLogoUrl))
                {
	                _analiticsService.TrackDevSiteOpenedEvent();
					var builder = new UriBuilder(Strings.SideBar_logoURL);
					// The tracking query is added only in Release builds; for conference id 42 it
					// reads utm_source=mobile-app&utm_medium=sidemenubanner&utm_campaign=42.
					if (_appSettings.Build == BuildConfiguration.Release)
					{
						builder.Query =
							string.Format("utm_source={0}&utm_medium={1}&utm_campaign={2}",
								"mobile-app",
								"sidemenubanner",
								_conferenceManager.CurrentConference.Id);
						
					}
					_browserTask.ShowWebPage(builder.Uri.AbsoluteUri);
                }
                else
                {
                    var menuLogoTarget = _conferenceManager.CurrentConference.Settings.MenuLogoTarget;
                    // A null target is skipped here, matching the condition in CanShowWebSite.
                    if (menuLogoTarget != null)
                        _browserTask.ShowWebPage(menuLogoTarget.AbsoluteUri);
                }
            }
            finally
            {
                // Runs even if opening the page throws, so the flag does not stay true.
                ShowWebsiteClicked = false;
            }
        }
        #endregion

    }
}
