/*
 * Holds shared pieces of the REST layer: a fluent builder base that sets properties on a single
 * MvvmCross request, and a callback base that completes a TaskCompletionSource from the REST
 * client's success and error calls. The builder takes a self-referencing type parameter so that
 * every setter returns the concrete builder type. The callback honours a cancellation token and
 * can turn HTTP error responses into ordinary results.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Plugins.Network.Rest;
using Newtonsoft.Json;

namespace Events.Net
{
	public abstract class BaseMvxRequestBuilder<TBuilder, TRequest> where TBuilder : BaseMvxRequestBuilder<TBuilder, TRequest>
		where TRequest : MvxRestRequest
	{
		/// <summary>
		/// The one request instance that every setter changes and that Request returns.
		/// </summary>
		private readonly TRequest _request;

		protected BaseMvxRequestBuilder(TRequest request)
		{
			_request = request;
		}

		public TBuilder Uri(Uri uri)
		{
			_request.Uri = uri;
			return Self;
		}

		public TBuilder Method(MvxRequestMethods method)
		{
			_request.Verb = method.Name;
			return Self;
		}

		public TBuilder Headers(IDictionary<string, string> headers)
		{
			foreach (var pair in headers)
			{
				// Headers are merged into those already set; an existing key is overwritten.
				_request.Headers[pair.Key] = pair.Value;
			}
			return Self;
		}

		public TBuilder Header(string key, string value)
		{
			_request.Headers[key] = value;
			return Self;
		}

		public TBuilder ContentType(string value)
		{
			_request.ContentType = value;
			return Self;
		}

		public TBuilder Accept(string accept)
		{
			_request.Accept = accept;
			return Self;
		}

		public TBuilder UserAgent(string userAgent)
		{
			_request.UserAgent = userAgent;
			return Self;
		}

		protected TBuilder Self
		{
			// The cast holds when the concrete class passes itself as TBuilder, as the request
			// builders do.
			get { return (TBuilder) this; }
		}

		public TRequest Request
		{
			get { return _request; }
		}
	}

	/// <summary>
	/// Bridges the callback interface to a task. Only the first outcome counts because the Try
	/// methods are used, and Completed fires after every call, even if completing the task throws.
	/// </summary>
	internal abstract class BaseMvxResponseCallback<TResponse> : IMvxResponseCallback<TResponse>
		where TResponse : MvxRestResponse, new()
	{
		private readonly TaskCompletionSource<TResponse> _taskSource;
		private readonly CancellationToken _cancellationToken;
		private readonly bool _acceptErrors;

		protected BaseMvxResponseCallback(TaskCompletionSource<TResponse> taskSource,
										   CancellationToken cancellationToken,
										   bool acceptErrors)
		{
			_taskSource = taskSource;
			_cancellationToken = cancellationToken;
			_acceptErrors = acceptErrors;
		}

		public event EventHandler Completed = (a, b) => {};

		public virtual void OnSuccess(TResponse response)
		{
			try
			{
				// A cancellation requested before the response arrives cancels the task instead of
				// delivering the result.
				if (_cancellationToken.IsCancellationRequested)
				{
					_taskSource.TrySetCanceled();
				}
				else
				{
					_taskSource.TrySetResult(response);
				}
			}
			finally
			{
				Completed(this, EventArgs.Empty);
			}
		}

		public virtual void OnError(Exception exception)
		{
			try
			{
				if (_cancellationToken.IsCancellationRequested)
				{
					_taskSource.TrySetCanceled();
				}
				else
				{
					var isResolved = false;
					// With acceptErrors, an HTTP error status from the server becomes a result
					// carrying only the status code, so a 404 yields a response whose StatusCode
					// is NotFound. Other failures still fault the task.
					if (_acceptErrors)
					{
						var webException = exception as System.Net.WebException;
						if (webException != null && webException.Status == System.Net.WebExceptionStatus.ProtocolError)
						{
							var res = webException.Response as System.Net.HttpWebResponse;
							if (res != null)
							{
								var response = new TResponse();
								response.StatusCode = res.StatusCode;
								_taskSource.TrySetResult(response);
								isResolved = true;
							}
						}
					}
					if (!isResolved)
					{
						_taskSource.TrySetException(exception);
					}
				}
			}
			finally
			{
				Completed(this, EventArgs.Empty);
			}
		}
	}
}
