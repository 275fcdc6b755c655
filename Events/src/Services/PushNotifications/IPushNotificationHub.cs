/*
 * Declares a push hub with an availability flag and asynchronous tag registration that returns a
 * Boolean.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Events.Services.Login;

namespace Events.Services.PushNotifications
{
    public interface IPushNotificationHub
    {
        bool IsAvaliable { get; }
        Task<bool> RegisterAsync( IEnumerable<string> tags );
    }
}
