/*
 * Declares two delegate shapes for one REST request on a client. One takes a callbacks object and
 * returns an abortable handle, and the other returns a task for a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Plugins.Network.Rest;
using Events.Data;
using Events.Data.Domain;
using Events.PlatformBridge;
using Events.Services.Login;

namespace Events.Net
{
    /// <summary>
    /// The callbacks must handle TResponse, which must be an MvxRestResponse with a parameterless
    /// constructor.
    /// </summary>
    internal delegate IMvxAbortable MakeRequest<in TClient, in TCallbacks, in TResponse>( TClient client, TCallbacks callbacks )
        where TCallbacks : IMvxResponseCallback<TResponse>
        where TResponse : MvxRestResponse, new();

    /// <summary>
    /// One request as an awaitable call that honours the token (see RestClientExtensions).
    /// </summary>
    internal delegate Task<TResponse> MakeRequest<in TClient, TResponse>( TClient client, CancellationToken ct )
        where TResponse : MvxRestResponse, new();
}
