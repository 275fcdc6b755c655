using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Events.PlatformBridge;
using Events.Services.Alert;
using Events.Time;
using MvvmCross.Plugins.Network.Rest;
using MvvmCross.Platform.Core;

namespace Events.Android
{
    [BroadcastReceiver]
    [IntentFilter(new[] { Intent.ActionTimezoneChanged, Intent.ActionTimeChanged })]
    sealed class DateChangedBroadcastReceiver : BroadcastReceiver
    {
        public const string IncorrectTimeAlertId = "DateChangedBroadcastReceiver#IncorrectTimeAlertId";

        /// <summary>
        /// Marks the tweet list for update and, when the device time was set, schedules an alert if the time is possibly incorrect.
        /// </summary>
        public override async void OnReceive(Context context, Intent intent)
        {
            // Clears the cached time zone so local times are computed with the new zone.
            TimeZoneInfo.ClearCachedData();

            // The receiver can fire before the IoC container is set up, so each resolve is guarded
            // by a null check.
            var container = MvxSingleton<MvvmCross.Platform.IoC.IMvxIoCProvider>.Instance;

            // Change flag for update in Tweet's activity.
            IPreferences aPreferences;
            if (container != null && container.TryResolve(out aPreferences))
            {
                aPreferences.PutPreference("TweetListNeedUpdate", true);
            }

            // Only a change of the clock itself triggers the check; a time zone change only marks
            // the tweets for update.
            if (Intent.ActionTimeChanged.Equals(intent.Action) && container != null
                && container.TryResolve(out IMvxJsonRestClient client))
            {
                // Show incorrect time alert if time is incorrect.
                if (await new GlobalTimeAccessor(client).CheckTimeIsPossiblyIncorrectAsync().ConfigureAwait(false))
                {
                    // The uniqueness id keeps repeated clock changes from scheduling the alert
                    // more than once.
                    var alert = new DialogAlert.Builder(Strings.Alert_IncorrectTimeTitle, Strings.Alert_IncorrectTimeMessage)
                        .WithUniquenessIdentifier(IncorrectTimeAlertId)
                        .WithPositive(Strings.Common_OK)
                        .Build();
                    AlertService.Instance.Schedule(alert);
                }
            }
        }
    }
}
