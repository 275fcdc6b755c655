/*
 * Asks the server for a conference description by pin code. The endpoint comes from the server
 * settings for the configured server mode, extended with authAccess, the application id, the
 * system culture name and zero coordinates, and the pin is sent as a JSON POST body. The request
 * method checks that the API host is reachable before sending, then turns 200 into the result, 400
 * into InvalidPinCodeException, and any other status into a WebException.
 */
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Network.Rest;
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Plugins.Network.Reachability;
using Events.AppSettings;
using Events.Domain.Entities;
using Events.IOC;
using Events.Net;
using Events.Services.Localization;
using Events.Services.ServerConfig;

namespace Events.Services.AuthAccess
{
    internal sealed class AuthAccessApi
    {
        private readonly IMvxJsonRestClient _restClient;
        private readonly IAppSettings _appSettings;
        private readonly ICultureInfoProvider _culture;

        public AuthAccessApi(IMvxJsonRestClient restClient, IAppSettings appSettings, ICultureInfoProvider culture)
        {
            _restClient = restClient;
            _appSettings = appSettings;
            _culture = culture;
        }

        /// <summary>
        /// Name of the preferred system culture, for example "en-US", which becomes the locale
        /// query value.
        /// </summary>
        private string LocaleName => _culture.GetPreferredCultureForType(CultureInfoType.System).Name;

        private Uri Uri(int appId)
        {
            var authAccessUri = new UriBuilder(CreateApiUri());
            // With a base path of /api and application id 12, on a platform whose separator is
            // '/', the path becomes /api/authAccess/12.
            authAccessUri.Path = System.IO.Path.Combine(authAccessUri.Path, "authAccess", appId.ToString());
            // Assigning Query replaces any query the API URI already had.
            authAccessUri.Query = $"locale={LocaleName}&lng=0&lat=0";
            return authAccessUri.Uri;
        }

        private MvxJsonRestRequest<AuthAccessRequest> Request(string pinCode)
        {
            return new MvxJsonRestRequestBuilder<AuthAccessRequest>(Uri(_appSettings.ApplicationId))
                .Method(MvxRequestMethods.Post)
                .Body(new AuthAccessRequest(pinCode))
                .Request;
        }

        private Uri CreateApiUri()
        {
            return ServerSettings.Create(_appSettings.ServerMode).ApiUri;
        }

        public async Task<ConferenceDescriptionEntity> RequestConferenceByPinCodeAsync(string pin,
            CancellationToken ct)
        {
            // The host check runs before anything is sent, so an offline device fails fast with a
            // WebException instead of waiting for the timeout.
            var reachability = Mvx.Resolve<IMvxReachability>();
            var host = CreateApiUri().Host;
            if (!reachability.IsHostReachable(host))
            {
                const string TAG = nameof(AuthAccessApi);
                MvxTrace.TaggedTrace(TAG, $"{nameof(RequestConferenceByPinCodeAsync)}: host {host} unreachable");
                throw new WebException($"Failed to get conference description. Host is not reachable: {host}");
            }
            var request = Request(pin);

            const string TAG2 = nameof(AuthAccessApi);
            MvxTrace.TaggedTrace(TAG2, $"{nameof(RequestConferenceByPinCodeAsync)}: requesting {request.Uri.AbsoluteUri}");
            // The request is limited to 100 seconds and can be cancelled through ct.
            // ConfigureAwait(false) lets the status handling below continue without the caller's
            // synchronization context.
            var response =
                await _restClient.MakeRequestForAsync<ConferenceDescriptionEntity>(request, ct, TimeSpan.FromSeconds(100), true).ConfigureAwait(false);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                MvxTrace.TaggedTrace(TAG2, $"{nameof(RequestConferenceByPinCodeAsync)}: response OK");
                return response.Result;
            }
            if (response.StatusCode == HttpStatusCode.BadRequest)
            {
                MvxTrace.TaggedTrace(TAG2, $"{nameof(RequestConferenceByPinCodeAsync)}: bad request");
                throw new InvalidPinCodeException();
            }

            MvxTrace.TaggedTrace(TAG2, $"{nameof(RequestConferenceByPinCodeAsync)}: error, status={response.StatusCode}");
            throw new WebException($"Failed to get conference description by pin code: {response.StatusCode}");
        }
    }
}
