/*
 * Update strategy for meetings data that names its stored version key and adds two hooks to the
 * base strategy. After a download it posts a MeetingsUpdated notification, and when an update is
 * applied it starts a resource loader for the update that was current before the base apply ran.
 */
using System;
using Events.Utils;
using MvvmCross.Platform;

using Action = System.Action;

namespace Events.Services.Update.Behavior
{
    sealed internal class MeetingsUpdateStrategy : BaseUpdateStrategy<MeetingsUpdate>
    {
        public MeetingsUpdateStrategy(IUpdateManager updateManager, ConferenceContext context, Uri baseUpdateUri, NotificationCenter notificationsCenter, string localeString)
            : base(updateManager, context, baseUpdateUri, localeString, notificationsCenter)
        {

        }

        protected override void UpdateDownloaded()
        {
            base.UpdateDownloaded();
            _notificationsCenter.PostNotification(this, StandartNotificationsList.MeetingsUpdated, null);
        }        

        public override void ApplyUpdate()
        {
            // The value is read before base.ApplyUpdate runs, and it is this earlier update whose
            // resources are loaded.
            var previousUpdate = Update;

            base.ApplyUpdate();        

            if (previousUpdate != null)
            {
                if (previousUpdate.CanUpdate)
                {
                    var loader = previousUpdate.GetResourceLoader(_context, _baseUpdateUri);
                    if (loader != null)
                    {
                        _logger.Info("Start loading resources");
                        loader.Start();
                    }
                }
            }
        }

        protected override string VersionKey
        {
            get { return "meetings"; }
        }
    }
}
