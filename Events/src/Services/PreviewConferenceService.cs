/*
 * Fetches a conference description from a URL with a JSON GET request through the Mvx REST client.
 * GetConferenceAsync rejects a null URL before loading. Any failure of the request is logged and
 * rethrown as an IOException that wraps the original exception.
 */
using System;
using System.Threading.Tasks;
using Events.Conference;
using Events.Domain.Entities;
using Events.IOC;
using Events.Logging;
using Events.Net;
using MvvmCross.Platform;
using MvvmCross.Plugins.Network.Rest;

namespace Events.Services
{
    [Implementation(Scope = Scope.Prototype)]
    public class PreviewConferenceService : IPreviewConferenceService
    {
        private readonly ILogger _logger;

        public PreviewConferenceService(ILogger logger)
        {
            _logger = logger;
        }

        public async Task<ConferenceDescriptionEntity> GetConferenceAsync(string url)
        {
            if (url == null)
                throw new ArgumentNullException();

            if (IsUrlValid(url))
            {
                ConferenceDescriptionEntity conferenceDescription = await LoadConferenceDescription(url).ConfigureAwait(false);
                return conferenceDescription;
            }
            else
            {
                _logger.Error("Current qr doesn't belong to conference. QR result: " + url);
                throw new ArgumentException("Current qr doesn't belong to conference. QR result: " + url);
            }

        }

        private async Task<ConferenceDescriptionEntity> LoadConferenceDescription(string url)
        {
            MvxDecodedRestResponse<ConferenceDescriptionEntity> response;
            try
            {
                // The REST client is resolved from the container on each call rather than held in
                // a field.
                response = await Mvx.Resolve<IMvxJsonRestClient>().MakeRequestForAsync<ConferenceDescriptionEntity>(new MvxRestRequest(url, "GET", "application/json")).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                _logger.Error("Couldn't read conference from current URL: {0}. {1}", url, ex.Message);
                // Callers see an IOException for every failure raised while making the request,
                // with the cause kept as InnerException.
                throw new System.IO.IOException("Couldn't read conference from current URL", ex);
            }
            return response.Result;
        }

        private bool IsUrlValid(string url)
        {
            return true;
        }
    }
}
