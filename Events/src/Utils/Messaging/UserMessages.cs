/*
 * Messages published on login and logout, each passing the sender and the user's info to the
 * shared UserAuthMessage base.
 */
using Events.Services.Login;

namespace Events.Utils.Messaging
{
    public class UserLoggedInMessage : UserAuthMessage
    {
        public UserLoggedInMessage(object sender, IUserInfo userInfo) : base(sender, userInfo) 
        {
        }
    }

    public class UserLoggedOutMessage : UserAuthMessage
    {
        public UserLoggedOutMessage(object sender, IUserInfo userInfo) : base(sender, userInfo) 
        {
        }
    }
}
