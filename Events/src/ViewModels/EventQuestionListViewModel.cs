/*
 * Presents the questions asked for one event and lets the user post, like and delete them.
 * Questions are read from the question sync service's local store, optionally after a server sync,
 * and shown as Items. Init must run first, because most members read the event it looks up. Loads
 * are serialized by an async lock, and each load owns a cancellation source, so a newer load
 * cancels an older one. While auto-update is started, a timer repeats server-synced loads. Posting
 * requires login; otherwise a login screen opens and the post is retried once authorization
 * completes.
 */
namespace Events.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Input;

    using MvvmCross.Core.ViewModels;
    using MvvmCross.Platform;
    using Nito.AsyncEx;

	using Events.Analytics;
	using Events.Components;
	using Events.Components.Util;
    using Events.DAL;
	using Events.DataBindings;
	using Events.Logging;
    using Events.Core.PCL40;
    using Events.Domain.Entities;
    using Events.PlatformBridge;
	using Events.Net;
	using Events.Net.Reachability;
	using Events.Services.MobileServiceSync;
    using Events.Services.Login;
    using Events.Services.Localization;

    using Strings = Events.Strings;

    public sealed class EventQuestionListViewModel : BaseListViewModel<EventQuestionViewModel>
    {
        /// <summary>
        /// Set and cleared by LoadDataAsync; volatile because the timer callback and UI calls may
        /// read it from different threads.
        /// </summary>
        private volatile bool _loadingNow;
	    private bool _validQuestion;
        /// <summary>
        /// Upper bound enforced by truncation in the NewQuestionMesssage setter and exposed as
        /// MaxQuestionLength.
        /// </summary>
        private const int QuestionTextMaxLength = 500;
	    private const double AutoUpdatePeriodSeconds = 30;
        /// <summary>
        /// Tag passed with the AuthViewModel request in LogIn, so the login screen can tell it was
        /// opened from this list.
        /// </summary>
        public const string MvxRequestedBy = "Events.ViewModels.EventQuestionListViewModel#requestedBy";

        #region Dependencies

        private readonly IConferenceManager _conferenceManager;
        private readonly IComponentManager _componentManager;
        private readonly ILoginService _authService;
        private readonly IAnalyticsService _analyticsService;
        private readonly IUserEventsSyncService _userEventsService;
        private readonly IAlertService _alertService;
        private readonly IConfirmationService _confirmationService;
        private readonly INetworkReachability _reachabilityService;
        private readonly IQuestionsSyncService _questionsSyncService;
        private readonly IDeviceIdService _device;
        /// <summary>
        /// Held for the whole of each LoadDataAsync run, so a cached load and a timer load never
        /// interleave.
        /// </summary>
        private readonly AsyncLock _lock;
        private readonly ILogger _logger;
        private readonly ICultureInfoProvider _cultureProvider;

        #endregion

        private EventEntity _event;
        private PCLTimer _autoUpdateTimer;
        private CancellationTokenSource _autoUpdateCancellation;
        /// <summary>
        /// Refers to the source of the load in progress; it is cleared when that load ends or is
        /// superseded.
        /// </summary>
        private CancellationTokenSource _questionsLoadingCancellation;
        /// <summary>
        /// Subscription to authorization completion taken by LogIn; UnsubscribeAuthCompleteEvents
        /// disposes it, so at most one is active.
        /// </summary>
        private IDisposable _authorizedSubscription;

        public event EventHandler<QuestionPostedEventArgs> QuestionPosted;

        public event EventHandler QuestionsLoaded;

        public EventQuestionListViewModel(
			IComponentManager componentManager,
            ILoginService loginService,
            IAnalyticsService analyticsService, 
            IUserEventsSyncService userEventsSyncService,
			IAlertService alertService,
            IConfirmationService confirmationService,
            INetworkReachability reachabilityService,
			IQuestionsSyncService questionsSyncService,
			IDeviceIdService device,
			ILogger logger,
			IConferenceManager conferenceManager,
            ICultureInfoProvider cultureProvider)
        {
	        _conferenceManager = conferenceManager;
			_componentManager = componentManager;
            _authService = loginService;
            _analyticsService = analyticsService;
            _userEventsService = userEventsSyncService;
			_alertService = alertService;
            _confirmationService = confirmationService;
            _reachabilityService = reachabilityService;
            _questionsSyncService = questionsSyncService;
            _device = device;
            _logger = logger;
    		_lock = new AsyncLock();
            _cultureProvider = cultureProvider;

            // Items must exist before any load, merge, add or delete touches it.
            Items = new SimpleObservableCollection<EventQuestionViewModel>();
        }

        /// <summary>
        /// Reads _event, so calling it before Init fails.
        /// </summary>
        public int EventId { get { return _event.Id; } }

        public bool ShowLoginOrLogout
        {
            // The login/logout button is hidden when networking login is enabled, since login then
            // goes through a web page.
            get { return !_componentManager.IsNetworkingLoginEnabled; }
        }

        public string LoginOrLogoutText
        {
            get 
            {
                // Null when networking login is enabled; otherwise the label reflects the current
                // conference's login state.
                return _componentManager.IsNetworkingLoginEnabled ? null : 
                    IsLoggedIn ? Strings.Auth_buttonLogout : Strings.Auth_buttonLogin;
            }
        }

        public ICommand LoginOrLogoutCommand
        {
            // A new command is built on each read, and its can-execute mirrors ShowLoginOrLogout.
            get { return new MvxCommand(LoginOrLogout, () => ShowLoginOrLogout); }
        }

        private bool IsLoggedIn
        {
            get {return _authService.IsLoggedIn (_conferenceManager.CurrentConference.Id); }
        }

        public bool IsPremoderated { get; private set; }

        public string SpeakerName
        {
            get 
            {
                // Joins "First Last" per speaker with ", ", e.g. two speakers give "A B, C D";
                // with no speakers it returns an empty string.
                return _event.SpeakersList.Count() > 0 ? string.Join(", ", 
                    _event.SpeakersList.Select(s => string.Format("{0} {1}", s.FirstName, s.LastName))) : string.Empty;   
            }
        }

        public bool HasSpeakers 
        {
            get { return _event.SpeakersList.Count() > 0; }
        }

        public string EventTitle { get { return _event.Title; } }

		public override string Title
		{
			get { return Strings.Title_eventQuestionList; }
		}

        public string EventColor
        {
            get { return _event.Color; }
        }

        public bool HasFacebookAccount
        {
            // Resolved from the IoC container on every read, not injected.
            get { return Mvx.Resolve<IAccountProvider> ().Any (AccountType.Facebook); }
        }

        public bool HasTwitterAccount
        {
            get { return Mvx.Resolve<IAccountProvider> ().Any (AccountType.Twitter); }
        }

        public bool LoadingNow
        {
            get { return _loadingNow; }
            set
            {
                // Raises PropertyChanged only on a real change.
                if (value == _loadingNow)
                    return;
                
                _loadingNow = value;

                RaisePropertyChanged(() => LoadingNow);
            }
        }

	    private string _newQuestionMessage = string.Empty;
        public string NewQuestionMesssage
        {
            get { return _newQuestionMessage; }
            set 
            {
                // Input longer than 500 characters keeps only its first 500, e.g. a pasted
                // 520-character text is cut to 500.
                _newQuestionMessage = value.Length <= QuestionTextMaxLength ? value : value.Substring(0, QuestionTextMaxLength);
                RaisePropertyChanged(() => NewQuestionMesssage);
                RaisePropertyChanged(() => CanSend);

                // ValidQuestion is recomputed after CanSend is announced and follows the same
                // whitespace rule.
                ValidQuestion = !string.IsNullOrWhiteSpace (NewQuestionMesssage);
            }
        }
        
        public bool CanSend
        {
            get { return !string.IsNullOrWhiteSpace(NewQuestionMesssage); }
        }

        public ICommand PostQuestionMessageCommand
        {
            // Tracks the written question before posting; can-execute is CanSend, so
            // whitespace-only text cannot be sent.
            get { return new MvxCommand(
				async () => 
				{
	                _analyticsService.TrackQuestionWrittenEvent(Title);
	                await PostQuestion().ConfigureAwait(false);
				}, () => CanSend);
            }
        }

		public ICommand DeleteItemCommand
		{
			get 
			{ 
				// Can-execute requires the item to still be in Items, so an item already removed
				// cannot be deleted again.
				return new MvxCommand<EventQuestionViewModel>(
					async e => await DeleteItem(e).ConfigureAwait(false),
					item => item != null && Items.Contains(item));
			}
		}

		public ICommand LikeQuestionCommand
		{
			get 
			{ 
				// Same membership check as delete; the handler toggles the current device's like.
				return new MvxCommand<EventQuestionViewModel>(
					async e => await LikeQuestion(e),
					item => item != null && Items.Contains(item));
			}
		}

	    public bool ValidQuestion
	    {
		    get { return _validQuestion; }
		    set
		    {
			    _validQuestion = value;
			    RaisePropertyChanged(() => ValidQuestion);
		    }
	    }

	    public string ConferenceColor
	    {
		    get { return _conferenceManager.CurrentConference.Settings.ConferenceColor; }
	    }

	    public void Init (int eventId)
		{
			// Resolves the sessions accessor here, then reads the premoderation setting for the
			// found event.
			var sessions = Mvx.Resolve<ISessionsAccessor>();
		    _event = sessions.Find(eventId);

		    SetPremoderatedIfNeeded ();
		}

	    /// <summary>
	    /// async void, so a caller cannot await it; it runs a load without a server sync.
	    /// </summary>
	    public async void LoadCachedData()
	    {	
		    await LoadDataAsync(false).ConfigureAwait(false);
	    }

	    public void CancelLoad()
	    {
		    // Cancels the running load's token; LoadCachedData checks it only after both reads, so
		    // the load finishes reading but discards its results.
		    CancelQuestionsLoading();
	    }

	    public int MaxQuestionLength
	    {
		    get { return QuestionTextMaxLength; }
	    }

	    #region AutoUpdate

		public event Action StartUpdates;

		public event Action EndUpdates;

		public void StartAutoUpdate()
	    {
		    // Stops any previous timer first, so only one timer and token source exist at a time.
		    StopAutoUpdate();

		    _autoUpdateCancellation = new CancellationTokenSource();
		    // Due time zero fires the first update at once, then every 30 seconds; the
		    // cancellation token is handed to the timer.
		    _autoUpdateTimer = new PCLTimer(AutoUpdateData, _autoUpdateCancellation.Token,
			    TimeSpan.FromSeconds(0), TimeSpan.FromSeconds(AutoUpdatePeriodSeconds));
		    _logger.Debug("AutoUpdate started");
	    }

	    public void StopAutoUpdate()
	    {
		    if (_autoUpdateCancellation != null)
		    {
			    // Cancels before disposing, so a callback already running sees
			    // IsCancellationRequested and skips its load.
			    _autoUpdateCancellation.Cancel();
				_autoUpdateCancellation.Dispose();
			    _autoUpdateCancellation = null;
		    }

		    if (_autoUpdateTimer != null)
		    {
				_autoUpdateTimer.Dispose();
				_autoUpdateTimer = null;
		    }

		    _logger.Debug("AutoUpdate stopped");
	    }

	    /// <summary>
	    /// Timer callback, async void, so exceptions from LoadDataAsync are caught inside it rather
	    /// than here.
	    /// </summary>
	    private async void AutoUpdateData(object state)
	    {
			if (_reachabilityService.InternetConnectionStatus != NetworkStatus.Reachable)
			{
				_logger.Debug("Ignoring auto-update, because there is no internet connection");
				return;
			}
			_logger.Debug("Auto-updating");

		    // state is expected to be the cancellation token given to the timer in
		    // StartAutoUpdate.
		    var parentToken = (CancellationToken) state;

			if (parentToken.IsCancellationRequested)
			{
				return;
			}

			// Auto-updates always sync with the server before reading the local store.
			await LoadDataAsync(true).ConfigureAwait(false);
		}

		#endregion

		private async Task LoadDataAsync(bool syncWithServer)
		{
			using (await _lock.LockAsync())
			{
				// A cache-only load gives way when a load is flagged as running; a server-synced
				// load goes ahead.
				if (LoadingNow && !syncWithServer)
				{
					_logger.Debug("LoadDataAsync already executing");
					return;
				}

				LoadingNow = true;

				// Cancels the previous load's token before this load publishes its own, so any
				// late results from the old load are dropped.
				CancelQuestionsLoading();

				NotifyStartUpdate();

				var cancellation = new CancellationTokenSource();
				_questionsLoadingCancellation = cancellation;

                try
                {
                    if (syncWithServer)
                    {
                        if (!await SyncData())
                        {
                            // A failed sync only shows an alert; cached data is still loaded and
                            // shown below.
                            _alertService.Show(String.Empty, Strings.Global_DataWasNotUpdated_Message);
                        }
                    }

 			   		var tuple = await LoadCachedData(cancellation.Token);

			        // Raised even when the load was cancelled and nothing is merged.
			        if (QuestionsLoaded != null)
			        {
				        QuestionsLoaded(this, EventArgs.Empty);
			        }

                    // Нужно проверить, загрузились ли вопросы (если загрузка была отменена - то это не так)
				    var questions = tuple.Item1;
				    var likes = tuple.Item2;
				    // Null means LoadCachedData saw cancellation; Items are then left as they
				    // were.
				    if (questions != null)
				    {
			   			MergeNewQuestionsIntoCurrentItems (questions, likes);
                        _logger.Debug("New question loaded: {0}", questions.Count());
					}
					else
					{
						_logger.Debug("Questions is null, nothing loaded");
					}
                }
                catch (Exception e)
                {
                    _logger.Error("Error loading questions: {0}", e);
                }
                finally
                {
					NotifyEndUpdate();

					cancellation.Dispose();
                    // Only the load that still owns the field resets LoadingNow, so a superseded
                    // load cannot clear the flag of the newer one.
                    if (_questionsLoadingCancellation == cancellation)
                    {
                        LoadingNow = false;
						_questionsLoadingCancellation = null;
                    }
                }
            }
        }

        private async Task<bool> SyncData()
        {
            // Syncs both questions and likes for the current conference and this device; true
            // means the sync succeeded.
            var isSync = await _questionsSyncService.SyncQuestionsAndLikesAsync(_conferenceManager.CurrentConference.Id, _device.DeviceId);
            return isSync;
        }

		private async Task<Tuple <IEnumerable<Questions>, IEnumerable<QuestionLike>>> LoadCachedData(CancellationToken cancellationToken)
	    {
			Tuple<IEnumerable<Questions>, IEnumerable<QuestionLike>> tuple;

			// Вопросы (ВМ теперь получает свой список вопросов)
			var questions = await _questionsSyncService.GetAllSortedQuestionsAsync(_conferenceManager.CurrentConference.Id, _event.Id);

			// Лайки
			var likes = await _questionsSyncService.GetQuestionLikesAsync(
				_conferenceManager.CurrentConference.Id, _event.Id, _device.DeviceId);

			// Cancellation is checked only after both reads, and a cancelled load returns a (null,
			// null) pair.
			if (cancellationToken.IsCancellationRequested)
		    {
			    _logger.Debug("Loading canceled");
				tuple = new Tuple<IEnumerable<Questions>, IEnumerable<QuestionLike>>(null, null);
		    }
		    else
		    {
			    _logger.Debug("loaded questions: {0}", questions == null ? "<null>" : questions.Count().ToString());
				tuple = new Tuple<IEnumerable<Questions>, IEnumerable<QuestionLike>>(questions, likes);
		    }

			return tuple;
	    }

	    private void NotifyStartUpdate()
		{
			if (StartUpdates != null)
			{
				StartUpdates();
			}
		}

		private void NotifyEndUpdate()
		{
			if (EndUpdates != null)
			{
				EndUpdates();
			}
		}

	    /// <summary>
	    /// Does not dispose the source; the load that created it disposes it in its finally block.
	    /// </summary>
	    private void CancelQuestionsLoading()
	    {
		    if (_questionsLoadingCancellation != null)
		    {
			    _questionsLoadingCancellation.Cancel();
			    _questionsLoadingCancellation = null;
		    }
	    }

	    private void MergeNewQuestionsIntoCurrentItems(IEnumerable<Questions> questions, IEnumerable <QuestionLike> currentUserLikes)
	    {
		    if (questions == null)
		    {
			    return;
		    }

		    // Pairs each question with this device's first like having the same QuestionId, e.g.
		    // questions 1 and 2 with one like on 2 give item 2 a like and item 1 none. Select is
		    // deferred, so this runs inside the main-thread lambda when AddRange enumerates it.
		    var newItems = questions.Select(q => new EventQuestionViewModel(q, _device, 
				currentUserLikes.FirstOrDefault(like => like.QuestionId == q.Id)));

		    InvokeOnMainThread(() =>
		    {
				NotifyStartUpdate();
				// The list is replaced wholesale, wrapped in start/end notifications so views can
				// batch the change.
				Items.Clear();
				Items.AddRange(newItems);
				NotifyEndUpdate();
		    });
	    }

	    private void AddQuestion(Questions question)
		{
			_logger.Debug("Adding question: {0}", question.ToString());
			// A newly posted question starts without a like.
			Items.Add(new EventQuestionViewModel(question, _device, null));
		}

	    private async Task DeleteItem(EventQuestionViewModel item)
	    {
		    _analyticsService.TrackQuestionDeletedEvent();
		    
		    // The item leaves the list before the store delete completes, so the UI updates at
		    // once.
		    InvokeOnMainThread(() =>
		    {
				NotifyStartUpdate();
			    Items.Remove(item);
				NotifyEndUpdate();
		    });

			await _questionsSyncService.DeleteQuestionAsync(item.Model).ConfigureAwait(false);
		    SendResult();
	    }

	    private async Task LikeQuestion(EventQuestionViewModel item)
	    {
		    var question = item.Model;
			var likeModel = item.QuestionLike;

		    // A like is created only when the item has none; the user's pincode is passed when
		    // login info exists, otherwise null.
		    var newLike = likeModel == null ? question.CreateNewLike(_device.DeviceId, _authService.UserInfo(_conferenceManager.CurrentConference.Id)?.Pincode) : null;
		    if (newLike != null)
		    {
			    item.Like(newLike);
			    await _questionsSyncService.AddQuestionLikeAsync(newLike).ConfigureAwait(false);
		    }
		    else
		    {
			    item.UnLike();
			    // Otherwise the existing like is removed locally and then deleted from the store.
			    await _questionsSyncService.DeleteQuestionLikeAsync(likeModel).ConfigureAwait(false);
		    }
	    }

	    private async Task PostQuestion(bool afterLogin = false)
	    {
		    if (!string.IsNullOrWhiteSpace(NewQuestionMesssage))
		    {
			    if (IsLoggedIn)
			    {
					var question = CreateQuestion(_authService.UserInfo(_conferenceManager.CurrentConference.Id));
                    // Premoderated questions get Accepted null and are not added to the list; the
                    // user is told they await moderation. Others are accepted and shown
                    // immediately.
                    if (IsPremoderated)
				    {
					    question.Accepted = null;
                        InvokeOnMainThread(() =>
					    {
                            NewQuestionMesssage = string.Empty;
                            _alertService.Show(string.Empty, Strings.Questions_Premoderated);
                        });
                    }
                    else
                    {
					    question.Accepted = true;

					    InvokeOnMainThread(() =>
					    {
						    NotifyStartUpdate();
						    NewQuestionMesssage = string.Empty;
						    AddQuestion(question);
							NotifyEndUpdate();
					    });
				    }

					// Stored after the local UI update; QuestionPosted and SendResult follow only
					// after the store call returns.
					await _questionsSyncService.AddQuestionAsync(question).ConfigureAwait(false);

					if (QuestionPosted != null)
					{
						QuestionPosted(this, new QuestionPostedEventArgs {AfterLogin = afterLogin});
					}
					SendResult ();

				    var userEvent = new UserEventsBuilder(_device.DeviceId, _conferenceManager.CurrentConference)
						.BuildCreateQuestionEvent();

					// Not awaited, so the user event is sent in the background.
					_userEventsService.SendUserEventAsync(userEvent);
                    _analyticsService.TrackQuestionSent(null, _event.Title ?? String.Empty);
			    }
			    else
			    {
				    // Not logged in: the typed text stays in NewQuestionMesssage, and OnAuthorized
				    // calls PostQuestion(true) with it.
				    LogIn ();
			    }
		    }
        }

	    private void LogIn()
		{
			// Drops any earlier subscription before taking a new one, so OnAuthorized runs at most
			// once per LogIn.
			UnsubscribeAuthCompleteEvents ();
			_authorizedSubscription = _authService.AuthorizationCompleteSubscribe (OnAuthorized);
			if (_componentManager.IsNetworkingLoginEnabled) 
			{
                // The current conference's Id is what is passed to EventQuestionsLogin.
                var eventId = _conferenceManager.CurrentConference.Id;
                var url = new NetworkingUriComposer(_conferenceManager.CurrentConference).EventQuestionsLogin(eventId);
                var parameters = UniversalWebViewModel.CreateViewModelParametersBundle(url, Strings.Title_firstLogin,
                                                           null, false, true, null,
                                                           Events.Components.Impl.WebViewImageType.Back, 
                                                           true, null);

				ShowViewModel<UniversalWebViewModel>(parameters, requestedBy: null);
			} 
			else 
			{
				// Native login path: AuthViewModel is opened with the MvxRequestedBy tag declared
				// above.
				var requestedBy = new MvvmCross.Core.ViewModels.MvxRequestedBy(
					MvvmCross.Core.ViewModels.MvxRequestedByType.Bookmark, MvxRequestedBy);
				ShowViewModel<AuthViewModel>(requestedBy: requestedBy);
			}
		}

		private Questions CreateQuestion (IUserInfo userInfo)
	    {
			// UserId is the pincode, SessionId is the event's Id, and EventId is the conference
			// Id. Newlines and tabs become spaces, and Timestamp is UTC.
			return new Questions
			{
				ApplicationId = _device.DeviceId,
				UserId = userInfo.Pincode,
				UserName = String.Format("{0} {1}", userInfo.FirstName, userInfo.LastName),
				SessionId = _event.Id,
				Question = NewQuestionMesssage.Replace('\n', ' ').Replace('\t', ' '),
				Timestamp = DateTime.UtcNow,
				EventId = _conferenceManager.CurrentConference.Id
			};
	    }

		public override string ScreenName
		{
			get
			{
				return "Questions";
			}
		}

	    private async void OnAuthorized(object sender, EventArgs args)
	    {
			// Unsubscribes first so the handler fires once, then refreshes the button label and
			// retries the post marked as after-login.
			UnsubscribeAuthCompleteEvents ();
		    RaisePropertyChanged(() => LoginOrLogoutText);
		    
			await PostQuestion(true);
	    }

	    private async void LoginOrLogout ()
		{
			if (IsLoggedIn) 
			{
				// Logging out asks for confirmation, while logging in starts at once.
				var confirm = await _confirmationService.ShowConfirmationDialogAsync(
					Events.Strings.Auth_logoutConfirmTitle,
					Events.Strings.Auth_logoutConfirmMessage, 
					Events.Strings.Auth_logoutYes, 
					Events.Strings.Auth_logoutNo);
				if (confirm == ConfirmationResult.Positive) 
				{
					LogOut ();	
				} 
			} 
			else 
			{
				LogIn ();
			}
		}

		private void LogOut ()
		{
			// Subscribes before calling Logout, so the notification is caught even if it is raised
			// during the call.
			_authService.LoggedOut += OnLoggedOut;
			_authService.Logout (_conferenceManager.CurrentConference.Id);
		}

		void OnLoggedOut (object sender, EventArgs e)
		{
			// Removes itself, so each LogOut triggers a single label refresh.
			_authService.LoggedOut -= OnLoggedOut;
			RaisePropertyChanged(() => LoginOrLogoutText);
		}

        public void UnsubscribeAuthCompleteEvents ()
		{
			if (_authorizedSubscription != null)
			{
				_authorizedSubscription.Dispose ();
			}
			_authorizedSubscription = null;
		}


	    public sealed class QuestionPostedEventArgs : EventArgs
	    {
		    /// <summary>
		    /// True when the post was resumed by OnAuthorized after a login.
		    /// </summary>
		    public bool AfterLogin { get; internal set; }
	    }

	    private void SetPremoderatedIfNeeded()
	    {
		    // An event-level "Premoderation" entry takes precedence, and its Enabled flag is used
		    // as is.
		    if (_event.AdvancedSettings != null)
		    {
			    var premoderationSettings = _event.AdvancedSettings.FirstOrDefault(
				    x => x.Feature == "Premoderation");
			    if (premoderationSettings != null)
			    {
				    IsPremoderated = premoderationSettings.Enabled;
				    return;
			    }
		    }
		    // Falls back to the conference's "Questions" settings, whose "Premoderation" entry
		    // holds an "enabled" string parsed with bool.Parse, e.g. "True" gives true.
		    var featureSettings = _conferenceManager.CurrentConference.Settings.AdvancedSettings.FirstOrDefault(x => x.Name == "Questions");
		    if (featureSettings != null)
		    {
		       var premoderationSettings = featureSettings.Settings.FirstOrDefault(x => x.Name == "Premoderation");
				if (premoderationSettings != null)
				{
				   IsPremoderated = premoderationSettings.Settings.ContainsKey("enabled") ? 
                        bool.Parse(premoderationSettings.Settings["enabled"]) : false;
				   return;
				}
		    }
		    // With neither setting present, questions are accepted without moderation.
		    IsPremoderated = false;
	    }
	}
}
