using System.Threading;
using System.Threading.Tasks;

namespace Events.Services.Update
{
    /// <summary>
    /// Loads, then applies, one kind of update; VersionKey tracks its version.
    /// </summary>
    public interface IUpdateBehavior
    {
        string VersionKey { get; }
        bool ShouldUpdate { get; }

        /// <summary>
        /// Prepare the loading data and downloads all resources to apply the update
        /// </summary>
        Task<bool> LoadUpdateAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Call only after LoadUpdateAsync returned true.
        /// </summary>
        void ApplyUpdate();

        /// <summary>
        /// Stops a LoadUpdateAsync that is running.
        /// </summary>
        void CancelUpdate();

        /// <summary>
        /// Marks updates that are required.
        /// </summary>
        bool Mandatory { get; }
    }
}
