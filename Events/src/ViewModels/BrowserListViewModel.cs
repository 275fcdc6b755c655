/*
 * Drives a conference browser list with two modes: Normal shows home page sections, and Searching
 * shows text search results. In Normal mode the home page is shown from a cache, then refreshed
 * from the network. Both modes replace the contents of _items on the main thread. ListItems
 * flattens those sections into header rows followed by conference rows, and reports its own change
 * whenever _items changes, once it has been read. StartSearch and CancelSearch switch modes, stop
 * whatever load is running and raise SearchStarted or SearchEnded. Start begins the home load and
 * listens for the network coming back.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Platform.Plugins;
using MvvmCross.Core.ViewModels;
using Events.DAL;
using Events.DAL.Accessors.Interface;
using Events.DataBindings;
using Events.Logging;
using Events.Models;
using Events.Net;
using Events.Net.Reachability;
using Events.Services;

namespace Events.ViewModels
{
	public partial class BrowserListViewModel
		: MvxViewModel
	{
		public enum ViewMode
		{
			Normal,
			Searching}
		;

		/// <summary>
		/// Shorter text is searched only when forced by SubmitSearchCommand; e.g. "ab" is ignored
		/// while typing but searched on submit.
		/// </summary>
		private const int MinSearchStringLength = 3;

		private readonly SimpleObservableCollection<ConferenceSectionItem> _items = new SimpleObservableCollection<ConferenceSectionItem>();

		#region binded dependency
		private MvxCommand<ConferenceViewModel> _itemSelectedCommand;

		private MvxCommand<ConferencesListItem> _listItemClick;


		private MvxCommand _submitSearchCommand;

		private MvxCommand _scanQRCodeCommand;

		private MvxCommand _cancelSearchCommand;

		private MvxCommand _searchRequestedCommand;

		private readonly IConferenceAccessor _conferenceAccessor;
		private readonly IConferenceSearchDAO _searchDAO;
		private readonly IConferencesHomePageDAO _homePageDAO;
		private readonly ILogger _logger;
		private readonly INetworkReachability _reachabilityService;

		private CancellationTokenSource _searchCancellation;
		private ConferencesHomePageLoader _homePageLoader;

		private ViewMode _viewMode;
		private string _searchString;
		/// <summary>
		/// Set on the first read of ListItems so the CollectionChanged handler is attached only
		/// once.
		/// </summary>
		private bool _lsitItemsSubscribed;

		public BrowserListViewModel(
			IConferenceAccessor conferenceAccessor,
			IPreviewConferenceService previewConferenceService,
			IConferenceSearchDAO searchDAO,
Events.DAL.Accessors.Interface.IConferencesHomePageDAO homePageDAO,
			ILogger logger, INetworkReachability reachabilityService)
		{
			_conferenceAccessor = conferenceAccessor;
			_searchDAO = searchDAO;
			_homePageDAO = homePageDAO;
			_logger = logger;
			_reachabilityService = reachabilityService;
		}

		public event EventHandler SearchStarted;
		public event EventHandler SearchEnded;

		public IObservableCollection<ConferenceSectionItem> Items { get { return _items; } }

		public string SearchString
		{
			get
			{
				return _searchString;
			}
			set
			{
				if (value == _searchString)
				{
					return;
				}

				_searchString = value;
				RaisePropertyChanged(() => SearchString);

				// Typing starts a search only in Searching mode; in Normal mode the text is just
				// stored.
				if (Mode == ViewMode.Searching)
				{
					SearchConferences(_searchString);
				}
			}
		}

		public IList<ConferencesListItem> ListItems
		{
			get
			{
				var result = new List<ConferencesListItem>();

				if (!_lsitItemsSubscribed)
				{
					_items.CollectionChanged += OnItemsCollectionChanged;
					_lsitItemsSubscribed = true;
				}

				// Sections without items are skipped, so an empty section gets no header row.
				foreach (var section in _items
					.Where(i => i.Items.Any()))
				{
					result.Add(ConferencesListItem.NewSectionItem(section.SectionName));
					result.AddRange(section.Items.Select(ConferencesListItem.FromViewModel));
				}

				return result;
			}
		}

		public ViewMode Mode
		{
			get
			{
				return _viewMode;
			}
		}

		public bool SearchNotFound
		{
			get
			{
				// True only while searching with every section empty; in Normal mode it is always
				// false.
				var isSearching = Mode == ViewMode.Searching;
				var resultNotEmpty = false;

				if (isSearching)
				{
					resultNotEmpty = Items.Any(i => i.Items.Any());
				}

				return isSearching && !resultNotEmpty;
			}
		}
		#endregion

		#region binds
		public ICommand ItemSelectedCommand
		{
			get
			{
				return _itemSelectedCommand
				       ?? (_itemSelectedCommand = new MvxCommand<ConferenceViewModel>(DoSelectItem));
			}
		}

		public ICommand SubmitSearchCommand
		{
			get
			{
				return _submitSearchCommand
				       ?? (_submitSearchCommand = new MvxCommand(() => SearchConferences(SearchString, true)));
			}
		}

		public ICommand ScanQRCodeCommand
		{
			get
			{
				return _scanQRCodeCommand
				       ?? (_scanQRCodeCommand = new MvxCommand(ScanQRCode));
			}
		}

		public ICommand CancelSearchCommand
		{
			get
			{
				return _cancelSearchCommand
				       ?? (_cancelSearchCommand = new MvxCommand(CancelSearch));
			}
		}

		public ICommand SearchRequestedCommand
		{
			get
			{
				return _searchRequestedCommand
				       ?? (_searchRequestedCommand = new MvxCommand(StartSearch));
			}
		}

		public bool SearchEnabled
		{
			get
			{
				return false;
			}
		}



		public ICommand ListItemClick
		{
			get
			{
				// Only conference rows can be clicked; section header rows fail the CanExecute
				// check.
				return _listItemClick
				       ?? (_listItemClick =
					       new MvxCommand<ConferencesListItem>(i => i.Show(),
						       item => item.Type == ConferencesListItemType.Conference));
			}
		}
		#endregion

		#region plugin
		/// <summary>
		/// Init bundle without state
		/// </summary>
		public void Init()
		{
			_viewMode = ViewMode.Normal;
		}



		public override void Start()
		{
			base.Start();
			// The task is not awaited, so Start returns while the home page loads; WebExceptions
			// are logged inside LoadHomePageAsync.
			LoadHomePageAsync().ConfigureAwait(false);
			_reachabilityService.ReachabilityChanged += OnNetworkReachabilityChanged;
		}
		#endregion

		#region viewmodel implemention

		private const string KeyStateViewmode = "ConferencesViewModel#viewModel";

		/// <summary>
		/// Saves state when switching between other screens
		/// </summary>
		protected override void SaveStateToBundle(IMvxBundle bundle)
		{
			base.SaveStateToBundle(bundle);
			bundle.Data[KeyStateViewmode] = Mode.ToString();
		}

		/// <summary>
		/// Apply state of previous screen
		/// </summary>
		protected override void ReloadFromBundle(IMvxBundle state)
		{
			base.ReloadFromBundle(state);
			string mode;
			if (state != null
				&& state.Data.TryGetValue(KeyStateViewmode, out mode))
			{
				// The stored text is the name written by SaveStateToBundle, e.g. "Searching",
				// parsed back into the enum.
				_viewMode = (ViewMode)Enum.Parse(typeof(ViewMode), mode);
			}
		}

		private void OnNetworkReachabilityChanged(object sender, NetworkReachabilityStatusChangedEventArgs e)
		{
			// Reloads only when the network returns outside Searching mode, so search results are
			// not replaced by home sections.
			if (e.Status == NetworkStatus.Reachable && _viewMode == ViewMode.Normal)
			{
				LoadHomePageAsync().ConfigureAwait(false);
			}
		}

		private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			RaisePropertyChanged(() => ListItems);
		}

		private void ResetHomeLoading()
		{
			// Cancels and disposes any earlier loader before a new one is made, so only one loader
			// is kept in _homePageLoader.
			var homeLoader = _homePageLoader;
			if (homeLoader != null)
			{
				homeLoader.Cancel();
				homeLoader.Dispose();
				_homePageLoader = null;
			}
		}

		private async Task LoadHomePageAsync()
		{
			try
			{
				ResetHomeLoading();

				_homePageLoader = new ConferencesHomePageLoader(_homePageDAO, _conferenceAccessor);
				var cached = _homePageLoader.GetCached();

				// Cached sections are shown at once, before the network fetch finishes.
				InvokeOnMainThread(delegate
					{
						_items.Clear();
						_items.AddRange(cached);
					});

				// Up to three fetch attempts: a WebException on the first two is retried at once,
				// and on the third it is rethrown to the outer catch, which logs it.
				for (int retry = 0; retry < 3; retry++)
				{
					try
					{
var fetched = await _homePageLoader.FetchAsync().ConfigureAwait(true);
						// Except here uses the default equality of ConferenceSectionItem; when
						// every fetched section matches one in cached, the list is left as it is.
						if (fetched.Except(cached).Any())
						{
							InvokeOnMainThread(delegate
							{
								_items.Clear();
								_items.AddRange(fetched);
							});
						}
						break;
					}
					catch (WebException)
					{
						if (retry >= 2)
						{
							throw;
						}
					}
				}
			}
			catch (WebException ex)
			{
				_logger.Warning("Failed to download home page: {0}", ex.Message);
			}
		}

		private void DoSelectItem(ConferenceViewModel item)
		{
			item.OpenCommand.Execute(null);
		}

		private void DoDeleteItem(ConferenceViewModel item)
		{
	var conference = _conferenceAccessor.GetById(item.ConferenceId);
			if (conference != null)
			{
				_conferenceAccessor.DeleteConference(conference);
			}
		}

		private async void SearchConferences(string searchString, bool force = false)
		{
			try
			{
				// Blank text never searches; text under MinSearchStringLength needs force, e.g.
				// "ab" only via SubmitSearchCommand.
				if (!string.IsNullOrWhiteSpace(searchString)
					&& (searchString.Length >= MinSearchStringLength || force))
				{
					// The earlier search token is cancelled and the home loader stopped before a
					// new token is issued.
					ResetSearch();
					ResetHomeLoading();
					var cancellation = new CancellationTokenSource();
					_searchCancellation = cancellation;

					var result = await _searchDAO.Search(searchString, cancellation.Token).ConfigureAwait(false);

					// Null lists from the DAO become empty, so the mapping below and
					// SearchNotFound work on empty results.
					result.Featured = result.Featured ?? new List<ConferenceDescription>();
					result.Result = result.Result ?? new List<ConferenceDescription>();

					var conferencesViewModels = result.Result.Select(c => new ConferenceViewModel(c)).ToList();
					var featuredViewModel = result.Featured.Select(c => new ConferenceViewModel(c)).ToList();

					// Only regular results are stored through the accessor; featured ones are only
					// shown.
					foreach (var conference in result.Result)
					{
						_conferenceAccessor.PutConferenceDescription(conference);
					}

					InvokeOnMainThread(delegate
						{
							Items.Clear();
							// The result section has no name and the featured one is named
							// "featured"; ListItems drops either when it is empty.
							Items.Add(new ConferenceSectionItem(null, conferencesViewModels));
							Items.Add(new ConferenceSectionItem("featured", featuredViewModel));
							RaisePropertyChanged(() => SearchNotFound);
						});
				}
			}
			catch (WebException)
			{
				_logger.Warning("Failed to search: web exception");
			}
			catch (TaskCanceledException)
			{
				// A superseded or cancelled search ends here and is logged at debug level only.
				_logger.Debug("Task cancelled");
			}
		}

		private void ResetSearch()
		{
			var cts = _searchCancellation;
			if (cts != null)
			{
				_searchCancellation = null;
				cts.Cancel();
			}
		}

		private void CancelSearch()
		{
			// Does nothing outside Searching mode, so a repeated cancel has no effect.
			if (_viewMode == ViewMode.Searching)
			{
				_viewMode = ViewMode.Normal;
				ResetSearch();
				InvokeOnMainThread(delegate
				{
					Items.Clear();
					RaiseAllPropertiesChanged();
				});

				// Set after the mode is back to Normal, so the setter stores the empty text
				// without starting a search.
				SearchString = string.Empty;

				if (SearchEnded != null)
				{
					SearchEnded(this, EventArgs.Empty);
				}

				//reload home page
				LoadHomePageAsync().ConfigureAwait(false);
			}
		}

		private void StartSearch()
		{
			// Works only from Normal mode: it clears the list and stops the home loader so the
			// screen starts empty for search.
			if (_viewMode == ViewMode.Normal)
			{
				_viewMode = ViewMode.Searching;
				InvokeOnMainThread(delegate
				{
					Items.Clear();
					RaiseAllPropertiesChanged();
				});

				ResetHomeLoading();

				if (SearchStarted != null)
				{
					SearchStarted(this, EventArgs.Empty);
				}
			}
		}

		#endregion
	}
}
