namespace Events.Services.Download
{
    using System;
    using MvvmCross.Platform;

    /// <summary>
    /// The event argument of the event DownloadErrorEvent
    /// </summary>
    public class DownloadErrorEventArgs : EventArgs
    {
        /// <summary>
        /// May be null; the constructor does not check it.
        /// </summary>
        private readonly Exception _exception;

        /// <summary>
        /// Initializes a new instance of the <see cref="Services.Download.DownloadErrorEventArgs"/> class.
        /// </summary>
        /// <param name="exception">Exception.</param>
        public DownloadErrorEventArgs(Exception exception)
        {
            this._exception = exception;
        }

        /// <summary>
        /// The exception that reported the error
        /// </summary>
        /// <returns>The exception that reported the error</returns>
        public Exception GetException()
        {
            return this._exception;
        }
    }
}
