namespace Events.ViewModels {
    /// <summary>
    /// Stages of opening a conference.
    /// </summary>
    public enum OpenConferenceStage {
        Idle,
        Scanning,
        /// <summary>
        /// The finer stages the start screens show: no work, camera, reading a PIN, asking the
        /// server for access, downloading.
        /// </summary>
        None,
        OpenScanner,
        ParsingPin,
        ConferencingAccess,
        DownloadingConference,

        /// <summary>
        /// The names the Android screens use for the same stages.
        /// </summary>
        Waiting = None,
        Opening = ConferencingAccess,
        OpeningCamera = OpenScanner,
        Camera = OpenScanner,
        LoadingConference = ParsingPin,
        Processing = ParsingPin,
    }
}
