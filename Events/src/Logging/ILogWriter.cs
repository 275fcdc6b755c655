using Events.Services;

namespace Events.Logging
{
    /// <summary>
    /// Where loggers write; the platform registers one (on Android, logcat).
    /// </summary>
    public interface ILogWriter
    {
        /// <summary>
        /// Lowest level the writer keeps.
        /// </summary>
        LogLevel MinLevel { get; }

        void Write(LogLevel lvl, string tag, string message);
    }
}
