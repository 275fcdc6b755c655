using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Network.Rest;
using Events.Data;
using Events.Data.Domain;
using Events.Net.Util;
using Events.PlatformBridge;
using Events.Services.Login;

namespace Events.Net
{
    internal delegate IMvxAbortable MakeRequest<in TClient, in TCallbacks, in TResponse>( TClient client, TCallbacks callbacks )
        where TCallbacks : IMvxResponseCallback<TResponse>
        where TResponse : MvxRestResponse, new();
}
