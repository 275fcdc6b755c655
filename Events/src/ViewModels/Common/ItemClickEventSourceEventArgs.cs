/*
 * Carries the clicked item of type T in an event; Item is fixed at construction.
 */
namespace Events.ViewModels.Common
{
    using System;

    public class ItemClickEventSourceEventArgs<T> : EventArgs
    {
        public ItemClickEventSourceEventArgs(T item)
        {
            Item = item;
        }

        public T Item
        {
            get;
            private set;
        }
    }
}
