/*
 * A List that also reports changes through CollectionChanged, but only as a Reset and only when
 * NotifyCollectionChanged is called. RemoveRange calls it once after its removals.
 */
namespace Events.DataBindings
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;

    public class ObservableListCollection<T> : List<T>, IObservableCollection<T>, System.Collections.IList
    {
        public ObservableListCollection()        
        {
            
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Removes the first occurrence of each given item and ignores items not in the list. It
        /// raises a single Reset even if nothing was removed.
        /// </summary>
        public void RemoveRange(IEnumerable<T> collection)
        {
            foreach (T t in collection)
            {
                this.Remove(t);
            }
            NotifyCollectionChanged();
        }

        public object SyncContext
        {
            get { return new System.NotImplementedException();}
        }

        /// <summary>
        /// Always reports the action as Reset with no items attached.
        /// </summary>
        public void NotifyCollectionChanged()
        {
            NotifyCollectionChangedEventHandler eh = CollectionChanged;
            if (eh != null)
            {
                eh(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        /// <summary>
        /// Appends through the base List without raising CollectionChanged.
        /// </summary>
        void IObservableCollection<T>.AddRange(IEnumerable<T> collection)
        {
            base.AddRange(collection);
        }

        void IObservableCollection<T>.Sort(IComparer<T> comparer)
        {
            base.Sort(comparer);
        }
    }
}
