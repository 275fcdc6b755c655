/*
 * Handles session ratings. A submitted rating is saved to local storage first and then sent to the
 * server. If sending throws a WebException, the rating is queued through the pending accessor and
 * a one-minute retry timer starts. The timer and the network-reachability event both call
 * SendPendingRatingsAsync. That method deletes each pending rating once it has been sent or
 * skipped. The timer stops itself on a tick that finds the queue empty.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Events.Core.PCL40;
using Events.DAL.Accessors.Interface;
using Events.Data.Domain.Entities;
using Events.Domain.Entities;
using Events.IOC;
using Events.Logging;
using Events.Net.Reachability;

namespace Events.Services
{
	[Implementation(Scope = Scope.Singleton, Lazy = true)]
	internal sealed class RatingService : IRatingService
	{
		private readonly ILogger _logger;
		private readonly ISessionRatingAccessor _sessionRatingAccessor;
		private readonly IPendingRatingAccessor _pendingRatingAccessor;
		private readonly INetworkReachability _reachabilityService;
		private readonly IDeviceIdService _deviceIdService;
		private readonly IConferenceManager _conferenceManager;

		/// <summary>
		/// The two storages use different keys, one for the user's own ratings and one for
		/// server-calculated totals.
		/// </summary>
		private readonly Lazy<RatingStorage> _userRatingStorageInstance = 
			new Lazy<RatingStorage>(() => new RatingStorage("RatingStorageKey"), isThreadSafe: true);

		private readonly Lazy<RatingStorage> _calculatedRatingStorageInstance = 
			new Lazy<RatingStorage>(() => new RatingStorage("CalculatedRatingStorageKey"), isThreadSafe: true);

		private PCLTimer _timer;

		private readonly object _sync = new object();

		public RatingService(
			ISessionRatingAccessor sessionRatingAccessor, 
			IDeviceIdService deviceIdService, 
			ILogger logger,
			IPendingRatingAccessor pendingRatingAccessor,
			INetworkReachability reachabilityService,
			IConferenceManager conferenceManager)
		{
			_logger = logger;
			_sessionRatingAccessor = sessionRatingAccessor;
			_deviceIdService = deviceIdService;
			_pendingRatingAccessor = pendingRatingAccessor;
			_reachabilityService = reachabilityService;
			// The constructor subscribes to reachability, so queued ratings are retried whenever
			// the network comes back, even before StartAsync.
			_reachabilityService.ReachabilityChanged += OnReachabilityChanged;
			_conferenceManager = conferenceManager;
		}

		private RatingStorage UserRatingStorage
		{
			get { return _userRatingStorageInstance.Value; }
		}

		private RatingStorage CalculatedRatingStorage
		{
			get { return _calculatedRatingStorageInstance.Value; }
		}

		public Task StartAsync()
		{
			// Starts the retry timer on a thread-pool thread. Ratings left in the queue from
			// earlier runs are retried right away, because the first tick has no delay.
			return Task.Run(() => SchedulePendingRating());
		}

		private string CurrentUserId
		{
			get { return _deviceIdService.DeviceId; }
		}

		public async Task SubmitRatingAsync(int reportId, float rating)
		{
			var userRating = new SessionRating()
			{
				UserId = CurrentUserId,
				SessionId = reportId,
				Rating = rating,
				EventId = _conferenceManager.CurrentConference.Id
			};

			try
			{
				// The local value is written before sending, so GetUserRating returns it even if
				// sending fails.
				UserRatingStorage.SaveRating(reportId, rating);

				_logger.Debug("SubmitRatingAsync: {0}", userRating);

				await _sessionRatingAccessor.SaveOrUpdateAsync(userRating).ConfigureAwait(false);
			}
			catch (System.Net.WebException ex)
			{
				_logger.Warning("Failed to send rating: {0}", ex.Message);
				// Only WebException is queued for retry. Any other exception from sending reaches
				// the caller, and the rating is kept only in local storage.
				_pendingRatingAccessor.Add(PendingRating.CreateFromRating(userRating));
				SchedulePendingRating();
			}
		}

		public float? GetUserRating(int reportId)
		{
			return UserRatingStorage.GetRating(reportId);
		}

		public async Task<float?> GetTotalRatingAsync(int reportId)
		{
			var calculatedRating = await
				_sessionRatingAccessor.GetCalculatedRating(reportId).ConfigureAwait(false);

			if (calculatedRating != null)
			{
				// A null result from the server leaves the cached value alone. The method then
				// returns the last cached total, or null if no total was ever cached.
				CalculatedRatingStorage.SaveRating(reportId, calculatedRating.Rating);
			}

			return CalculatedRatingStorage.GetRating(reportId);
		}

		private void SchedulePendingRating()
		{
			_logger.Debug("Schedule rating service");

			if (Timer == null)
			{
				_logger.Debug("Schedule: start pending ratings for 1 minute");

				// run timer every 1 minute
				Timer = new PCLTimer(async (state) =>
				{
					// The handler is removed during a tick so a reachability change cannot start a
					// second send of the same queue at the same time. The finally block adds it
					// back even if sending throws.
					_reachabilityService.ReachabilityChanged -= OnReachabilityChanged;

					try
					{
						// send pending ratings
						var haveUnsentPendingRatings = await SendPendingRatingsAsync().ConfigureAwait(false);

						// The flag means the queue was not empty at the start of the tick. A tick
						// that sends 2 of 2 ratings keeps the timer running; the next tick finds 0
						// and stops it.
						if (!haveUnsentPendingRatings)
						{
							_logger.Debug("Has no missing pending rating, stop shedule");

							// Setting Timer to null disposes the running timer through the setter.
							Timer = null;
						}
					}
					finally
					{
						_reachabilityService.ReachabilityChanged += OnReachabilityChanged;
					}
				}, null, TimeSpan.FromSeconds(0), TimeSpan.FromMinutes(1));
			}
			else
			{
				_logger.Debug("Task already scheduled");
			}
		}

		private PCLTimer Timer
		{
			get
			{
				lock (_sync)
				{
					return _timer;
				}
			}
			set
			{
				lock (_sync)
				{
					// Under the lock, replacing or clearing the timer disposes the old one;
					// assigning the same instance again does nothing.
					if (this._timer != value)
					{
						if (this._timer != null)
						{
							this._timer.Dispose();
						}
						_timer = value;
					}
				}
			}
		}

		private async void OnReachabilityChanged(object sender, EventArgs e)
		{
			// Only a change to Reachable triggers a send; other status changes are ignored.
			if (_reachabilityService.InternetConnectionStatus == NetworkStatus.Reachable)
			{
				_logger.Debug("Network is reachable");

				// send pending ratings
				await SendPendingRatingsAsync().ConfigureAwait(false);
			}
		}

		private async Task<bool> SendPendingRatingsAsync()
		{
			// The list is copied so deleting items while looping does not change the list being
			// enumerated.
			var allPendingRatings = new List<PendingRating>(_pendingRatingAccessor.GetAll());

			var needHave = allPendingRatings.Count > 0;

			foreach (var rating in allPendingRatings)
			{
				if (await SendPendingRatingAsync(rating).ConfigureAwait(false))
				{
					// A rating is deleted only when SendPendingRatingAsync returns true. A
					// WebException leaves it in the queue for the next attempt.
					_pendingRatingAccessor.Delete(rating);
				}
			}

			return needHave;
		}

		private async Task<bool> SendPendingRatingAsync(PendingRating rating)
		{
			try
			{
				_logger.Debug("Sending {0}", rating);

				// A rating with EventId zero or less is logged and reported as handled, so it is
				// deleted without being sent.
				if (rating.EventId <= 0)
				{
					_logger.Info("Pending rating {0} was skipped", rating);
					return true;
				}

				// A new SessionRating is built from the queued fields with no Id set.
				var rate = new SessionRating { UserId = rating.UserId, SessionId = rating.SessionId, Rating = rating.Rating, EventId = rating.EventId };
				await _sessionRatingAccessor.SaveOrUpdateAsync(rate).ConfigureAwait(false);

				_logger.Debug("Successfully sended pending rating {0}", rating);
				return true;
			}
			catch (System.Net.WebException ex)
			{
				_logger.Warning("Failed to send pending rating: {0}; Exception: {1}", rating, ex.Message);
				return false;
			}
		}
	}
}
