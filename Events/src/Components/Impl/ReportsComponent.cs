using System;
using Events.Utils;
using Events.ViewModels;

namespace Events.Components.Impl
{
    /// <summary>
    /// The timetable of the reports (sessions), the first tab of the schedule.
    /// </summary>
    [Component("Reports")]
    public sealed class ReportsComponent : GenericXmlComponent
    {
        protected override string SegmentImageName
        {
            get { return IconResolver.SegmentIcons.Schedule; }
        }

        protected override Type ViewModelType
        {
            get { return typeof(TimetableViewModel); }
        }
    }
}
