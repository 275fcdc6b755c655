/*
 * The signed-in user that sign-in returns, holding only a first and a last name.
 */
namespace Events.Services.Authentication
{
    public interface IAuthUser
    {
        string FirstName { get; }
        string LastName { get; }
    }
}
