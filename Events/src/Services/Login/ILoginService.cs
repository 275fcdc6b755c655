/*
 * Logs users in and out by conference id, holds per-conference user info and additional JSON, and
 * raises events on completed authorization and on logout. Authorize takes either a login type or a
 * pincode, each with or without an extra JObject. AuthorizationCompleteSubscribe hands back an
 * IDisposable for the handler it is given.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Events.Services.Login
{
    public interface ILoginService
    {
        event EventHandler AuthorizationComplete;
        event EventHandler LoggedOut;

        IDisposable AuthorizationCompleteSubscribe(EventHandler handler);

        void Authorize(string userName, int conferenceId, LoginType type);

        void Authorize(string userName, string pincode, int conferenceId);

        void Authorize(string userName, int conferenceId, LoginType type, JObject jadditional);

        void Authorize(string userName, string pincode, int conferenceId, JObject jadditional);

        void Logout(int conferenceId);

        [Obsolete("Use IDeviceIdService.DeviceId instead")]
        string DeviceId { get; }
        IUserInfo UserInfo(int conferenceId);
        void SetUserAdditionalInfo(int conferenceId, JObject additionalInfo);
        bool IsLoggedIn(int conferenceId);
    }
}
