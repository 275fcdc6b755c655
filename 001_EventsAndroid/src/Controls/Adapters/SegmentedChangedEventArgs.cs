namespace Events.Android.Controls.Adapters
{
    using System;
    using Views;

    /// <summary>
    /// Raised when a tab fragment at the given position is created or destroyed.
    /// </summary>
    internal class SegmentedChangedEventArgs : EventArgs
    {
        public enum Status
        {
            Created,
            Destroyed
        }

        public SegmentedChangedEventArgs(BaseFragmentView fragment, int position, Status status)
        {
            FragmentStatus = status;
            Fragment = fragment;
            Position = position;
        }

        public BaseFragmentView Fragment { get; }

        public Status FragmentStatus { get; }

        public int Position { get; }
    }
}
