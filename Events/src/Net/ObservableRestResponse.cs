/*
 * Reads a REST response stream in fixed-size blocks and republishes each block to observers, while
 * also keeping every block so that late subscribers get a full replay. Fetch drives the reading on
 * the calling thread and hands each block to ProcessBatch, then finishes with Complete or OnError.
 * All three record their state and notify a snapshot of the current observers under the lock on
 * _observers. Subscribe takes the same lock to replay the stored history and then adds the
 * observer, so a new subscriber neither misses nor repeats a block.
 */
using MvvmCross.Plugins.Network.Rest;
using System;
using System.Collections.Generic;
using System.IO;

namespace Events.Net
{
    internal sealed class ObservableRestResponse : IObservable<byte[]>, IObservableRestResponse
    {
        private const int DefaultBufferSize = 2048;

        /// <summary>
        /// Every block read so far, kept in order for replay; it is never cleared, so memory grows
        /// with the size of the response.
        /// </summary>
        private readonly LinkedList<byte[]> _fetchedData = new LinkedList<byte[]>();
        private readonly List<IObserver<byte[]>> _observers = new List<IObserver<byte[]>>();
        private readonly int _bufferSize;
        private readonly MvxStreamRestResponse _response;

        /// <summary>
        /// Set by both Complete and OnError; together with _error it decides which terminal call
        /// Fill replays.
        /// </summary>
        private bool _completed;
        private Exception _error;

        public ObservableRestResponse(MvxStreamRestResponse response) : this(response, DefaultBufferSize)
        {
        }

        public ObservableRestResponse(MvxStreamRestResponse response, int bufferSize)
        {
            _response = response;
            _bufferSize = bufferSize;
        }

        public long TotalSize => _response.Stream.Length;

        IDisposable IObservable<byte[]>.Subscribe(IObserver<byte[]> observer)
        {
            lock (_observers)
            {
                // Replaying and adding under one lock means ProcessBatch can't slip a block in
                // between, which would otherwise be lost or sent twice.
                Fill(observer);
                _observers.Add(observer);
            }
            // Disposing only detaches the observer; the stored data and the fetch are unaffected.
            return new Subscription(() => {
                    lock (_observers)
                    {
                        _observers.Remove(observer);
                    }
                });
        }

        private void Fill(IObserver<byte[]> observer)
        {
            foreach (var data in _fetchedData)
            {
                observer.OnNext(data);
            }
            // A subscriber arriving after the end gets the whole history followed by the same
            // OnError or OnCompleted the others received.
            if (_completed)
            {
                if (_error != null)
                {
                    observer.OnError(_error);
                }
                else
                {
                    observer.OnCompleted();
                }
            }
        }

        public void Fetch()
        {
            _response.Stream.ReadTimeout = 10*1000; // 10 seconds per block

            try
            {
                foreach (var streamBlock in _response.Stream.Split(_bufferSize))
                {
                    ProcessBatch(streamBlock);
                }

                // Reached only after the last block was delivered; an exception from reading, or
                // one thrown by an observer's OnNext, skips this and goes to OnError instead.
                Complete();
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
        }

        private void OnError(Exception ex)
        {
            lock (_observers)
            {
                _completed = true;
                _error = ex;
                // Iterating a copy lets an observer dispose its subscription inside the callback;
                // Monitor locks are re-entrant, so Remove would otherwise change the list being
                // enumerated.
                foreach (var observer in _observers.ToArray())
                {
                    observer.OnError(_error);
                }
            }
        }

        private void Complete()
        {
            lock (_observers)
            {
                _completed = true;
                foreach (var observer in _observers.ToArray())
                {
                    observer.OnCompleted();
                }
            }
        }

        private void ProcessBatch(byte[] batch)
        {
            lock (_observers)
            {
                _fetchedData.AddLast(batch);
                foreach (var observer in _observers.ToArray())
                {
                    observer.OnNext(batch);
                }
            }
        }

        private sealed class Subscription : IDisposable
        {
            private readonly Action _disposeAction;

            public Subscription(Action disposeAction)
            {
                _disposeAction = disposeAction;
            }
            public void Dispose()
            {
                _disposeAction?.Invoke();
            }
        }
    }
}
