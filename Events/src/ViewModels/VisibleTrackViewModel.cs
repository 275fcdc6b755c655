/*
 * A scheduled view model whose event type is fixed to TrackEvent for the given conference.
 */
using System;
using Events.Conference;
using Events.Domain.Entities;
using Nito.AsyncEx;

namespace Events.ViewModels
{
    public class VisibleTrackViewModel : ScheduledViewModel
    {
        public VisibleTrackViewModel(Events.Conference.IConference currentConference) : base(currentConference)
        {
            Type = ScheduleEventType.TrackEvent;
        }
    }
}
