using Android.Content;
using Android.Webkit;

namespace Events.Android.UniversalComponent
{
    /// <summary>
    /// The client for Android 5.0 and later, where resource requests arrive as request objects.
    /// </summary>
    internal sealed class UniversalWebViewClient : BaseUniversalWebViewClient
    {
        public UniversalWebViewClient(Context context, bool isNavigationEnabled)
            : base(context, isNavigationEnabled)
        {
        }

        public override WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request)
        {
            return LoadLocalResource(request.Url?.ToString()) ?? base.ShouldInterceptRequest(view, request);
        }
    }
}
