/*
 * Wraps the callback-based MvvmCross REST client calls in awaitable tasks, with cancellation, an
 * optional timeout and a status-code check. Each public request method builds a delegate that
 * starts one kind of request, completes a TaskCompletionSource from its success or error callback,
 * and aborts the request when the token fires. MakeGenericRequest runs that delegate under a token
 * that may be linked to a timeout, and rejects non-2xx responses unless errors are accepted.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Plugins.Network.Rest;

namespace Events.Net
{
    public static class RestClientExtensions
    {
        public static async Task<MvxRestResponse> MakeRequestAsync(
            this IMvxRestClient self,
            MvxRestRequest request,
            CancellationToken cancellationToken = default(CancellationToken),
            TimeSpan timeout = default(TimeSpan),
            bool acceptErrors = false)
        {
            // Whichever callback fires first completes the task. The Try* calls turn later
            // completions into no-ops, so an error raised by Abort after cancellation cannot fault
            // a task that is already canceled.
            MakeRequest<IMvxRestClient, MvxRestResponse> makeRequest = async (client, ct) =>
            {
                var tcs = new TaskCompletionSource<MvxRestResponse>();
                IMvxAbortable abortable = client.MakeRequest(request, result => tcs.TrySetResult(result), ex => tcs.TrySetException(ex));
                // Disposing the registration once the task finishes keeps a late cancellation from
                // aborting a request that has already completed.
                using (ct.Register(() =>
                {
                    // Canceling before aborting makes the caller see a cancellation even if Abort
                    // triggers the error callback.
                    tcs.TrySetCanceled();
                    abortable.Abort();
                }))
                {
                    return await tcs.Task.ConfigureAwait(false);
                }
            };
            return await MakeGenericRequest(self, makeRequest, cancellationToken, timeout, acceptErrors).ConfigureAwait(false);
        }
        
        public static async Task<MvxStreamRestResponse> MakeStreamRequestAsync(
            this IMvxRestClient self,
            MvxRestRequest request,
            CancellationToken cancellationToken = default(CancellationToken),
            TimeSpan timeout = default(TimeSpan),
            bool acceptErrors = false)
        {
            MakeRequest<IMvxRestClient, MvxStreamRestResponse> makeRequest = async (client, ct) =>
            {
                var tcs = new TaskCompletionSource<MvxStreamRestResponse>();
                // Same pattern as MakeRequestAsync, but it completes with the client's stream
                // response.
                IMvxAbortable abortable = client.MakeStreamRequest(request, result => tcs.TrySetResult(result), ex => tcs.TrySetException(ex));
                using (ct.Register(() =>
                {
                    tcs.TrySetCanceled();
                    abortable.Abort();
                }))
                {
                    return await tcs.Task.ConfigureAwait(false);
                }
            };
            return await MakeGenericRequest(self, makeRequest, cancellationToken, timeout, acceptErrors).ConfigureAwait(false);
        }

        public static async Task<MvxDecodedRestResponse<T>> MakeRequestForAsync<T>(
            this IMvxJsonRestClient self,
            MvxRestRequest request,
            CancellationToken cancellationToken = default(CancellationToken),
            TimeSpan timeout = default(TimeSpan),
            bool acceptErrors = false)
        {
            MakeRequest<IMvxJsonRestClient, MvxDecodedRestResponse<T>> makeRequest = async (client, ct) =>
            {
                var tcs = new TaskCompletionSource<MvxDecodedRestResponse<T>>();
                // Same pattern again, completing with the JSON client's decoded response of type
                // T.
                IMvxAbortable abortable = client.MakeRequestFor<T>(request, result => tcs.TrySetResult(result), ex => tcs.TrySetException(ex));
                using (ct.Register(() =>
                {
                    tcs.TrySetCanceled();
                    abortable.Abort();
                }))
                {
                    return await tcs.Task.ConfigureAwait(false);
                }
            };
            return await MakeGenericRequest(self, makeRequest, cancellationToken, timeout, acceptErrors).ConfigureAwait(false);
        }

		public static async Task<IObservableRestResponse> ObservableResponse(
			this IMvxRestClient self,
			MvxRestRequest request,
		    CancellationToken ct = default(CancellationToken))
		{
			// Only the token is passed, so no timeout applies and acceptErrors stays false: a
			// non-2xx status throws a WebException.
			var response = await self.MakeStreamRequestAsync(request, ct).ConfigureAwait(false);
			return new ObservableRestResponse(response);
		}

        private static async Task<TResponse> MakeGenericRequest<TClient, TResponse>(
            TClient client,
            MakeRequest<TClient, TResponse> makeRequest, 
            CancellationToken ct, 
            TimeSpan timeout,
            bool acceptErrors) where TResponse : MvxRestResponse, new()
        {
            // TAP adaptation from http://blogs.msdn.com/b/pfxteam/archive/2012/10/05/how-do-i-cancel-non-cancelable-async-operations.aspx

            CancellationTokenSource cts = null;
        	// A zero or negative timeout, including the default, means no timeout. With 30
        	// seconds, the linked source cancels after 30 s, so either the caller or the timer
        	// ends the request, and the task then ends canceled rather than with a WebException.
        	if (timeout > TimeSpan.Zero)
        	{
				// Support for timeout
				cts = CancellationTokenSource.CreateLinkedTokenSource(ct);
				cts.CancelAfter(timeout);
				ct = cts.Token;
        	}

            // cts is null when no timeout was set; using accepts null and disposes the source only
            // when one was created.
            using (cts)
            {
                var response = await makeRequest(client, ct).ConfigureAwait(false);
                // Any status outside 200–299 throws here: 204 passes, while 404 or 500 throw. A
                // null response is returned unchanged.
                if (!acceptErrors && response != null && ((int)response.StatusCode < 200 || (int)response.StatusCode >= 300))
                {
                    throw new WebException("Request failed with status code " + response.StatusCode);
                }
                return response;
            }
        }

    }
}
