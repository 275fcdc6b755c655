using Events.Backend.DataStructures;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Events.Services.Update
{
    /// <summary>
    /// Contains logic to load update for a specific conference
    /// </summary>
    internal interface IConferenceContentLoader
    {
        /// <summary>
        /// Receives data from /infoupdate and /update (on the server part)
        /// (to determine last update and check different things)
        /// Contains updates themselves (about or locations, for instance) 
        /// </summary>
        Task<IDownloadedUpdate> LoadAsync(UpdateInfoBundle info, IEnumerable<IUpdateBehavior> updates, CancellationToken ct);
    }
}
