// Stand-in for the two social networks' user APIs that the app's sign-ins call after their OAuth screen: VK's
// users.get and Facebook's Graph "me".

using System;
using System.Linq;
using System.Net;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace BackendStandIn
{
    /// <summary>
    /// On a vk host:       GET /method/users.get.xml?access_token=..  -> &lt;response&gt;&lt;user&gt; uid, first_name, last_name
    ///                     (an unknown token: &lt;error&gt; with error_code 5, as VK answers it)
    /// On a facebook host: GET /me?fields=..&amp;access_token=..        -> {"id", "first_name", "last_name"}
    ///                     (an unknown token: 400 {"error": {.. "code": 190}})
    /// The user is the account of data/social.json whose network and access token are the request's.
    /// </summary>
    public sealed class SocialEndpoints
    {
        readonly Site _site;

        public SocialEndpoints(Site site)
        {
            _site = site;
        }

        public async Task<bool> Handle(Call call)
        {
            var vk = call.Role.Role == "vk";
            if (!(vk ? call.Path == "/method/users.get.xml" : call.Path == "/me") || call.Method != "GET") return false;
            var token = call.Query("access_token");
            var account = _site.Data.SocialAccounts.FirstOrDefault(a => a.Network == call.Role.Role && !string.IsNullOrEmpty(token) && a.AccessToken == token);
            if (vk)
                await call.Text(200, account == null
                    ? "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<error><error_code>5</error_code><error_msg>User authorization failed: invalid access_token.</error_msg></error>"
                    : "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<response list=\"true\"><user><uid>" + WebUtility.HtmlEncode(account.Id) + "</uid><first_name>"
                        + WebUtility.HtmlEncode(account.FirstName) + "</first_name><last_name>" + WebUtility.HtmlEncode(account.LastName) + "</last_name></user></response>",
                    "application/xml; charset=utf-8");
            else if (account == null)
                await call.Json(400, new JsonObject { ["error"] = new JsonObject { ["message"] = "Invalid OAuth access token.", ["type"] = "OAuthException", ["code"] = 190 } });
            else
                await call.Json(200, new JsonObject { ["id"] = account.Id, ["first_name"] = account.FirstName, ["last_name"] = account.LastName });
            return true;
        }
    }

    public sealed class SocialAccountData
    {
        public string Network { get; set; }
        public string AccessToken { get; set; }
        public string Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }
}
