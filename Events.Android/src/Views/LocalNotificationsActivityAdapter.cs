/*
 * Turns responses to local notifications into navigation while the activity is resumed. It
 * subscribes to the alert response source on resume and unsubscribes on pause, so responses raised
 * while paused are not handled here. Each response is matched by its request id. A favorite-event
 * response opens the timetable item view model for the event id it carries, and a what's-on
 * response opens the notification list view model. Both act only on response code 1, and the
 * dispatcher and response source are resolved lazily.
 */
using System;
using MvvmCross.Platform.Droid.Views;
using Events.Services.Alert;
using MvvmCross.Platform;
using Events.DAL;
using MvvmCross.Core.ViewModels;
using Events.ViewModels;
using Events.Android.ViewModels;
using MvvmCross.Core.Views;

namespace Events.Android.Views
{
	public class LocalNotificationsActivityAdapter : MvxBaseActivityAdapter
	{
		private readonly Lazy<IAlertServiceResponseSource> _lazyAlertResponseSource;
		private readonly Lazy<IMvxViewDispatcher> _lazyViewDispatcher;

		public LocalNotificationsActivityAdapter(IMvxEventSourceActivity eventSource)
			: base(eventSource)
		{
			_lazyAlertResponseSource = new Lazy<IAlertServiceResponseSource>(Mvx.Resolve<IAlertServiceResponseSource>);
			_lazyViewDispatcher = new Lazy<IMvxViewDispatcher>(Mvx.Resolve<IMvxViewDispatcher>);
		}

		protected override void EventSourceOnResumeCalled(object sender, EventArgs eventArgs)
		{
			base.EventSourceOnResumeCalled(sender, eventArgs);

			// Pairing this with the removal on pause keeps a single handler attached across
			// repeated resume and pause cycles.
			AlertResponseSource.AlertResponseReceived += OnAlertResponseReceived;
		}

		protected override void EventSourceOnPauseCalled(object sender, EventArgs eventArgs)
		{
			base.EventSourceOnPauseCalled(sender, eventArgs);

			AlertResponseSource.AlertResponseReceived -= OnAlertResponseReceived;
		}

		private void OnAlertResponseReceived(object sender, AlertServiceResponseEventArgs e)
		{
			// Request ids other than these two fall through the switch and are ignored.
			switch (e.RequestId)
			{
				case "FavoriteNotificationReceiver#ShowEventRequestId":
					// The event id travels as a string in the request bundle; a non-numeric value
					// makes int.Parse throw.
					var eventId = int.Parse(e.RequestBundle.Data["FavoriteNotificationReceiver#EventIdRequestKey"]);
					OnShowEventRequest(e.ResponseCode, eventId);
					break;

				case "WhatsOnNotificationReceiver#ShowWhatsOnRequestId":
					OnShowWhatsOnRequest(e.ResponseCode);
					break;
			}
		}

		private void OnShowEventRequest(int responseCode, int eventId)
		{
			if (responseCode != 1)
			{
				return;
			}

			var sessionsAccessor = Mvx.Resolve<ISessionsAccessor>();
			// An id the sessions accessor cannot find is ignored, so navigation happens only for
			// an existing event.
			if (sessionsAccessor.Find(eventId) == null)
			{
				return;
			}

			// The id is passed as a string under "eventId", so event 42 is sent as "42".
			var bundle = new MvxBundle();
			bundle.Data.Add("eventId", eventId.ToString());

			var viewModelRequest = new MvxViewModelRequest<TimeTableItemViewModel>(
				bundle, null, new MvxRequestedBy(MvxRequestedByType.Bookmark));

			ViewDispatcher.ShowViewModel(viewModelRequest);
		}

		private void OnShowWhatsOnRequest(int responseCode)
		{
			if (responseCode != 1)
			{
				return;
			}

			// No bundle is needed because this view model takes no parameters here.
			var viewModelRequest = new MvxViewModelRequest<WhatsOnNotificationListViewModel>(
				null, null, new MvxRequestedBy(MvxRequestedByType.Bookmark));

			ViewDispatcher.ShowViewModel(viewModelRequest);
		}

		private IMvxViewDispatcher ViewDispatcher
		{
			get { return _lazyViewDispatcher.Value; }
		}

		private IAlertServiceResponseSource AlertResponseSource
		{
			get { return _lazyAlertResponseSource.Value; }
		}
	}
}
