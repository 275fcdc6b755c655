/*
 * Fetches notification updates through the shared base strategy and, once applied, announces them
 * to the rest of the app. Network failures during loading become a false result instead of an
 * exception. Applying runs the base logic first, then makes sure a NotificationController instance
 * exists before NotificationsUpdated is posted with the current conference id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Platform;
using Events.Services.Notifications;
using Events.Utils;

namespace Events.Services.Update.Behavior
{
    /// <summary>
    /// NotificationsNetworkStrategy is strategy which is responsible for getting notification response from web
    /// </summary>
    internal sealed class NotificationsUpdateStrategy : BaseUpdateStrategy<NotificationsUpdate>
    {
        public NotificationsUpdateStrategy(IUpdateManager updateManager, ConferenceContext context,
            Uri baseUpdateUri, NotificationCenter notificationsCenter, string localeString)
            : base(updateManager, context, baseUpdateUri, localeString, notificationsCenter)
        {
        }

        public override bool ShouldUpdate
        {
            get
            {
                // There is no version or in-progress check here, unlike the content strategy, so
                // every update cycle asks for notifications.
                return true;
            }
        }

        /// <summary>
        /// Only WebException is absorbed as false; cancellation and every other exception still
        /// reach the caller.
        /// </summary>
        public async override Task<bool> LoadUpdateAsync(CancellationToken ct)
        {
            try
            {
                return await base.LoadUpdateAsync(ct);
            }
            catch (WebException)
            {
                return false;
            }
        }

        public override void ApplyUpdate()
        {
            base.ApplyUpdate();
            // Resolving it here means an instance exists before NotificationsUpdated is posted on
            // the next line.
            Mvx.Resolve<NotificationController>(); //Force create NotificationController
            //Notify that notification list has updated
            _notificationsCenter.PostNotification(this, StandartNotificationsList.NotificationsUpdated, new Dictionary<StandartNotificationKeys, object>
                { { StandartNotificationKeys.ConferenceId, _context.ConferenceId } });
        }


    }
}
