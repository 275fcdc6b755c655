/*
 * Adapts MvvmCross REST stream callbacks into a TaskCompletionSource that the caller awaits. The
 * token is checked at callback time: if cancellation was requested, the task is cancelled instead
 * of getting the response or error. Completed fires after either callback, whatever the outcome.
 */
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Plugins.Network.Rest;

namespace Events.Net
{
    internal sealed class ObservableResponseCallbacks : IMvxResponseCallback<MvxStreamRestResponse>
    {
        /// <summary>
        /// Starts with an empty handler so Completed can be raised without a null check.
        /// </summary>
        public event System.EventHandler Completed = (a, b) => { };

        private readonly TaskCompletionSource<IObservableRestResponse> _taskSource;
        private readonly CancellationToken _cancellationToken;

        public ObservableResponseCallbacks(TaskCompletionSource<IObservableRestResponse> taskSource, CancellationToken cancellationToken)
        {
            _taskSource = taskSource;
            _cancellationToken = cancellationToken;
        }

        public void OnSuccess(MvxStreamRestResponse response)
        {
            if (_cancellationToken.IsCancellationRequested)
            {
                // The Try variants do not throw if the task was already completed elsewhere.
                _taskSource.TrySetCanceled();
            }
            else
            {
                var observableResponse = new ObservableRestResponse(response);
                // The result is published to the awaiting task before Fetch is called on the
                // response.
                _taskSource.TrySetResult(observableResponse);
                observableResponse.Fetch();
            }

            Completed(this, System.EventArgs.Empty);
        }

        public void OnError(System.Exception exception)
        {
            if (_cancellationToken.IsCancellationRequested)
            {
                _taskSource.TrySetCanceled();
            }
            else
            {
                _taskSource.TrySetException(exception);
            }

            Completed(this, System.EventArgs.Empty);
        }
    }
}
