using MvvmCross.Core.ViewModels;

namespace Events.Services.Alert
{
    /// <summary>
    /// Platform-independent alert description, scheduled through IAlertService.
    /// </summary>
    public interface IAlert
    {
        /// <summary>
        /// Response callbacks carry this id back so a response can be matched to its request.
        /// </summary>
        string RequestId { get; }

        string Title { get; }

        string Message { get; }

        /// <summary>
        /// Inspired by iOS; All Android's local notifications will replace existing one in case of notificationId will be the same
        /// </summary>
        string UniquenessId { get; }

        /// <summary>
        /// Category should be a full type name of ViewModel which will be actually shown on activation of an alert
        /// </summary>
        string Category { get; }

        /// <summary>
        /// Button texts; which of them appear is decided by the presenter.
        /// </summary>
        string NegativeButton { get; }

        string PositiveButton { get; }

        string CancelButton { get; }

        /// <summary>
        /// The bundle is handed back with the response in IAlertServiceResponseSink.
        /// </summary>
        IMvxBundle Bundle { get; }
    }
}
