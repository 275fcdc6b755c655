/*
 * Adds a URL to a notification and carries it through the same Bundle as the base fields.
 */
using Android.OS;
using Events.Android.Services.Notifications.Entities;

namespace Events.Android.Services.Notifications
{
    public class WebNotification : Notification
    {
        /// <summary>
        /// The key is prefixed with this class's full name so it stays apart from the keys stored
        /// in the same bundle.
        /// </summary>
        private const string BundleUrl = "Events.Android.Services.Notifications.WebNotification#Url";
		
		public WebNotification()
        {
        }

		public string Url { get; set;}

        public override Bundle ToBundle()
        {
            var bundle = base.ToBundle();
            bundle.PutString(BundleUrl, Url);
            return bundle;
        }
    
        public override void SetupFromBundle(Bundle bundle)
        {
            base.SetupFromBundle(bundle);
            Url = bundle.GetString(BundleUrl);
        }
    }
}
