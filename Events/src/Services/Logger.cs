/*
 * Base logger whose per-level methods all lead into Write. On each call, Write looks up an
 * ILogWriter in the MvvmCross container and passes the message on; when no writer is registered,
 * the message is dropped.
 */
using System;
using Events.Logging;
using MvvmCross.Platform;

namespace Events.Services
{
    public abstract class Logger
    {
        protected Logger() {}

        public void SetThresholdLevel(LogLevel level)
        {
        }

        public virtual void Error(String tag, System.Exception ex)
        {
            // Only the exception's message is logged, with no type or stack trace.
            Error(tag, ex.Message);
        }

        public virtual void Error(String tag, String msg)
        {
            Write(LogLevel.Error, tag, msg);
        }

        public virtual void Warning(String tag, String msg)
        {
            Write(LogLevel.Warning, tag, msg);
        }

        public virtual void Info(String tag, String msg)
        {
            Write(LogLevel.Info, tag, msg);
        }

        public virtual void Verbose(String tag, String msg)
        {
            Write(LogLevel.Verbose, tag, msg);
        }

        public virtual void Debug(String tag, String msg)
        {
            Write(LogLevel.Debug, tag, msg);
        }

        /// <summary>
        /// Virtual so a subclass can send output elsewhere; every level method above reaches it
        /// through this call.
        /// </summary>
        public virtual void Write(LogLevel lvl, String tag, String message)
        {
            ILogWriter logger;
            if (Mvx.TryResolve(out logger))
                logger.Write(lvl, tag, message);
        }
    }
}
