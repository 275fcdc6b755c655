/*
 * Runs Google Analytics calls inside a background IntentService, driven by intents that the
 * controller from Obtain sends. Each controller method packs its arguments into an intent with an
 * action and extras, then starts the service. OnHandleIntent dispatches on the action. Initialize
 * saves the analytics id in private shared preferences and builds the tracker, which is held in a
 * static field. If that field is null, the Tracker property rebuilds it from the saved id. Until
 * an id is saved, Set, SetScreenName and Send have no effect.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Gms.Analytics;
using Android.Util;
using Events.Android.Analytics;
using Events.Android.Misc.Parcelable;
using Events.AppSettings.Configuration;
using Events.Logging;

namespace Events.Android.Services
{
    [Service(Exported = false)]
    internal sealed class GoogleAnalyticsService : IntentService
    {
        /// <summary>
        /// Each call returns once the intent is handed to StartService; the work runs later on the
        /// service's single worker thread, in the order the intents arrive.
        /// </summary>
        public interface IController
        {
            void Initialize(string analyticsId);

            void SetTracker(string key, string value);

            void SetScreenName(string name);

            void SendData(IDictionary<string, string> data);
        }

        private sealed class ControllerImpl : IController
        {
            private readonly Context _context;

            public ControllerImpl(Context context)
            {
                _context = context;
            }

            private Intent Launcher()
            {
                // An explicit intent naming this service class, so no other component receives it.
                return new Intent(_context, typeof(GoogleAnalyticsService));
            }

            void IController.Initialize(string analyticsId)
            {
                using (var intent = Launcher()
                    .SetAction(Actions.Initialize)
                    .PutExtra(Extras.AnalyticsId, analyticsId)
                )
                {
                    _context.StartService(intent);
                }
            }

            void IController.SendData(IDictionary<string, string> data)
            {
                using (var intent = Launcher()
                    .SetAction(Actions.Send)
                    .PutExtra(Extras.SendData, new ParcelableDictionary(data))
                )
                {
                    _context.StartService(intent);
                }
            }

            void IController.SetScreenName(string name)
            {
                using (var intent = Launcher()
                    .SetAction(Actions.SetScreenName)
                    .PutExtra(Extras.Value, name)
                )
                {
                    _context.StartService(intent);
                }
            }

            void IController.SetTracker(string key, string value)
            {
                using (var intent = Launcher()
                    .SetAction(Actions.Set)
                    .PutExtra(Extras.Key, key)
                    .PutExtra(Extras.Value, value)
                )
                {
                    _context.StartService(intent);
                }
            }
        }

        private const string LogTag = "GoogleAnalyticsService";

        /// <summary>
        /// Preferences file and key under which the analytics id survives process restarts, for
        /// ReInitializeTracker.
        /// </summary>
        private const string PrivatePreferences = "ga";
        private const string AnalyticsIdKey = "events.android.GoogleAnalyticsService#analyticsId";

        /// <summary>
        /// The controller and OnHandleIntent must use these same constants, or intents are silently
        /// ignored.
        /// </summary>
        private static class Actions
        {
            public const string Initialize = "events.android.GoogleAnalyticsService#ACTION_initialize";
            public const string Set = "events.android.GoogleAnalyticsService#ACTION_set";
            public const string SetScreenName = "events.android.GoogleAnalyticsService#ACTION_setScreenName";
            public const string Send = "events.android.GoogleAnalyticsService#ACTION_send";
        }

        private static class Extras
        {
            public const string AnalyticsId = "events.android.GoogleAnalyticsService#EXTRA_initialize_analyticsId";
            public const string Key = "events.android.GoogleAnalyticsService#EXTRA_key";
            public const string Value = "events.android.GoogleAnalyticsService#EXTRA_value";
            public const string SendData = "events.android.GoogleAnalyticsService#EXTRA_send_data";
        }

        /// <summary>
        /// A new controller is built on each call; it holds nothing but the context.
        /// </summary>
        public static IController Obtain(Context context)
        {
            return new ControllerImpl(context);
        }

        /// <summary>
        /// Static so it outlives each service instance, because an IntentService stops itself once
        /// its queue is empty.
        /// </summary>
        private static Tracker _tracker;

        // ReSharper disable once PossibleNullReferenceException
        private Tracker Tracker => _tracker ?? (_tracker = ReInitializeTracker());

        protected override void OnHandleIntent(Intent intent)
        {
            // Intents with no action are skipped, and unknown actions match no case and do
            // nothing.
            if (intent?.Action != null)
            {
                switch (intent.Action)
                {
                    case Actions.Initialize:
                        // Initialize always replaces the current tracker, with null if the id is
                        // empty.
                        _tracker = InitializeTracker(intent.GetStringExtra(Extras.AnalyticsId));
                        break;

                    case Actions.Set:
                        SetTracker(intent.GetStringExtra(Extras.Key), intent.GetStringExtra(Extras.Value));
                        break;

                    case Actions.SetScreenName:
                        SetScreenName(intent.GetStringExtra(Extras.Value));
                        break;

                    case Actions.Send:
                        Send((ParcelableDictionary)intent.GetParcelableExtra(Extras.SendData));
                        break;                    
                }
            }
        }

        private Tracker InitializeTracker(string analyticsId)
        {
            Log.Debug(LogTag, "Initialize");
            using (var sharedPreferences = GetSharedPreferences(PrivatePreferences, FileCreationMode.Private))
            {
                using (var editor = sharedPreferences.Edit())
                {
                    // Commit writes synchronously, so the id is stored before the tracker is
                    // built.
                    editor.PutString(AnalyticsIdKey, analyticsId).Commit();
                }
            }
            return GetTracker(analyticsId);
        }

        private Tracker ReInitializeTracker()
        {
            Log.Debug(LogTag, "ReInitializeTracker");
            string analyticsId;
            using (var sharedPreferences = GetSharedPreferences(PrivatePreferences, FileCreationMode.Private))
            {
                // A missing key yields an empty string, so GetTracker returns null. _tracker then
                // stays null and the next access tries again.
                analyticsId = sharedPreferences.GetString(AnalyticsIdKey, string.Empty);
            }
            return GetTracker(analyticsId);
        }

        private Tracker GetTracker(string analyticsId)
        {
            // Returns null instead of throwing; every caller reaches the tracker through the
            // null-conditional operator.
            if (string.IsNullOrEmpty(analyticsId))
            {
                Log.Error(LogTag, "Analytics id does not set");
                return null;
            }

            // GetInstance returns the shared instance, so these settings are applied again for the
            // whole app each time a tracker is built.
            using (var googleAnalytics = GoogleAnalytics.GetInstance(this))
            {
                // Queued hits are dispatched every 5 seconds.
                googleAnalytics.SetLocalDispatchPeriod(5);
                // In any build other than Release, dry run is on, so hits are processed but not
                // sent.
                googleAnalytics.SetDryRun(AppEnvironment.Build != BuildConfiguration.Release);
                googleAnalytics.Logger = new AndroidGoogleAnalyticsLogger(LoggerFactory.Create("GoogleAnalytics"));
                var tracker = googleAnalytics.NewTracker(analyticsId);
                // Отключаем эту фигню, https://developers.google.com/analytics/devguides/collection/android/v2/advertising-id
                // https://developers.google.com/analytics/devguides/collection/android/v4/advertising-id
                tracker.EnableAdvertisingIdCollection(false);
                // https://developers.google.com/analytics/devguides/collection/android/v4/config#setting-screen-name-manually
                // Если включить, появятся странные трекинги по нажатию на кнопку "назад" (добавиться странный трек типа "Events.Android.Modules.ConferenceButtonsModule")
                // если в навигации будут новые элементы, это может сломать аналитику
                tracker.EnableAutoActivityTracking(false);
                // With automatic activity tracking and exception reporting off, hits come only
                // from explicit Send calls.
                tracker.EnableExceptionReporting(false);
                return tracker;
            }
        }

        private void SetTracker(string key, string value)
        {
            // If no tracker can be built, the call is dropped.
            Tracker?.Set(key, value);
        }

        private void SetScreenName(string value)
        {
            Tracker?.SetScreenName(value);
        }

        private void Send(IDictionary<string, string> data)
        {
            Tracker?.Send(data);
        }
    }
}
