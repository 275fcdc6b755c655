/*
 * Profile returns a disposable meant to wrap a code block in a using statement. The object it
 * returns has an empty Dispose, so nothing is timed or logged. The class's own Dispose subtracts
 * the start time from the end time in milliseconds and logs the block name with the result.
 */
using Events.Logging;
using System;

namespace Events.Utils.Diagnostics
{
    public class CodeBlockProfiler : IDisposable
    {
        private readonly string _name;
        private readonly long _start;
        private readonly ILogger _logger;

        private CodeBlockProfiler(string name)
        {
            _name = name;
            _start = (EVDateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);
            _logger = LoggerFactory.Create<CodeBlockProfiler>();
        }

        public static IDisposable Profile(string blockName)
        {
            // Ignores the block name and returns a no-op disposable.
            return new DummyProfiler();
        }

        void IDisposable.Dispose()
        {
            long end = (EVDateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);
            long diff = end - _start;

            _logger.Debug("::DIAGNOSTICS:: Block {0} completed in {1} ms", _name, diff);
        }

        private sealed class DummyProfiler : IDisposable
        {
            void IDisposable.Dispose()
            {
            }
        }
    }
}
