namespace Events.DAL
{
    /// <summary>
    /// Registered for the user store (UserInfoAccessorSQLite); nothing calls it through this
    /// interface.
    /// </summary>
    public interface IUserAclAccessor
    {
    }
}
