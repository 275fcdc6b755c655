// Stand-in for Xamarin.Insights, a crash-reporting service: it records what it is given (Insights.Records) and sends
// nothing anywhere.

using System;
using System.Collections.Generic;
using Android.Content;

namespace Xamarin
{
    public static class Insights
    {
        static readonly List<string> _records = new List<string>();

        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// What the app reported, oldest first: "initialize", "identify &lt;user&gt;", "report &lt;exception&gt;".
        /// </summary>
        public static IReadOnlyList<string> Records
        {
            get { lock (_records) return _records.ToArray(); }
        }

        public static void Initialize(string apiKey, Context appContext)
        {
            if (string.IsNullOrEmpty(apiKey)) throw new ArgumentException("An API key is needed.", nameof(apiKey));
            IsInitialized = true;
            Record("initialize");
        }

        public static void Identify(string uid, IDictionary<string, string> table)
        {
            Record("identify " + uid + (table == null || table.Count == 0 ? string.Empty : " " + string.Join(", ", table)));
        }

        public static void Report(Exception exception)
        {
            Record("report " + exception);
        }

        static void Record(string text)
        {
            lock (_records)
                _records.Add(text);
        }
    }
}
