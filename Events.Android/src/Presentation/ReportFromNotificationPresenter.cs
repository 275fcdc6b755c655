/*
 * Opens the time-table item screen through MvvmCross navigation and passes the stored id as the
 * entityId parameter. ForEventId puts an event id into that same field.
 */
using MvvmCross.Core.ViewModels;
using Events.ViewModels;

namespace Events.Android.Presentation
{
    internal sealed class ReportFromNotificationPresenter : MvxNavigatingObject
    {
        private readonly int _reportId;

        public ReportFromNotificationPresenter(int reportId)
        {
            _reportId = reportId;
        }

        public static ReportFromNotificationPresenter ForEventId(int eventId)
        {
            return new ReportFromNotificationPresenter(eventId);
        }

        public void Show()
        {
            // The anonymous object's property name becomes the navigation parameter name, so it
            // has to stay entityId for the target view model to receive the id.
            ShowViewModel<TimeTableItemViewModel>(new {entityId = _reportId});
        }
    }
}
