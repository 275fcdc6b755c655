/*
 * Wraps one ITweet for display, exposing its id, author name, avatar URI, text and formatted time,
 * plus a command that opens the author's Twitter profile in the web browser.
 */
using System;
using Events.ViewModels;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.WebBrowser;
using MvvmCross.Platform;

namespace Events.Components.Twitter.ViewModel
{
	public class TweetViewModel : BaseViewModel
	{
		private ITweet _tweet;

        public TweetViewModel(ITweet model)
        {
            _tweet = model;
        }

        public String Id { get { return _tweet.Id; } }
        public String Name { get { return _tweet.UserInfo.Name; } }
        /// <summary>
        /// Returns the absolute URI string of the author's avatar; UserInfo and ImageUrl must both
        /// be set.
        /// </summary>
        public String ImageUri { get { return _tweet.UserInfo.ImageUrl.AbsoluteUri; } }
        public String TimeString { get { return ToLocalizedTimeString(_tweet.Timestamp); } }
        public String Text { get { return _tweet.Text; } }
        public override string Title { get { return String.Empty; } }

	    public ICommand ShowTweetPage { get {
	      return new MvxCommand( () => {
	        // The profile address is the Twitter site root plus the author's screen name, opened
	        // through ShowPage.
	        var pageUrl = "https://twitter.com/" + _tweet.UserInfo.ScreenName;
            ShowPage(pageUrl);
          });
	    } }

	    [Obsolete("Don't use it; Use ISystemServices.OpenUrl()")]
	    public void ShowPage(string url)
        {
	      Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(url);
	    }

	    private string ToLocalizedTimeString(DateTime time) {
          return time.ToTweetTime();
        }
    }
}
