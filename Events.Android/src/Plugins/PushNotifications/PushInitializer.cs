using Android.Content;
using MvvmCross.Platform.Platform;
using PushSharp.Client;

namespace Events.Android.Plugins.PushNotifications
{
    /// <summary>
    /// Helper class to simplify registering with PushSharp
    /// </summary>
    public static class PushInitializer
    {
        /// <summary>
        /// Initializes push notification service
        /// </summary>
        /// <param name="senderIds">GCM Sender Ids</param>
        public static void Initialize(Context context, string[] senderIds)
        {
            // Sender ids are passed unchanged to PushSharp registration.
            PushSharp.Client.PushClient.Register(context, senderIds);
        }

        /// <summary>
        /// Verifies that the installation is valid.
        /// 
        /// Returns false if either the manifest or device is not valid
        /// </summary>
        public static bool IsInstallationValid(Context context)
        {
            bool hasError = false;

            try
            {
                // AccessViolationException and InvalidOperationException are caught here; any
                // other exception type propagates to the caller.
                PushSharp.Client.PushClient.CheckManifest(context);
            }
            catch (System.AccessViolationException e)
            {
                hasError = true;
                MvxTrace.Error($"Invalid manifest (Access violation): {e.Message}");
                MvxTrace.Trace(e.ToString());
            }
            catch (System.InvalidOperationException e)
            {
                hasError = true;
                MvxTrace.Error($"Invalid manifest: {e.Message}");
                MvxTrace.Trace(e.ToString());
            }

            try
            {
                // Only InvalidOperationException is caught from the device check.
                PushSharp.Client.PushClient.CheckDevice(context);
            }
            catch (System.InvalidOperationException e)
            {
                hasError = true;
                MvxTrace.Error($"Invalid device: {e.Message}");
                MvxTrace.Trace(e.ToString());
            }

            return !hasError;
        }
    }
}
