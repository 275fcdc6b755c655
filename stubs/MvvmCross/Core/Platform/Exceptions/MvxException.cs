// Stand-in for MvvmCross 4's MvvmCross.Platform.Exceptions: the exceptions the app throws and catches.
using System;

namespace MvvmCross.Platform.Exceptions
{
	public class MvxException : Exception
	{
		public MvxException()
		{
		}

		public MvxException(string message)
			: base(message)
		{
		}

		public MvxException(string messageFormat, params object[] args)
			: base(MvxFormat.Apply(messageFormat, args))
		{
		}

		public MvxException(Exception innerException, string messageFormat, params object[] args)
			: base(MvxFormat.Apply(messageFormat, args), innerException)
		{
		}
	}

	public class MvxIoCResolveException : MvxException
	{
		public MvxIoCResolveException(string messageFormat, params object[] args)
			: base(messageFormat, args)
		{
		}
	}

	/// <summary>
	/// Formats only when arguments are given, so a message holding braces is kept as it is.
	/// </summary>
	internal static class MvxFormat
	{
		public static string Apply(string format, object[] args)
		{
			return args == null || args.Length == 0 ? format : string.Format(format, args);
		}
	}
}
