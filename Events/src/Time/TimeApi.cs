/*
 * Fetches the current UTC time from a fixed web endpoint. NowAsync sends a GET through the
 * injected JSON REST client and turns the response's timestamp seconds into a UTC DateTime.
 */
namespace Events.Time
{
    using System;
    using System.Threading.Tasks;
    using MvvmCross.Plugins.Network.Rest;
    using Net;
    using Newtonsoft.Json;
    using Utils;

    internal sealed class TimeApi
    {
        private static readonly Uri TimeApiUri = new Uri("https://time.eventdata.example/api/GetUTCTime", UriKind.Absolute);

        private readonly IMvxJsonRestClient _restClient;

        public TimeApi(IMvxJsonRestClient restClient)
        {
            _restClient = restClient;
        }

        public async Task<DateTime> NowAsync()
        {
            // Prepare the request
            var request = new MvxRestRequest(TimeApiUri, "GET", "application/json", null);

            // Perform the request and get the response
            var decoded = await _restClient.MakeRequestForAsync<TimeResponse>(request).ConfigureAwait(false);

            return decoded.Result.Time;
        }

        private sealed class TimeResponse
        {
            [JsonProperty("timestamp")]
            public long UnixTimestamp { get; set; }

            /// <summary>
            /// Seconds are scaled to ticks by TicksPerSecond and shifted by a fixed tick offset,
            /// and the result is marked Utc. For example, a timestamp of 2 adds 20,000,000 ticks to
            /// that offset.
            /// </summary>
            public DateTime Time => new DateTime(UnixTimestamp * TimeSpan.TicksPerSecond + 621355968000000000L, DateTimeKind.Utc);
        }
    }
}
