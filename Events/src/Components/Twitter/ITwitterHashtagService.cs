using System.Threading.Tasks;

namespace Events.Components.Twitter
{
    /// <summary>
    /// Tweets with one hashtag.
    /// </summary>
    public interface ITwitterHashtagService : ITwitterService
    {
        /// <summary>
        /// Loads the newest tweets ahead of the first fetch; only the first call loads.
        /// </summary>
        Task WurmUpCache();
    }
}
