/*
 * Shows alerts as dialog fragments on the Android main thread, accepting an alert only when it has
 * no category or its category is in the configured list. Accepted alerts are posted to the main
 * looper. There, while the base handler reports Active, an alert with a uniqueness id is dropped
 * if one with the same id is still on screen, and the id is freed when its dialog is dismissed.
 * The return value only reports the category check, not whether a dialog actually appeared.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Android.OS;
using Android.Support.V7.App;
using Events.Logging;
using Events.Services.Alert;

namespace Events.Android.Services.Alert
{
    internal sealed class SimpleAlertHandler : BaseAlertHandler
    {
        private readonly ILogger _logger = LoggerFactory.Create<SimpleAlertHandler>();
        private readonly AppCompatActivity _activity;
        private readonly IReadOnlyCollection<string> _categories;
        /// <summary>
        /// Ids of unique alerts whose dialogs are currently shown. It is changed only inside the
        /// posted action and the dialog's Dismissed handler.
        /// </summary>
        private readonly IList<string> _presentedUniqueAlerts = new List<string>();

        /// <summary>
        /// With an empty category list, only alerts whose Category is null pass the filter in
        /// TryShowAlert.
        /// </summary>
        public SimpleAlertHandler(AppCompatActivity context, IAlertService service) : this(context, service, new List<string>())
        {
        }

        public SimpleAlertHandler(AppCompatActivity context, IAlertService service, IList<string> categories) : base(service)
        {
            _activity = context;
            // ReadOnlyCollection wraps the given list rather than copying it, so later changes the
            // caller makes to that list still affect filtering.
            _categories = new ReadOnlyCollection<string>(categories);
        }

        public override bool TryShowAlert(IAlert alert)
        {
            _logger.Info("Show: {0}", alert);
            if (alert.Category == null || _categories.Contains(alert.Category))
            {
                using (var handler = new Handler(Looper.MainLooper))
                {
                    // The action runs later on the main thread, so Active and the uniqueness list
                    // are checked at that point, after true has already been returned.
                    handler.Post(() =>
                    {
                        if (alert.UniquenessId != null && Active)
                        {
                            if (_presentedUniqueAlerts.Contains(alert.UniquenessId))
                                return;
                            _presentedUniqueAlerts.Add(alert.UniquenessId);
                        }
                        // An inactive handler records no uniqueness id and shows no dialog.
                        if (Active)
                        {
                            var alertFragment = DialogAlertFragment.Create(alert.Title, alert.Message, alert.PositiveButton, alert.NegativeButton, alert.CancelButton, alert.RequestId, alert.Bundle);
                            if (alert.UniquenessId != null)
                            {
                                alertFragment.Dismissed += (s, a) => _presentedUniqueAlerts.Remove(alert.UniquenessId);
                            }
                            // CommitAllowingStateLoss lets the dialog be added even after the
                            // activity has saved its state, where Commit would throw.
                            _activity.SupportFragmentManager.BeginTransaction().Add(alertFragment, null).CommitAllowingStateLoss();
                        }
                    });
                }
                return true;
            }
            return false;
        }
    }
}
