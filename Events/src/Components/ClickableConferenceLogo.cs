/*
 * Decorates another conference logo. Every display property is read straight from the wrapped
 * instance, and the only added behaviour is a click command. A click records a dev-site-opened
 * analytics event and rebuilds the wrapped logo's target link with a fixed tracking query. It then
 * asks the browser task to open that link on the main thread. The command can run only while the
 * wrapped logo reports a target link.
 */
using System;
using System.Windows.Input;
using Events.Analytics;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Core;
using MvvmCross.Plugins.WebBrowser;
using MvvmCross.Platform.UI;

namespace Events.Components
{
    public sealed class ClickableConferenceLogo : MvxMainThreadDispatchingObject, IConferenceLogo 
    {
        private readonly IConferenceLogo _origin;
        private readonly IMvxWebBrowserTask _browserTask;
        private readonly IAnalyticsService _analiticsService;
        private readonly String _trackClickQuery;

        private MvxCommand _clickCommand;
        

        public ClickableConferenceLogo(IConferenceLogo origin, IMvxWebBrowserTask browserTask, IAnalyticsService analiticsService, String trackClickQuery)
        {
            _origin = origin;
            _browserTask = browserTask;
            _analiticsService = analiticsService;
            _trackClickQuery = trackClickQuery;
        }

        #region IConferenceLogo implementation

        public String BackgroundUrl { get { return _origin.BackgroundUrl; } }
        public String IconUrl { get { return _origin.IconUrl; } }
        public ConferenceLogoType LogoType { get { return _origin.LogoType; } }
        public Uri TargetLink { get { return _origin.TargetLink; } }
        public MvxColor TextColor { get { return _origin.TextColor; } }
        public String Title { get { return _origin.Title; } }
        public ICommand ClickCommand
        {
            get
            {
                // Created once on first read and reused afterwards, so every binding sees the same
                // command instance; the command calls CanClick itself each time it checks whether
                // it can run.
                _clickCommand = _clickCommand ?? new MvxCommand(Click, CanClick);
                return _clickCommand;
            }
        }
        public String MenuUpperLogoUrl { get { return _origin.MenuUpperLogoUrl; } }

        #endregion
        

        private Boolean CanClick()
        {
            return TargetLink != null;
        }

        private void Click()
        {
			_analiticsService.TrackDevSiteOpenedEvent();
            var builder = new UriBuilder(TargetLink);
            // Setting Query replaces any query the target link already had: a link ending in
            // "?a=1" with a tracking query of "b=2" opens with only "?b=2".
            builder.Query = _trackClickQuery;

            // The analytics call and URI building run on the calling thread; only opening the page
            // is marshalled to the main thread through the dispatcher inherited from the base
            // class.
            Dispatcher.RequestMainThreadAction(() => {
                _browserTask.ShowWebPage(builder.Uri.AbsoluteUri);
            });
        }
    }
}
