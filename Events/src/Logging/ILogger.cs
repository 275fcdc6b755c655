using System;
using Events.IOC;

namespace Events.Logging
{
    /// <summary>
    /// Tagged logger. A constructor parameter of this type gets a logger tagged with the class
    /// being built (see LoggerIocResolver); LoggerFactory creates one directly.
    /// </summary>
    [CustomResolver(typeof(LoggerIocResolver))]
    public interface ILogger
    {
        string Tag { get; }

        void Verbose(string message);

        void Verbose(string format, params object[] args);

        /// <summary>
        /// The message is built only when the writer's minimum level lets Verbose through.
        /// </summary>
        void Verbose(Func<string> message);

        void Debug(string message);

        void Debug(string format, params object[] args);

        /// <summary>
        /// The message is built only when the writer's minimum level lets Debug through.
        /// </summary>
        void Debug(Func<string> message);

        void Info(string message);

        void Info(string format, params object[] args);

        /// <summary>
        /// The message is built only when the writer's minimum level lets Info through.
        /// </summary>
        void Info(Func<string> message);

        void Warning(string message);

        void Warning(string format, params object[] args);

        void Error(string message);

        void Error(string format, params object[] args);

        void Error(Exception ex);

        void Error(string message, Exception ex);
    }
}
