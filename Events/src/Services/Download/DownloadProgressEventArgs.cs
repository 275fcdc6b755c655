/*
 * Event data for a download: the amount downloaded and the total file size, both fixed when it is
 * built, with Progress worked out as their ratio.
 */
using System;

namespace Events.Services.Download
{
    public sealed class DownloadProgressEventArgs : EventArgs
    {
        public DownloadProgressEventArgs(int progress, int fileSize)
        {
            DownloadedSize = progress;
            FileSize = fileSize;
        }

        public int DownloadedSize { get; private set; }

        public int FileSize { get; private set; }

        public float Progress
        {
            // A zero FileSize returns 0 rather than dividing by zero. For example, 512 of 2048
            // gives 0.25.
            get { return FileSize == 0 ? 0f : (float) DownloadedSize/FileSize; }
        }
    }
}
