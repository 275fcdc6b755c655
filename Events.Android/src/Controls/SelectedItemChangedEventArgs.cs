/*
 * Carries the index of a newly selected item for selection-changed events.
 */
using System;

namespace Events.Android.Controls
{
    public sealed class SelectedItemChangedEventArgs : EventArgs
    {
        public SelectedItemChangedEventArgs(int position)
        {
            Position = position;
        }

        public int Position { get; private set; }
    }
}
