/*
 * Signs a user in asynchronously and exposes the login type, an internet-check flag and the error
 * alert.
 */
using System.Threading.Tasks;
using Events.Services.Login;

namespace Events.Services.Authentication
{
    public interface IAuthService
    {
        Task<IAuthUser> SignInAsync();

        LoginType LoginType { get; }

        bool CheckInternetConnection { get; }

        AuthErrorAlert ErrorAlert { get; }
    }
}
