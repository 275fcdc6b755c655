namespace Events.ViewModels {
    /// <summary>
    /// Stages of opening a conference.
    /// </summary>
    public enum OpenConferenceStage {
        Idle,
        Scanning,
        Opening,
        /// <summary>
        /// The finer stages the start screens show: no work, camera, reading a PIN, asking the
        /// server for access, downloading.
        /// </summary>
        None,
        OpenScanner,
        ParsingPin,
        ConferencingAccess,
        DownloadingConference,
    }
}
