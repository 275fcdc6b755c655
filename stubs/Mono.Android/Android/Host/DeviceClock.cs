// Stand-in for the passing of time on the device as .NET code sees it: a TimeProvider on the device clock
// (Device.Now) whose timers go off by it, so that moving the device clock forward sets off the timers it passes.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Android.Host
{
	public sealed class DeviceClock : TimeProvider
	{
		public static readonly DeviceClock Instance = new DeviceClock ();

		DeviceClock () { }

		public override DateTimeOffset GetUtcNow () => new DateTimeOffset (Device.Now);

		/// <summary>A timer whose due times are delayed messages of the main looper; its callback runs on the thread pool.</summary>
		public override ITimer CreateTimer (TimerCallback callback, object state, TimeSpan dueTime, TimeSpan period)
		{
			var timer = new DeviceTimer (callback, state);
			timer.Change (dueTime, period);
			return timer;
		}

		sealed class DeviceTimer : ITimer
		{
			readonly TimerCallback callback;
			readonly object state;
			object current;
			bool disposed;

			public DeviceTimer (TimerCallback callback, object state)
			{
				this.callback = callback;
				this.state = state;
			}

			public bool Change (TimeSpan dueTime, TimeSpan period)
			{
				var key = new object ();
				lock (this) {
					if (disposed)
						return false;
					current = key;
				}
				if (dueTime != Timeout.InfiniteTimeSpan)
					Schedule (key, dueTime, period);
				return true;
			}

			void Schedule (object key, TimeSpan due, TimeSpan period) => Device.PostDelayed (() => {
				lock (this) {
					if (current != key)
						return;
				}
				if (period > TimeSpan.Zero)
					Schedule (key, period, period);
				Device.BeginBackgroundWork ();
				ThreadPool.QueueUserWorkItem (_ => {
					try {
						callback (state);
					} catch (Exception e) {
						Device.ReportError (e);
					} finally {
						Device.EndBackgroundWork ();
					}
				});
			}, due);

			public void Dispose ()
			{
				lock (this) {
					disposed = true;
					current = null;
				}
			}

			public ValueTask DisposeAsync ()
			{
				Dispose ();
				return default;
			}
		}
	}
}
