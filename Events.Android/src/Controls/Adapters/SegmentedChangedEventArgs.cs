namespace Events.Android.Controls.Adapters
{
    using System;
    using Views;

    /// <summary>
    /// Raised when a tab fragment at the given position is created, shown or destroyed.
    /// </summary>
    internal class SegmentedChangedEventArgs : EventArgs
    {
        public SegmentedChangedEventArgs(BaseFragmentView fragment, int position, SegmentedFragmentStatus status)
        {
            FragmentStatus = status;
            Fragment = fragment;
            Position = position;
        }

        public BaseFragmentView Fragment { get; }

        public SegmentedFragmentStatus FragmentStatus { get; }

        public int Position { get; }
    }
}
