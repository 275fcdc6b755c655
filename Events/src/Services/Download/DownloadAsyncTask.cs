/*
 * Downloads a URL into a local file and reports progress, completion, failure or cancellation
 * through events. LoadAsync asks the REST client for an observable response, subscribes a nested
 * DownloadFileWriter to it and awaits the writer's task. The writer appends each byte chunk to the
 * file and completes its task when the stream completes or fails. Once the file is closed,
 * LoadAsync raises Completed or Failed. CancelAsync cancels the shared token and raises Canceled
 * at once.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Events.Net;
using MvvmCross.Plugins.File;
using Nito.AsyncEx;
using MvvmCross.Platform;

namespace Events.Services.Download
{
    internal sealed class DownloadAsyncTask : IDownloadAsyncTask
    {
        private readonly string _localFilePath;
        private readonly string _url;
        /// <summary>
        /// Volatile because CancelAsync may set it on a different thread from the one where the
        /// load finishes and reads it.
        /// </summary>
        private volatile bool _cancelRequested;
        private bool _finished;
        private long _fileSize;
        private long _downloadedSize;
        /// <summary>
        /// Cancelled by CancelAsync; the fetch takes its token, so a cancel stops the request.
        /// </summary>
        private readonly CancellationTokenSource _cancellation = new CancellationTokenSource();
        private TaskCompletionSource _loadCompletionSource = new TaskCompletionSource();

        public event EventHandler Canceled;
        public event EventHandler Completed;
        public event EventHandler<DownloadErrorEventArgs> Failed;
        public event EventHandler<DownloadProgressEventArgs> ProgressChanged;

        public DownloadAsyncTask(string localFilePath, string url)
        {
            _localFilePath = localFilePath;

            _url = url;
        }

        /// <summary>
        /// Every exception, including one passed to the writer's OnError, is caught and raised as
        /// Failed instead of escaping to the caller.
        /// </summary>
        public async Task LoadAsync()
        {
            this.InProgress = true;
            Exception error = null;
            try
            {
                string fileToSave = _localFilePath;
                IObservableRestResponse response = Mvx.Resolve<IRestClient>().FetchObservable(_url, _cancellation.Token);

                // Using blocks dispose in reverse order, so the subscription ends before the file
                // stream is closed.
                using (var fileStore = new DownloadFileWriter(fileToSave, response))
                using (response.Subscribe(fileStore))
                {
                    // Attached before WriteResponseAsync calls Fetch, so progress from the first
                    // chunk on is forwarded.
                    fileStore.ProgressChanged += this.OnDownloadProgressChanged;
                    await fileStore.WriteResponseAsync();
                }
            }
            catch (Exception ex)
            {
                error = ex;
            }
            // Decided after both using blocks, so the file is closed when Completed or Failed
            // fires.
            if (error == null)
                OnFileDownloadCompleted();
            else
                OnFileDownloadFailed(error);
        }

        /// <summary>
        /// Synchronous: it raises Canceled before returning an already completed task, without
        /// waiting for LoadAsync to stop.
        /// </summary>
        public Task CancelAsync()
        {
            this.InProgress = false;

            _cancelRequested = true;

            _cancellation.Cancel();

            if (this.Canceled != null)
                this.Canceled(this, EventArgs.Empty);

            return Task.FromResult(0);
        }

        /// <summary>
        /// Casts the long to int without a check, so a size of 3,000,000,000 bytes wraps to a
        /// negative value.
        /// </summary>
        public int FileSize { get { return (int)_fileSize; } }

        public int DownloadedSize { get { return (int)_downloadedSize; } }

        public bool InProgress { get; private set; }

        private void OnFileDownloadCompleted()
        {
            this.InProgress = false;

            _loadCompletionSource.SetResult();

            // A load that ends without error after a cancel request does not raise Completed; a
            // failure after cancel still raises Failed.
            if (!_cancelRequested && this.Completed != null)
                this.Completed(this, EventArgs.Empty);
        }

        private void OnFileDownloadFailed(Exception ex)
        {
            this.InProgress = false;

            _loadCompletionSource.SetResult();

            if (this.Failed != null)
                this.Failed(this, new DownloadErrorEventArgs(ex));
        }

        private void OnDownloadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Keeps the latest counts so the size properties match the last progress event.
            _downloadedSize = e.BytesReceived;
            _fileSize = e.TotalBytesToReceive;

            if (this.ProgressChanged != null)
                this.ProgressChanged(this, new DownloadProgressEventArgs((int)e.BytesReceived, (int)e.TotalBytesToReceive));
        }

        private sealed class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(long bytesReceived, long totalBytesToReceive)
            {
                this.BytesReceived = bytesReceived;

                this.TotalBytesToReceive = totalBytesToReceive;
            }

            public long BytesReceived { get; private set; }

            public long TotalBytesToReceive { get; private set; }
        }

        /// <summary>
        /// Receives the response's byte chunks as an observer and writes them to the file; its task
        /// completes from OnCompleted or faults from OnError.
        /// </summary>
        private sealed class DownloadFileWriter : IObserver<byte[]>, IDisposable
        {
            public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

            private readonly Stream _fileStream;

            private readonly TaskCompletionSource _completionSource;

            private readonly IObservableRestResponse _response;

            public DownloadFileWriter(string fileToSave, IObservableRestResponse response)
            {
                _completionSource = new TaskCompletionSource();

                _fileStream = Mvx.Resolve<IMvxFileStore>().OpenWrite(fileToSave);

                _response = response;
            }

            void IObserver<byte[]>.OnCompleted()
            {
                _completionSource.SetResult();
            }

            void IObserver<byte[]>.OnError(Exception error)
            {
                _completionSource.SetException(error);
            }

            void IObserver<byte[]>.OnNext(byte[] value)
            {
                // The length is taken before the write, so progress lags by one chunk: with
                // 4096-byte chunks the first reports 0 and the second 4096.
                long currentTotalBytes = _fileStream.Length;

                _fileStream.Write(value, 0, value.Length);

                if (ProgressChanged != null)
                    ProgressChanged(this, new ProgressChangedEventArgs(currentTotalBytes, _response.TotalSize));
            }

            /// <summary>
            /// Calls Fetch on the response and returns the task that the observer callbacks
            /// complete.
            /// </summary>
            public Task WriteResponseAsync()
            {
                _response.Fetch();
                return _completionSource.Task;
            }

            public void Dispose()
            {
                _fileStream.Dispose();
            }
        }
    }
}
