/*
 * Downloads one URL into a local file on a background task taken from the supplied TaskFactory. It
 * streams the body in 4096-byte chunks and raises events for progress, completion, cancellation
 * and failure. LoadAsync schedules DoInBackground. CancelAsync sets a flag that the read loop
 * checks, and returns a task that completes when the download stops, or completes at once if the
 * download never started. An instance runs at most once: a later LoadAsync after a finished run
 * gives a faulted task. A run started after cancellation returns without opening the file or the
 * connection.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Events.Logging;
using Events.Services.Download;
using Nito.AsyncEx;
using Java.Net;
using Java.Lang;

namespace Events.Android.Services.Download
{
    public sealed class DownloadAsyncTask : IDownloadAsyncTask
    {
        private const int _bufferSize = 4096;
        private readonly string _url;
        private readonly string _path;
        private readonly ILogger _logger;
        private readonly TaskFactory _taskFactory;

	    /// <summary>
	    /// Set in the finally block of every run that gets past the entry checks, and read by the
	    /// reuse guard and by CancelAsync.
	    /// </summary>
	    private bool _finished;
        private bool _cancellationRequested;

        /// <summary>
        /// Completed either by CancelAsync, when nothing is running, or by DoInBackground, when it
        /// stops after a cancellation request.
        /// </summary>
        private TaskCompletionSource _cancelTaskCompletionSource = new TaskCompletionSource();

        public DownloadAsyncTask(string url, string path, TaskFactory taskFactory)
        {
            _url = url;
            _path = path;
            _taskFactory = taskFactory;
			_logger = LoggerFactory.Create(this);
        }

        public int FileSize { get; private set; }

        public int DownloadedSize { get; private set; }

        public bool InProgress { get; private set; }

        public event EventHandler Canceled;

        public event EventHandler Completed;

        public event EventHandler<DownloadErrorEventArgs> Failed;

        public event EventHandler<DownloadProgressEventArgs> ProgressChanged;

        public Task LoadAsync()
        {
            return _taskFactory.StartNew(DoInBackground);
        }

        public Task CancelAsync()
        {
            // The flag is read only after each chunk arrives, so a connect or a read that is still
            // waiting is not interrupted by it.
            _cancellationRequested = true;
            // If the download is running, the cancel task is completed when it stops instead;
            // if it already finished, the returned task never completes.
            if (!InProgress && !_finished)
            {
                _cancelTaskCompletionSource.SetResult();
            }

            return _cancelTaskCompletionSource.Task;
        }

        private void DoInBackground()
        {
            if (InProgress)
            {
                throw new InvalidOperationException("Current task is in progress!");
            }

            if (_finished)
            {
                throw new InvalidOperationException("Task could be launched only once!");
            }

            // Cancelled before start: CancelAsync has already completed its task, and _finished
            // stays false, so nothing further happens.
            if (_cancellationRequested)
            {
                return;
            }

            try
            {
                InProgress = true;
                using (var output = new FileStream(_path, FileMode.Create, FileAccess.Write))
                using (var java = new URL(_url))
                using (var connection = java.OpenConnection() as HttpURLConnection)
                {
                    try
                    {
                        connection.Connect();
                        // HttpURLConnection reports -1 when the response has no length, and
                        // progress events are then skipped entirely.
                        FileSize = connection.ContentLength;

                        var buffer = new byte[_bufferSize];
                        var total = 0;

                        using (var input = connection.InputStream)
                        {
                            int count;
                            while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                if (_cancellationRequested)
                                {
                                    // The chunk just read is dropped unwritten. The inner catch
                                    // below handles this exception, not the outer one.
                                    throw new OperationCanceledException();
                                }

                                total += count;

                                if (FileSize > 0)
                                {
                                    // Reports the cumulative count. For example, a 10000-byte file
                                    // read in full buffers publishes 4096, 8192 and then 10000.
                                    PublishProgress(total);
                                }

                                output.Write(buffer, 0, count);
                            }

                            input.Close();
                        }

                        output.Close();

                        // Cleared before Completed is raised, so handlers see the task as no
                        // longer running.
                        InProgress = false;

                        if (Completed == null)
                        {
                            return;	// do nothing!
                        }

                        Completed(this, EventArgs.Empty);
                    }
                    catch (OperationCanceledException)
                    {
                        InProgress = false;
                        if (connection != null)
                        {
                            connection.Dispose();
                        }

                        if (output != null)
                        {
                            output.Close();
                            output.Dispose();
                        }

                        if (Canceled != null)
                        {
                            Canceled(this, EventArgs.Empty);
                        }

                        // The finally block uses TrySetResult because this call may already have
                        // completed the task.
                        _cancelTaskCompletionSource.SetResult();
                    }
                    catch (System.Exception ex)
                    {
                        // Catches connect, read and write errors, and also exceptions thrown by
                        // Completed or Canceled handlers. All of them are reported through Failed.
                        HandleError(ex);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Reached when creating the file, the URL or the connection fails, or when the
                // inner catch handlers themselves throw.
                HandleError(ex);
            }
            finally
            {
				// Runs for every outcome. If a cancellation was requested while the download ended
				// normally or failed, this still completes the cancel task, so awaiting
				// CancelAsync does not hang.
				_finished = true;
                InProgress = false;
                if (_cancellationRequested)
                {
                    _cancelTaskCompletionSource.TrySetResult();
                }
            }
        }

        /// <summary>
        /// Logs the whole exception as a warning and then raises Failed when it has subscribers.
        /// </summary>
        private void HandleError(System.Exception ex)
        {
            _logger.Warning(ex.ToString());

            if (Failed == null)
            {
                return;	// do nothing!
            }

            Failed(this, new DownloadErrorEventArgs(ex));
        }

        /// <summary>
        /// Sends the byte count so far together with FileSize, which is positive here because of
        /// the check at the call site.
        /// </summary>
        private void PublishProgress(int readBytes)
        {
            if (ProgressChanged == null)
            {
                return;	// do nothing!
            }

            ProgressChanged(this, new DownloadProgressEventArgs(readBytes, FileSize));
        }
    }
}
