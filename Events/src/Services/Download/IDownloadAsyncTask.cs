/*
 * A single download: LoadAsync starts it and CancelAsync stops it, and events report cancellation,
 * completion, failure and progress.
 */
using System;
using System.Threading.Tasks;

namespace Events.Services.Download
{
    public interface IDownloadAsyncTask
    {
        event EventHandler Canceled;
        event EventHandler Completed;
        event EventHandler<DownloadErrorEventArgs> Failed;
        event EventHandler<DownloadProgressEventArgs> ProgressChanged;

        /// <summary>
        /// Sizes are int, so neither can exceed int.MaxValue, 2147483647.
        /// </summary>
        int FileSize { get; }
        int DownloadedSize { get; }

        bool InProgress { get; }

        Task LoadAsync();
        Task CancelAsync();
    }
}
