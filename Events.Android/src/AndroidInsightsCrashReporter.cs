/*
 * Reports app identity to the Xamarin Insights service on Android by filling in the platform hooks
 * of InsightsCrashReporter. Each hook passes the MvvmCross-provided application context to
 * XamarinInsightsService, while the initialization flag is read straight from Xamarin.Insights.
 */
using System.Collections.Generic;

using MvvmCross.Platform.Droid;

using Events.Android.Services;
using Events.AppSettings;
using Events.IOC;
using Events.Logging;

namespace Events.Android
{
    [Implementation(Lazy = true)]
    public class AndroidInsightsCrashReporter : InsightsCrashReporter
    {
        private readonly IMvxAndroidGlobals _androidGlobals;

        public AndroidInsightsCrashReporter(ILogger log, IAppSettings appSettings, IMvxAndroidGlobals androidGlobals)
            : base(log, appSettings)
        {
            _androidGlobals = androidGlobals;
        }

        protected override void InitializeInsights(string apiKey)
        {
            XamarinInsightsService.Initialize(_androidGlobals.ApplicationContext, apiKey);
        }

        protected override void RegisterInsightsUser(string userID, IDictionary<string, string> table)
        {
            // A null table is replaced with an empty dictionary, so the identify call always gets
            // a collection.
            XamarinInsightsService.Identify(_androidGlobals.ApplicationContext, userID, table ?? new Dictionary<string, string>());
        }

        protected override void UnRegisterInsightsUser()
        {
            // Signing out is done by identifying as a fixed guest identifier with no extra data,
            // not by a separate reset call.
            XamarinInsightsService.Identify(_androidGlobals.ApplicationContext, "X-Xamarin-Identify-Guest", new Dictionary<string, string>());
        }

        protected override bool IsInitialized
        {
            get
            {
                return Xamarin.Insights.IsInitialized;
            }
        }
    }
}
