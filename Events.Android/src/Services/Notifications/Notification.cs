/*
 * A base notification with id, title, message and target, stored in an Android Bundle under
 * class-qualified keys so it can travel in intent extras and be rebuilt later. Subclasses override
 * ToBundle and SetupFromBundle, calling the base first, to add their own keys. CreateFromBundle
 * constructs the requested concrete type and fills it from a bundle.
 */
using System;
using System.Diagnostics;
using global::Android.OS;

namespace Events.Android.Services.Notifications
{
    [DebuggerDisplay("Id={Id} Title='{Title}' Message='{Message}' Target={Target}")]
    public class Notification
    {
        private const string BundleId = "Events.Android.Services.Notifications.Notification#Id";
        private const string BundleTitle = "Events.Android.Services.Notifications.Notification#Title";
        private const string BundleMessage = "Events.Android.Services.Notifications.Notification#Message";
        private const string BundleTarget = "Events.Android.Services.Notifications.Notification#Target";
        
        public Notification()
        {
        }

        public int Id { get; set; }

        public string Title { get; set; }

        public string Message { get; set; }

        public int Target { get; set; }

        /// <summary>
        /// The caller picks the type. Choosing a subclass whose keys are missing from the bundle
        /// leaves its extra fields at 0 or the earliest DateTime rather than failing.
        /// </summary>
        public static TNotification CreateFromBundle<TNotification>(Bundle bundle)
            where TNotification : Notification, new()
        {
            var notification = new TNotification();
            notification.SetupFromBundle(bundle);
            
            return notification;
        }

        public virtual Bundle ToBundle()
        {
            var result = new Bundle();
            
            result.PutInt(BundleId, Id);
            result.PutString(BundleTitle, Title);
            result.PutString(BundleMessage, Message);
            result.PutInt(BundleTarget, Target);
            
            return result;
        }
        
        public virtual void SetupFromBundle(Bundle bundle)
        {
            // Only a null bundle is rejected. Missing keys read as 0 for ints and null for
            // strings.
            if (bundle == null)
            {
                throw new ArgumentNullException("bundle");
            }
                        
            Id = bundle.GetInt(BundleId);
            Title = bundle.GetString(BundleTitle);
            Target = bundle.GetInt(BundleTarget, 0);
            Message = bundle.GetString(BundleMessage);
        }
    }
}
