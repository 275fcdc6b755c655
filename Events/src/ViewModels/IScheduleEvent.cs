/*
 * A schedule view model with a read-only id and type and a settable position, width, minutes and
 * title.
 */
using MvvmCross.Core.ViewModels;

namespace Events.ViewModels
{
    public interface IScheduleEvent: IMvxViewModel
    {
        int Id { get; }

        int X { get; set; }

        int Width { get; set; }

        int Minutes { get; set; }

        int Y { get; set; }

        string Title { get; set; }

        Events.ViewModels.ScheduleEventType Type { get; }
    }

}
