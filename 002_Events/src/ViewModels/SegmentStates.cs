namespace Events.ViewModels
{
    /// <summary>
    /// States for SegmentView
    /// </summary>
    public enum SegmentStates
    {
        /// <summary>
        /// Selected and unselected states for each side.
        /// </summary>
        LeftSelected,
        RightSelected,
        Left,
        Right
    }
}
