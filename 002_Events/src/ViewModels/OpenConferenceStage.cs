namespace Events.ViewModels {
    /// <summary>
    /// Stages of opening a conference.
    /// </summary>
    public enum OpenConferenceStage {
        Idle,
        Scanning,
        Opening,
    }
}
