/*
 * Adds several items to the collection in one step and raises a single Add notification for all of
 * them instead of one per item. Each method takes the base class write lock, checks for
 * reentrancy, changes Items directly and then raises the Count, Item[] and collection-changed
 * events while still holding the lock.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Events.DataBindings
{
    public class AsyncObservableRangeCollection<T> : AsyncObservableCollection<T>
    {
        public AsyncObservableRangeCollection()
        {
        }

        public AsyncObservableRangeCollection(IEnumerable<T> enumerable)
            : base(enumerable)
        {
        }

        public void AddRange(IEnumerable<T> collection)
        {
            // Items is changed directly, so the per-item notifications of the base collection are
            // skipped and the events below are raised once.
            using (WriteLock())
            {
                CheckReentrancy();
                // The new items start at the old end; with 3 items present, adding 2 reports them
                // at index 3.
                int startIndex = Items.Count;

                foreach (T t in collection)
                {
                    Items.Add(t);
                }

                // The argument is enumerated a second time here to build the list of new items for
                // the event.
                var changedEventArgs = new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Add,
                    new List<T>(collection),
                    startIndex);
                OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
                OnCollectionChanged(changedEventArgs);
            }
        }

        public void InsertRange(int index, IEnumerable<T> collection)
        {
            using (WriteLock())
            {
                CheckReentrancy();
                int i = index;
                foreach (T t in collection)
                {
                    // Incrementing the position keeps the inserted items in their given order;
                    // inserting [a, b] at 1 into [x, y] gives [x, a, b, y].
                    Items.Insert(i++, t);
                }

                var changedEventArgs = new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Add,
                    new List<T>(collection),
                    index);
                OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
                OnCollectionChanged(changedEventArgs);
            }
        }
    }
}
