    /*
     * Opens a location in the Google Maps app with a geo intent from the current top activity. It
     * returns false when there is no activity or no app that can handle the intent.
     */
    using Events.Plugins.GoogleMap;

    using Android.Content;
    using Android.Content.PM;
    using Android.Net;

    using MvvmCross.Platform.Droid.Platform;
    using MvvmCross.Plugins.WebBrowser;
    using System.Linq;
    using System.Globalization;

namespace Events.Android.Plugins.GoogleMap
{
    public sealed class GoogleMapAndroid : BaseGoogleMapApp
    {
        private IMvxAndroidCurrentTopActivity _topActivity;
        
        public GoogleMapAndroid(IMvxAndroidCurrentTopActivity topActivity, IMvxWebBrowserTask webBrowser)
            : base (webBrowser)
        {
            _topActivity = topActivity;
        }

        protected override bool TryOpenApp(LocationPoint point)
        {
            var activity = _topActivity.Activity;
            if (activity == null)
            {
                return false;
            }

            //URI format: https://developers.google.com/maps/documentation/android/intents?hl=ru

            using (var intent = new Intent(Intent.ActionView, Uri.Parse(string.Format(CultureInfo.InvariantCulture, "geo:{0},{1}?q={0},{1}({2})", point.Latitude, point.Longitude, point.Title))).SetPackage("com.google.android.apps.maps"))
            {
                // The geo URI is formatted with the invariant culture so coordinates keep decimal
                // points; for example, 55.75, 37.62 and the title Hall give
                // geo:55.75,37.62?q=55.75,37.62(Hall). Checking for a handling activity first
                // means the intent is started only when an installed app can take it.
                if (activity.PackageManager.QueryIntentActivities(intent, 0).Any())
                {
                    activity.StartActivity(intent);
                    return true;
                }

                return false;
            }
        }
    }
}
