/*
 * Messenger message sent by a BaseViewModel, pairing a typed result with a token string; both are
 * read-only.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;

namespace Events.ViewModels
{
	public sealed class ViewModelResultMessage<TResult> : MvxMessage
	{
		public ViewModelResultMessage(BaseViewModel sender, string token, TResult result)
			: base(sender)
		{
			Token = token;
			Result = result;
		}

		public TResult Result { get; }

		public string Token { get; }
	}
}
