/*
 * A single shared queue of alerts that are waiting for a presenter to show them. Schedule adds an
 * alert unless a queued alert has the same non-null UniquenessId, then offers the queue to each
 * registered presenter. Every alert a presenter accepts through TryShowAlert is removed from the
 * queue. RegisterPresenter offers the queue to a new presenter at once, so alerts scheduled while
 * no presenter is registered wait for the next one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Events.IOC;
using Events.Logging;

namespace Events.Services.Alert
{
    public sealed class AlertService : IAlertService
    {
        public static class Categories
        {
            public const string LanguageChanged = "AlertService#LanguageChanged";
        }

        /// <summary>
        /// ExecutionAndPublication builds exactly one instance even if several threads read
        /// Instance for the first time at the same moment.
        /// </summary>
        private static readonly Lazy<AlertService> _lazyInstance = new Lazy<AlertService>(() => new AlertService(),
            LazyThreadSafetyMode.ExecutionAndPublication);

        private readonly List<IAlert> _alertQueue = new List<IAlert>();
        private readonly ILogger _logger = LoggerFactory.Create<AlertService>();
        private readonly List<IAlertPresenter> _presenters = new List<IAlertPresenter>();

        private AlertService()
        {
        }

        public static IAlertService Instance => _lazyInstance.Value;

        public void Schedule(IAlert alert)
        {
            var isAdded = false;
            lock (_alertQueue)
            {
                // If queued ids are "a" and null, scheduling another "a" is dropped; an alert with
                // a null id is always added, because the null check comes first.
                var isUnique =
                    _alertQueue.All(a => a.UniquenessId != alert.UniquenessId);
                if (alert.UniquenessId == null || isUnique)
                {
                    _alertQueue.Add(alert);
                    // Runs with the queue lock held, so every TryShowAlert call happens under that
                    // lock. The nesting order is always queue lock, then presenter lock.
                    NotifyPresenters();
                    isAdded = true;
                }
            }

            if (isAdded)
            {
                _logger.Info("Alert scheduled: {0}", alert);
            }
        }

        private void Remove(IAlert alert)
        {
            lock (_alertQueue)
            {
                // Called from NotifyPresenter while the queue lock is already held; re-entering
                // the lock on the same thread succeeds.
                _alertQueue.Remove(alert);
            }

            _logger.Info("Alert removed: {0}", alert);
        }

        private void NotifyPresenters()
        {
            List<IAlertPresenter> presenters;
            lock (_presenters)
            {
                // Copying the list releases the presenter lock before any presenter code runs.
                presenters = _presenters.ToList();
            }

            foreach (var presenter in presenters)
            {
                NotifyPresenter(presenter);
            }
        }

        private void NotifyPresenter(IAlertPresenter presenter)
        {
            lock (_alertQueue)
            {
                // ToList fixes the accepted alerts before any removal, since removing while the
                // Where still enumerates _alertQueue would throw. Alerts are offered oldest first,
                // and an alert taken by one presenter is gone before the next presenter is asked.
                foreach (var alert in _alertQueue.Where(a => presenter.TryShowAlert(a)).ToList())
                {
                    Remove(alert);
                }
            }
        }

        public void RegisterPresenter(IAlertPresenter presenter)
        {
            lock (_presenters)
            {
                _presenters.Add(presenter);
            }
            // Called outside the presenter lock, which keeps the lock order used by Schedule.
            NotifyPresenter(presenter);
        }

        public void UnregisterPresenter(IAlertPresenter presenter)
        {
            lock (_presenters)
            {
                _presenters.Remove(presenter);
            }
        }
    }
}
