/*
 * Raises Scheduled once when started, then every five minutes from a timer, and again whenever the
 * network becomes reachable, so subscribers can run a sync. Start may be called once per instance;
 * a second call throws.
 */
using System;
using Events.Core.PCL40;
using Events.Logging;
using Events.Net.Reachability;

namespace Events.Services.MobileServiceSync
{
	public class MobileServiceSyncScheduler {

		/// <summary>
		/// A zero due time makes the timer fire its first tick as soon as it is created.
		/// </summary>
		private readonly TimeSpan _dueTime = TimeSpan.FromMinutes(0);
		private readonly TimeSpan _period = TimeSpan.FromMinutes(5);
		private readonly INetworkReachability _networkReachability;
		private readonly ILogger _logger;
	    private PCLTimer _timer;

        public event EventHandler<EventArgs> Scheduled;

		public MobileServiceSyncScheduler(INetworkReachability networkReachability) {
			_networkReachability = networkReachability;
			_logger = LoggerFactory.Create("MobileServiceSyncScheduler");
		}

		public void Start() {
			if (null != _timer)
				throw new InvalidOperationException(string.Format("{0} has already started", typeof(MobileServiceSyncScheduler).Name));

			_timer = new PCLTimer(SchedulerAction, null, _dueTime, _period);
			// Becoming reachable runs the same action as a timer tick, so it raises Scheduled
			// outside the five-minute cycle.
			_networkReachability.ReachabilityChanged += (sender, e) => {
				if(e.Status == NetworkStatus.Reachable){
					_logger.Debug("Reachability changed to reachable;");
					SchedulerAction(null);
				}
			};
		}

		private void SchedulerAction(object state) {
		    // With no subscribers, ticks do nothing.
		    if (Scheduled == null)
                return;

		    Scheduled(this, EventArgs.Empty);
		}
	}
}
