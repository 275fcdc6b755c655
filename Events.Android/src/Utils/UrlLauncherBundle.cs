/*
 * Provides a read-only MvvmCross bundle that converts raw URL-launch parameters into navigation
 * data once, at construction. All reads are then delegated to an MvxBundle that holds the
 * converted data, and Write always throws.
 */
namespace Events.Android.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using MvvmCross.Core.ViewModels;

    internal sealed class UrlLauncherBundle : IMvxBundle
    {
        private readonly IMvxBundle _origin;

        public UrlLauncherBundle(IDictionary<string, string> rawData)
        {
            _origin = ToBundle(rawData);
        }

        public IDictionary<string, string> Data
        {
            get { return _origin.Data; }
        }

        public bool WasAppOpened
        {
            get
            {
                string value;
                // This is true only when "appStarted" is present and equals "True", ignoring case.
                return Data.TryGetValue("appStarted", out value) && string.Equals(value, bool.TrueString, StringComparison.OrdinalIgnoreCase);
            }
        }

        public IEnumerable<object> CreateArgumentList(IEnumerable<ParameterInfo> requiredParameters, string debugText)
        {
            return _origin.CreateArgumentList(requiredParameters, debugText);
        }

        public object Read(Type type)
        {
            return _origin.Read(type);
        }

        public T Read<T>() where T : new()
        {
            return _origin.Read<T>();
        }

        private static IMvxBundle ToBundle(IDictionary<string, string> rawData)
        {
            var data = new Dictionary<string, string>();
            // The autologin branch indexes "component", "action" and, on a match, "conferenceId"
            // directly, so a missing key throws KeyNotFoundException.
            if (rawData.ContainsKey("appstart#autologin"))
            {
                var component = rawData["component"];
                var action = rawData["action"];
                if ("networking".Equals(component) && "startup".Equals(action))
                {
                    data.Add("networking", bool.TrueString);
                    // Replace removes every "param." occurrence, not just the prefix; for example,
                    // "param.user" becomes "user" and "param.a.param.b" becomes "a.b".
                    foreach (var kv in rawData.Where(kv => kv.Key.StartsWith("param.")).Select(kv => new { Key = kv.Key.Replace("param.", string.Empty), Value = kv.Value }))
                    {
                        // Add throws if a stripped key collides with an existing one, such as
                        // "param.networking".
                        data.Add(kv.Key, kv.Value);
                    }
                    // This is added after the params, so a "param.conferenceId" input makes this
                    // Add throw a duplicate-key exception.
                    data.Add("conferenceId", rawData["conferenceId"]);
                }

            }
            else if (rawData.ContainsKey("appstart#meeting"))
            {
                var pin = rawData["pin"];
                var meetingId = rawData["meetingId"];
                var conferenceId = rawData["conferenceId"];
                data.Add("action", "meetingstatus");
                data.Add("pin", pin);
                // The raw meetingId is stored under the key "meeting".
                data.Add("meeting", meetingId);
                data.Add("conferenceId", conferenceId);
            }

            // The url_launcher and appStarted entries are added to every bundle, even when neither
            // marker key is present.
            data.Add("url_launcher", bool.TrueString);
            string appStarted;
            if (!rawData.TryGetValue("appStarted", out appStarted)) {
                // A missing "appStarted" defaults to "False", so WasAppOpened returns false.
                appStarted = bool.FalseString;
            }
            data.Add("appStarted", appStarted);
            return new MvxBundle(data);
        }

        public void Write(object toStore)
        {
            throw new InvalidOperationException("Bundle is readonly");
        }
    }
}
