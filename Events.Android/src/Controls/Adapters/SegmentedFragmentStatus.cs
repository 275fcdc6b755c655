namespace Events.Android.Controls.Adapters
{
    /// <summary>
    /// What happened to a segmented screen's page fragment.
    /// </summary>
    internal enum SegmentedFragmentStatus
    {
        Created,
        Shown,
        Destroyed
    }
}
