/*
 * Lets the user pick a photo and uploads it as a multipart form. SelectAndUploadAsync waits for
 * the image picker, resolves the picked photo to a local path and shows a wait dialog. It then
 * decodes the file, re-encodes it as JPEG and posts it with the event id and pin code to
 * uploadUri, parsing the reply as a JSON object. A step that yields nothing makes the method
 * return null.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

using global::Android.App;
using global::Android.Graphics;

using Events.Android.Services.Photo;
using Events.Logging;
using Events.Net;
using Events.Services.ServerConfig;
using Events.Utils;

using MvvmCross.Plugins.Network.Rest;
using MvvmCross.Platform;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Events.Android.Misc.Networking
{
    sealed class ProfilePhotoSelect
    {
        /// <summary>
        /// Given to the request builder as the timeout for the upload request.
        /// </summary>
        private static readonly TimeSpan _uploadTimeout = TimeSpan.FromSeconds(30);
        private const string UploadPath = "/networking/api/upload/profileImage";

        private readonly Activity _activity;
        private readonly ILogger _logger = LoggerFactory.Create<ProfilePhotoSelect>();

        public ProfilePhotoSelect(Activity activity)
        {
            _activity = activity;
        }

        private Uri UploadUri
        {
            get
            {
                var mgr = Mvx.Resolve<IConferenceManager>();
                var serverSettings = mgr.IsConferenceOpened ? mgr.CurrentConference.Context.ServerSettings : ServerSettings.DefaultSettings;
                return serverSettings.BaseUri.AppendPath(UploadPath);
            }
        }

        public async Task<JObject> SelectAndUploadAsync(int eventId, string pinCode, Uri uploadUri, int photoQuality)
        {
            var message = await _activity.SelectImageAsync(this.GetType().Name);
            // A null message means no image was selected.
            if (message == null)
                return null;

            string photoPath;
            // The message is disposed as soon as the path is read, before decoding and upload
            // start.
            using (message)
            {
                photoPath = await message.Photo.GetLocalUriAsync();
                if (photoPath == null)
                    return null;

                // The lambda puts off formatting until the logger uses it.
                _logger.Info(() => string.Format("Selected profile photo. [{0}]", photoPath));
            }

            _activity.ShowWaitDialog("Uploading...", false, CancellationToken.None);
            var builder = new MvxMultipartRequestBuilder(_uploadTimeout);

            builder.AddFormDataContent("eventId", eventId.ToString());
            builder.AddFormDataContent("pincode", pinCode);

            var bitmap = await BitmapFactory.DecodeFileAsync(photoPath);
            if (bitmap != null)
            {
                using (var stream = new MemoryStream())
                {
                    // photoQuality is the JPEG quality passed to Bitmap.Compress, from 0 to 100.
                    bitmap.Compress(Bitmap.CompressFormat.Jpeg, photoQuality, stream);
                    builder.AddStreamContent("imageData", "photo.jpg", "image/jpeg", false, stream);

                    // The memory stream stays open until the response is parsed, because the using
                    // block ends only at the return.
                    var response = await builder.BuildAndSendAsync(uploadUri);
                    // The whole response body is read as a string and parsed into a JObject.
                    var result = JsonConvert.DeserializeObject<JObject>(response.Stream.AsString());
                    return result;
                }
            }

            // Reached when the file cannot be decoded into a bitmap.
            return null;
        }
    }
}
