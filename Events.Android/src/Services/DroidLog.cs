/*
 * Writes log messages to Android's logcat and drops any whose level is below the minimum given at
 * construction. Calls through ILogWriter forward to the overridden Write, so both paths apply the
 * same filter.
 */
using System;
using Events.Logging;
using Events.Services;

namespace Events.Android.Services
{
    class DroidLog : Logger, ILogWriter
    {
        private readonly LogLevel _minimumLevel;

        public DroidLog(LogLevel minimumLevel)
            : base()
        {
            this._minimumLevel = minimumLevel;
        }

        public LogLevel MinLevel
        {
            get
            {
                return this._minimumLevel;
            }
        }

        public override void Error(string tag, Exception ex)
        {
        }

        public override void Write(LogLevel lvl, string tag, string message)
        {
            // A message passes when its level compares at or above _minimumLevel in the numeric
            // order of the LogLevel enum.
            if (lvl >= this._minimumLevel)
            {
                // Each listed level maps to the matching Android Log method. Any other value
                // passes the filter but is written nowhere.
                switch (lvl)
                {
                    case LogLevel.Error:
                        global::Android.Util.Log.Error(tag, message);
                        break;
                    case LogLevel.Warning:
                        global::Android.Util.Log.Warn(tag, message);
                        break;
                    case LogLevel.Info:
                        global::Android.Util.Log.Info(tag, message);
                        break;
                    case LogLevel.Verbose:
                        global::Android.Util.Log.Verbose(tag, message);
                        break;
                    case LogLevel.Debug:
                        global::Android.Util.Log.Debug(tag, message);
                        break;
                    default:
                        break;
                }
            }
        }

        void ILogWriter.Write(LogLevel lvl, string tag, string message)
        {
            this.Write(lvl, tag, message);
        }
    }
}
