namespace Events.Android.BroadcastReceivers
{
    using System;

    using global::Android.App;
    using global::Android.Content;
    using global::Android.OS;
    using global::Android.Util;

    [BroadcastReceiver(Exported = false)]
    [IntentFilter(new[] { "com.quasalia.events.OPEN_NOTIFICATION" }, Priority = 0)]
    internal sealed class FinalOpenNotificationReceiver : BroadcastReceiver
    {
        private const string LTAG = "FinalOpenNotificationReceiver";

        // Handles the open broadcast in two phases: first launch the app if needed, then
        // rebroadcast the same intent so the main activity can receive it.
        public override void OnReceive(Context context, Intent srcIntent)
        {
            // Absent on the first delivery, so the first pass always launches the app;
            // rebroadcasts set it to true so the launch happens once.
            var appStarted = srcIntent.GetBooleanExtra("appStarted", false);

            if (!appStarted)
            {
                // Manually launch application to make possible skipping the splash screen.
                // This can not be made simply by starting the activity that is needed to be started
                // - this does not work. I don't known any reason for this, perhaps this is a bug of Android.
                Log.Debug(LTAG, "Launching application");
                using (var manualLaunchIntent = new Intent(context, typeof(SplashScreenActivity))
                     .SetAction(Intent.ActionMain)
                     .AddCategory(Intent.CategoryLauncher)
                     .AddFlags(ActivityFlags.NewTask))
                {
                    Log.Debug(LTAG, "ManualLauncherIntent: " + manualLaunchIntent);
                    // Possible recursion that stopped by applicationStarted flag
                    context.StartActivity(manualLaunchIntent);
                }
             }

            // To start the activity with a dialog the intent should be broadcasted again
            // to be received by the MainActivity.

            // This ugly but necessary hack is needed to provide some delay after the main activity started.
            var retryCount = srcIntent.GetIntExtra("retryCount", 20);
            // Each rebroadcast carries retryCount minus one, so starting at 20 the chain stops
            // after 20 rebroadcasts 500 ms apart, about 10 seconds in all.
            if (retryCount > 0)
            {
                Log.Debug(LTAG, "Broadcasting notification");
                using (var h = new Handler())
                {
                    // The new intent copies all original extras and then overwrites appStarted and
                    // retryCount, so later passes skip the launch and count down.
                    h.PostDelayed(() =>
                                  {
                                      // Rewriting the original intent to preserve extras data.
                                      context.SendOrderedBroadcast(
                                          new Intent(srcIntent.Action).SetPackage(context.PackageName).PutExtras(
                                              srcIntent.Extras).PutExtra(
                                                                          "appStarted",
                                                                          true)
                                                                      .PutExtra(
                                                                          "retryCount",
                                                                          retryCount - 1),
                                                                      null);
                                  },
                                  500);
                }
            }
        }
    }
}
