/*
 * Builds the "What's on" list: sessions running now and sessions starting within the next 15
 * minutes, split into sections. LoadReportsAsync runs on Start, on Resume and on each
 * UpdateAppliedMessage. It drops filler sessions and those the current user's ACL denies, then
 * splits the rest by time. Each group is sorted and wrapped in FavoriteReportViewModel items with
 * overlap flags. Sections and Cells are parallel arrays of equal length, and Reports is their
 * flattened list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Events.DAL;
using Events.Domain.Entities;
using Events.Services.MobileServiceSync;
using Events.Utils;
using Events.Utils.Messaging;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform.UI;

namespace Events.ViewModels
{
	public class WhatsOnListViewModel : BaseViewModel
	{
		readonly ISessionsAccessor _sessionRepository;
		readonly IQuestionsSyncService _questionsSyncService;
		readonly IConferenceManager _conferenceManager;
		readonly IMvxMessenger _messenger;

		/// <summary>
		/// Kept in a field because the MvvmCross messenger holds subscriptions weakly by default;
		/// the subscription lasts only while this token is referenced.
		/// </summary>
		MvxSubscriptionToken _updateAppliedSubscription;

		/// <summary>
		/// Length of the "soon" window in minutes, counted from the moment of loading.
		/// </summary>
		const int SoonDurationMinutes = 15;

		public WhatsOnListViewModel (ISessionsAccessor sessionRep, IQuestionsSyncService questionsSyncService, IConferenceManager conferenceManager, IMvxMessenger messenger)
		{
			_sessionRepository = sessionRep;
			_questionsSyncService = questionsSyncService;
			_conferenceManager = conferenceManager;
			_messenger = messenger;
		}

		public override void Start ()
		{
			base.Start ();
			_updateAppliedSubscription = _messenger.Subscribe<UpdateAppliedMessage> (OnUpdateAppliedMessage);
			LoadReportsAsync ();
		}

		public override void Resume ()
		{
			base.Resume ();
			LoadReportsAsync ();
		}

		void OnUpdateAppliedMessage (UpdateAppliedMessage message)
		{
			LoadReportsAsync();
		}
			
		public override string Title { 
			get {
				return Strings.Title_whatsOn;
			}
			set { throw new InvalidOperationException ("Can't change title"); }
		}

		private List<FavoriteReportViewModel> _reports;

		public string[] Sections { get; private set;}
		public List<FavoriteReportViewModel>[] Cells { get; private set;}

		public List<FavoriteReportViewModel> Reports {
			get {
				return _reports;
			}
			private set {
				// Reference comparison: assigning the same list instance raises no notifications.
				if (_reports == value)
					return;

				_reports = value;

				RaisePropertyChanged (() => Reports);
				RaisePropertyChanged (() => IsEmpty);
			}
		}

		public bool IsEmpty {
			get {
				return Reports == null || !Reports.Any();
			}
		}

		private bool _isLoading;

		public bool IsLoading {
			get {
				return _isLoading;
			}
			set {
				if (_isLoading == value)
					return;

				_isLoading = value;
				RaisePropertyChanged (() => IsLoading);
			}
		}

		public MvvmCross.Platform.UI.MvxColor PrimaryColor
		{
			get 
			{
				// The hex colour string is parsed again on each read and needs CurrentConference
				// to be set.
				return _conferenceManager.CurrentConference.Settings.ConferenceColor.ColorFromHexString();
			}
		}
	
		private FavoriteReportViewModel CreateItem(EventShortEntity previous, EventShortEntity current, EventShortEntity next)
		{
			var result = FavoriteReportViewModel.CreateInstance(_questionsSyncService, current);

			// Overlap flags: with a previous session from 10:00 to 11:00 and this one starting at
			// 10:30, Beginning is true; End is set in the same way when the next session starts
			// before this one ends.
			result.IntersectionFlags.Beginning = previous != null && current.RealStartTimeUtc < previous.RealEndTimeUtc; 
			result.IntersectionFlags.End = next != null && next.RealStartTimeUtc < current.RealEndTimeUtc;

			// The location is repeated only when the lowest location position or the
			// conference-local day differs from the previous item, so consecutive rows in one room
			// on one day show it once; a session with no locations has no lowest position.
			result.ShouldDisplayLocation = previous == null 
				|| current.LocationList.Min(l => (int?)l.Position) != previous.LocationList.Min(l => (int?)l.Position)
				|| current.RealStartTimeUtc.ToConferenceTimeZone().Date != previous.RealStartTimeUtc.ToConferenceTimeZone().Date;

			return result;
		}

		private List<FavoriteReportViewModel> PrepareReports (IEnumerable<EventShortEntity> list)
		{
			// Sorting by start and then end puts overlapping sessions next to each other, so the
			// flags computed from neighbours reflect real overlaps.
			return list.OrderBy (model => model.RealStartTimeUtc).ThenBy (model => model.RealEndTimeUtc).SelectWithNeighbors (CreateItem).ToList();
		}

		private async void LoadReportsAsync()
		{
			IsLoading = true;

			await System.Threading.Tasks.Task.Run (() => {
				// Clearing both lists inside the background task raises Reports and IsEmpty
				// notifications from that thread before the new data is ready.
				Cells = null;
				Reports = null;

				var utcNow = DateTime.UtcNow;
				var utcSoon = utcNow.AddMinutes(SoonDurationMinutes);

				var user = Mvx.Resolve<IConferenceManager> ().CurrentConference.User;
				// With no signed-in user, the empty ACL is used for the access filter.
				var userAcl = (user != null) ? user.Acl : Events.Data.Domain.Json.Acl.Empty;
				var favoritesList = _sessionRepository.All ()
					.Where(e => e.Style != Data.Domain.SessionStyle.Filler && e.AllowAccessWithAcl(userAcl))
					.ToList();

				// Now means started and not ended; soon means starting after now and at most 15
				// minutes ahead. At 10:00, a 10:15 start is soon and a 10:16 start appears in
				// neither list.
				var now = favoritesList.Where(e => e.RealStartTimeUtc <= utcNow && utcNow < e.RealEndTimeUtc);
				var soon = favoritesList.Where(e => utcNow < e.RealStartTimeUtc && e.RealStartTimeUtc <= utcSoon);

				Cells = PrepareCells (PrepareReports (now), PrepareReports (soon));
				// Cells is null when both groups are empty, which leaves Reports null and IsEmpty
				// true.
				Reports = Cells == null? null : new List<FavoriteReportViewModel> (Cells.SelectMany (e => e));
			});

			IsLoading = false;

			// Needed because Cells and Sections raise no change notifications of their own.
			RaiseAllPropertiesChanged ();
		}

		private List<FavoriteReportViewModel>[] PrepareCells(List<FavoriteReportViewModel> nowEvents, List<FavoriteReportViewModel> soonEvents)
		{
			// Stays null when both groups are empty, while Sections becomes an empty array.
			List<FavoriteReportViewModel> []result = null;

			if (nowEvents.Any ()) {
				if (soonEvents.Any ()) {
					result = new List<FavoriteReportViewModel>[2];
					result [0] = nowEvents;
					result [1] = soonEvents;
					Sections = new [] { Strings.Whats_on_section_now, Strings.Whats_on_sections_soon };
				} else {
					result = new List<FavoriteReportViewModel>[1];
					result [0] = nowEvents;
					Sections = new [] { Strings.Whats_on_section_now };
				}
			} else if (soonEvents.Any ()) {
				result = new List<FavoriteReportViewModel>[1];
				result [0] = soonEvents;
				Sections = new [] { Strings.Whats_on_sections_soon };
			} else {
				Sections = new string[]{ };
			}

			return result;
		}

		public override string ScreenName {
			get {
				return "What's on";
			}
		}
	}
}
