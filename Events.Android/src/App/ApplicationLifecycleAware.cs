/*
 * Answers visibility and foreground questions by reading the activity counts that
 * ActivityLifecycleCallbacks stores in the "lifecycle" preferences. Each property opens the
 * preferences fresh, so it reflects the latest saved count.
 */
using Android.Content;

namespace Events.Android.App
{
    /// <summary>
    /// Tells whether the application is in foreground or background, visible or not.
    /// </summary>
    internal sealed class ApplicationLifecycleAware
    {
        private readonly Context _context;

        public ApplicationLifecycleAware(Context context)
        {
            _context = context;
        }

        public bool IsVisible
        {
            get
            {
                using (ISharedPreferences preferences = _context.GetSharedPreferences("lifecycle", FileCreationMode.Private))
                {
                    // A missing key reads as 0, so the app counts as not visible until some
                    // activity has started.
                    return preferences.GetInt("started", 0) > 0;
                }
            }
        }

        public bool InForegraund
        {
            get
            {
                using (ISharedPreferences preferences = _context.GetSharedPreferences("lifecycle", FileCreationMode.Private))
                {
                    // True while at least one activity is resumed; a missing key reads as 0 and
                    // gives false.
                    return preferences.GetInt("resumed", 0) > 0;
                }
            }
        }
    }
}
