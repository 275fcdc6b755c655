namespace Events.Android.Misc
{
    using global::Android.App;
    using global::Android.Content;

    internal static class AndroidContextExtensions
    {
        /// <summary>
        /// Brings the existing app task to the front using the package's launch intent.
        /// </summary>
        public static void ResumeApp(this Context self)
        {
            using (var resumeIntent = self.PackageManager.GetLaunchIntentForPackage(self.PackageName))
            {
                // Starting an activity from a non-Activity context requires NewTask, otherwise
                // Android throws.
                if (!(self is Activity))
                {
                    resumeIntent.AddFlags(ActivityFlags.NewTask);
                }

                // Prevents recreating of an Activity if it is created with the FLAG_ACTIVITY_SINGLE_TOP (default)
                // and resumed with a push notification.
                // More info: http://developer.android.com/guide/topics/manifest/activity-element.html#lmode           
                resumeIntent.AddFlags(ActivityFlags.ReorderToFront);

                self.StartActivity(resumeIntent);
            }
        }
    }
}
