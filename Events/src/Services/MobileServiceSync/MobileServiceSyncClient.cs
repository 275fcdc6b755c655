/*
 * Serves questions, question likes, event favorites and user events from a local SQLite offline
 * store backed by an Azure Mobile Services client, and moves changes between that store and the
 * server. Almost every entry point first awaits a lazy, once-only initialization. That step
 * defines the store tables, initializes the sync context and starts a scheduler whose ticks
 * trigger pushes. Local writes in the add, delete and favorite methods share one lock with the
 * scheduled push, while reads, pulls and bulk user-id updates use per-area locks. A login message
 * pulls the device's gamification events, stamps the user's pincode onto matching gamification and
 * beacon events that still have no user id, and then pushes. A preference flag keyed by conference
 * and pincode records a successful pull, so PullUserEventsIfNeeded does not repeat it.
 */
using Events.AppSettings;
using Events.Domain.Entities;
using Events.Logging;
using Events.Net.Reachability;
using Events.PlatformBridge;
using Events.Services.Login;
using Events.Services.ServerConfig;
using Events.Utils.Messaging;
using Microsoft.WindowsAzure.MobileServices;
using Microsoft.WindowsAzure.MobileServices.SQLiteStore;
using Microsoft.WindowsAzure.MobileServices.Sync;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Nito.AsyncEx;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Events.Services.MobileServiceSync
{
    public class MobileServiceSyncClient : IMobileServiceSyncClient,
        IQuestionsSyncService, IFavoriteEventsSyncService, IUserEventsSyncService
    {
        private readonly ILogger _logger = LoggerFactory.Create<MobileServiceSyncClient>();

        private readonly IMobileServiceSyncDatabase _mobileServiceSyncDatabase;
        /// <summary>
        /// Built on network reachability; its Scheduled event triggers a push once
        /// StartSchedulerAsync has subscribed to it.
        /// </summary>
        private readonly MobileServiceSyncScheduler _sheduler;
        private readonly MobileServiceClient _client;
        /// <summary>
        /// Guards _initialized, so concurrent first callers run database and scheduler setup only
        /// once.
        /// </summary>
        private readonly AsyncLock _initAsyncLock;
        /// <summary>
        /// Shared by the single-row local writes and SchedulePushAsync, so those writes and a
        /// scheduled push never overlap.
        /// </summary>
        private readonly AsyncLock _pushAsyncLock;
        /// <summary>
        /// Held only by FindQuestionLikeAsync; the other like reads and writes use the questions or
        /// push lock.
        /// </summary>
        private readonly AsyncLock _likesAsyncLock;
        private readonly AsyncLock _questionsAsyncLock;
        private readonly AsyncLock _favoritesAsyncLock;
        private readonly AsyncLock _userEventsAsyncLock;
        private readonly IDeviceIdService _deviceIdService;
        private readonly IMvxMessenger _messenger;

        /// <summary>
        /// A plain monitor is enough here because SetTrackerPolicy is synchronous and only swaps a
        /// reference.
        /// </summary>
        private readonly object _userEventsTrackerPolicyLock;
        private UserEventsTrackerPolicy _userEventsTrackerPolicy;
        /// <summary>
        /// Kept for the lifetime of the client; disposing the token would end the login
        /// subscription.
        /// </summary>
        private readonly MvxSubscriptionToken _loginSubscription;

        /// <summary>
        /// Read and written only under _initAsyncLock.
        /// </summary>
        private bool _initialized;

        public MobileServiceSyncClient(IMobileServiceSyncDatabase mobileServiceSyncDatabase,
            INetworkReachability networkReachability, IAppSettings appSettings, ISystemSettings systemSettings,
            IDeviceIdService deviceIdService, IMvxMessenger messenger)
        {
            _mobileServiceSyncDatabase = mobileServiceSyncDatabase;
            // The server mode in app settings selects the endpoint and application key used for
            // the client.
            var serverSettings = ServerSettings.Create(appSettings.ServerMode);
            var httpHandler = MobileServiceClientUtils.CreateHttpClientHandler(appSettings, systemSettings);
            // The custom HTTP handler is passed into the client's message pipeline, so every pull
            // and push goes through it.
            _client = new MobileServiceClient(serverSettings.AzureMobileServicesUri,
                serverSettings.AzureMobileServicesApplicationKey, new HttpMessageHandler[] { httpHandler });
            _sheduler = new MobileServiceSyncScheduler(networkReachability);
            _deviceIdService = deviceIdService;
            _messenger = messenger;
            _initAsyncLock = new AsyncLock();
            _pushAsyncLock = new AsyncLock();
            _likesAsyncLock = new AsyncLock();
            _questionsAsyncLock = new AsyncLock();
            _favoritesAsyncLock = new AsyncLock();
            _userEventsAsyncLock = new AsyncLock();
            _userEventsTrackerPolicyLock = new object();
            _userEventsTrackerPolicy = UserEventsTrackerPolicy.DefaultPolicy;
            // OnUserDidLogin waits for initialization itself, so a login that arrives before any
            // other call also starts initialization.
            _loginSubscription = _messenger.Subscribe<UserLoggedInMessage>(msg => OnUserDidLogin(msg.UserInfo));
        }

        /// <summary>
        /// Fire-and-forget entry point: callers cannot await it, and an exception from
        /// initialization is raised on the synchronization context instead of being returned.
        /// </summary>
        public async void EnsureInitialized()
        {
            await EnsureInitializedAsync();
        }

        private async Task EnsureInitializedAsync()
        {
            using (await _initAsyncLock.LockAsync())
            {
                if (!_initialized)
                {
                    await StartDBInitializationAsync();
                    await StartSchedulerAsync();
                    // Set only after both steps complete, so a failure leaves it false and the
                    // next caller retries the whole sequence.
                    _initialized = true;
                }
            }
        }


        public IMobileServiceSyncDatabase Database { get { return _mobileServiceSyncDatabase; } }

        /// <summary>
        /// Pulls the conference's questions, then this device's likes, then pushes every pending
        /// operation in the sync context. No exception is caught, so a pull timeout or network
        /// failure reaches the caller instead of a false result.
        /// </summary>
        public async Task<bool> SyncQuestionsAndLikesAsync(int conferenceId, string deviceId)
        {
            _logger.Debug("Starting user sync");
            await WaitForInitialization();
            using (await _questionsAsyncLock.LockAsync().ConfigureAwait(false))
            {
                _logger.Debug("Starting pull");
                await PullEventQuestions(conferenceId).ConfigureAwait(false);
                await PullQuestionLikes(conferenceId, deviceId).ConfigureAwait(false);
                _logger.Debug("Pulls has finished");

                _logger.Debug("Starting push");
                await _client.SyncContext.PushAsync().ConfigureAwait(false);
                _logger.Debug("Push has finished");
                _logger.Debug("User has synced");
                return true;
            }
        }

        /// <summary>
        /// Reads only the local store; call SyncQuestionsAndLikesAsync first to include server
        /// changes.
        /// </summary>
        public async Task<IEnumerable<Questions>> GetAllSortedQuestionsAsync(int conferenceId, int eventId)
        {
            await WaitForInitialization().ConfigureAwait(false);
            using (await _questionsAsyncLock.LockAsync().ConfigureAwait(false))
            {
                return await GetEventQuestionsSortedByTime(conferenceId, eventId).ConfigureAwait(false);
            }
        }


        public async Task<long> GetNumberOfQuestionsAsync(int conferenceId, int eventId)
        {
            await WaitForInitialization().ConfigureAwait(false);
            using (await _questionsAsyncLock.LockAsync().ConfigureAwait(false))
            {
                return await FetchNumberOfEventQuestions(conferenceId, eventId).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The insert is queued as a pending operation and reaches the server only on a later push
        /// or sync.
        /// </summary>
        public async Task AddQuestionAsync(Questions eventQuestion)
        {
            await WaitForInitialization().ConfigureAwait(false);
            using (await _pushAsyncLock.LockAsync().ConfigureAwait(false))
            {
                var eventQuestionsTable = _client.GetSyncTable<Questions>();
                await eventQuestionsTable.InsertAsync(eventQuestion).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Soft delete: the row stays in the local store with Deleted set, local queries filter it
        /// out with !Deleted, and the server receives an update. The passed object is modified.
        /// </summary>
        public async Task DeleteQuestionAsync(Questions eventQuestion)
        {
            await WaitForInitialization();
            using (await _pushAsyncLock.LockAsync().ConfigureAwait(false))
            {
                var eventQuestionsTable = _client.GetSyncTable<Questions>();
                eventQuestion.Deleted = true;
                await eventQuestionsTable.UpdateAsync(eventQuestion).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Field names differ between the two entities: the question's SessionId is compared with
        /// the like's EventId, and its EventId, which holds the conference id in the other question
        /// queries, with the like's ConferenceId. Returns null when this device has no active like.
        /// </summary>
        public async Task<QuestionLike> FindQuestionLikeAsync(Questions question)
        {
            await WaitForInitialization().ConfigureAwait(false);
            using (await _likesAsyncLock.LockAsync().ConfigureAwait(false))
            {
                return await FetchFirstQuestionLike(l =>
                        l.QuestionId == question.Id &&
                        l.EventId == question.SessionId &&
                        l.ConferenceId == question.EventId &&
                        l.ApplicationId == _deviceIdService.DeviceId &&
                        !l.Deleted).ConfigureAwait(false);
            }
        }

        public async Task AddQuestionLikeAsync(QuestionLike like)
        {
            await WaitForInitialization().ConfigureAwait(false);
            using (await _pushAsyncLock.LockAsync().ConfigureAwait(false))
            {
                var likesTable = _client.GetSyncTable<QuestionLike>();
                await likesTable.InsertAsync(like).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Soft delete, as with questions: the like is marked Deleted and updated, not removed.
        /// </summary>
        public async Task DeleteQuestionLikeAsync(QuestionLike like)
        {
            await WaitForInitialization().ConfigureAwait(false);
            using (await _pushAsyncLock.LockAsync().ConfigureAwait(false))
            {
                var likesTable = _client.GetSyncTable<QuestionLike>();
                like.Deleted = true;
                await likesTable.UpdateAsync(like).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Unlike FindQuestionLikeAsync, the application id comes from the caller rather than from
        /// the device id service.
        /// </summary>
        public async Task<IEnumerable<QuestionLike>> GetQuestionLikesAsync(int conferenceId, int eventId, string appid)
        {
            await WaitForInitialization();
            using (await _questionsAsyncLock.LockAsync().ConfigureAwait(false))
            {
                return await FetchQuestionLikes(conferenceId, eventId, appid).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Loads matching rows from the local store, applies the update to each and writes it back,
        /// then pushes every pending operation, even when no row matched. It takes the given lock
        /// itself, and because the AsyncLock is not reentrant, callers must not already hold it.
        /// </summary>
        private async Task UpdateTable<T>(AsyncLock @lock, Expression<Func<T, bool>> predicate, Action<T> update)
        {
            await WaitForInitialization().ConfigureAwait(false);
            using (await @lock.LockAsync().ConfigureAwait(false))
            {
                var table = _client.GetSyncTable<T>();
                foreach (var item in await table.Where(predicate).ToEnumerableAsync())
                {
                    update(item);
                    await table.UpdateAsync(item);
                }
                await _client.SyncContext.PushAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Gives this device's anonymous favorites for the conference the pincode as user id.
        /// FindFavoriteAsync matches only rows without a user id, so it no longer finds these rows.
        /// </summary>
        public Task UpdateFavoritesUser(int conferenceId, string pinCode)
        {
            return UpdateTable<EventFavorite>(_favoritesAsyncLock, f =>
                f.ConferenceId == conferenceId &&
                f.ApplicationId == _deviceIdService.DeviceId &&
                f.UserId == null, f => f.UserId = pinCode);
        }

        /// <summary>
        /// Two separate UpdateTable calls, each taking and releasing the questions lock. Questions
        /// match on EventId and likes on ConferenceId, since both fields hold the conference id.
        /// </summary>
        public async Task UpdateQuestionsUser(int conferenceId, string pinCode)
        {
            await UpdateTable<Questions>(_questionsAsyncLock, q =>
                q.ApplicationId == _deviceIdService.DeviceId &&
                q.EventId == conferenceId &&
                q.UserId == null, q => q.UserId = pinCode);

            await UpdateTable<QuestionLike>(_questionsAsyncLock, l =>
                l.ApplicationId == _deviceIdService.DeviceId &&
                l.ConferenceId == conferenceId &&
                l.UserId == null, l => l.UserId = pinCode);
        }

        public async Task FavoriteEventAsync(EventFavorite favorite)
        {
            await WaitForInitialization().ConfigureAwait(false);
            using (await _pushAsyncLock.LockAsync().ConfigureAwait(false))
            {
                var table = _client.GetSyncTable<EventFavorite>();
                await table.InsertAsync(favorite).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Unlike questions and likes, this is a hard delete, queued as a delete operation.
        /// </summary>
        public async Task UnfavoriteEventAsync(EventFavorite favorite)
        {
            await WaitForInitialization().ConfigureAwait(false);
            using (await _pushAsyncLock.LockAsync().ConfigureAwait(false))
            {
                var table = _client.GetSyncTable<EventFavorite>();
                await table.DeleteAsync(favorite).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Matches only favorites whose UserId is still null; returns null when there is none.
        /// </summary>
        public async Task<EventFavorite> FindFavoriteAsync(int conferenceId, int sessionId)
        {
            await WaitForInitialization().ConfigureAwait(false);
            using (await _favoritesAsyncLock.LockAsync().ConfigureAwait(false))
            {
                return await FetchFirstSessionFavorite(f =>
                    f.ConferenceId == conferenceId &&
                    f.ApplicationId == _deviceIdService.DeviceId &&
                    f.EventId == sessionId &&
                    f.UserId == null).ConfigureAwait(false);
            }
        }


        public void SetTrackerPolicy(UserEventsTrackerPolicy policy)
        {
            lock (_userEventsTrackerPolicyLock)
            {
                _userEventsTrackerPolicy = policy;
            }
        }

        /// <summary>
        /// Fire-and-forget: callers cannot observe its completion or failure. It holds the
        /// user-events lock while SchedulePushAsync takes the push lock, so the lock order is user
        /// events, then push.
        /// </summary>
        public async void SendUserEventAsync(UserEvent userEvent)
        {
            await WaitForInitialization().ConfigureAwait(false);
            using (await _userEventsAsyncLock.LockAsync().ConfigureAwait(false))
            {
                UserEventsTrackerPolicy policy;
                // Copies the policy under the lock so TrackUserEvent runs outside it, while
                // SetTrackerPolicy may swap the policy concurrently.
                lock (_userEventsTrackerPolicyLock) policy = _userEventsTrackerPolicy;

                _logger.Debug("Saving user event {0}", userEvent);

                // The policy stores the event in the sync table of its kind, or declines it.
                if (!await policy.TrackUserEvent(_client, userEvent).ConfigureAwait(false))
                    return;

                // SchedulePushAsync logs and swallows push failures and timeouts, so a failed push
                // leaves the operation queued.
                await SchedulePushAsync().ConfigureAwait(false);

                // PendingOperations counts queued operations from every table, not only this
                // event.
                if (_client.SyncContext.PendingOperations > 0)
                    _logger.Debug("Event {0} will be pushed as soon as a connection is available.", userEvent);
            }
        }

        /// <summary>
        /// Skips the pull when a successful pull has already been recorded for this conference and
        /// pincode; a missing flag reads as false.
        /// </summary>
        public async void PullUserEventsIfNeeded(IUserInfo userInfo)
        {
            await WaitForInitialization().ConfigureAwait(false);
            using (await _userEventsAsyncLock.LockAsync().ConfigureAwait(false))
            {
                if (!ReadUserEventsPulledFlagAsync(userInfo))
                {
                    await PullAndUpdateUserEventsAsync(userInfo).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Subscribes before calling Start, so a Scheduled event raised during Start is not lost.
        /// The work is synchronous, so a completed task is returned.
        /// </summary>
        private Task StartSchedulerAsync()
        {
            _sheduler.Scheduled += Sheduler_Scheduled;
            _sheduler.Start();
            return Task.FromResult<object>(null);
        }

        /// <summary>
        /// Async void event handler; SchedulePushAsync catches its own exceptions, so none escape
        /// here.
        /// </summary>
        private async void Sheduler_Scheduled(object sender, EventArgs e)
        {
            _logger.Debug("Start scheduled pushing;");
            await SchedulePushAsync();
            _logger.Debug("Finished scheduled pushing;");
        }

        /// <summary>
        /// Builds one base query of accepted, non-deleted questions for the session, then runs it
        /// twice. Questions with a real CreatedAt come first in CreatedAt order, and questions
        /// whose CreatedAt is null or DateTime.MinValue follow in Timestamp order. Example: A
        /// created 10:00, B created 09:00, C without a creation time gives B, A, C.
        /// </summary>
        private async Task<IEnumerable<Questions>> GetEventQuestionsSortedByTime(int conferenceId, int eventId)
        {
            var query = _client.GetSyncTable<Questions>().Where(q => q.EventId == conferenceId && q.SessionId == eventId && !q.Deleted && q.Accepted == true);
            var questionsWithTime = await query.Where(q => q.CreatedAt != null && q.CreatedAt != DateTime.MinValue)
                                                .OrderBy(q => q.CreatedAt)
                                                .ToEnumerableAsync().ConfigureAwait(false);
            var questionsWithoutTime = await query.Where(q => q.CreatedAt == null || q.CreatedAt == DateTime.MinValue)
                                                  .OrderBy(q => q.Timestamp)
                                                  .ToEnumerableAsync().ConfigureAwait(false);

            return questionsWithTime.Concat(questionsWithoutTime);
        }

        /// <summary>
        /// IncludeTotalCount makes the result an IQueryResultEnumerable whose TotalCount counts all
        /// matching rows. When no row matches, 0 is returned without the cast. Reading t.Result
        /// rethrows a query failure as an AggregateException.
        /// </summary>
        private Task<long> FetchNumberOfEventQuestions(int conferenceId, int eventId)
        {
            return _client.GetSyncTable<Questions>()
                          .Where(q => q.EventId == conferenceId && q.SessionId == eventId && !q.Deleted && q.Accepted == true)
                          .IncludeTotalCount()
                          .ToEnumerableAsync()
                          .ContinueWith(t =>
                          {
                              if (t.Result != null && t.Result.Any())
                              {
                                  var myQuery = t.Result as IQueryResultEnumerable<Questions>;
                                  var totalCount = myQuery.TotalCount;
                                  return totalCount;
                              }
                              return 0L;
                          });
        }


        /// <summary>
        /// The query id makes the pull incremental: the sync context remembers how far this query
        /// got and later pulls fetch only newer changes. The pull covers all questions of the
        /// conference, accepted or not, and filtering happens on read. It is cancelled after 30
        /// seconds.
        /// </summary>
        private Task PullEventQuestions(int conferenceId)
        {
            var query = _client.GetSyncTable<Questions>().CreateQuery()
                        .Where(q => q.EventId == conferenceId);

            var cts = new CancellationTokenSource();
            cts.CancelAfter(TimeSpan.FromSeconds(30));

            return _client.GetSyncTable<Questions>().PullAsync("allEventItems2", query, cts.Token);
        }

        /// <summary>
        /// Take(1) limits the local read to one row; FirstOrDefault returns null when there is
        /// none.
        /// </summary>
        private async Task<QuestionLike> FetchFirstQuestionLike(Expression<Func<QuestionLike, bool>> predicate)
        {
            var questions = await _client.GetSyncTable<QuestionLike>().Where(predicate).Take(1).ToEnumerableAsync();
            return questions.FirstOrDefault();
        }

        private Task<IEnumerable<QuestionLike>> FetchQuestionLikes(int conferenceId, int eventId, string appId)
        {
            var table = _client.GetSyncTable<QuestionLike>();
            var results = table.Where(l => l.ConferenceId == conferenceId &&
                                           l.EventId == eventId &&
                                           l.ApplicationId == appId &&
                                           !l.Deleted).ToEnumerableAsync();
            return results;
        }

        /// <summary>
        /// Pulls only this application's likes for the conference under its own query id, so its
        /// incremental state is kept apart from the question pull. It is cancelled after 30
        /// seconds.
        /// </summary>
        private Task PullQuestionLikes(int conferenceId, string appId)
        {
            var query = _client.GetSyncTable<QuestionLike>().CreateQuery()
                        .Where(q => q.ConferenceId == conferenceId && q.ApplicationId == appId);

            var cts = new CancellationTokenSource();
            cts.CancelAfter(TimeSpan.FromSeconds(30));

            return _client.GetSyncTable<QuestionLike>().PullAsync("allEventItems3", query, cts.Token);
        }

        /// <summary>
        /// Yields null when no favorite matches; a failed query rethrows through t.Result.
        /// </summary>
        private Task<EventFavorite> FetchFirstSessionFavorite(Expression<Func<EventFavorite, bool>> predicate)
        {
            return _client.GetSyncTable<EventFavorite>().Where(predicate).Take(1).ToEnumerableAsync()
                          .ContinueWith(t => t.Result.FirstOrDefault());
        }

        /// <summary>
        /// Unlike PullUserEventsIfNeeded, this ignores the pulled flag and always pulls after a
        /// login.
        /// </summary>
        private async void OnUserDidLogin(IUserInfo userInfo)
        {
            await WaitForInitialization().ConfigureAwait(false);
            using (await _userEventsAsyncLock.LockAsync().ConfigureAwait(false))
            {
                await PullAndUpdateUserEventsAsync(userInfo).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Both callers hold _userEventsAsyncLock around this. Only gamification events are pulled,
        /// but both gamification and beacon events are stamped. When the pull fails, the flag is
        /// not written and no event is updated, so a later PullUserEventsIfNeeded tries again.
        /// </summary>
        private async Task PullAndUpdateUserEventsAsync(IUserInfo userInfo)
        {
            var deviceId = _deviceIdService.DeviceId;
            var conferenceId = userInfo.ConferenceId;
            bool pullSucceeded = await PullUserEventsAsync(conferenceId, deviceId).ConfigureAwait(false);
            if (pullSucceeded)
            {
                // Written before the stamping, so an exception during the updates below still
                // leaves the pull recorded.
                WriteUserEventsPulledFlagAsync(userInfo, true);
                // Finally, userId must be set for user events with null user id for current device on current conference
                // Otherwise, if queried directly, events generated after login will not be pushed
                var gamificationEventsTable = _client.GetSyncTable<GamificationEvent>();
                var gamEvents = await gamificationEventsTable
                                .Where(e => e.UserId == null &&
                                       e.ConferenceId == conferenceId &&
                                           e.ApplicationId == deviceId)
                                .ToListAsync().ConfigureAwait(false);
                // Each call pushes in batches, so the stamped events start reaching the server
                // before the final SchedulePush.
                await UpdateEventsUserId(gamEvents, userInfo);

                var beaconEventsTable = _client.GetSyncTable<BeaconEvent>();
                var beaconEvents = await beaconEventsTable
                                .Where(evt => evt.UserId == null &&
                                       evt.ConferenceId == conferenceId &&
                                           evt.ApplicationId == deviceId)
                                .ToListAsync().ConfigureAwait(false);
                await UpdateEventsUserId(beaconEvents, userInfo);

                // Fire-and-forget push of anything still queued.
                SchedulePush();
            }
        }

        /// <summary>
        /// Example: conference 7 and pincode X1 give "UserSyncStatus-7-X1", so each user on each
        /// conference has a separate flag.
        /// </summary>
        private static string UserSyncStatusKey(IUserInfo userInfo)
        {
            return String.Format("UserSyncStatus-{0}-{1}", userInfo.ConferenceId, userInfo.Pincode);
        }

        private void WriteUserEventsPulledFlagAsync(IUserInfo userInfo, bool userEventsPulled)
        {
            // Resolved from the MvvmCross container on every call, not cached.
            var preferences = Mvx.Resolve<IGlobalPreferences>();
            preferences.PutPreference(UserSyncStatusKey(userInfo), userEventsPulled);
        }

        private bool ReadUserEventsPulledFlagAsync(IUserInfo userInfo)
        {
            var preferences = Mvx.Resolve<IGlobalPreferences>();
            // The default of false means "not yet pulled" for a key that has never been written;
            // the value is cast back to bool.
            var value = preferences.GetPreference(UserSyncStatusKey(userInfo), false);
            return (bool)value;
        }

        /// <summary>
        /// Never throws: a web error, the 30-second timeout or any other exception is logged as a
        /// warning and reported as false.
        /// </summary>
        private async Task<bool> PullUserEventsAsync(int conferenceId, string deviceId)
        {
            bool pullSucceeded = false;
            try
            {
                _logger.Debug("Started pulling user events changes from server");
                var query = _client.GetSyncTable<GamificationEvent>().CreateQuery()
                               .Where(e => e.ConferenceId == conferenceId && e.ApplicationId == deviceId);

                var cts = new CancellationTokenSource();
                cts.CancelAfter(TimeSpan.FromSeconds(30));

                await _client.GetSyncTable<GamificationEvent>().PullAsync("allUserEventItems", query, cts.Token).ConfigureAwait(false);
                _logger.Debug("Completed pulling user events changes from server");
                pullSucceeded = true;
            }
            catch (WebException e)
            {
                _logger.Warning("Pull failed with web exception {0}", e);
            }
            catch (OperationCanceledException)
            {
                _logger.Warning("Pull timeout exceeded");
            }
            catch (Exception e)
            {
                _logger.Warning("Pull failed with exception {0}", e);
            }
            return pullSucceeded;
        }

        /// <summary>
        /// Writes the new user id locally and pushes after every 100 updates to limit the pending
        /// queue; isDirty marks updates made since the last push. Example: 250 events push after
        /// 100 and 200, then once more for the last 50; exactly 100 push once inside the loop and
        /// skip the final push; an empty list pushes nothing. Push exceptions here are not caught.
        /// </summary>
        private async Task UpdateEventsUserId<TUserEvent>(List<TUserEvent> userEvents, IUserInfo userInfo) where TUserEvent : UserEvent
        {
            string newUserId = userInfo.Pincode;
            int count = 0;
            bool isDirty = false;
            foreach (var e in userEvents)
            {
                isDirty = true;
                e.UserId = newUserId;
                await _client.GetSyncTable<TUserEvent>().UpdateAsync(e).ConfigureAwait(false);
                count += 1;

                if (count % 100 == 0)
                {
                    await _client.SyncContext.PushAsync().ConfigureAwait(false);
                    isDirty = false;
                }
            }

            if (isDirty)
            {
                await _client.SyncContext.PushAsync().ConfigureAwait(false);
            }
            _logger.Debug("Updated userId for {0} events", count);
        }

        /// <summary>
        /// Async void wrapper for callers that do not await; SchedulePushAsync handles its own
        /// errors.
        /// </summary>
        private async void SchedulePush()
        {
            await SchedulePushAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Pushes all pending operations under the push lock, so the single-row writes wait until
        /// it finishes. A 30-second timeout cancels it, and every failure is logged instead of
        /// thrown, so callers cannot tell whether the push succeeded.
        /// </summary>
        private async Task SchedulePushAsync()
        {
            using (await _pushAsyncLock.LockAsync().ConfigureAwait(false))
            {
                _logger.Debug("Started push");
                var cts = new CancellationTokenSource();
                cts.CancelAfter(TimeSpan.FromSeconds(30));
                try
                {
                    await _client.SyncContext.PushAsync(cts.Token).ConfigureAwait(false);
                    _logger.Debug("Completed push");
                }
                catch (OperationCanceledException)
                {
                    _logger.Warning("Push timeout exceeded");
                }
                catch (Exception e)
                {
                    _logger.Warning("Push failed with exception {0}", e);
                }
            }
        }

        /// <summary>
        /// Runs on the thread pool so opening the database does not block the caller. Every table
        /// must be defined on the store before InitializeAsync, which is why the definitions come
        /// first.
        /// </summary>
        private Task StartDBInitializationAsync()
        {
            return Task.Run(async () =>
            {
                _logger.Debug("Initialization started");

                _mobileServiceSyncDatabase.EnsureInitialized();
                var store = new MobileServiceLockedSqliteStore(_mobileServiceSyncDatabase.DatabasePath);
                store.DefineTable<EventFavorite>();
                store.DefineTable<Questions>();
                store.DefineTable<QuestionLike>();
                // user data tables
                store.DefineTable<Attendee>();
                store.DefineTable<GamificationEvent>();
                store.DefineTable<BeaconEvent>();

                // The sync handler passed here takes part in every push made through this sync
                // context.
                await _client.SyncContext.InitializeAsync(store, new EventsMobileServiceSyncHandler()).ConfigureAwait(false);

                _logger.Debug("Initialization completed");
            });
        }

        /// <summary>
        /// Called by almost every public operation: the first call performs initialization, and
        /// later calls only take the init lock briefly and return.
        /// </summary>
        private async Task WaitForInitialization()
        {
            await EnsureInitializedAsync();
        }
    }
}
