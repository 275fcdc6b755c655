/*
 * Sends application-authenticated requests to the Twitter API. SendAppSignedRequestAsync gets a
 * bearer token once through a client-credentials POST, keeps it in a field, and then sends GET
 * queries with it. Both kinds of request go through MakeCancelledRequestAsync, which posts a
 * failure notification and rethrows on error. Most failures reach the caller as a null result;
 * only a TaskCanceledException raised while the token is being fetched propagates.
 */
using System;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Events.Logging;
using Events.Net;
using MvvmCross.Platform;
using Newtonsoft.Json.Linq;
using System.Text;
using MvvmCross.Plugins.Network.Rest;
using Events.Utils;

namespace Events.Components.Twitter
{
	internal class TwitterAuthenticator
	{
		private readonly ILogger _logger;
		/// <summary>
		/// Form body for the client-credentials grant, written as ASCII bytes into the token
		/// request stream.
		/// </summary>
		private const string GetCredentinalsPostData = "grant_type=client_credentials";
		/// <summary>
		/// Bearer token kept after the first successful token exchange; while it is null,
		/// SendAppSignedRequestAsync fetches it before running the query. Nothing here clears it,
		/// so later calls reuse it.
		/// </summary>
		private string bearer;

		public TwitterAuthenticator(ILogger logger)
		{
			_logger = logger;
		}

		private IMvxRestClient CreateRestClient()
		{
			return Mvx.Resolve<IMvxRestClient>();
		}

		private IMvxJsonRestClient CreateJsonRestClient()
		{
			return Mvx.Resolve<IMvxJsonRestClient>();
		}

		/// <summary>
		/// Requests the token: posts the grant body with Basic authorization from the base64
		/// credentials passed in, and returns the raw JSON text.
		/// </summary>
		private async Task<string> SendPostRequestAsync(string authorizationData, CancellationToken cancellationToken)
		{
            var data = Encoding.GetEncoding("ASCII").GetBytes(GetCredentinalsPostData);
            var request = new MvxStreamRestRequest("https://api.twitter.com/oauth2/token",
                                                         s => s.Write(data, 0, data.Length),
                                                         "POST");
            request.Headers.Add("Authorization", "Basic " + authorizationData);
            request.ContentType = "application/x-www-form-urlencoded;charset=UTF-8";
            return await MakeCancelledRequestAsync(request, cancellationToken);
		}

		private async Task<string> SendGetRequestAsync(string authorizationData, string query, CancellationToken cancellationToken)
		{
            var request = new MvxRestRequest(query);
            // The caller passes the complete header value, including the Bearer prefix.
            request.Headers.Add("Authorization", authorizationData);
			return await MakeCancelledRequestAsync(request, cancellationToken);
		}

		/// <summary>
		/// Checks cancellation before the try, so an already-cancelled token throws without posting
		/// a notification; otherwise it returns the whole response body as a string.
		/// </summary>
		private async Task<string> MakeCancelledRequestAsync(MvxRestRequest request, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();
			try
			{
				_logger.Debug("Make request: {0}", request.Uri);
				var restClient = CreateRestClient();
				var response = await restClient.MakeStreamRequestAsync(request, cancellationToken).ConfigureAwait(false);
				return response.ReadToEnd();
			}
			catch (Exception exc)
			{
                // Any failure inside the request, cancellation included, posts
                // TwitterRequestFailed before being logged and rethrown.
                Mvx.Resolve<NotificationCenter>().PostNotification(this,StandartNotificationsList.TwitterRequestFailed);
				_logger.Debug("MakeCancelledRequestAsync: ex: {0}", exc.Message);
				_logger.Debug(exc.ToString());
				throw;
			}
		}

        public async Task<string> SendAppSignedRequestAsync(string query, CancellationToken cancellationToken)
		{
			_logger.Debug("SendAppSignedRequestAsync start");
			string response;
			// First call: build key:secret, base64 it, exchange it for a token, then recurse once
			// so the query runs through the bearer branch below.
			if (bearer == null)
			{
				var credentinalString = Properties.Resources.Twitter_OAuthConsumerKey +
					                        ":" + Properties.Resources.Twitter_ConsumerSecret;
				var credentialsB64 = Convert.ToBase64String(Encoding.GetEncoding("ASCII")
					.GetBytes(credentinalString));
				try
				{
					cancellationToken.ThrowIfCancellationRequested();
					var resp = await SendPostRequestAsync(credentialsB64, cancellationToken);
					if (resp != null)
					{
						var parsed = JObject.Parse(resp);

						JToken val;
						// A response without access_token leaves val null, and the resulting
						// exception is handled by the general catch, giving a null response.
						parsed.TryGetValue("access_token", out val);
						bearer = val.ToString();
						cancellationToken.ThrowIfCancellationRequested();
						response = await SendAppSignedRequestAsync(query, cancellationToken);
					}
					else
						response = null;
				}
				catch (TaskCanceledException)
				{
					_logger.Debug("SendAppSignedRequestAsync cacnelled");
					throw;
				}
				catch (Exception exc)
				{
					_logger.Warning("SendAppSignedRequestAsync: ex: {0}", exc.Message);
					_logger.Warning("SendAppSignedRequestAsync: ex: {0}", exc.ToString());
					response = null;
				}
			}
			else
			{
				// Token already held: send the query as a GET with the Bearer header; any
				// exception here yields null.
				try
				{
					response = await SendGetRequestAsync("Bearer " + bearer, query, cancellationToken);
				}
				catch (Exception exc)
				{
					_logger.Warning("SendAppSignedRequestAsync: SendGetRequestAsync ex: {0}", exc.Message);
					_logger.Warning("SendAppSignedRequestAsync: SendGetRequestAsync ex: {0}", exc.ToString());
					response = null;
				}
			}
			return response;
		}
	}
}
