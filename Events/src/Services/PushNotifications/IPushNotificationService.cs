using System.Collections.Generic;
using System.Threading.Tasks;

namespace Events.Services.PushNotifications
{
    /// <summary>
    /// Notification hub registration is provided by notification hub service.
    /// </summary>
    public interface IPushNotificationService
    {
        Task AddTagAsync( string tag );

        /// <summary>
        /// A string[] binds to this overload. A List&lt;string&gt; binds to the IEnumerable one.
        /// </summary>
        Task AddTagsAsync( params string [ ] tags );

        Task AddTagsAsync( IEnumerable<string> tags );

        Task RemoveTagAsync( string tag );

        Task RemoveTagsAsync( params string [ ] tags );

        Task RemoveTagsAsync( IEnumerable<string> tags );

    }
}
