/*
 * Keeps the push service's local tag set in step with app events and asks it to synchronize with
 * the server. Login and logout add or remove a per-user tag, culture changes re-register language
 * tags, and opening a conference adds an event tag. Each handler that gets past its checks, like a
 * new device token or the startup registrations, ends with a fire-and-forget synchronization. A
 * nested timer also calls that synchronization every five seconds from construction on, whatever
 * events arrive. Sync errors are only logged.
 */
using System;
using System.Collections.Immutable;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Events.IOC;
using Events.Plugins.PushNotifications;
using Events.Services.Login;
using Events.Utils;
using Events.Utils.Messaging;
using Events.Utils.PushNotifications;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Messenger;

namespace Events.Services.PushNotifications
{
    [Implementation(Scope = Scope.Singleton, Lazy = false)]
    public class PushRegistrationsManager : IPushRegistrationsManager
    {
        /// <summary>
        /// Used as both the first delay and the repeat period, so the first periodic sync runs five
        /// seconds after construction and then five seconds after each call returns.
        /// </summary>
        private static readonly TimeSpan PeriodSyncInterval = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Held for the object's lifetime: the MvvmCross messenger subscribes weakly by default,
        /// and a subscription lasts only while its token is referenced.
        /// </summary>
        private readonly MvxSubscriptionToken _loggedInSubscription;
        private readonly MvxSubscriptionToken _loggedOutSubscription;
        private readonly MvxSubscriptionToken _cultureChangedSubscription;
        private readonly MvxSubscriptionToken _conferenceOpenedSubscription;

        private readonly Timer _periodicTaskTimer;
        private readonly IPushService _pushService;

        public PushRegistrationsManager(IPushService pushService, IMvxMessenger messenger)
        {
            _pushService = pushService;

            _loggedInSubscription = messenger.Subscribe<UserLoggedInMessage>(OnUserLoggedInMessage);
            _loggedOutSubscription = messenger.Subscribe<UserLoggedOutMessage>(OnUserLoggedOutMessage);
            _cultureChangedSubscription = messenger.Subscribe<CultureChangedMessage>(OnCultureChangedMessage);
            _conferenceOpenedSubscription = messenger.Subscribe<ConferenceOpenedMessage>(OnConferenceOpenedMessage);
            // Each tick calls SynchronizeIfNeeded on a thread-pool thread.
            _periodicTaskTimer = new Timer(SynchronizeIfNeeded, PeriodSyncInterval, PeriodSyncInterval);
        }

        #region IPushRegistrationManager

        public void SetDeviceToken(IPushDeviceToken token)
        {
            _pushService.SetDeviceToken(token);
            SynchronizeIfNeeded();
        }

        public void PerformStartupRegistrations(CultureInfo cultureInfo)
        {
            PushRegistrator.RegisterLocalPermanentTags(_pushService);
            PushRegistrator.RegisterLocalLanguageTags(_pushService, cultureInfo);
            SynchronizeIfNeeded();
        }

        #endregion IPushRegistrationManager

        #region Message handlers

        private void OnUserLoggedInMessage(UserLoggedInMessage message)
        {
            // A user without a pincode gets no user tag, so neither a tag change nor a sync
            // happens; CreateTagFromPincode would throw otherwise.
            if (message.UserInfo.Pincode == null)
            {
                return;
            }
            var tag = CreateTagFromPincode(message.UserInfo);
            _pushService.RegisterLocal(tag);
            SynchronizeIfNeeded();
        }

        private void OnUserLoggedOutMessage(UserLoggedOutMessage message)
        {
            if (message.UserInfo.Pincode == null)
            {
                return;
            }
            // Rebuilt from the same pincode and conference id as at login, so it names the same
            // tag login registered for this user info.
            var tag = CreateTagFromPincode(message.UserInfo);
            _pushService.UnregisterLocal(tag);
            SynchronizeIfNeeded();
        }

        private void OnCultureChangedMessage(CultureChangedMessage message)
        {
            PushRegistrator.RegisterLocalLanguageTags(_pushService, message.AppCultureInfo);
            SynchronizeIfNeeded();
        }

        private void OnConferenceOpenedMessage(ConferenceOpenedMessage message)
        {
            // Example: conference 42 yields the tag "event-42"; unlike the user tag it sets no
            // Unicity.
            _pushService.RegisterLocalIfNeeded(new PushTag { Name = $"event-{message.ConferenceId}" });
            SynchronizeIfNeeded();
        }

        #endregion Message handlers

        #region Private

        /// <summary>
        /// async void so handlers and the timer can start it without awaiting; the catch keeps an
        /// exception from escaping an async void method, where it would not reach any caller.
        /// </summary>
        private async void SynchronizeIfNeeded()
        {
            try
            {
                await _pushService.SynchronizeIfNeededAsync().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                MvxTrace.TaggedError(GetType().Name, "Failed to synchronize notification tags with error: {0}", ex.Message);
            }
        }

        private static PushTag CreateTagFromPincode(IUserInfo userInfo)
        {
            if (userInfo?.Pincode == null)
            {
                throw new ArgumentNullException(nameof(userInfo.Pincode));
            }
            // Example: pincode 1234 in conference 7 gives the name "user-1234" with Unicity "7".
            return new PushTag
            {
                Name = $"user-{userInfo.Pincode}",
                Unicity = userInfo.ConferenceId.ToString()
            };
        }

        #endregion Private

        /// <summary>
        /// Minimal repeating timer built on its own token source: cancelling stops the loop at its
        /// next check.
        /// </summary>
        private sealed class Timer : CancellationTokenSource, IDisposable
        {
            public Timer(Action callback, TimeSpan dueTime, TimeSpan period)
            {
                // NotOnCanceled means a Dispose before the first due time cancels the initial
                // delay and the loop never starts.
                const TaskContinuationOptions continuationOptions = TaskContinuationOptions.NotOnFaulted |
                                                                    TaskContinuationOptions.NotOnCanceled |
                                                                    TaskContinuationOptions.ExecuteSynchronously;

                // The callback travels as the state object and is cast back each round;
                // CancellationToken.None keeps the continuation itself from being cancelled, so
                // stopping rests on the loop check.
                Task.Delay(dueTime, Token).ContinueWith(async (task, obj) =>
                {
                    while (!IsCancellationRequested)
                    {
                        var action = (Action) obj;
                        // The loop has no catch, so a callback that threw here would end it;
                        // SynchronizeIfNeeded catches its own errors.
                        await Task.Run(() => action()).ConfigureAwait(false);
                        // This delay ignores the token, so after Dispose the loop may still wait
                        // up to one period, then exits without calling again.
                        await Task.Delay(period).ConfigureAwait(false);
                    }
                }, callback, CancellationToken.None, continuationOptions, TaskScheduler.Default);
            }

            /// <summary>
            /// Redeclaring IDisposable makes both direct and interface calls land here, so
            /// disposing only cancels the loop and leaves the token source undisposed.
            /// </summary>
            public new void Dispose() => Cancel();
        }
    }
}
