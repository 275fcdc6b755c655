/*
 * Opens a geographic point in a map app and falls back to a Google Maps web page. OpenLocation
 * first asks the platform subclass to open the app. When that reports false, it builds a web
 * address with a latitude,longitude query and passes it to the browser task.
 */
using System;
using MvvmCross.Plugins.WebBrowser;
using Events.Utils;
using System.Globalization;

namespace Events.Plugins.GoogleMap
{
    /// <summary>
    /// Immutable point; only Latitude and Longitude go into the browser query.
    /// </summary>
    public sealed class LocationPoint
    {
        public LocationPoint(double latitude, double longitude, string title)
        {
            Latitude = latitude;
            Longitude = longitude;
            Title = title;
        }

        public double Latitude { get; }

        public double Longitude { get; }

        public string Title { get; }
    }

    public abstract class BaseGoogleMapApp: IGoogleMapApp
    {
        static readonly Uri _baseUri = new Uri("https://google.com/maps/", UriKind.Absolute);
        /// <summary>
        /// Formatting with the invariant culture keeps a dot as the decimal separator: 55.75 and
        /// 37.62 give q=55.75,37.62 even under a comma locale, where the comma would otherwise
        /// split each number.
        /// </summary>
        private const string QueryFormat = "q={0},{1}";
        private readonly IMvxWebBrowserTask _webBrowser;

        public BaseGoogleMapApp(IMvxWebBrowserTask webBrowser)
        {
            _webBrowser = webBrowser;
        }

        public void OpenLocation(LocationPoint point)
        {
            if(!TryOpenApp(point))
            {
                OpenInBrowser(point);
            }
        }

        /// <summary>
        /// Returns false when the app could not be opened, and that result sends the point to the
        /// browser.
        /// </summary>
        protected abstract bool TryOpenApp(LocationPoint point);

        private void OpenInBrowser(LocationPoint point)
        {
            _webBrowser.ShowWebPage(_baseUri.WithQuery(String.Format(CultureInfo.InvariantCulture, 
                QueryFormat, point.Latitude, point.Longitude)).AbsoluteUri);
        }
    }
}
