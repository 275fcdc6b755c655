using System.Threading;
using System.Threading.Tasks;
using Events.Conference;

namespace Events.Services
{
    /// <summary>
    /// Invoke conference-related loader as the first step
    /// while initializing the conference at the very first launch
    /// </summary>
    internal interface IConferenceLoader
    {
        /// <summary>
        /// The optional token lets a caller cancel a long first-launch load of a conference.
        /// </summary>
        Task LoadAsync(IConference conference, CancellationToken cancellationToken = default(CancellationToken));
    }
}
