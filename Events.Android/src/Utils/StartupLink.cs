/*
 * Turns an app start URL into a flat dictionary of strings. Parse tries each registered regex,
 * creates the link type whose pattern matches, and has that type fill Params from the named
 * groups. Autologin links give a flag, the component, the conference id, the action and prefixed
 * query parameters. Meeting links give a flag, the meeting id, app id, conference id and pin. A
 * null URL or one that matches no pattern gives null.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Events.Android.Utils
{
    internal abstract class StartupLink
    {
        /// <summary>
        /// Keys are the regex patterns themselves, and each value creates the matching link type.
        /// </summary>
        private static readonly IDictionary<string, Func<string, StartupLink>> _creatorByPattern = new Dictionary<string, Func<string, StartupLink>>()
        {
            { AutologinLink.Pattern, url => new AutologinLink(url) },
            { MeetingLink.Pattern, url => new MeetingLink(url) }
        };

        private readonly string _url;
        private readonly IDictionary<string, string> _params = new Dictionary<string, string>(); 

        private StartupLink(string url)
        {
            _url = url;
        }

        public static StartupLink Parse(string url)
        {
            if (url == null)
            {
                return null;
            }

            StartupLink result = null;
            // The loop does not stop at the first match. The two patterns require different
            // schemes, so at most one can match.
            foreach (var pattern in _creatorByPattern)
            {
                var regex = new Regex(pattern.Key);
                if (regex.Match(url).Success)
                {
                    result = pattern.Value(url);
                }
            }

            if (result != null)
            {
                result.Parse();
            }

            return result;
        }

        protected string Url
        {
            get { return _url; }
        }

        public IDictionary<string, string> Params
        {
            get { return _params; }
        }

        protected abstract void Parse();

        private sealed class AutologinLink : StartupLink
        {
            public const string Pattern = "^bravodor[0-9]{1,10}://bravodor.com/(?<action>\\w+)/(?<conferenceId>\\d+)/(?<component>\\w+)(?<params>[a-zA-Z0-9=?&%]*)$";
            
            public AutologinLink(string url) : base(url)
            {
            }

            protected override void Parse()
            {
                var regex = new Regex(Pattern);
                var match = regex.Match(Url);

                if (match.Success)
                {
                    var component = match.Groups.GetValueIfSuccess("component");
                    var conferenceIdString = match.Groups.GetValueIfSuccess("conferenceId");
                    var action = match.Groups.GetValueIfSuccess("action");
                    var paramsString = match.Groups.GetValueIfSuccess("params");
                    var @params = new Dictionary<string, string>();
                    // The string must start with '?' and be longer than 3 characters. For example,
                    // "?a=1" is parsed but "?a=" is ignored.
                    if (paramsString != null && paramsString.Length > 3 && paramsString.IndexOf('?') == 0)
                    {
                        paramsString = paramsString.Substring(1);
                        var tokens = paramsString.Split('&');
                        foreach (var token in tokens)
                        {
                            // Tokens without exactly one '=' are dropped. A repeated key makes Add
                            // throw ArgumentException.
                            var pair = token.Split('=');
                            if (pair.Length == 2)
                            {
                                @params.Add(pair[0], pair[1]);
                            }
                        }
                    }

                    uint conferenceId;
                    // The pattern allows only digits, so parsing fails only on overflow past
                    // uint.MaxValue, which stores 0.
                    if (!uint.TryParse(conferenceIdString, out conferenceId))
                    {
                        conferenceId = 0;
                    }

                    Params.Add("appstart#autologin", bool.TrueString);
                    Params.Add("component", component);
                    Params.Add("conferenceId", conferenceId.ToString());
                    Params.Add("action", action);
                    foreach (var @param in @params)
                    {
                        Params.Add(string.Format("param.{0}", @param.Key), @param.Value);
                    }
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
        }

        private sealed class MeetingLink : StartupLink
        {
            public const string Pattern = "^https://(.*)/(?<appId>\\d+)/(?<conferenceId>\\d+)/redirect/meetings/(?<meetingId>\\d+)/(?<pin>\\d+)$";
            
            public MeetingLink(string url) : base(url)
            {
            }

            protected override void Parse()
            {
                var regex = new Regex(Pattern);
                var match = regex.Match(Url);

                if (match.Success)
                {
                    Params.Add("appstart#meeting", bool.TrueString);
                    Params.Add("meetingId", match.Groups.GetValueIfSuccess("meetingId"));
                    Params.Add("appId", match.Groups.GetValueIfSuccess("appId"));
                    Params.Add("conferenceId", match.Groups.GetValueIfSuccess("conferenceId"));
                    Params.Add("pin", match.Groups.GetValueIfSuccess("pin"));
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
        }
    }
}
