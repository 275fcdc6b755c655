/*
 * A timetable item view model for one favorite event that adds a display location, overlap flags
 * and the user's rating. Instances come from the IoC container and then go through Init and Start.
 * RateCommand submits a rating when the user is logged in to the current conference. When the
 * submission task ends, it rereads the stored rating and sets Rating on the main thread.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Events.Analytics;
using Events.Components;
using Events.DAL;
using MvvmCross.Core.ViewModels;
using Events.PlatformBridge;
using Events.Services;
using Events.Services.Login;
using Events.Services.MobileServiceSync;
using Events.DAL.Accessors.Interface;

using Events.Domain.Entities;
using MvvmCross.Platform;


namespace Events.ViewModels
{
    public class FavoriteReportViewModel : TimeTableItemViewModel
    {
		float _rating;
		MvxCommand<float> _rateCommand;

        /// <summary>
        /// Filled in by FavoritesListViewModel.CreateItem from the neighboring sessions' times.
        /// </summary>
        public IntersectionFlags IntersectionFlags { get; set; } = new IntersectionFlags();

		/// <summary>
		/// An empty string means not yet found; the first non-empty result is cached.
		/// </summary>
		String _location = string.Empty;

		public FavoriteReportViewModel(
			IQuestionsSyncService questionsSyncService,
			IDeviceIdService deviceService,
			IFavoriteEventsSyncService favoriteEventSyncAdapter,
			IAnalyticsService analyticsService,
			IComponentManager componentManager,
			ISessionsAccessor sessionAccessor,
			ITimeZoneProvider timeZoneProvider,
			IConferenceManager conferenceManager,
			ILocationAccessor locationAccessor, ILocationMapAccessor locationMapAccessor, IAttachmentAccessor attachmentAccessor, IRatingService ratingService
		) : base(questionsSyncService, deviceService, favoriteEventSyncAdapter, analyticsService, componentManager, sessionAccessor, timeZoneProvider, conferenceManager, locationAccessor, locationMapAccessor, attachmentAccessor, ratingService)
		{
		}

		public override string Title => "Favorites";

		public bool ShouldDisplayLocation { get; set; }

		public static FavoriteReportViewModel CreateInstance(IQuestionsSyncService questionsSyncService, EventShortEntity src)
		{
			// Constructor dependencies are resolved by the container; Init receives the event id,
			// then Start runs.
			var instance = Mvx.IocConstruct<FavoriteReportViewModel>();
			instance.Init(src.Id);
			instance.Start();
			return instance;
		}

        public EventShortEntity EventEntity
        {
			get { return _source; }
			private set
			{
				_source = value;
				EventType = ItemType.Event;
			}
        }

		public String Location
		{
			get
			{
				if (_location == String.Empty)
				{
					// Keeps the locations with the smallest Position. For positions 2, 1, 1, the
					// first location with position 1 is chosen. An empty list gives no match, so
					// _location stays empty and is searched again on the next read.
					var locations = _source.LocationList
						.Where(l => l.Position == _source.LocationList.Min(ll => ll.Position));

					if (locations.Any())
					{
						_location = locations.First().Name;
					}
				}
				return _location;
			}
		}

		public float Rating
		{
			get { return _rating; }
			set
			{
				_rating = value;
				RaisePropertyChanged(() => Rating);
			}
		}

		public ICommand RateCommand
		{
			get
			{
				// The command is created on first access and reused after that.
				_rateCommand = _rateCommand ?? new MvxCommand<float>(RateThisReport);
				return _rateCommand;
			}
		}

		private void RateThisReport(float rating)
		{
			var loginService = Mvx.Resolve<ILoginService>();
			var conferenceManagerService = Mvx.Resolve<IConferenceManager>();

			if (loginService.IsLoggedIn(conferenceManagerService.CurrentConference.Id))
			{
				IRatingService ratingService = Mvx.Resolve<IRatingService>();
				// The continuation runs whatever the outcome of the submission, and on a worker
				// thread, which is why GetRatingAsync marshals to the main thread.
				ratingService.SubmitRatingAsync(EventEntity.Id, rating).ContinueWith(t => GetRatingAsync());
			}
		}

		private void GetRatingAsync()
		{
			float rating = 0f;
			var loginService = Mvx.Resolve<ILoginService>();
			var conferenceManagerService = Mvx.Resolve<IConferenceManager>();

			if (loginService.IsLoggedIn(conferenceManagerService.CurrentConference.Id))
			{
				IRatingService ratingService = Mvx.Resolve<IRatingService>();
				// A missing stored rating, or a user who is not logged in, shows as 0.
				rating = ratingService.GetUserRating(EventEntity.Id) ?? 0f; 
			}

			InvokeOnMainThread(() =>
			{
				Rating = rating;
			});
		}
    }
}
