using System.Threading.Tasks;

namespace Events.Services.Update
{
    /// <summary>
    /// Contains logic to asynchronously load update for a specific conference
    /// </summary>
    public interface IConferenceLoaderTaskExecutor
    {
        /// <summary>
        /// Task factory that runs conference loading work.
        /// </summary>
        TaskFactory TaskFactory { get; }
    }
}
