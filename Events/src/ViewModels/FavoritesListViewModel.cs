/*
 * Lists the user's favorite sessions in the current conference, grouped by conference-local day.
 * Start subscribes to update-applied and favorite-changed messages, and each one reloads the list.
 * A load runs on a background task. It takes the favorite ids from the conference's IdStorage,
 * looks up the sessions and filters them by the user's ACL. It then sorts them, builds an item for
 * each with its neighbors, and groups the items by day into the parallel arrays DayDates and
 * Cells. Reports is those groups flattened. On any error, Reports becomes an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Events.ViewModels;
using Events.Utils;
using Events.Utils.Messaging;
using Events.DAL;
using Events.Domain;
using Events.Services.MobileServiceSync;
using Events.Components;
using Events.Domain.Entities;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace Events.ViewModels
{
    public class FavoritesListViewModel : BaseViewModel
    {
        #region Private Properties

        private readonly IConferenceManager _conferenceManager;
        private readonly ISessionsAccessor _sessionRepository;
		private readonly IQuestionsSyncService _questionsSyncService;
		private readonly MvvmCross.Plugins.Messenger.IMvxMessenger _messenger;

		/// <summary>
		/// The tokens are kept so that MvvmCross, which drops a subscription once its token is no
		/// longer referenced, keeps both subscriptions alive.
		/// </summary>
		private MvvmCross.Plugins.Messenger.MvxSubscriptionToken _favoriteChangedSubscription;
		private MvvmCross.Plugins.Messenger.MvxSubscriptionToken _updateAppliedSubscription;

		private List<FavoriteReportViewModel> _reports;
        private bool _isLoading;

        #endregion

		public FavoritesListViewModel(IConferenceManager conferenceManager, ISessionsAccessor sessionRep, IQuestionsSyncService questionsSyncService, MvvmCross.Plugins.Messenger.IMvxMessenger messenger)
        {
            _conferenceManager = conferenceManager;
            _sessionRepository = sessionRep;
			_questionsSyncService = questionsSyncService;
			_messenger = messenger;

        }

        public override void Start()
        {
            base.Start();

            _updateAppliedSubscription = _messenger.SubscribeOnMainThread<UpdateAppliedMessage>(OnUpdateAppliedMessage);
			_favoriteChangedSubscription = _messenger.SubscribeOnMainThread<FavoriteReportChangedMessage>(OnFavoriteReportChangedMessage);

            // The first load runs after subscribing.
            LoadReportsAsync();
        }

        #region Handlers

		private void OnUpdateAppliedMessage(UpdateAppliedMessage message)
        {
            LoadReportsAsync();
        }

		private void OnFavoriteReportChangedMessage(FavoriteReportChangedMessage message)
        {
            LoadReportsAsync();
        }

        #endregion

        #region Load Reports Functions

        /// <summary>
        /// Errors inside the task are caught there. Overlapping calls can run at the same time, and
        /// each one assigns Reports when it finishes, so the last to finish wins.
        /// </summary>
        private async void LoadReportsAsync()
        {
            IsLoading = true;

            await Task.Run(() =>
            {
                List<FavoriteReportViewModel> reports = null;

                try
                {
                    // A user without an ACL is checked against Acl.Empty. Ids whose session is no
                    // longer found are dropped.
                    var userAcl = Mvx.Resolve<IConferenceManager>().CurrentConference.User?.Acl ?? Data.Domain.Json.Acl.Empty;
                    var models = _conferenceManager.CurrentConference.IdStorage.AllForKey(IdStorageKeys.FavoriteKey)
                                            .Select(id => _sessionRepository.Find(id))
                                            .Where(s => s != null && s.AllowAccessWithAcl(userAcl)); // may be role became changed

                    PrepareReports(models);

                    // Because grouping keeps sorted order, Reports lists days in order and, within
                    // a day, sessions by start and then by end time.
                    reports = Cells.SelectMany(e => e).ToList();
                }
                catch (Exception ex)
                {
                    MvxTrace.Error("Error loading favorite reports {0}. The list will be empty.", ex.Message);
                    MvxTrace.Trace("Error loading favorite reports trace:\n{0}", ex.StackTrace);

                    reports = new List<FavoriteReportViewModel>();
                }
                finally
                {
                    // Runs even after an error. The Reports setter skips notification for the same
                    // reference, so RaiseAllPropertiesChanged also refreshes the bindings.
                    Reports = reports;
                    IsLoading = false;
                    RaiseAllPropertiesChanged();
                }
            });
        }

		/// <summary>
		/// Builds the item for current using the sessions sorted before and after it, where null
		/// means there is none. Neighbors are taken across day boundaries too.
		/// </summary>
		private FavoriteReportViewModel CreateItem(EventShortEntity previous, EventShortEntity current, EventShortEntity next)
		{
			var result = FavoriteReportViewModel.CreateInstance(_questionsSyncService, current);
			
			// Example: previous 10:00–11:00, current 10:30–12:00, next 11:30–12:30 gives Beginning
			// true (10:30 < 11:00) and End true (12:00 > 11:30).
			result.IntersectionFlags.Beginning = previous != null && current.RealStartTimeUtc < previous.RealEndTimeUtc;
			result.IntersectionFlags.End = next != null && current.RealEndTimeUtc > next.RealStartTimeUtc;

			// Location is shown for the first item, when the lowest-position location changes, or
			// when the conference-local day changes. A session with an empty LocationList counts
			// as having no lowest-position location.
			result.ShouldDisplayLocation = previous == null ||
			                               current.LocationList.Min(l => (int?)l.Position) != previous.LocationList.Min(l => (int?)l.Position) ||
			                               current.RealStartTimeUtc.ToConferenceTimeZone().Date !=
			                               previous.RealStartTimeUtc.ToConferenceTimeZone().Date;

			return result;
		}

        private void PrepareReports(IEnumerable<EventShortEntity> models)
        {
            // Sorting by start and then by end fixes the neighbor order. GroupBy keeps groups in
            // order of first appearance, so days come out ascending.
            var day = models
                .OrderBy(model => model.RealStartTimeUtc)
                .ThenBy(model => model.RealEndTimeUtc)
                .SelectWithNeighbors(CreateItem)
                .GroupBy(item => item.RealStartTimeUtc.ToConferenceTimeZone().Date)
				.Select(group => new { Date = group.Key, Items = group.ToList() });

            var dayDates = new List<DateTime>();
            var cells = new List<List<FavoriteReportViewModel>>();
            foreach (var g in day)
            {
                dayDates.Add(g.Date);
                cells.Add(g.Items);
            }

            // DayDates[i] is the conference-local date of the items in Cells[i].
            DayDates = dayDates.ToArray();
            Cells = cells.ToArray();
        }

        #endregion

        #region Properties

		public override string ScreenName => "Favorite events";

		public string PlaceholderTitle
		{
			get
			{
				return Strings.Placeholder_favorite_title;
			}
		}

		public string PlaceholderMessage
		{
			get
			{
				return Strings.Placeholder_favorite_description;
			}
		}

		public bool IsEmpty
        {
            get
            { 
                // True before the first load finishes and when there are no favorites.
                return Reports == null || !Reports.Any ();
            }
        }

        public List<FavoriteReportViewModel> Reports
        {
            get
            {
				return _reports;
            }
            private set
            {
                // Reference equality, so a freshly built list always notifies.
                if (_reports == value)
                    return;
                
                _reports = value;
                RaisePropertyChanged(() => Reports);
                RaisePropertyChanged(() => IsEmpty);
            }
        }

		public bool IsLoading
		{
            private set
            {
				_isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
            get
            {
                return _isLoading;
            }
        }

        public DateTime[] DayDates { get; private set; }

        public List<FavoriteReportViewModel>[] Cells { get; private set; }

        #endregion
    }
}
