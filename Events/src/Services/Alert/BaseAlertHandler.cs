/*
 * Base for alert presenters. Start sets the active flag before registering, so alerts offered
 * during registration already see Active as true; Stop unregisters first and only then clears the
 * flag.
 */
using MvvmCross.Platform.Core;

namespace Events.Services.Alert
{
    public abstract class BaseAlertHandler : MvxMainThreadDispatchingObject, IAlertHandler, IAlertPresenter
    {
        private readonly IAlertService _service;
        private volatile bool _active;

        protected BaseAlertHandler(IAlertService service)
        {
            _service = service;
        }

        protected bool Active => _active;

        public void Start()
        {
            _active = true;
            _service.RegisterPresenter(this);
        }

        public abstract bool TryShowAlert(IAlert alert);

        public void Stop()
        {
            _service.UnregisterPresenter(this);
            _active = false;
        }
    }
}
