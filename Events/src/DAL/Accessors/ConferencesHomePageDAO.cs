/*
 * Two implementations of IConferencesHomePageDAO fetch the conference home page sections, and each
 * is tied to one application kind by its Implementation attribute. The multi-event variant builds
 * an events API URL from the application id and the system culture. It then reads the section list
 * from the "result" member of the JSON object that the REST client returns. The browser variant
 * sends the ids of up to three downloaded conferences to the API's home endpoint and deserializes
 * the raw string reply itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Events.AppSettings;
using Events.Data.DTO;
using Events.DAL.Accessors.Interface;
using Events.IOC;
using Events.Net;
using Events.Services.Localization;
using Events.Services.ServerConfig;
using Events.Utils;
using MvvmCross.Plugins.Network.Rest;
using Newtonsoft.Json;

namespace Events.DAL.Accessors
{
    [Implementation(Scope = Scope.Prototype,
        SupportedApplications = new[] { ApplicationKind.MultiEvent })]
    internal sealed class ConferencesHomePageDAOAzureMultiEvent : IConferencesHomePageDAO
    {
        private readonly IAppSettings _appSettings;
        private readonly ICultureInfoProvider _cultureInfoProvider;
        private readonly IMvxJsonRestClient _restClient;
        private readonly ServerSettings _serverSettings;

        public ConferencesHomePageDAOAzureMultiEvent(IAppSettings appSettings, IMvxJsonRestClient restClient, ICultureInfoProvider cultureInfoProvider)
        {
            _appSettings = appSettings;
            _restClient = restClient;
            _cultureInfoProvider = cultureInfoProvider;
            // The server location comes from the default settings, not from an injected
            // dependency.
            _serverSettings = ServerSettings.DefaultSettings;
        }

        async Task<List<ConferenceHomeSection>> IConferencesHomePageDAO.FetchConferencesHomePageAsync(
            CancellationToken cancellationToken)
        {
            var serverUrl = UriUtils.AppendPath(_serverSettings.BaseUri, $"/api/events/multievents/{_appSettings.ApplicationId}/conferences");
            var uriBuilder = new UriBuilder(serverUrl);
            // Assigning Query replaces the whole query string, and the locale is the name of the
            // preferred system culture.
            uriBuilder.Query = $"locale={_cultureInfoProvider.GetPreferredCultureForType(CultureInfoType.System).Name}&lat=10&lng=20&description=html";

            // The body is read as a JSON object that maps names to section lists, and the request
            // uses the caller's token and a 30-second timeout.
            var response =
                await
                    _restClient.MakeRequestForAsync<Dictionary<string, List<ConferenceHomeSection>>>(
                        new MvxRestRequest(uriBuilder.Uri), cancellationToken,
                        TimeSpan.FromSeconds(30));
            // The dictionary indexer throws KeyNotFoundException when the reply has no "result"
            // member.
            var conferenceHomeSects = response.Result["result"];
            return conferenceHomeSects;
        }
    }

    [Implementation(Scope = Scope.Prototype,
        SupportedApplications = new[] { ApplicationKind.Browser })]
    internal sealed class ConferencesHomePageDAOAzureBrowser : IConferencesHomePageDAO
    {
        private const int MaxRecentConferenceCount = 3;
        private readonly IConferenceAccessor _conferenceAccessor;

        public ConferencesHomePageDAOAzureBrowser(IConferenceAccessor conferenceAccessor)
        {
            _conferenceAccessor = conferenceAccessor;
        }

        async Task<List<ConferenceHomeSection>> IConferencesHomePageDAO.FetchConferencesHomePageAsync(CancellationToken cancellationToken)
        {
            // Take is deferred, so Any and Join below each enumerate the accessor's sequence
            // again.
            var downloadedConferences = _conferenceAccessor.GetAllDownloadedConferences().Take(MaxRecentConferenceCount);
            var conferenceIds = downloadedConferences.Select(conf => conf.Id);
            // With ids 4 and 7 the value is "4,7", and with no downloaded conferences it is the
            // empty string.
            var query = conferenceIds.Any()
                            ? Uri.EscapeUriString(string.Join(",", conferenceIds))
                            : string.Empty;
            var url = UriUtils.AppendPath(ServerSettings.DefaultSettings.ApiUri, "home").WithQueryFormat("query={0}", query).AbsoluteUri;

            var response = await new AsyncStringRequest(url, cancellationToken).StartAsync();

            // A null reply leaves the result null, so callers must handle null as well as an empty
            // list.
            List<ConferenceHomeSection> conferenceHomeSects = null;
            if (response != null)
            {
                conferenceHomeSects = JsonConvert.DeserializeObject<List<ConferenceHomeSection>>(response);
            }
            return conferenceHomeSects;
        }
    }
}
