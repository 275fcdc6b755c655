using System.Collections.Generic;
using System.Collections.Specialized;

namespace Events.DataBindings
{
    /// <summary>
    /// A list that views can bind to and that reports its changes.
    /// </summary>
    public interface IObservableCollection<T> : IList<T>, INotifyCollectionChanged
    {
        void AddRange(IEnumerable<T> collection);

        void Sort(IComparer<T> comparer);
    }
}
