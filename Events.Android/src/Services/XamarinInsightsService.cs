using System.Collections.Generic;
using Android.Content;

namespace Events.Android.Services
{
    /// <summary>
    /// The app's calls into Xamarin Insights: the service is started with the application
    /// context, and the user it reports crashes for is set once it is running.
    /// </summary>
    internal static class XamarinInsightsService
    {
        public static void Initialize(Context context, string apiKey)
        {
            Xamarin.Insights.Initialize(apiKey, context.ApplicationContext ?? context);
        }

        /// <summary>
        /// Does nothing until Initialize has run, since Insights knows no user before it starts.
        /// </summary>
        public static void Identify(Context context, string userId, IDictionary<string, string> table)
        {
            if (!Xamarin.Insights.IsInitialized)
                return;

            Xamarin.Insights.Identify(userId, table);
        }
    }
}
