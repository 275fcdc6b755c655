/*
 * Wraps the analytics controller obtained from GoogleAnalyticsService for a context, and
 * initializes it with the tracking id during construction. Each value passed to Set or
 * SetScreenName is also kept in a local dictionary, so Get and GetScreenName read it back without
 * querying the controller.
 */
using System.Collections.Generic;
using Android.Content;

namespace Events.Android.Services
{
    public class GoogleAnalyticsTracker
    {
        private readonly Dictionary<string, string> _dictionary;
        private const string _screenNameKey = "screenName";
        private readonly GoogleAnalyticsService.IController _controller;

        public GoogleAnalyticsTracker(Context context, string analyticsId)
        {
            _controller = GoogleAnalyticsService.Obtain(context);
            _dictionary = new Dictionary<string, string>();
            Initialize(context, analyticsId);
        }

        private void Initialize(Context context, string analyticsId)
        {
            _controller.Initialize(analyticsId);
        }

        public string Get(string key)
        {
            // Keys that were never set return null instead of throwing.
            return _dictionary.ContainsKey(key) ? _dictionary[key] : null;
        }

        public void Set(string key, string value)
        {
            _dictionary[key] = value;
            _controller.SetTracker(key, value);
        }

        public void SetScreenName(string value)
        {
            // The screen name shares the dictionary used by Set, so Get("screenName") returns it,
            // and Set("screenName", ...) overwrites the local copy.
            _dictionary[_screenNameKey] = value;
            _controller.SetScreenName(value);
        }

        public string GetScreenName()
        {
            return _dictionary.ContainsKey(_screenNameKey) ? _dictionary[_screenNameKey] : null;
        }

        public void Send(IDictionary<string, string> data)
        { 
            // Sending goes straight to the controller and leaves the local dictionary unchanged.
            _controller.SendData(data);
        }
    }
}
