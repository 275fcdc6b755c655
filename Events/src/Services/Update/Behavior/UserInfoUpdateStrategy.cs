/*
 * Update step that fetches the signed-in user's additional info for a conference and stores it
 * through the login service. LoadUpdateAsync posts to the conference's "user/additional_info"
 * endpoint with the context's credentials and keeps the JSON result. ApplyUpdate then hands that
 * result to the login service. ShouldUpdate is always true and the step is not mandatory.
 */
using System;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using Events.Services.Login;
using MvvmCross.Platform;
using MvvmCross.Plugins.Network.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Events.Services.Update.Behavior
{
    public class UserInfoUpdateStrategy : IUpdateBehavior
    {
        private readonly ConferenceContext _context;
        private readonly IMvxJsonRestClient _restClient;
        private readonly ILoginService _loginService;
        private readonly string _locale;

        /// <summary>
        /// Null until a load returns true, so ApplyUpdate must come after one.
        /// </summary>
        private LoadedContent _loadedContent;

        public UserInfoUpdateStrategy(ConferenceContext context, string locale)
        {
            _context = context;
            _locale = locale;
            _restClient = Mvx.Resolve<IMvxJsonRestClient>();
            _loginService = Mvx.Resolve<ILoginService>();
        }

        /// <summary>
        /// Returns true once loaded, false with nobody signed in; a failed request surfaces as an
        /// exception from the client instead.
        /// </summary>
        public async Task<bool> LoadUpdateAsync(CancellationToken cancellationToken)
        {
            var user = _loginService.UserInfo(_context.ConferenceId);
            if (user == null)
                return false;
            var request = new MvxRestRequest
            {
                Uri = (_context.BaseUrl + "user/additional_info")?.ToUri(),
                Verb = MvxVerbs.Post
            };
            _context.ApplyCredentialsTo(request);

            var responseContent = await _restClient.MakeDecodedRequestAsync<JObject>(request, cancellationToken).ConfigureAwait(false);
            // The conference id comes from the user record, not the context, and is stored with
            // the data so ApplyUpdate writes to that user's conference.
            _loadedContent = new LoadedContent
            {
                ConferenceId = user.ConferenceId,
                AdditionalInfo = responseContent.Data
            };
            return true;
        }

        public void ApplyUpdate() => _loginService.SetUserAdditionalInfo(_loadedContent.ConferenceId, _loadedContent.AdditionalInfo);

        public string VersionKey => null; // this asset should be updated on every API call

        public bool ShouldUpdate => true;

        public bool Mandatory => false;

        /// <summary>
        /// The load runs on the caller's token alone, so there is nothing of its own to stop.
        /// </summary>
        public void CancelUpdate()
        {
        }

        private class Acl
        {
            [JsonProperty("permissions")]
            public System.Collections.Generic.List<int> Permissions;

            public Acl()
            {
            }
        }

        /// <summary>
        /// Holds one load's result between LoadUpdateAsync and ApplyUpdate; each new load replaces
        /// it.
        /// </summary>
        private class LoadedContent
        {
            public int ConferenceId { get; set; }

            public JObject AdditionalInfo { get; set; }
        }
    }
}
