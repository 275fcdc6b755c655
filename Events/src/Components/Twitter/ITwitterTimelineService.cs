using System.Threading.Tasks;

namespace Events.Components.Twitter
{
    /// <summary>
    /// Tweets of one account.
    /// </summary>
    public interface ITwitterTimelineService : ITwitterService
    {
        /// <summary>
        /// Loads the newest tweets ahead of the first fetch; only the first call loads.
        /// </summary>
        Task WurmUpCache();
    }
}
