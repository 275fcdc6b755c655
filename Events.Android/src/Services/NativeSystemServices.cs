/*
 * Carries out device actions for the shared ISystemServices interface on Android by building
 * intents and starting them from the MvvmCross current top activity. Each Can method builds an
 * intent with the same action and scheme as its action method and reports whether any installed
 * app resolves it, so callers can check before acting. AddContact fills an insert intent with the
 * name, the phone, optional company, email and job title, and a list of data rows for validated
 * social profile links and a photo.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Widget;
using Events.IOC;
using Events.Logging;
using Events.Services;
using Events.Utils;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Plugins.DownloadCache;

namespace Events.Android.Services
{
    [Implementation(Scope = Scope.LifetimeScope)]
    class NativeSystemServices : ISystemServices
    {
        /// <summary>
        /// Written as the website type (data2) of each social link row; 3 is the contacts
        /// provider's profile website type.
        /// </summary>
        private const int WebsiteTypeProfile = 3;

        /// <summary>
        /// Every intent here starts from this provider's current Activity, so it launches from
        /// whichever screen is on top at the moment of the call.
        /// </summary>
        private readonly IMvxAndroidCurrentTopActivity _topActivity;
        private readonly IMvxImageCache<Bitmap> _imageCache;
        private readonly ILogger _logger;
        /// <summary>
        /// Checks each social account URL before AddContact turns it into a contact row.
        /// </summary>
        private readonly SocialAccountsUtils _socialAccountUtils;

        public NativeSystemServices(IMvxAndroidCurrentTopActivity topActivity, ILogger logger, IMvxImageCache<Bitmap> imageCache)
        {
            _topActivity = topActivity;
            _imageCache = imageCache;
            _logger = logger;
            _socialAccountUtils = new SocialAccountsUtils();
        }

        public void Call(string number)
        {
            // ActionDial only opens the dialer with the number filled in, so it needs no call
            // permission and the user still places the call.
            using (var uri = global::Android.Net.Uri.FromParts("tel", number, number))
            using (var intent = new Intent(Intent.ActionDial, uri))
            {
                _topActivity.Activity.StartActivity(intent);
            }
        }

        public bool CanCall(string number)
        {
            using (var uri = global::Android.Net.Uri.FromParts("tel", number, number))
            using (var intent = new Intent(Intent.ActionDial, uri))
            {
                // ResolveActivity gives null when no installed app handles the intent, for example
                // on a device without a dialer; Call on such a device would throw
                // ActivityNotFoundException from StartActivity.
                return intent.ResolveActivity(_topActivity.Activity.PackageManager) != null;
            }
        }

        public void SendMessage(string number)
        {
            // Viewing an sms URI opens a messaging app addressed to the number.
            using (var uri = global::Android.Net.Uri.FromParts("sms", number, number))
            using (var intent = new Intent(Intent.ActionView, uri))
            {
                _topActivity.Activity.StartActivity(intent);
            }
        }

        public bool CanSendMessage(string number)
        {
            using (var uri = global::Android.Net.Uri.FromParts("sms", number, number))
            using (var intent = new Intent(Intent.ActionView, uri))
            {
                return intent.ResolveActivity(_topActivity.Activity.PackageManager) != null;
            }
        }


        public void OpenMailApp(string address)
        {
            using (Intent emailAppIntent = new Intent(Intent.ActionView))
            {
                // Parse keeps the address exactly as passed after the mailto prefix, while
                // CanOpenMailApp builds its URI with FromParts; both carry the mailto scheme that
                // the resolve check matches on.
                global::Android.Net.Uri data = global::Android.Net.Uri.Parse("mailto:" + address);
                emailAppIntent.SetData(data);
                _topActivity.Activity.StartActivity(emailAppIntent);
            }
        }

        public bool CanOpenMailApp(string address)
        {
            using (var uri = global::Android.Net.Uri.FromParts("mailto", address, address))
            using (var intent = new Intent(Intent.ActionView, uri))
            {
                return intent.ResolveActivity(_topActivity.Activity.PackageManager) != null;
            }
        }

        public void OpenUrl(string url)
        {
            // Only a null url throws; any failure to parse or start, such as no app for the
            // scheme, is logged and swallowed.
            if (url == null)
                throw new ArgumentNullException();

            try
            {
                using (var intent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(url)))
                {
                    _topActivity.Activity.StartActivity(intent);
                }
            }
            catch (Exception e)
            {
                _logger.Error("Failed to open url: " + e);
            }
        }

        public void AddContact(IContactEntity contactEntity)
        {
            using (var intent = new Intent(Intent.ActionInsert))
            {
                // This type makes the contacts app open its new-contact editor prefilled from the
                // extras; nothing is stored until the user saves.
                intent.SetType("vnd.android.cursor.dir/raw_contact");

                // A null first or last name formats as empty text, so FirstName "Ann" with a null
                // LastName gives "Ann ".
                intent.PutExtra("name", string.Format("{0} {1}", contactEntity.FirstName, contactEntity.LastName))
                    .PutExtra("phone", contactEntity.Phone)
                    .PutExtra("phone_type", (int) PhoneDataKind.Work);

                if (contactEntity.Company != null)
                    intent.PutExtra("company", contactEntity.Company);

                if (contactEntity.Email != null)
                    intent.PutExtra("email", contactEntity.Email)
                        .PutExtra("email_type", (int) EmailDataKind.Other)
                        .PutExtra("email_isprimary", true);

                if (contactEntity.Position != null)
                    intent.PutExtra("job_title", contactEntity.Position);

                // Each row is a ContentValues with a mimetype and data columns, which lets one
                // insert intent carry data kinds that have no dedicated extra.
                List<IParcelable> urlValues = new List<IParcelable>();

                // A link is added only when present and accepted by the validator; a rejected link
                // is left out without any message.
                if (contactEntity.FacebookAccount != null && _socialAccountUtils.IsFacebookUrlValid(contactEntity.FacebookAccount))
                {
                    var facebookValues = new global::Android.Content.ContentValues();
                    facebookValues.Put("mimetype",
                                        global::Android.Provider.ContactsContract.CommonDataKinds.Website.ContentItemType);
                    // In the Website kind, data1 holds the URL, data2 the type and data3 the
                    // label; the Twitter and VK rows below use the same layout.
                    facebookValues.Put("data1",
                                        contactEntity.FacebookAccount);
                    facebookValues.Put("data3", "facebook");
                    facebookValues.Put("data2", WebsiteTypeProfile);
                    urlValues.Add(facebookValues);
                }

                if (contactEntity.TwitterAccount != null && _socialAccountUtils.IsTwitterUrlValid(contactEntity.TwitterAccount))
                {
                    var twitterValues = new global::Android.Content.ContentValues();
                    twitterValues.Put("mimetype",
                                        global::Android.Provider.ContactsContract.CommonDataKinds.Website.ContentItemType);
                    twitterValues.Put("data1",
                                        contactEntity.TwitterAccount);
                    twitterValues.Put("data3", "twitter");
                    twitterValues.Put("data2", WebsiteTypeProfile);
                    urlValues.Add(twitterValues);
                }

                if (contactEntity.VkAccount != null && _socialAccountUtils.IsVkUrlValid(contactEntity.VkAccount))
                {
                    var vkValues = new global::Android.Content.ContentValues();
                    vkValues.Put("mimetype",
                                        global::Android.Provider.ContactsContract.CommonDataKinds.Website.ContentItemType);
                    vkValues.Put("data1", contactEntity.VkAccount);
                    vkValues.Put("data3", "vk");
                    vkValues.Put("data2", WebsiteTypeProfile);
                    urlValues.Add(vkValues);
                }

                if (contactEntity.ImageUrl != null)
                {
                    Bitmap bitmap = GetContactImage(contactEntity.ImageUrl);

                    if (bitmap != null)
                    {
                        var photoValues = new global::Android.Content.ContentValues();
                        photoValues.Put("mimetype",
                            global::Android.Provider.ContactsContract.CommonDataKinds.Photo.ContentItemType);
                        // data15 is the Photo kind's blob column, which holds the encoded image
                        // bytes.
                        photoValues.Put("data15",
                            BitmapToByteArray(bitmap));
                        urlValues.Add(photoValues);
                    }
                }

                // The data extra is set only when at least one row exists.
                if (urlValues.Count > 0)
                {
                    intent.PutParcelableArrayListExtra("data", urlValues);
                }

                _topActivity.Activity.StartActivity(intent);
            }
        }

        private Bitmap GetContactImage(string imageUrl)
        {

            return null;
        }

        private byte[] BitmapToByteArray(Bitmap bitmap)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // PNG is lossless, so the quality argument of 0 has no effect; ToArray copies the
                // bytes out before the stream is disposed.
                bitmap.Compress(Bitmap.CompressFormat.Png, 0, stream);
                return stream.ToArray();
            }
        }
    }
}
