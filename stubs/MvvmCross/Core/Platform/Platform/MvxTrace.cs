// Stand-in for MvvmCross 4's tracing (MvvmCross.Platform.Platform.MvxTrace).
//
// It writes to System.Diagnostics.Trace, so a host or a test sees the lines by adding a trace listener.
using System;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Platform.Platform
{
	public enum MvxTraceLevel
	{
		Diagnostic,
		Warning,
		Error
	}

	public static class MvxTrace
	{
		public static void Trace(string message, params object[] args)
		{
			Write(MvxTraceLevel.Diagnostic, null, MvxFormat.Apply(message, args));
		}

		public static void Warning(string message, params object[] args)
		{
			Write(MvxTraceLevel.Warning, null, MvxFormat.Apply(message, args));
		}

		public static void Error(string message, params object[] args)
		{
			Write(MvxTraceLevel.Error, null, MvxFormat.Apply(message, args));
		}

		public static void TaggedTrace(string tag, string message, params object[] args)
		{
			Write(MvxTraceLevel.Diagnostic, tag, MvxFormat.Apply(message, args));
		}

		public static void TaggedTrace(string tag, Func<string> message)
		{
			Write(MvxTraceLevel.Diagnostic, tag, message());
		}

		public static void TaggedTrace(MvxTraceLevel level, string tag, string message, params object[] args)
		{
			Write(level, tag, MvxFormat.Apply(message, args));
		}

		public static void TaggedTrace(MvxTraceLevel level, string tag, Func<string> message)
		{
			Write(level, tag, message());
		}

		public static void TaggedError(string tag, string message, params object[] args)
		{
			Write(MvxTraceLevel.Error, tag, MvxFormat.Apply(message, args));
		}

		public static void TaggedError(string tag, Func<string> message)
		{
			Write(MvxTraceLevel.Error, tag, message());
		}

		/// <summary>
		/// Lines here carry no timestamp. MvvmCross's trace puts the seconds since tracing started
		/// in front of each message.
		/// </summary>
		private static void Write(MvxTraceLevel level, string tag, string message)
		{
			System.Diagnostics.Trace.WriteLine(tag == null ? message : tag + ": " + message, "mvx:" + level);
		}
	}
}
