/*
 * An alert handler that has only paired Start and Stop calls.
 */
namespace Events.Services.Alert
{
    public interface IAlertHandler
    {
        void Start();

        void Stop();
    }
}
