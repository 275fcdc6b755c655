/*
 * Drives a segmented Twitter screen in which each segment selects either a timeline or a hashtag
 * service, feeding one shared list of tweet view models. Selecting a segment swaps TwitterService,
 * which clears the list and fetches the newest tweets. The refresh commands then fetch newer
 * tweets at the head or older ones at the tail, using the first and last ids as cursors. Refresh
 * flags are kept per service, and results that arrive after the service has changed are dropped.
 * Start warms the service caches, records reachability and subscribes to request failures, which
 * feed the network-unavailable message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using Events.DataBindings;
using Events.Utils;
using Events.ViewModels;
using Strings = Events.Strings;
using Events.Presentation;
using MvvmCross.Platform;
using Events.Services;
using Events.Net.Reachability;
using Events.PlatformBridge;

namespace Events.Components.Twitter.ViewModel
{
    public sealed class TweetListViewModel : SegmentedViewModel
    {
        private const string LTag = "TweetListViewModel";
        public const string NeedUpdateTweetsKey = "TweetListNeedUpdate";
        private readonly SimpleObservableCollection<TweetViewModel> _tweets = new SimpleObservableCollection<TweetViewModel>();
        private readonly Logger _logger;
        private ITwitterService _twitterService;
        /// <summary>
        /// Refresh flags are keyed by service, so a segment switch shows the new service's own
        /// state rather than a spinner left by the previous service's request.
        /// </summary>
        private volatile IDictionary<ITwitterService, bool> _isRefreshingHead = new Dictionary<ITwitterService, bool>();
        private volatile IDictionary<ITwitterService, bool> _isRefreshingTail = new Dictionary<ITwitterService, bool>();
        private bool _isNetworkUnReachable;
        private string _networkUnAvaliableMessage;
        private bool _unavailableMessageIsVisible;

        public TweetListViewModel(Logger logger)
        {
            _logger = logger;
            _logger.Debug(LTag, "Initialized");
        }

        public ITwitterService TwitterService
        {
            get { return _twitterService; }
            set
            {
                // Only a different instance resets the list; assigning the current service again
                // leaves tweets and flags untouched.
                if (_twitterService != value)
                {
                    _twitterService = value;
                    // Clearing first makes NewestId null, so FetchNew does not continue from the
                    // previous service's tweets.
                    this.Tweets.Clear();
                    FetchNew();
                }
            }
        }

        public override SegmentItemViewModel SelectedItem
        {
            set
            {
                // This is an exact type check: a TwitterComponent segment uses the timeline
                // service, and any other segment uses the hashtag service. The service is swapped
                // before base.SelectedItem is set, so the list is already cleared and a fetch
                // requested when the selection change is published.
                if (value.Component.GetType() == typeof(TwitterComponent))
                {
                    this.TwitterService = Mvx.Resolve<ITwitterTimelineService>();   
                }
                else
                {
                    this.TwitterService = Mvx.Resolve<ITwitterHashtagService>();
                }
                base.SelectedItem = value;
            }

            get { return base.SelectedItem; }
        }

        protected override void ReloadFromBundle(IMvxBundle state)
        {
            base.ReloadFromBundle(state);
            // A restored screen that already holds tweets is reloaded from scratch; an empty list
            // is left as it is.
            if (this.Tweets.Count > 0)
            {
                this.Tweets.Clear();
                FetchNew();
            }
        }

        public bool IsNetworkUnReachable
        {
            get { return _isNetworkUnReachable; }
            set
            {
                // The stored flag only changes while the list is empty; once tweets are shown it
                // keeps its earlier value, but the change notification is raised either way.
                if (!this.Tweets.Any())
                {
                    _isNetworkUnReachable = value;
                }
                RaisePropertyChanged(() => IsNetworkUnReachable);
            }
        }

        public string NetworkUnAvaliableMessage
        {
            get
            {
                // Falls back to the standard no-connection text when no message has been stored.
                if (_networkUnAvaliableMessage == null || _networkUnAvaliableMessage == string.Empty)
                {
                    _networkUnAvaliableMessage = Strings.Error_noConnectionMessage;
                }
                return _networkUnAvaliableMessage;
            }
        }

        public bool UnavailableMessageIsVisible
        {
            get
            {
                // The message shows only when the network is flagged unreachable and there is
                // nothing to show: no tweets in the list and a BufferCount of zero on the current
                // service, cast to TwitterService. Example: unreachable with 0 tweets and a buffer
                // of 3 gives false.
                if (IsNetworkUnReachable)
                {
                    var network = (TwitterService)(this.TwitterService);
                    var bufferCount = network.BufferCount;

                    if (Tweets.Count == 0 && (bufferCount == 0))
                    {
                        // Re-announces Tweets on the main thread so the list view refreshes along
                        // with the message.
                        InvokeOnMainThread(() => RaisePropertyChanged(() => Tweets));
                        _unavailableMessageIsVisible = true;
                    }
                    else
                    {
                        _unavailableMessageIsVisible = false;
                    }
                }
                else
                {
                    _unavailableMessageIsVisible = false;
                }
                return _unavailableMessageIsVisible;
            }
        }

        public IObservableCollection<TweetViewModel> Tweets
        {
            get { return _tweets; }
        }

        public string NewestId
        {
            // New tweets are inserted at the front and older ones appended, so index 0 is the head
            // cursor for FetchNew and the last item is the tail cursor for FetchOld. Both are null
            // on an empty list.
            get { return Tweets.Count > 0 ? Tweets[0].Id : null; }
        }

        public string OldestId
        {
            get { return Tweets.Count > 0 ? Tweets[Tweets.Count - 1].Id : null; }
        }

        public ICommand RefreshHeadCommand
        {
            get
            {
                // A new command is built on each read; CanExecute blocks both head and tail
                // refresh while either is running for the current service.
                return new MvxCommand(() =>
                    {
                        FetchNew();
                    },
                    () => !IsRefreshAnyNow);
            }
        }

        public ICommand RefreshTailCommand
        {
            get
            {
                return new MvxCommand(() =>
                    {
                        FetchOld();
                    },
                    () => !IsRefreshAnyNow);
            }
        }

        private bool IsRefreshAnyNow
        {
            get { return IsRefreshingHead || IsRefreshingTail; }
        }

        public bool IsRefreshingHead
        {
            get
            {
                // Reading lazily registers a false entry for the current service; TwitterService
                // must be set first, because a Dictionary rejects a null key.
                if (!_isRefreshingHead.ContainsKey(this.TwitterService))
                {
                    _isRefreshingHead.Add(this.TwitterService, false);
                }
                return _isRefreshingHead[this.TwitterService];
            }
            set
            {
                // Comparing through the getter skips redundant notifications; the change is raised
                // on the main thread for the UI.
                if (IsRefreshingHead != value)
                {
                    _isRefreshingHead[this.TwitterService] = value;
                    InvokeOnMainThread(() => RaisePropertyChanged(() => IsRefreshingHead));
                }
            }
        }

        public bool IsRefreshingTail
        {
            get
            {
                if (!_isRefreshingTail.ContainsKey(this.TwitterService))
                {
                    _isRefreshingTail.Add(this.TwitterService, false);
                }
                return _isRefreshingTail[this.TwitterService];
            }
            set
            {
                if (IsRefreshingTail != value)
                {
                    _isRefreshingTail[this.TwitterService] = value;
                    InvokeOnMainThread(() => RaisePropertyChanged(() => IsRefreshingTail));
                }
            }
        }

        public void ShowNoConnectionError()
        {
            // Shows the no-connection text as an informational toast through the presenter rather
            // than as an alert.
            var hint = new ToastPresentationHint(Strings.Error_noConnectionMessage, ToastType.Info);
            ChangePresentation(hint);
        }

        private void FetchOld()
        {
            var networkReachability = Mvx.Resolve<INetworkReachability>();

            // Without a connection the tail fetch is abandoned with an alert, and the refresh flag
            // is never set.
            if (networkReachability.InternetConnectionStatus == NetworkStatus.NotReachable)
            {
                IsNetworkUnReachable = true;
                Mvx.Resolve<IAlertService>().Show(Strings.Error, Strings.Network_unreachable_message);
                return;
            }
            else
            {
                IsNetworkUnReachable = false;
            }
            _logger.Debug(LTag, "start FetchOld");
            // The flag is set before the request so both commands are disabled and the message
            // visibility is re-evaluated while the request runs.
            IsRefreshingTail = true;
            RaisePropertyChanged(() => UnavailableMessageIsVisible);
            // Captures the service this request belongs to, so the callback can tell whether the
            // segment has since been switched.
            var service = _twitterService;

            _twitterService.FetchOldAsync(OldestId, (tweets) =>
                {
                    // A null result adds nothing but still clears the refresh flag below.
                    if (tweets != null)
                    {
                        InvokeOnMainThread(
                            () =>
                            {
                                // Results for a service that is no longer current are discarded
                                // rather than mixed into the other segment's list.
                                if (service != _twitterService)
                                {
                                    return;
                                }
                                Tweets.AddRange(tweets.Select(t => new TweetViewModel(t)));
                                RaisePropertyChanged(() => Tweets);
                            });
                    }
                    // Clears the captured service's flag directly, bypassing the setter, so a
                    // stale request releases its own flag without touching the current service's.
                    _isRefreshingTail[service] = false;
                    InvokeOnMainThread(() => RaisePropertyChanged(() => IsRefreshingTail));
                    _logger.Debug(LTag, "finished FetchOld");
                });
        }

        private void FetchNew()
        {
            var networkReachability = Mvx.Resolve<INetworkReachability>();

            if (networkReachability.InternetConnectionStatus == NetworkStatus.NotReachable)
            {
                IsNetworkUnReachable = true;
                // On iOS an unreachable head fetch returns silently; other platforms show an
                // alert.
                if (Mvx.Resolve<IPlatformInfo>().Platform != PlatformType.iOS)
                {
                    Mvx.Resolve<IAlertService>().Show(Strings.Error, Strings.Network_unreachable_message);
                }
                return;
            }
            else
            {
                IsNetworkUnReachable = false;
            }

            _logger.Debug(LTag, "start FetchNew");
            IsRefreshingHead = true;
            RaisePropertyChanged(() => UnavailableMessageIsVisible);
            var service = _twitterService;

            _twitterService.FetchNewAsync(NewestId, (tweets) =>
                {
                    if (tweets != null)
                    {

                        InvokeOnMainThread(
                            () =>
                            {
                                if (service != _twitterService)
                                {
                                    return;
                                }
                                // Inserting each tweet at index 0 in reverse keeps the batch's own
                                // order at the top. With [5,4] shown and [8,7,6] received,
                                // inserting 6, then 7, then 8 gives [8,7,6,5,4].
                                foreach (var tweet in tweets.Reverse()) //asc
                                {
                                    Tweets.Insert(0, (new TweetViewModel(tweet)));
                                }
                                RaisePropertyChanged(() => Tweets);
                            });
                    }
                    _isRefreshingHead[service] = false;
                    InvokeOnMainThread(() => RaisePropertyChanged(() => IsRefreshingHead));
                    _logger.Debug(LTag, "finished FetchNew");
                });
        }

        public override string Title
        {
            get { return Strings.Title_news; }
        }

        public override string ScreenName { get { return "Twitter"; } }

        private void PostError(object sender, NotificationEventArgs args)
        {
            // A failed request reported by the Twitter services marks the network unreachable and
            // re-evaluates the message; the flag only sticks while the list is empty.
            IsNetworkUnReachable = true;
            InvokeOnMainThread(() => RaisePropertyChanged(() => UnavailableMessageIsVisible));

            // The failure is forwarded as TwitterPostError only while a head or tail refresh is in
            // progress for the current service.
            if (IsRefreshAnyNow)
            {
                Mvx.Resolve<NotificationCenter>().PostNotification(this, StandartNotificationsList.TwitterPostError, null);
            }
        }

        public override void Start()
        {
            base.Start();
            // Reads the conference's TwitterComponent; each service's cache is warmed only when
            // its user or hashtag is configured.
            var twitterComponent = TwitterComponent;
            if (!string.IsNullOrEmpty(twitterComponent.User))
            {
                Mvx.Resolve<ITwitterTimelineService>().WurmUpCache();
            }
            if (!string.IsNullOrEmpty(twitterComponent.HashTag))
            {
                Mvx.Resolve<ITwitterHashtagService>().WurmUpCache();
            }
            var networkReachability = Mvx.Resolve<INetworkReachability>();

            // Records the initial reachability so the unavailable message can be evaluated before
            // any fetch is attempted.
            if (networkReachability.InternetConnectionStatus == NetworkStatus.NotReachable)
            {
                IsNetworkUnReachable = true;
            }
            else
            {
                IsNetworkUnReachable = false;
            }

            Mvx.Resolve<NotificationCenter>().AddObserverForNotification(StandartNotificationsList.TwitterRequestFailed, PostError, null, null);
        }

        protected override IReadOnlyList<UIComponent> LoadSubcomponents(IMvxBundle parameters)
        {
            var twitterComponent = TwitterComponent;
            var childComponents = new List<UIComponent>();

            // Builds up to two segments, timeline before hashtag: a TwitterComponent titled with
            // the news title for a configured user, and a TwitterHashtagComponent titled with the
            // hashtag itself. With neither set, the list is empty.
            if (!string.IsNullOrEmpty(twitterComponent.User))
            {
                var childComponent = new TwitterComponent();
                childComponent.Name = Strings.Title_news;
                childComponent.User = twitterComponent.User;
                childComponents.Add(childComponent);
            }

            if (!string.IsNullOrEmpty(twitterComponent.HashTag))
            {
                var childComponent = new TwitterHashtagComponent();
                childComponent.Name = twitterComponent.HashTag;
                childComponent.HashTag = twitterComponent.HashTag;
                childComponents.Add(childComponent);
            }
            return childComponents;
        }

        private TwitterComponent TwitterComponent
        {
            // Takes the first TwitterComponent among the current conference's UI components, or
            // null if there is none.
            get { return (TwitterComponent)Mvx.Resolve<IConferenceManager>().CurrentConference.Settings.UIComponents.FirstOrDefault(c => c is TwitterComponent); }
        }
    }
}
