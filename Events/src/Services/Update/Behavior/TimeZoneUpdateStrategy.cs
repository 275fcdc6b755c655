/*
 * Applies a downloaded conference time zone. The base strategy loads a TimeZoneUpdate, and
 * ApplyUpdate copies its TimeZone onto the stored entity of the context's conference. It then
 * clears Update and equalizes the version kept under the "timezone" key for the update locale. The
 * strategy is mandatory and rethrows a web failure during loading as an InvalidOperationException.
 */
using Events.Conference;
using Events.DAL;
using Events.DAL.Accessors.Interface;
using Events.Logging;
using Events.Utils;
using MvvmCross.Platform;
using System;

namespace Events.Services.Update.Behavior
{
    internal sealed class TimeZoneUpdateStrategy : BaseUpdateStrategy<TimeZoneUpdate>
    {
        public TimeZoneUpdateStrategy(IUpdateManager updateManager, ConferenceContext context, Uri baseUpdateUri, string locale, NotificationCenter notificationsCenter)
            : base(updateManager, context, baseUpdateUri, locale, notificationsCenter) {}

        protected override string VersionKey
        {
            get { return "timezone"; }
        }

        public override System.Threading.Tasks.Task<bool> LoadUpdateAsync(System.Threading.CancellationToken ct)
        {
            try
            {
                // A WebException thrown by the base call is rethrown as InvalidOperationException,
                // with the original kept as the inner exception.
                return base.LoadUpdateAsync(ct);
            }
            catch (System.Net.WebException e)
            {
                throw new System.InvalidOperationException(@"Conference timezone is required!", e);
            }
        }
        public override void ApplyUpdate()
        {
            _logger.Info("Update applying has started");
            if (Update == null)
            {
                _logger.Info("Update is null; stop applying update");
                return;
            }

            IConferenceAccessor conferenceAccessor = Mvx.Resolve<IConferenceAccessor>();
            ConferenceEntity conferenceEntity = conferenceAccessor.GetById(_context.ConferenceId);
            conferenceEntity.TimeZone = Update.TimeZone;

            conferenceAccessor.AddOrReplaceConference(conferenceEntity);

            // Update is cleared before the versions are equalized, so a repeated call stops at the
            // null check above.
            Update = null;
            VersionsHelper.EqualizeVersions(VersionKey, _updateLocale);
            _logger.Info("Update applying has ended");
        }

        public override bool Mandatory { get { return true; } }
    }
}
