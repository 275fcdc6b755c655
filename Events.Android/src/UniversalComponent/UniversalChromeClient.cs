/*
 * Republishes WebView load progress as a .NET ProgressChanged event, then lets the base chrome
 * client handle the same callback.
 */
using System;
using Android.Webkit;

namespace Events.Android.UniversalComponent
{
    class UniversalChromeClient : WebChromeClient
    {
        public UniversalChromeClient()
        {
        }


        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public override void OnProgressChanged(WebView view, int newProgress)
        {
            // Copying to a local keeps the null check and the call on the same delegate if a
            // subscriber detaches in between.
            var handler = ProgressChanged;

            if (handler != null)
            {
                handler(this, new ProgressChangedEventArgs(newProgress));
            }
            base.OnProgressChanged(view, newProgress);
        }
    }
}
