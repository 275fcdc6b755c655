/*
 * Update strategy for LocationsUpdate that tracks its version under the "locations" key and posts
 * a LocationsUpdated notification when its download hook runs.
 */
using System;
using Events.DAL.Repository;
using Events.Logging;
using Events.Utils;
using MvvmCross.Plugins.File;

namespace Events.Services.Update.Behavior
{
    internal sealed class LocationsUpdateStrategy : BaseUpdateStrategy<LocationsUpdate>
    {

        public LocationsUpdateStrategy(IUpdateManager updateManager, ConferenceContext context, Uri baseUpdateUri, NotificationCenter notificationsCenter, string localeString)
            : base(updateManager, context, baseUpdateUri, localeString, notificationsCenter)
        {

        }

        protected override void UpdateDownloaded()
        {
            base.UpdateDownloaded();
            _notificationsCenter.PostNotification(this, StandartNotificationsList.LocationsUpdated, null);
        }

        /// <summary>
        /// A non-null key makes ShouldUpdate consult VersionsHelper and makes ApplyUpdate equalize
        /// the versions afterwards.
        /// </summary>
        protected override string VersionKey
        {
            get {                 
                return "locations";
            }
        }

    }
}
