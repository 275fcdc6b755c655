/*
 * Builds a startup bundle from the stored last-opened conference, doing the lookup on the thread
 * pool so the caller does not wait on it.
 */
using System.Threading.Tasks;
using Events.DAL.Accessors.Interface;
using Events.Data.DTO;

namespace Events.Services
{
    /// <summary>
    /// Startup bundle of the conference that was opened last.
    /// </summary>
    internal sealed class PreviewDefaultProvider : IConferenceStartupBundleProvider
    {
        private readonly IConferenceAccessor _conferenceAccessor;

        public PreviewDefaultProvider(IConferenceAccessor conferenceAccessor)
        {
            _conferenceAccessor = conferenceAccessor;
        }

        /// <summary>
        /// Throws NoConferenceFoundException when no conference has been opened yet.
        /// </summary>
        public Task<ConferenceStartupBundle> GetAsync()
        {
            // Task.Run wraps the accessor's synchronous read; an exception thrown inside faults
            // the task and reaches the caller when it awaits.
            return Task.Run(() =>
            {
                var conference = _conferenceAccessor.GetLastOpenedConference();
                if (conference == null)
                {
                    throw new NoConferenceFoundException("No conference was opened before");
                }

                // Only the id, preview flag and server mode are copied; the other bundle fields
                // keep their defaults.
                return new ConferenceStartupBundle
                {
                    ConferenceId = conference.Id,
                    IsPreview = conference.IsPreview,
                    ServerMode = conference.ServerMode,
                };
            });
        }
    }
}
