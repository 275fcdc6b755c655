using Android.Content;
using Android.Webkit;

namespace Events.Android.UniversalComponent
{
    /// <summary>
    /// The client for Android before 5.0, where resource requests arrive as plain URLs.
    /// </summary>
    internal sealed class LegacyUniversalWebViewClient : BaseUniversalWebViewClient
    {
        public LegacyUniversalWebViewClient(Context context, bool isNavigationEnabled)
            : base(context, isNavigationEnabled)
        {
        }

        public override WebResourceResponse ShouldInterceptRequest(WebView view, string url)
        {
            return LoadLocalResource(url) ?? base.ShouldInterceptRequest(view, url);
        }
    }
}
