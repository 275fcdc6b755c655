/*
 * Messenger message carrying the user info before and after a change, so subscribers can compare
 * the two. Both values are read-only.
 */
using MvvmCross.Plugins.Messenger;
using Events.Services.Login;

namespace Events.Utils.Messaging
{
	public class UserInfoChangedMessage : MvxMessage
	{
		public IUserInfo UserInfoBefore { get; }

		public IUserInfo UserInfoAfter { get; }

		public UserInfoChangedMessage(object sender, IUserInfo oldUserInfo, IUserInfo newUserInfo)
			: base(sender)
		{
			UserInfoBefore = oldUserInfo;
			UserInfoAfter = newUserInfo;
		}
	}
}
