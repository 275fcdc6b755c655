/*
 * User data for one conference: ids, names, company, position, thumbnail, pincode, language, chat
 * username, login type and permissions are read-only, while additional JSON, Acl, email, phone and
 * private info can also be set.
 */
using Events.Data.Domain.Json;
using Newtonsoft.Json.Linq;

namespace Events.Services.Login {
    public interface IUserInfo
    {
        int Id { get; }
        int ConferenceId { get; }
        string FirstName { get; }
        string LastName { get; }
        string Company { get; }
        string Position { get; }
        string ThumbnailUrl { get; }
        string Pincode { get; }
        string Language { get; }

        string ChatUsername { get; }
        LoginType LoginType { get; }

        UserPermissions Permissions { get; }

        JObject Additional { get; set; }

        Acl Acl { get; set; }

        string Email { get; set; }

        string Phone { get; set; }

        string PrivateInfo { get; set; }
    }
}
