using System.Threading;
using Events.IOC;
using MvvmCross.Platform;
using MvvmCross.Plugins.Network.Rest;

namespace Events.Net
{
    /// <summary>
    /// IRestClient over the MvvmCross REST client.
    /// </summary>
    [Implementation(Lazy = true, Scope = Scope.Singleton)]
    internal sealed class RestClient : IRestClient
    {
        public RestClient()
        {
        }

        /// <summary>
        /// Blocks until the response headers arrive; a status outside 2xx throws WebException.
        /// </summary>
        public IObservableRestResponse FetchObservable(string url, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Mvx.Resolve<IMvxRestClient>()
                .ObservableResponse(new MvxRestRequest(url), cancellationToken)
                .GetAwaiter()
                .GetResult();
        }
    }
}
