/*
 * Event data carrying the URL given when loading finished.
 */
using System;

namespace Events.Android.UniversalComponent
{
    internal sealed class LoadingFinishedEventArgs : EventArgs
    {
        public LoadingFinishedEventArgs(string url)
        {
            Url = url;
        }

        public string Url { get; private set; }
    }
}
