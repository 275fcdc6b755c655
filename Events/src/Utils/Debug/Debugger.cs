using System;
using System.Diagnostics;

namespace Events.Utils.Debug
{
    /// <summary>
    /// Debug-build trace lines; in a release build the calls are compiled away.
    /// </summary>
    public static class Debugger
    {
        [Conditional("DEBUG")]
        public static void Log(string message)
        {
            System.Diagnostics.Debug.WriteLine(message);
        }

        /// <summary>
        /// The message is built only when it is written.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Log(Func<string> message)
        {
            System.Diagnostics.Debug.WriteLine(message());
        }
    }
}
