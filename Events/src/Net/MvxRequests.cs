/*
 * Concrete fluent builders for MvvmCross REST requests with a JSON body, a multipart form, no
 * body, or a string body. Each constructor creates the request with a default method and content
 * type, which the base setters can change. The multipart builder also sends its own request,
 * wrapping the client's callbacks in a task with an optional timeout.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Plugins.Network.Rest;
using Newtonsoft.Json;

namespace Events.Net
{
	public sealed class MvxJsonRestRequestBuilder<T> : BaseMvxRequestBuilder<MvxJsonRestRequestBuilder<T>, MvxJsonRestRequest<T>> 
		where T : class
	{
		public MvxJsonRestRequestBuilder(Uri uri)
			: base(new MvxJsonRestRequest<T>(uri, "POST", "application/json", null))
		{}

		public MvxJsonRestRequestBuilder<T> Body(T body)
		{
			Request.Body = body;
			return Self;
		}
	}

	public sealed class MvxMultipartRequestBuilder : BaseMvxRequestBuilder<MvxMultipartRequestBuilder, MvxMultiPartFormRestRequest>
	{
		public MvxMultipartRequestBuilder(Uri uri) : base(new MvxMultiPartFormRestRequest(uri, "POST", "application/json", null))
		{}

		/// <summary>
		/// Set only by the timeout constructor; null means the request waits with no limit.
		/// </summary>
		private readonly TimeSpan? _timeout;

		/// <summary>
		/// A request whose address is given when it is sent (BuildAndSendAsync), and which fails
		/// with a TimeoutException when no answer comes within the timeout.
		/// </summary>
		public MvxMultipartRequestBuilder(TimeSpan timeout) : this((Uri)null)
		{
			_timeout = timeout;
		}

		public MvxMultipartRequestBuilder AddFormDataContent(string name, string value)
		{
			Request.FieldsToSend[name] = value;
			return Self;
		}

		/// <summary>
		/// Sends the whole stream, read from its start when it can seek (so a stream just written
		/// to can be passed as it is); closeStream closes it once read.
		/// </summary>
		public MvxMultipartRequestBuilder AddStreamContent(string name, string fileName, string contentType, bool closeStream, Stream stream)
		{
			// A stream that cannot seek is read from its current position.
			if (stream.CanSeek)
			{
				stream.Position = 0;
			}
			// The bytes are added as in-memory content, so the stream is no longer needed when the
			// request is sent.
			var data = stream.ReadFully();
			if (closeStream)
			{
				stream.Dispose();
			}
			return AddData(name, fileName, contentType, data);
		}

		public async Task<MvxStreamRestResponse> BuildAndSendAsync(Uri uri)
		{
			Request.Uri = uri;
			// Continuations run asynchronously, so the REST client's callback thread does not run
			// the awaiting code.
			var result = new TaskCompletionSource<MvxStreamRestResponse>(TaskCreationOptions.RunContinuationsAsynchronously);
			var abortable = Mvx.Resolve<IMvxRestClient>().MakeStreamRequest(Request, r => result.TrySetResult(r), e => result.TrySetException(e));
			if (_timeout == null)
			{
				return await result.Task.ConfigureAwait(false);
			}

			// Disposing the registration and the token source after the await stops the timer from
			// firing once a result has arrived.
			using (var timeout = new CancellationTokenSource(_timeout.Value))
			using (timeout.Token.Register(() =>
			{
				// Abort runs only when the timeout wins the race; if the response already
				// completed the task, TrySetException returns false and the request is left alone.
				if (result.TrySetException(new TimeoutException($"No answer from {uri} in {_timeout.Value}")))
				{
					abortable.Abort();
				}
			}))
			{
				return await result.Task.ConfigureAwait(false);
			}
		}

		public MvxMultipartRequestBuilder AddFile(string name, string fileName, string contentType, string path)
		{
			Request.StreamsToSend.Add(new MvxMultiPartFormRestRequest.FileStreamForUpload(
				name, fileName, contentType, path
			));
			return Self;
		}


		public MvxMultipartRequestBuilder AddData(string name, string fileName, string contentType, byte[] data)
		{
			Request.StreamsToSend.Add(new MvxMultiPartFormRestRequest.MemoryStreamForUpload(
				name, fileName, contentType, data
			));
			return Self;
		}
	}

	public sealed class MvxRestRequestBuilder : BaseMvxRequestBuilder<MvxRestRequestBuilder, MvxRestRequest>
	{
		public MvxRestRequestBuilder(Uri uri) : base(new MvxRestRequest(uri, "GET", "application/json", null))
		{}

		public MvxRestRequestBuilder(string url) : this(new Uri(url))
		{}
	}

	public sealed class MvxStringRestRequestBuilder : BaseMvxRequestBuilder<MvxStringRestRequestBuilder, MvxStringRestRequest>
	{
		public MvxStringRestRequestBuilder(Uri uri) : base(new MvxStringRestRequest(uri, null, "POST", "application/json", null))
		{}

		public MvxStringRestRequestBuilder Body(string body)
		{

			Request.Body = body;
			return Self;
		}
	}
}
