using System;
using System.Threading.Tasks;
using Events.Data.DTO;
using Events.Net;
using MvvmCross.Plugins.Network.Rest;
using MvvmCross.Plugins.WebBrowser;
using MvvmCross.Platform;

namespace Events.Services
{
    /// <summary>
    /// Implements conference preview through the PIN code
    /// <see cref="IConferenceStartupBundleProvider"/>
    /// </summary>
    /// <remarks>
    /// The pin code (4-digit number) is POSTed as JSON to api/preview
    /// of the API base address and server answers with JSON-data
    /// </remarks>
    internal sealed class PreviewByPinCodeProvider : IConferenceStartupBundleProvider
    {
        private readonly Uri _apiBaseUri;
        private readonly string _pinCode;

        public PreviewByPinCodeProvider(Uri apiBaseUri, string pinCode)
        {
            _apiBaseUri = apiBaseUri;
            _pinCode = pinCode;
        }

        /// <summary>
        /// Sends the PIN to the preview endpoint and returns the bundle the server answers with.
        /// </summary>
        public async Task<ConferenceStartupBundle> GetAsync()
        {
            var request = new MvxJsonRestRequest<PreviewByPinCodeRequest>(RequestUri, "POST", "application/json");
            request.Body = new PreviewByPinCodeRequest { Pin = _pinCode };

            // The REST client is resolved from the container on each call, not injected.
            var response = await Mvx.Resolve<IMvxJsonRestClient>().MakeRequestForAsync<ConferenceStartupBundle>(request).ConfigureAwait(false);
            return response.Result;
        }

        /// <summary>
        /// Keeps the scheme, host and port of the API base address. The path is replaced with
        /// api/preview, so any path on the base address is dropped.
        /// </summary>
        private Uri RequestUri
        {
            get
            {
                var builder = new UriBuilder(_apiBaseUri);
                builder.Path = "api/preview";

                return builder.Uri;
            }
        }
    }
}
