/*
 * Relays PropertyChanged from every element through the single ItemChangedEventHandler event. The
 * collection listens to its own CollectionChanged, hooking each added item and unhooking each
 * removed one, so subscribers see item edits without tracking items themselves.
 */
using System.Collections.Specialized;
using System.ComponentModel;

namespace Events.DataBindings
{
    public class ItemsObservableCollection<T> : SimpleObservableCollection<T> 
        where T : INotifyPropertyChanged
    {
        public ItemsObservableCollection() : base()
        {
            this.CollectionChanged += FullObservableCollectionCollectionChanged;
        }

        private void FullObservableCollectionCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A replace carries the new item here and the replaced one in OldItems, so one event
            // both hooks and unhooks.
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
					((INotifyPropertyChanged)item).PropertyChanged += ItemPropertyChanged;
                }
            }

            if (e.OldItems != null)
            {
                foreach (var item in e.OldItems)
                {
					((INotifyPropertyChanged)item).PropertyChanged -= ItemPropertyChanged;
                }
            }
        }

        public event PropertyChangedEventHandler ItemChangedEventHandler;

        private void ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender passed on is the changed item, not this collection.
            ItemChangedEventHandler?.Invoke(sender, e);
        }
    }
}
