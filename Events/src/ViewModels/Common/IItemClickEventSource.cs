/*
 * Exposes ItemClicked, whose event arguments are typed by T.
 */
using System;

namespace Events.ViewModels.Common
{
    public interface IItemClickEventSource<T>
    {
        event EventHandler<ItemClickEventSourceEventArgs<T>> ItemClicked;
    }
}
