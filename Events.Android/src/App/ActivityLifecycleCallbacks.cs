/*
 * Counts how many activities are currently resumed and how many are started, as the lifecycle
 * callbacks arrive. After every change it saves each count to the private "lifecycle" shared
 * preferences under the keys "resumed" and "started". ApplicationLifecycleAware reads those same
 * keys, so both classes must keep the file and key names in step. Only pause/resume and start/stop
 * change the counts; the other callbacks do nothing.
 */
using Android.App;
using Android.Content;
using Android.OS;

namespace Events.Android.App
{
    internal sealed class ActivityLifecycleCallbacks : Java.Lang.Object, Application.IActivityLifecycleCallbacks
    {
        private readonly Context _context;

        /// <summary>
        /// Both counters start at zero in each new instance and only ever move by one per callback.
        /// </summary>
        private int _resumed;
        private int _started;

        public ActivityLifecycleCallbacks(Context context)
        {
            _context = context;
        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
        }

        public void OnActivityDestroyed(Activity activity)
        {
        }

        public void OnActivityPaused(Activity activity)
        {
            // Each pause is expected to follow a resume of the same activity, so the count returns
            // to zero when nothing is resumed.
            _resumed--;
            SaveResumed();
        }

        public void OnActivityResumed(Activity activity)
        {
            _resumed++;
            SaveResumed();
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        public void OnActivityStarted(Activity activity)
        {
            _started++;
            SaveStarted();
        }

        public void OnActivityStopped(Activity activity)
        {
            _started--;
            SaveStarted();
        }

        private void SaveResumed()
        {
            // Apply updates the in-memory preferences at once and writes to disk asynchronously,
            // so readers in the same process see the new value immediately.
            using (ISharedPreferences preferences = _context.GetSharedPreferences("lifecycle", FileCreationMode.Private))
            using (ISharedPreferencesEditor editor = preferences.Edit())
            {
                editor.PutInt("resumed", _resumed).Apply();
            }
        }

        private void SaveStarted()
        {
            // Same file and editing pattern as SaveResumed, but writes only the started count.
            using (ISharedPreferences preferences = _context.GetSharedPreferences("lifecycle", FileCreationMode.Private))
            using (ISharedPreferencesEditor editor = preferences.Edit())
            {
                editor.PutInt("started", _started).Apply();
            }
        }
    }
}
