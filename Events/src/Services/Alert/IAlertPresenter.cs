namespace Events.Services.Alert
{
    /// <summary>
    /// Shows an alert on one platform. If it returns false, the service has to show the alert
    /// another way.
    /// </summary>
    public interface IAlertPresenter
    {
        /// <summary>
        /// Return `true` if presenter supports given alert yet
        /// (i.e. returns `false` for iOS if alert contains custom view)
        /// </summary>
        bool TryShowAlert(IAlert alert);
    }
}
