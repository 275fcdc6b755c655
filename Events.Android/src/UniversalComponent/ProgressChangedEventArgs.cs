/*
 * Carries the integer progress reported by UniversalChromeClient when a WebView load advances.
 */
using System;
using System.Diagnostics;

namespace Events.Android.UniversalComponent
{
    [DebuggerDisplay("Progress={Progress}")]
    class ProgressChangedEventArgs : EventArgs
    {
        public ProgressChangedEventArgs(int progress)
        {
            Progress = progress;
        }

        public int Progress { get; private set; }
    }
}
