/*
 * Extends ObservableCollection with bulk add and remove and two in-place quicksorts, one driven by
 * an IComparer and one by a key selector. Every change goes through the base Add, Remove or
 * indexer, so each element added, removed or moved raises its own CollectionChanged notification
 * rather than one batched event. SyncContext holds an object, a fresh one by default, that callers
 * may read or replace; nothing here locks on it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Events.DataBindings
{
    public class SimpleObservableCollection<T> : ObservableCollection<T>, IObservableCollection<T>
    {
        private object _syncContext = new object();

        public SimpleObservableCollection(List<T> source) : base(source) { }
        public SimpleObservableCollection(IEnumerable<T> source) : base(source) { }
        public SimpleObservableCollection() : base() { }

        public object SyncContext
        {
            get { return _syncContext; }
            set { _syncContext = value; }
        }

        /// <summary>
        /// Adds one at a time, so n items raise n Add notifications.
        /// </summary>
        public void AddRange(IEnumerable<T> collection)
        {
            foreach (T item in collection)
            {
                base.Add(item);
            }
        }

        /// <summary>
        /// Remove returns false for an item that is not present, so absent items are skipped
        /// silently, and only the first equal occurrence of each is removed.
        /// </summary>
        public void RemoveRange(IEnumerable<T> collection)
        {
            foreach (T item in collection)
            {
                base.Remove(item);
            }
        }


        #region Partial Functional-Sort...

        public void Sort(IComparer<T> comparer)
        {
            // An empty collection gives right = -1, which the left >= right check turns into a
            // no-op.
            QuickSort(comparer, 0, Count - 1);
        }

        private void QuickSort(IComparer<T> comparer, int left, int right)
        {
            if (left >= right)
                return;

            int i = left, j = right;
            // The pivot value is held in a local so it stays fixed while swaps move elements, and
            // the scans stop at elements equal to it. Example 3,1,2: pivot 1, positions 0 and 1
            // swap giving 1,3,2, then i=1 and j=0, so only the right part 3,2 is sorted further.
            var pivot = this[(left + right) / 2];

            while (i <= j)
            {
                while (comparer.Compare(this[i], pivot) < 0) i++;
                while (comparer.Compare(this[j], pivot) > 0) j--;
                if (i <= j)
                {
                    T temp = this[i];
                    this[i] = this[j];
                    this[j] = temp;
                    i++;
                    j--;
                }
            }

            if (left < j) 
                QuickSort(comparer, left, j);

            if (i < right) 
                QuickSort(comparer, i, right);
        }

        public void Sort(Func<T, IComparable> keySelector)
        {
            QuickSort(keySelector, 0, this.Count - 1);
        }

        private void QuickSort(Func<T, IComparable> keySelector, int left, int right)
        {
            if (left < right)
            {
                int pos = Partition(keySelector, left, right);
                QuickSort(keySelector, left, pos - 1);
                QuickSort(keySelector, pos + 1, right);
            }
        }

        private int Partition(Func<T, IComparable> keySelector, int left, int right)
        {
            // Lomuto partition: the last element is the pivot, every element whose key is <= its
            // key is swapped to the front, then the pivot goes to storeIndex, its final sorted
            // position, which both recursive calls exclude.
            T pivot = this[right];
            var p = keySelector(pivot);
            int storeIndex = left;

            for (int i = left; i < right; i++)
            {
                IComparable compared = keySelector(this[i]);
                // Keys are compared with CompareTo, so keySelector must return non-null, mutually
                // comparable values.
                if (compared.CompareTo(p) <= 0)
                {
                    T tmp = this[i];
                    this[i] = this[storeIndex];
                    this[storeIndex] = tmp;
                    storeIndex++;
                }
            }

            this[right] = this[storeIndex];
            this[storeIndex] = pivot;
            return storeIndex;
        }

        #endregion
    }
}
