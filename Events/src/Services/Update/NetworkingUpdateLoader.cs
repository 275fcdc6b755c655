/*
 * Fetches one server file with PIN-based authorization and hands the response text to a factory
 * that builds the update object. The conference and REST client are resolved from the MvvmCross
 * container when the loader is constructed. Without a user PIN no request is made and the factory
 * receives an empty string.
 */
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Events.Conference;
using Events.Net;
using Events.Utils;
using MvvmCross.Platform;
using MvvmCross.Plugins.Network.Rest;

namespace Events.Services.Update
{
    class NetworkingUpdateLoader<TIUpdate> : UpdateLoader<TIUpdate> where TIUpdate : class, IUpdate
    {
        private readonly string _serverFileName;
        private readonly IConference _conference = Mvx.Resolve<IConference>();
        private readonly IMvxRestClient _restClient = Mvx.Resolve<IMvxRestClient>();
        private System.Func<string, TIUpdate> _factoryMethod;

        public NetworkingUpdateLoader(System.Uri baseUpdateUri, string serverFileName, System.Func<string, TIUpdate> updateFromJsonStringFactoryMethod) : base(baseUpdateUri)
        {
            _serverFileName = serverFileName;
            _factoryMethod = updateFromJsonStringFactoryMethod;
        }

        public override async Task<TIUpdate> LoadUpdateAsync(CancellationToken token)
        {
            var networkingInformation = await LoadWithNetworkingAuth(_serverFileName);
            // Cancellation is checked only after the download finishes, because the token is not
            // passed to the request; a cancelled load still waits for the network, then returns
            // null.
            if (token.IsCancellationRequested) return null;
            return _factoryMethod(networkingInformation);
        }

        protected async Task<string> LoadWithNetworkingAuth(string fileName)
        {
            string pinCode = _conference.User?.Pincode;
            if (!string.IsNullOrEmpty(pinCode))
            {
                // Base URI, file name and conference id are joined with no separator, so fileName
                // must carry any slash or query text it needs.
                var stringBuilder = new StringBuilder(_conference.Context.ServerSettings.BaseUri.AbsoluteUri);
                stringBuilder.Append(fileName).Append(_conference.Context.ConferenceId);
                // Only the last dash-separated part of the PIN is sent, e.g. "12-3456" gives "PIN
                // 3456/" followed by the conference Id.
                var request = new MvxRestRequestBuilder(stringBuilder.ToString())
                    .Header("Authorization", $"PIN {pinCode.Split('-').Last()}/{_conference.Id}")
                    .Header("Cookie", $"eventId={_conference.Context.ConferenceId};").Request;
                var response = await _restClient.MakeStreamRequestAsync(request);
                return response.ReadToEnd();
            }
            return string.Empty;
        }
    }
}
