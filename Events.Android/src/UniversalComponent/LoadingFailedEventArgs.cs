using System;
using Android.Webkit;

namespace Events.Android.UniversalComponent
{
    /// <summary>
    /// Carries the web view whose page failed to load and a description of the failure.
    /// </summary>
    internal sealed class LoadingFailedEventArgs : EventArgs
    {
        public LoadingFailedEventArgs(WebView webView, string message)
        {
            WebView = webView;
            Message = message;
        }

        public WebView WebView { get; private set; }

        public string Message { get; private set; }
    }
}
