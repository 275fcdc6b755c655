using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Events.Analytics;
using Events.AppSettings;
using Events.Compares;
using Events.DAL.Accessors.Interface;
using Events.Data.DTO;
using Events.DataBindings;
using Events.Domain.Entities;
using Events.Logging;
using Events.Net;
using Events.Net.Reachability;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.UI;

namespace Events.ViewModels
{
    /// <summary>
    /// First screen of the multi-event app: the conferences of the app in sections. The sections
    /// stored from the last download are shown at once, then the list is downloaded again and
    /// replaces them when it differs. It reloads when the network comes back.
    /// </summary>
    public sealed class MultiEventListViewModel : BaseViewModel
    {
        private readonly IConferenceAccessor _conferenceAccessor;
        private readonly IConferencesHomePageDAO _homePageDAO;
        private readonly IAppSettings _appSettings;
        private readonly IAnalyticsService _analyticsService;
        private readonly INetworkReachability _reachability;
        private readonly ILogger _logger;
        private SimpleObservableCollection<ConferenceSectionItem> _items = new SimpleObservableCollection<ConferenceSectionItem>();
        private readonly MvxCommand _retryCommand;

        private CancellationTokenSource _loadCancellation;
        private bool _isLoadingContent;

        public MultiEventListViewModel(IConferenceAccessor conferenceAccessor,
            IConferencesHomePageDAO homePageDAO,
            IAppSettings appSettings,
            IAnalyticsService analyticsService,
            INetworkReachability reachability,
            ILogger logger)
        {
            _conferenceAccessor = conferenceAccessor;
            _homePageDAO = homePageDAO;
            _appSettings = appSettings;
            _analyticsService = analyticsService;
            _reachability = reachability;
            _logger = logger;
            _retryCommand = new MvxCommand(Retry, () => !IsLoadingContent);

            ScreenName = "Multievent list";
        }

        /// <summary>
        /// Raised when a load started by RetryCommand fails.
        /// </summary>
        public event EventHandler FetchRetryFailed;

        public IObservableCollection<ConferenceSectionItem> Items
        {
            get { return _items; }
        }

        /// <summary>
        /// True while the list is being downloaded.
        /// </summary>
        public bool IsLoadingContent
        {
            get { return _isLoadingContent; }
            private set
            {
                if (_isLoadingContent == value)
                {
                    return;
                }
                _isLoadingContent = value;
                InvokeOnMainThread(() =>
                {
                    RaisePropertyChanged(() => IsLoadingContent);
                    _retryCommand.RaiseCanExecuteChanged();
                });
            }
        }

        /// <summary>
        /// Loads again; it can run only while no load is running.
        /// </summary>
        public ICommand RetryCommand
        {
            get { return _retryCommand; }
        }

        /// <summary>
        /// The app's theme colour, from the bundled settings.
        /// </summary>
        public MvxColor MultiEventColor
        {
            get { return _appSettings.ApplicationBarColor; }
        }

        /// <summary>
        /// Searching the conferences is not offered in this list.
        /// </summary>
        public bool SearchEnabled
        {
            get { return false; }
        }

        public override void Start()
        {
            base.Start();
            _reachability.ReachabilityChanged += OnReachabilityChanged;
            Reload();
        }

        /// <summary>
        /// Cancels a load still running and loads again.
        /// </summary>
        public void Reload()
        {
            LoadAsync(false);
        }

        private void Retry()
        {
            AnalyticsEvents.MultiEvent.TryAgainButtonTapped().TrackOn(_analyticsService);
            LoadAsync(true);
        }

        private void OnReachabilityChanged(object sender, NetworkReachabilityStatusChangedEventArgs e)
        {
            if (e.Status == NetworkStatus.Reachable)
            {
                Reload();
            }
        }

        private async void LoadAsync(bool isRetry)
        {
            var cancellation = new CancellationTokenSource();
            var previous = Interlocked.Exchange(ref _loadCancellation, cancellation);
            previous?.Cancel();

            IsLoadingContent = true;
            var loader = new ConferencesHomePageLoader(_homePageDAO, _conferenceAccessor);
            try
            {
                var cached = await loader.GetCachedSectionsAsync(cancellation.Token).ConfigureAwait(false);
                ShowSections(cached, cancellation.Token);

                var fetched = await loader.FetchAsync(cancellation.Token).ConfigureAwait(false);
                // The shown list is kept when the download holds the same sections.
                var comparer = new ConferenceHomeSectionComparer();
                if (fetched.Count != cached.Count || fetched.Except(cached, comparer).Any())
                {
                    ShowSections(fetched, cancellation.Token);
                }
            }
            catch (OperationCanceledException)
            {
                // A newer load has taken over, and it clears the loading state.
                return;
            }
            catch (Exception ex)
            {
                _logger.Warning("Failed to load the conference list: {0}", ex.Message);
                if (isRetry && !cancellation.IsCancellationRequested)
                {
                    InvokeOnMainThread(() => FetchRetryFailed?.Invoke(this, EventArgs.Empty));
                }
            }

            if (!cancellation.IsCancellationRequested)
            {
                IsLoadingContent = false;
            }
        }

        private void ShowSections(IEnumerable<ConferenceHomeSection> sections, CancellationToken cancellation)
        {
            var items = sections
                .Select(s => new ConferenceSectionItem(s.Section, (s.Events ?? Enumerable.Empty<ConferenceDescriptionEntity>()).Select(e => new ConferenceViewModel(e))))
                .ToList();

            InvokeOnMainThread(() =>
            {
                if (cancellation.IsCancellationRequested)
                {
                    return;
                }
                // A new collection each time: the list view flattens the sections when Items is set.
                _items = new SimpleObservableCollection<ConferenceSectionItem>(items);
                RaisePropertyChanged(() => Items);
            });
        }
    }
}
