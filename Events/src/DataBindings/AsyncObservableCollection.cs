/*
 * Extends ObservableCollection so that every insert, remove, move, replace and clear runs under an
 * exclusive reader/writer lock. The change notifications those operations raise are posted to the
 * MvvmCross main-thread dispatcher instead of firing on the calling thread. Enumeration through
 * IEnumerable<T> holds the read lock only long enough to copy the items, then returns an
 * enumerator over that copy. The nested lock holders enter a lock when constructed and exit it
 * when disposed, so each guarded block is a using statement.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;

namespace Events.DataBindings
{
    // NOTE: Only thread safe for modification operations created via IList<T> and not via LINQ
    //
    // https://msdn.microsoft.com/en-us/library/System.Collections.Generic.IEnumerable.GetEnumerator(v=vs.110).aspx

    public class AsyncObservableCollection<T> : ObservableCollection<T>, IEnumerable<T>
    {
        /// <summary>
        /// Recursion is allowed so that a thread already holding the write lock can enter it again,
        /// or take the read lock, instead of getting a LockRecursionException.
        /// </summary>
        private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        public AsyncObservableCollection()
        {
        }

        public AsyncObservableCollection(IEnumerable<T> enumerable)
            : base(enumerable)
        {
        }

        protected IDisposable ReadLock()
        {
            return new LockRead(_lock);
        }

        protected IDisposable WriteLock()
        {
            return new LockWrite(_lock);
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // The event args are captured and delivered later, so a handler may see the collection
            // after further changes have been made.
            InvokeOnMainThread(() => base.OnCollectionChanged(e));
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            InvokeOnMainThread(() => base.OnPropertyChanged(e));
        }

        protected IMvxMainThreadDispatcher Dispatcher
        {
            get
            {
                return MvxSingleton<IMvxMainThreadDispatcher>.Instance;
            }
        }

        protected void InvokeOnMainThread(Action action)
        {
            var dispatcher = Dispatcher;
            // When no dispatcher is registered, the notification is dropped and no event is raised
            // at all.
            if (dispatcher == null)
                return;
            dispatcher.RequestMainThreadAction(action);
        }

        protected override void ClearItems()
        {
            using (WriteLock())
            {
                base.ClearItems();
            }
        }

        protected override void InsertItem(int index, T item)
        {
            using (WriteLock())
            {
                base.InsertItem(index, item);
            }
        }

        protected override void MoveItem(int oldIndex, int newIndex)
        {
            using (WriteLock())
            {
                base.MoveItem(oldIndex, newIndex);
            }
        }

        protected override void RemoveItem(int index)
        {
            using (WriteLock())
            {
                base.RemoveItem(index);
            }
        }

        protected override void SetItem(int index, T item)
        {
            using (WriteLock())
            {
                base.SetItem(index, item);
            }
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            using (ReadLock())
            {
                // The copy is made inside the read lock, and the lock is released before
                // returning, so callers iterate a fixed snapshot without holding the lock. A
                // foreach over a variable typed as this class binds to the base class's public
                // GetEnumerator instead and does not take this path.
                return new List<T>(this).GetEnumerator();
            }
        }

        private sealed class LockRead : IDisposable
        {
            private readonly ReaderWriterLockSlim _lck;
            public LockRead(ReaderWriterLockSlim lck)
            {
                _lck = lck;
                _lck.EnterReadLock();
            }

            public void Dispose()
            {
                _lck.ExitReadLock();
            }
        }

        private sealed class LockWrite : IDisposable
        {
            private readonly ReaderWriterLockSlim _lck;
            public LockWrite(ReaderWriterLockSlim lck)
            {
                _lck = lck;
                _lck.EnterWriteLock();
            }

            public void Dispose()
            {
                _lck.ExitWriteLock();
            }
        }
    }
}
