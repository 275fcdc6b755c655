/*
 * Turns a colon-separated tag string into a JSON array of PushTag objects, dropping empty entries
 * and tags that begin with "user-". For example, "a::user-1:b" keeps a and b, and null gives [].
 */
using System;
using System.Linq;
using Newtonsoft.Json;

namespace Events.Plugins.PushNotifications
{
    [Migration(0)]
    sealed class EV_7310_JsonTagFormat_Migration : IMigration
    {
        public EV_7310_JsonTagFormat_Migration()
        {
        }

        public string Apply(string old)
        {
            var tags = (old ?? string.Empty)
                .Split(new [] {':'}, StringSplitOptions.RemoveEmptyEntries)
                .Where(tag => !tag.StartsWith("user-"))
                .Select(tag => new PushTag { Name = tag });
            return JsonConvert.SerializeObject(tags.ToList());
        }
    }
}
