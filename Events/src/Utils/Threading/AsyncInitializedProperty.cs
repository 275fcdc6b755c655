/*
 * Wraps a value that a loader delegate computes in the background, exposing it through the
 * inherited Value. StartPreloadingAsync runs the loader on the task factory. Each call supersedes
 * the one before by swapping the cancellation source and resetting a shared manual-reset event.
 * The continuation stores the result and signals the event. GetValue blocks on that event while a
 * load runs, whereas TryGetValue only checks the preloaded flag and never waits. Dispose cancels a
 * running load and releases the source and the event.
 */
namespace Events.Utils.Threading
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    public class AsyncInitializedProperty<T> : ObservableProperty<T>, IDisposable
    {
        protected TaskFactory _taskFactory;

        protected Func<T> _loaderFunc;

        /// <summary>
        /// Created on the first preload and reused afterwards. It is reset on each restart and set
        /// when the latest load ends, whether it succeeded or threw.
        /// </summary>
        private WaitHandle _preloadingAwaiter;

        public CancellationTokenSource _cts;

        /// <summary>
        /// Set to true only after Value holds a successful result, so a reader that sees true can
        /// read Value without waiting.
        /// </summary>
        private volatile bool _preloaded;

        private volatile bool _inProgress;


        public AsyncInitializedProperty(Action<T> onChanged, Func<T> loaderFunc, T defaultValue = default(T), TaskFactory taskFactory = null)
            : base(onChanged, defaultValue)
        {
            this._loaderFunc = loaderFunc;
            this._taskFactory = taskFactory ?? Task.Factory;
        }

        public bool InProgress
        {
            get
            {
                return this._inProgress;
            }
        }

        public void StartPreloadingAsync()
        {
            if (this._inProgress && this._cts != null)
            {
                this._cts.Cancel();
            }

            if (this._cts != null)
            {
                this._cts.Dispose();
            }

            if (this._preloadingAwaiter != null)
            {
                (this._preloadingAwaiter as ManualResetEvent).Reset();
            }

            this._preloaded = false;
            this._inProgress = true;
            if (this._preloadingAwaiter == null)
            {
                this._preloadingAwaiter = new ManualResetEvent(false);
            }

            this._cts = new CancellationTokenSource();
            // The local copy lets the continuation tell whether it still belongs to the latest
            // call. A later call replaces the field, so the comparison fails for every older load.
            var cts = this._cts;

            // The token only stops a load that has not started yet. A loader already running
            // finishes, but its continuation then leaves the state of a newer load alone.
            this._taskFactory.StartNew(this._loaderFunc, this._cts.Token).ContinueWith(
                (t) =>
                    {
                        // A cancelled or superseded task must not touch the state of a newer load.
                        if (t.IsCanceled || cts != this._cts)
                        {
                            return;
                        }

                        if (t.Exception != null)
                        {
                            // A failed load clears InProgress and releases waiters but leaves
                            // _preloaded false. GetValue then returns whatever Value already held,
                            // such as the default.
                            this._inProgress = false;
                            (this._preloadingAwaiter as ManualResetEvent).Set();
                            return;
                        }

                        this.Value = t.Result;

                        this._inProgress = false;
                        this._preloaded = true;

                        (this._preloadingAwaiter as ManualResetEvent).Set();
                    });
        }

        public T GetValue()
        {
            if (this._preloaded)
            {
                return this.Value;
            }

            // Wait for a running load to finish before returning the value.
            if (this._inProgress && this._preloadingAwaiter != null)
            {
                this._preloadingAwaiter.WaitOne();
            }

            // Also reached without waiting when no load was ever started, giving the constructor's
            // default value.
            return this.Value;
        }

        public bool TryGetValue(out T result)
        {
            if (this._preloaded)
            {
                result = this.Value;
                return true;
            }

            result = default(T);
            return false;
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this._disposed)
            {
                if (disposing)
                {
                    if (this._inProgress && this._cts != null)
                    {
                        this._cts.Cancel();
                    }

                    if (this._cts != null)
                    {
                        this._cts.Dispose();
                    }

                    if (this._preloadingAwaiter != null)
                    {
                        this._preloadingAwaiter.Dispose();
                    }
                }

                this._disposed = true;

                GC.SuppressFinalize(this);
            }
        }

        ~AsyncInitializedProperty()
        {
            // From the finalizer only the flag is set; the managed handles are left untouched.
            Dispose(false);
        }

        private bool _disposed;
    }
}
