/*
 * Supplies the WebView client for the universal component. A factory picks one of two subclasses
 * by Android API level, and the shared base does the common work. It serves vendor SDK addresses
 * from bundled assets, reports load failures and finished pages through two events, and routes
 * clicked links. Mail and phone links go to system services. Every other link goes to an external
 * app when navigation is disabled. Otherwise PDF links are wrapped in an online viewer and the
 * rest fall back to the default WebView handling.
 */
using System;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Webkit;
using Events.Logging;
using Events.Services;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace Events.Android.UniversalComponent
{
    internal abstract class BaseUniversalWebViewClient : WebViewClient
    {
        /// <summary>
        /// Asset folder that LoadLocalResource prefixes to the captured name, so a captured
        /// "sdk.js" opens "universal_component/sdk.js".
        /// </summary>
        protected const string AssetsDir = "universal_component";

        private readonly Context _context;
        /// <summary>
        /// When false, ShouldOverrideUrlLoading never lets the WebView follow a link other than
        /// mailto or tel; it hands the link to an external activity instead.
        /// </summary>
        private readonly bool _isNavigationEnabled;
        
        private readonly ILogger _logger = LoggerFactory.Create<BaseUniversalWebViewClient>();
        /// <summary>
        /// Group 1 captures a single path segment after the host: it starts with a word character
        /// or '@' and stops at the first character outside word characters, '.', ':', '@' and '-'.
        /// An address ending in "/sdk.js?v=2" captures "sdk.js", because '?' ends the capture.
        /// </summary>
        protected static readonly Regex _weblocalMather = new Regex("https://sdk.vendor.example/([\\w@][\\w.:@-]+)");

        protected BaseUniversalWebViewClient(Context context, bool isNavigationEnabled)
        {
            _context = context;
            _isNavigationEnabled = isNavigationEnabled;
        }

        /// <summary>
        /// API level 21 and above gets UniversalWebViewClient; older devices get
        /// LegacyUniversalWebViewClient, with the same arguments passed through.
        /// </summary>
        public static BaseUniversalWebViewClient CreateNew(Context context, bool isNavigationEnabled)
        {
            if ((int) Build.VERSION.SdkInt >= 21)
            {
                return new UniversalWebViewClient(context, isNavigationEnabled);
            }

            return new LegacyUniversalWebViewClient(context, isNavigationEnabled);
        }

        public event EventHandler<LoadingFailedEventArgs> LoadingFailed;
        public event EventHandler<LoadingFinishedEventArgs> LoadingFinished;

        protected Context Context
        {
            get { return _context; }
        }

        /// <summary>
        /// A request for the vendor SDK's web address is served from the app's universal_component
        /// assets; null (load it as usual) for other addresses or when no such asset is shipped.
        /// </summary>
        protected WebResourceResponse LoadLocalResource(string url)
        {
            // A null url skips matching, and the method returns null just as it does for a
            // non-matching address.
            var match = url == null ? null : _weblocalMather.Match(url);
            if (match == null || !match.Success)
            {
                return null;
            }

            var fileName = match.Groups[1].Value;
            try
            {
                // A missing asset throws Java.IO.IOException from Open, which is caught below, so
                // a matching address with no bundled file still loads from the network.
                var stream = _context.Assets.Open(AssetsDir + "/" + fileName);
                var extension = System.IO.Path.GetExtension(fileName).TrimStart('.');
                // The MIME type comes from the captured name's extension, so "sdk.js" gives "js",
                // which is looked up in Android's MimeTypeMap. An unknown or missing extension
                // falls back to "text/plain", and the charset is always given as UTF-8.
                return new WebResourceResponse(MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension) ?? "text/plain", "UTF-8", stream);
            }
            catch (Java.IO.IOException e)
            {
                _logger.Warning("No local resource for {0}: {1}", url, e.Message);
                return null;
            }
        }

        public override void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
        {
            // Loading is stopped before subscribers are told, so they see a halted view whether or
            // not anyone is listening.
            view.StopLoading();
            
            if (LoadingFailed == null)
            {
                return;
            }

            // The error code, description and failing address are folded into one readable message
            // for the event arguments.
            LoadingFailed(this, new LoadingFailedEventArgs(view,
                string.Format("errorCode: {0}, description: {1}, failingUrl: {2}", errorCode, description, failingUrl)));
        }

        public override void OnPageFinished(WebView view, string url)
        {
            // The base call runs first; LoadingFinished is raised only when there is a subscriber,
            // and it carries the finished url.
            base.OnPageFinished(view, url);
            if (LoadingFinished == null)
            {
                return;
            }
            
            LoadingFinished(this, new LoadingFinishedEventArgs(url));
        }

        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            
            var uri = global::Android.Net.Uri.Parse(url);

            if (uri.Scheme == "mailto")
            {
                var systemServices = Mvx.Resolve<ISystemServices>();
                if (systemServices.CanOpenMailApp(uri.SchemeSpecificPart))
                {
                    systemServices.OpenMailApp(uri.SchemeSpecificPart);
                }
                return true;
            }
            
            
            // Same handling for phone links: "tel:+123" passes "+123" to the call service, and the
            // WebView is blocked from loading it.
            if (uri.Scheme == "tel")
            {
                var systemServices = Mvx.Resolve<ISystemServices>();
                if (systemServices.CanCall(uri.SchemeSpecificPart))
                {
                    systemServices.Call(uri.SchemeSpecificPart);
                }
                return true;
            }
                        
            // With navigation disabled, the link becomes an ACTION_VIEW intent. It is started only
            // if some activity resolves it, and is logged otherwise; either way the WebView stays
            // on its page.
            if (!_isNavigationEnabled)
            {
                using (var intent = new Intent(Intent.ActionView, uri))
                {
                    if (intent.ResolveActivity(_context.PackageManager) != null)
                    {
                        _context.StartActivity(intent);
                    }
                    else
                    {
                        _logger.Warning("Cannot start activity with intent: {0}", intent);
                    }
                }
                
                return true;
            }

            
            // Reached only when navigation is enabled. The check is case-sensitive, so ".PDF" is
            // not caught, and the original address is appended as the viewer's url parameter and
            // loaded in place.
            if (url != null && url.EndsWith(".pdf"))
            {
                const string pdfViewer = "https://docs.google.com/gview?embedded=true&url=";

                var newUrl = pdfViewer + url;
                
                view.LoadUrl(newUrl);
                
                return true;
            }

            // All remaining links follow the default WebViewClient decision.
            return base.ShouldOverrideUrlLoading(view, url);
        }
    }
}
