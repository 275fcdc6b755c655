using Events.Services.Login;

namespace Events.DAL.Accessors
{
    /// <summary>
    /// The signed-in user of each conference.
    /// </summary>
    public interface IUsersAccessor
    {
        /// <summary>
        /// Null when no user is stored for the conference.
        /// </summary>
        UserInfo FindUserInfo(int conferenceId);

        void AddOrUpdateUserInfo(int conferenceId, IUserInfo userInfo);

        void DeleteUserInfo(int conferenceId);
    }
}
