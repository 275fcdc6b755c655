using System;

namespace Events.Net
{
    /// <summary>
    /// A response body delivered in blocks to its observers; Fetch reads it.
    /// </summary>
    public interface IObservableRestResponse : IObservable<byte[]>
    {
        /// <summary>
        /// Length of the whole body in bytes.
        /// </summary>
        long TotalSize { get; }

        /// <summary>
        /// Reads the body on the calling thread, passing each block to the observers, then
        /// completes them or passes them the error.
        /// </summary>
        void Fetch();
    }
}
