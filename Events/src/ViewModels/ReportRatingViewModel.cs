/*
 * Dialog view model for rating one report. RequestBundle packs the report id, Init loads the
 * report through the sessions accessor, and Start shows the user's saved rating or 0. Submitting
 * records a rate user event, closes the dialog, stores the rating through the rating service and
 * then sends the rating as the result; cancelling only closes. The _closing flag makes a second
 * submit, or a submit after cancel, do nothing. Init must run before Start or any submit, since
 * both read _report.
 */
using Events.DAL;
using Events.Domain.Entities;
using Events.Services;
using Events.Services.MobileServiceSync;
using MvvmCross.Core.ViewModels;
using System.Threading.Tasks;
using System.Windows.Input;
using Events.PlatformBridge;

namespace Events.ViewModels
{
	public class ReportRatingViewModel : BaseViewModel
	{
		public ReportRatingViewModel(IRatingService ratingService, ISessionsAccessor sessionAccessor, IDeviceIdService deviceIdService, IConferenceManager conferenceManager, IUserEventsSyncService userEventSyncService)
		{
			_ratingService = ratingService;
			_sessionAccessor = sessionAccessor;
			_deviceIdService = deviceIdService;
			_conferenceManager = conferenceManager;
			_userEventSyncService = userEventSyncService;
		}

		public static IMvxBundle RequestBundle(int reportId)
		{
			var bundle = new MvxBundle();
			bundle.Write(new IdBundleModel<int>(reportId));
			return bundle;
		}

		public void Init(IdBundleModel<int> request) => _report = _sessionAccessor.Find(request.Id);

		public override void Start()
		{
			base.Start();
			var currentRating = _ratingService.GetUserRating(_report.Id);
			// A missing rating is shown as 0.
			CurrentRating = (int?)currentRating ?? 0;
			Title = Strings.Rate_dialog_rated_title;
		}

		/// <summary>
		/// Gets or sets the current rating.
		/// </summary>
		/// <value>The current rating.</value>
		public int CurrentRating
		{
			get { return _currentRating; }
			set
			{
				if ( _currentRating != value )
				{
					_currentRating = value;
					RaisePropertyChanged(nameof( CurrentRating ));
				}
			}
		}

		/// <summary>
		/// Gets the submit rating command.
		/// </summary>
		/// <value>The submit rating command.</value>
		public ICommand SubmitRatingCommand => _submitRatingCommand ?? ( _submitRatingCommand = new MvxCommand<int>(OnSubmitRating) );

		/// <summary>
		/// Gets the cancel command.
		/// </summary>
		/// <value>The cancel command.</value>
		public ICommand CancelCommand => _cancelCommand ?? ( _cancelCommand = new MvxCommand(OnCancel) );

		/// <summary>
		/// Called when cancel action performed.
		/// </summary>
		private void OnCancel()
		{
			_closing = true;
			Close(this);
		}

		/// <summary>
		/// Called when user submit rating.
		/// </summary>
		/// <param name="rating">Rating.</param>
		private async void OnSubmitRating(int rating)
		{
			if ( _closing )
				return;

			_closing = true;
			CurrentRating = rating;
			// This call is not awaited, so the dialog closes without waiting for the user event to
			// be sent.
			_userEventSyncService.SendUserEventAsync(new UserEventsBuilder(_deviceIdService.DeviceId, _conferenceManager.CurrentConference).BuildRateEvent(rating, _report.Id));
			Close(this);
			// The result is sent only after the rating is stored. After ConfigureAwait(false),
			// SendResult may run off the UI thread.
			await _ratingService.SubmitRatingAsync(_report.Id, rating).ConfigureAwait(false);
			SendResult(CurrentRating);
		}

		/// <summary>
		/// Either command sets this and nothing clears it, so the view model handles at most one
		/// submit.
		/// </summary>
		private bool _closing;

		private int _currentRating;

		private ICommand _submitRatingCommand;

		private ICommand _cancelCommand;

		private readonly IRatingService _ratingService;

		private readonly ISessionsAccessor _sessionAccessor;

		private readonly IDeviceIdService _deviceIdService;
		private readonly IConferenceManager _conferenceManager;
		private readonly IUserEventsSyncService _userEventSyncService;

		private EventEntity _report;
	}
}
