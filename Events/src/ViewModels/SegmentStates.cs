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
        Right,
        /// <summary>
        /// The middle segments, and the unselected forms SegmentItemViewModel gives.
        /// </summary>
        Middle,
        LeftSelect,
        MiddleSelect
    }
}
