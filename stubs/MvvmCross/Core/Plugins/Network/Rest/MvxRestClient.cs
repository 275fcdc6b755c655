// Stand-in for MvvmCross 4's Network.Rest clients (MvvmCross.Plugins.Network.Rest) on HttpClient.
//
// HttpClient goes through the process's default proxy (HttpClient.DefaultProxy). Every status code is a response
// (the caller decides what an error is); only a failed exchange reaches the error action.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace MvvmCross.Plugins.Network.Rest
{
	public interface IMvxAbortable
	{
		void Abort();
	}

	public interface IMvxResponseCallback<in TResponse>
		where TResponse : MvxRestResponse
	{
		void OnSuccess(TResponse response);
		void OnError(Exception exception);
	}

	public interface IMvxRestClient
	{
		IMvxAbortable MakeRequest(MvxRestRequest restRequest, Action<MvxRestResponse> successAction, Action<Exception> errorAction);
		IMvxAbortable MakeStreamRequest(MvxRestRequest restRequest, Action<MvxStreamRestResponse> successAction, Action<Exception> errorAction);
	}

	public interface IMvxJsonRestClient : IMvxRestClient
	{
		IMvxAbortable MakeRequestFor<T>(MvxRestRequest restRequest, Action<MvxDecodedRestResponse<T>> successAction, Action<Exception> errorAction);
		Task<MvxDecodedRestResponse<T>> MakeDecodedRequestAsync<T>(MvxRestRequest restRequest, CancellationToken cancellationToken = default(CancellationToken));
	}

	public class MvxRestClient : IMvxRestClient
	{
		private static readonly HttpClient Client = new HttpClient(new SocketsHttpHandler { UseCookies = false, AutomaticDecompression = DecompressionMethods.All });

		private sealed class Abortable : IMvxAbortable
		{
			public readonly CancellationTokenSource Cancellation = new CancellationTokenSource();

			public void Abort()
			{
				Cancellation.Cancel();
			}
		}

		public IMvxAbortable MakeRequest(MvxRestRequest restRequest, Action<MvxRestResponse> successAction, Action<Exception> errorAction)
		{
			return MakeStreamRequest(restRequest, response =>
			{
				response.Stream.Dispose();
				successAction(new MvxRestResponse { StatusCode = response.StatusCode, CookieCollection = response.CookieCollection, Tag = response.Tag });
			}, errorAction);
		}

		/// <summary>
		/// Runs on the thread pool; the response body is read whole into the response's Stream.
		/// </summary>
		public IMvxAbortable MakeStreamRequest(MvxRestRequest restRequest, Action<MvxStreamRestResponse> successAction, Action<Exception> errorAction)
		{
			var abortable = new Abortable();
			Task.Run(async () =>
			{
				MvxStreamRestResponse response;
				try
				{
					response = await SendAsync(restRequest, abortable.Cancellation.Token).ConfigureAwait(false);
				}
				catch (Exception exception)
				{
					errorAction?.Invoke(exception);
					return;
				}
				// Runs for every status code, 4xx and 5xx included; MvvmCross's client, built on
				// HttpWebRequest, sends those to the error action instead, because EndGetResponse
				// throws for them.
				successAction?.Invoke(response);
			});
			return abortable;
		}

		/// <summary>
		/// The body as read: like the network stream it stands for, it takes read and write timeouts.
		/// </summary>
		private sealed class ResponseStream : MemoryStream
		{
			/// <summary>
			/// Claims timeout support but only stores the values; the body is already in memory, so
			/// reads never wait, unlike a network stream, which honours its timeouts.
			/// </summary>
			public override bool CanTimeout => true;
			public override int ReadTimeout { get; set; }
			public override int WriteTimeout { get; set; }
		}

		protected async Task<MvxStreamRestResponse> SendAsync(MvxRestRequest restRequest, CancellationToken cancellationToken)
		{
			using (var message = new HttpRequestMessage(new HttpMethod(restRequest.Verb ?? "GET"), restRequest.Uri))
			{
				var body = restRequest.GetBody();
				if (body != null)
				{
					message.Content = new ByteArrayContent(body);
					if (restRequest.ContentType != null)
						message.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(restRequest.ContentType);
				}
				if (!string.IsNullOrEmpty(restRequest.Accept))
					message.Headers.TryAddWithoutValidation("Accept", restRequest.Accept);
				if (!string.IsNullOrEmpty(restRequest.UserAgent))
					message.Headers.TryAddWithoutValidation("User-Agent", restRequest.UserAgent);
				foreach (var header in restRequest.Headers)
				{
					if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value) && message.Content != null)
						message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
				}
				if (restRequest.CookieContainer != null)
				{
					var cookieHeader = restRequest.CookieContainer.GetCookieHeader(restRequest.Uri);
					if (cookieHeader.Length > 0)
						message.Headers.TryAddWithoutValidation("Cookie", cookieHeader);
				}
				using (var httpResponse = await Client.SendAsync(message, cancellationToken).ConfigureAwait(false))
				{
					var cookies = restRequest.CookieContainer ?? new CookieContainer();
					if (httpResponse.Headers.TryGetValues("Set-Cookie", out var setCookies))
						foreach (var setCookie in setCookies)
							cookies.SetCookies(restRequest.Uri, setCookie);
					var stream = new ResponseStream();
					await httpResponse.Content.CopyToAsync(stream, cancellationToken).ConfigureAwait(false);
					stream.Position = 0;
					return new MvxStreamRestResponse
					{
						StatusCode = httpResponse.StatusCode,
						CookieCollection = cookies.GetCookies(restRequest.Uri),
						Tag = restRequest.Tag,
						Stream = stream
					};
				}
			}
		}
	}

	/// <summary>
	/// Decodes the JSON body of a success (2xx) response into T; other responses come with a default Result.
	/// </summary>
	public class MvxJsonRestClient : MvxRestClient, IMvxJsonRestClient
	{
		public IMvxAbortable MakeRequestFor<T>(MvxRestRequest restRequest, Action<MvxDecodedRestResponse<T>> successAction, Action<Exception> errorAction)
		{
			return MakeStreamRequest(restRequest, response =>
			{
				MvxDecodedRestResponse<T> decoded;
				try
				{
					decoded = Decode<T>(response);
				}
				catch (Exception exception)
				{
					errorAction?.Invoke(exception);
					return;
				}
				successAction?.Invoke(decoded);
			}, errorAction);
		}

		public async Task<MvxDecodedRestResponse<T>> MakeDecodedRequestAsync<T>(MvxRestRequest restRequest, CancellationToken cancellationToken = default(CancellationToken))
		{
			return Decode<T>(await SendAsync(restRequest, cancellationToken).ConfigureAwait(false));
		}

		/// <summary>
		/// Deserializes with Json.NET defaults directly, where MvvmCross's JSON client decodes
		/// through the registered IMvxJsonConverter and its settings.
		/// </summary>
		private static MvxDecodedRestResponse<T> Decode<T>(MvxStreamRestResponse response)
		{
			var decoded = new MvxDecodedRestResponse<T> { StatusCode = response.StatusCode, CookieCollection = response.CookieCollection, Tag = response.Tag };
			using (response.Stream)
			{
				var code = (int)response.StatusCode;
				if (code >= 200 && code < 300)
					decoded.Result = JsonConvert.DeserializeObject<T>(response.ReadToEnd());
			}
			return decoded;
		}
	}
}
