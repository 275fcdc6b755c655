/*
 * Converts a user to a JObject by serializing it through UserInfoJson, so only that class's five
 * keys appear.
 */
using Events.Services.Login;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Events.DAL
{
    public static class UserInfoExt
    {
        public static JObject ToJson(this IUserInfo self) => JObject.Parse(JsonConvert.SerializeObject(new UserInfoJson(self)));
    }
}
