/*
 * Searches the server for conferences matching a text query. The query is checked for null,
 * logged, cut to a maximum length and URL-escaped, then placed in a search URI built from the
 * default server settings. The response body is awaited as a string and parsed from JSON into a
 * result object.
 */
using System;
using System.Threading.Tasks;
using Events.DAL.Accessors.Interface;
using Events.Data.DTO;
using System.Threading;
using Events.IOC;
using Events.Logging;
using Newtonsoft.Json;
using Events.Utils;
using Events.Services.ServerConfig;
using Events.Services;

namespace Events.DAL.Accessors
{
    [Implementation(Lazy = false, Scope = Scope.Prototype)]
    internal sealed class ConferenceSearchDAO : IConferenceSearchDAO
    {
        private readonly ILogger _logger;
		private const int _maxSearchLength = 1000;
        
		public ConferenceSearchDAO(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Returns null when the server answers with an empty body.
        /// </summary>
        public async Task<ConferencesSearchResult> Search(string searchString, CancellationToken cancellationToken = default (CancellationToken))
        {
            // An empty string passes this check and is sent as an empty query.
            if (searchString == null)
            {
                throw new ArgumentNullException("searchString");
            }
			_logger.Debug("search value: " + searchString);

			// The query is cut to 1000 characters before escaping, so the escaped form can still
			// be longer.
			var escapedSearchString = Uri.EscapeDataString( StringsExt.TrimToLength(searchString, _maxSearchLength) );
			// For searchString "a b", escaping yields "a%20b", which is placed into the query as
			// query=a%20b.
			var searchUrl = ServerSettings.DefaultSettings.ApiUri
                            .AppendPath("search")
							.WithQueryFormat("query={0}", escapedSearchString)
                            .AbsoluteUri;

			var request = new AsyncStringRequest (searchUrl, cancellationToken);

			string strResult = await request.StartAsync();

			// Logs the full response body at debug level.
			_logger.Debug("search responce: " + strResult);

            ConferencesSearchResult result = null;
            if (!String.IsNullOrEmpty(strResult))
            {
                // Malformed JSON makes DeserializeObject throw, and that exception leaves Search
                // uncaught; a body holding the JSON literal null also yields null.
                result = JsonConvert.DeserializeObject<ConferencesSearchResult>(strResult);
            }

            return result;
        }
    }
}
