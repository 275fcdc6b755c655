using System.Threading;

namespace Events.Net
{
    public interface IRestClient
    {
        /// <summary>
        /// Sends a GET request to url and returns its response once the headers have arrived; the
        /// body is read by IObservableRestResponse.Fetch. Cancelling the token stops the request.
        /// </summary>
        IObservableRestResponse FetchObservable(string url, CancellationToken cancellationToken = default(CancellationToken));
    }
}
