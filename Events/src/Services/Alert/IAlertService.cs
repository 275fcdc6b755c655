/*
 * Takes alerts to schedule, and presenters to register or unregister.
 */
namespace Events.Services.Alert
{
    public interface IAlertService
    {
        void Schedule(IAlert alert);

        void RegisterPresenter(IAlertPresenter presenter);

        void UnregisterPresenter(IAlertPresenter presenter);
    }
}
