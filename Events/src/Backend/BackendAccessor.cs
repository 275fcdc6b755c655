/*
 * Fetches, from the backend API, the base URL for content updates of one conference. The accessor
 * keeps the server settings it was given and builds each request URI from their ApiUri. It sends
 * the request through the JSON REST client resolved from MvvmCross and returns the deserialized
 * UpdateInfoBundle.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Platform;
using Events.Backend.DataStructures;
using Events.Net;
using Events.Services.ServerConfig;
using Events.Utils;
using MvvmCross.Plugins.Network.Rest;

namespace Events.Backend
{
    public class BackendAccessor
    {
        #region BaseData

        private readonly ServerSettings _serverSettings;

        public BackendAccessor(ServerSettings settings)
        {
            _serverSettings = settings;
        }
        #endregion

        #region Content update backend requests

        public async Task<UpdateInfoBundle> RequestUpdateBaseUri(int conferenceId, string locale, string version,
                                                                 CancellationToken cancellationToken = default(CancellationToken))
        {
            // Example: conference 42, locale "en" and version "3" add the path contentUrl/42 and
            // the query locale=en&version=3 to ApiUri.
            var updateBaseUri = 
                _serverSettings
                    .ApiUri
                    .AppendPath(string.Format("contentUrl/{0}", conferenceId))
                    .WithQuery(string.Format("locale={0}&version={1}", locale, version));

            var restRequest = new MvxRestRequest(updateBaseUri);
            // The client is resolved again on every call. ConfigureAwait(false) lets the rest of
            // the method run off the caller's context.
            var result = 
                await Mvx
                    .Resolve<IMvxJsonRestClient>()
                    .MakeRequestForAsync<UpdateInfoBundle>(restRequest, cancellationToken)
                    .ConfigureAwait(false);
            return result.Result;
        }
        #endregion
    }
}
