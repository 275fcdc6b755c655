/*
 * A scheduled view model for one conference; its only addition to the base is setting Type to
 * TrackEvent at construction.
 */
using Events.Domain.Entities;

using ScheduleEventType = Events.ViewModels.ScheduleEventType;
using Events.Conference;

namespace Events.ViewModels
{
    public class NewTrackViewModel : ScheduledViewModel
    {
        public NewTrackViewModel(IConference currentConference)
            : base(currentConference)
        {
            Type = ScheduleEventType.TrackEvent;
        }
    }
}
