/*
 * Downloads the body of a URL as a string through the MvvmCross REST client. Callers build a
 * request from a URL or Uri, with an optional cancellation token, and call StartAsync; the static
 * StartNew helpers do both steps without a token. StartAsync sends a GET, adds any given headers
 * and cookies, and reads the whole response stream into one string. The REST client is looked up
 * once and shared by every instance.
 */
using Events.Logging;
using Events.Net;
using Events.Utils;
using MvvmCross.Platform;
using MvvmCross.Plugins.Network.Rest;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Events
{
	[Obsolete("Use IMvxRestClient or IMvxJsonRestClient instead")]
	public class AsyncStringRequest
	{
		private static readonly ILogger _logger = LoggerFactory.Create("REST");

		/// <summary>
		/// Resolved on first access, not at type load, so IMvxRestClient must be registered before
		/// the first request; the true flag makes the first resolution thread-safe.
		/// </summary>
		private static readonly Lazy<IMvxRestClient> _restClientHolder = new Lazy<IMvxRestClient>(Mvx.Resolve<IMvxRestClient>, true);

		private CancellationToken _cancellationToken;

		private readonly Uri _uri;

		private static IMvxRestClient RestClient
		{
			get
			{
				return _restClientHolder.Value;
			}
		}

		public AsyncStringRequest(Uri uri, CancellationToken cancellationToken)
		{
			_uri = uri;
			_cancellationToken = cancellationToken;
		}

		/// <summary>
		/// new Uri(url) needs an absolute URL; a relative or malformed string throws
		/// UriFormatException here, before any request exists.
		/// </summary>
		public AsyncStringRequest(string url, CancellationToken cancellationToken)
			: this(new Uri(url), cancellationToken)
		{
		}

		/// <summary>
		/// default(CancellationToken) can never be cancelled, so requests built this way run until
		/// the client finishes or fails.
		/// </summary>
		public AsyncStringRequest(string url)
			: this(url, default(CancellationToken))
		{
		}

		public AsyncStringRequest(Uri uri)
			: this(uri, default(CancellationToken))
		{
		}

		public static Task<string> StartNew(string url)
		{
			var request = new AsyncStringRequest(url);
			return request.StartAsync();
		}

		public static Task<string> StartNew(Uri uri)
		{
			var request = new AsyncStringRequest(uri);
			return request.StartAsync();
		}

		public async Task<string> StartAsync(IDictionary<string, string> headers = null, IDictionary<string, string> cookies = null)
		{
			// Throws OperationCanceledException before any request is built if the token was
			// already cancelled.
			_cancellationToken.ThrowIfCancellationRequested();
			var request = new MvxRestRequest(_uri, "GET", "application/json", null);
			if (headers != null)
			{
				foreach (var header in headers)
				{
					request.Headers.Add(header.Key, header.Value);
				}
			}
			if (cookies != null)
			{
				// A container is created only when cookies are passed, and each cookie is scoped
				// to the request URI.
				request.CookieContainer = new CookieContainer();
				foreach (var cookie in cookies)
				{
					request.CookieContainer.Add(_uri, new Cookie(cookie.Key, cookie.Value));
				}
			}

			// ConfigureAwait(false) lets the rest of this method, including reading the stream,
			// run without returning to the caller's synchronization context.
			var response = await RestClient.MakeStreamRequestAsync(request, _cancellationToken).ConfigureAwait(false);

			string result = response.ReadToEnd();
			return result;
		}
	}
}
