/*
 * Abstract base for login-related messages, giving each subclass the affected user's info, set
 * once by the constructor.
 */
using Events.Services.Login;
using MvvmCross.Plugins.Messenger;

namespace Events.Utils.Messaging
{
    public abstract class UserAuthMessage : MvxMessage
    {
        protected UserAuthMessage(object sender, IUserInfo userInfo) : base(sender)
        {
            UserInfo = userInfo;
        }

        public IUserInfo UserInfo { get; }
    }
}
