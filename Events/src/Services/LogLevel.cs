namespace Events.Services
{
    /// <summary>
    /// Specifies the meaning and relative importance of a log message.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Logging is disabled
        /// </summary>
        None = 6,
        /// <summary>
        /// Error message.
        /// </summary>
        Error = 5,
        /// <summary>
        /// Warning message
        /// </summary>
        Warning = 4,
        /// <summary>
        /// Info message
        /// </summary>
        Info = 3,
        /// <summary>
        /// Debug message
        /// </summary>
        Debug = 2,
        /// <summary>
        /// Trace/verbose message
        /// </summary>
        Verbose = 1,
        /// <summary>
        /// The Android app's name for Verbose.
        /// </summary>
        VerboseDebugging = Verbose,
        /// <summary>
        /// Output added for a debugging session only; logged when everything is.
        /// </summary>
        TemporaryDebugging = 0
    }
}
