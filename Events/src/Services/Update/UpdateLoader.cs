using System;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Plugins.Network.Rest;
using Events.Net;
using Events.Utils;

namespace Events.Services.Update
{
    /// <summary>
    /// Base class for loaders that turn a remote file under a base URI into a typed update.
    /// Subclasses implement LoadUpdateAsync and can use LoadConferenceFile to fetch the raw text.
    /// </summary>
    public abstract class UpdateLoader<TUpdate> where TUpdate : class, IUpdate
    {
        private readonly Uri _baseUpdateUri;

        protected UpdateLoader (Uri baseUpdateUri)
        {
            _baseUpdateUri = baseUpdateUri;
        }

        protected async Task<string> LoadConferenceFile(string fileName, CancellationToken ct)
        {
            Uri rqResource = _baseUpdateUri.AppendPath(fileName);
            // Makes a GET request through the registered MvvmCross REST client with a 100 second
            // timeout, cancellable through ct.
            MvxStreamRestResponse response = await Mvx.Resolve<IMvxRestClient>().MakeStreamRequestAsync(new MvxRestRequest(rqResource, "GET", "application/json", null), ct, TimeSpan.FromSeconds(100.0), false);
            // The whole body is read into one string for the update's factory method.
            string jsonOrXml = response.ReadToEnd();
            return jsonOrXml;
        }

        /// <summary>
        /// Loads the update async.
        /// </summary>
        /// <returns>The update async.</returns>
        /// <param name="token">Token.</param>
        public abstract Task<TUpdate> LoadUpdateAsync (CancellationToken token);
    }
}
