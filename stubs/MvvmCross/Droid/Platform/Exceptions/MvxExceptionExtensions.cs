// Stand-in for MvvmCross 4's exception helpers (MvvmCross.Platform.Exceptions).
using System;

namespace MvvmCross.Platform.Exceptions
{
	public static class MvxExceptionExtensions
	{
		/// <summary>
		/// An MvxException with the message, holding the exception as its inner one.
		/// </summary>
		public static Exception MvxWrap(this Exception exception, string messageFormat, params object[] formattingArguments)
		{
			return new MvxException(exception, messageFormat, formattingArguments);
		}

		public static Exception MvxWrap(this Exception exception)
		{
			return new MvxException(exception, exception.Message);
		}
	}
}
