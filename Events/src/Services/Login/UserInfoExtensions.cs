/*
 * Reads an integer externalId from a user's additional JSON data. A null user, missing data, a
 * missing key or a zero value all count as absent.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Events.Services.Login
{
    public static class UserInfoExtensions
    {
        public static Boolean TryGetExternalId(this IUserInfo self, out Int32 externalId)
        {
            JToken token;
            if (self != null && self.Additional != null && self.Additional.TryGetValue("externalId", out token))
            {
                externalId = (int) token;
                // Zero is stored in externalId but reported as not found.
                return externalId != 0;
            }

            externalId = 0;
            return false;
        }
    }
}
