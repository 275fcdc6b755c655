/*
 * Event data that carries one integer progress value for conference loading, fixed when it is
 * built.
 */
using System;

namespace Events.Services
{
    public class ConferenceLoadingProgressEventArgs : EventArgs
    {
        public ConferenceLoadingProgressEventArgs(int progress)
        {
            Progress = progress;
        }

        public int Progress { get; private set; }
    }
}
