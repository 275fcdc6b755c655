// Stand-in for Mono.Android's Android.App.Service and IntentService: the device makes a service when it is
// first started and drives OnCreate / OnStartCommand / OnDestroy on the main thread; an IntentService
// handles its intents one by one on a worker thread and stops itself when the queue is empty.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
	public enum StartCommandResult { StickyCompatibility = 0, Sticky = 1, NotSticky = 2, RedeliverIntent = 3 }

	[Flags]
	public enum StartCommandFlags { Redelivery = 1, Retry = 2 }

	[Register ("android/app/Service", DoNotGenerateAcw = true)]
	public abstract class Service : ContextWrapper
	{
		protected Service () : base ((Context) null) { }
		protected Service (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Application Application => Device.Application;
		internal int LastStartId;
		internal bool Destroyed;

		public virtual void OnCreate () { }
		public virtual StartCommandResult OnStartCommand (Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
		public virtual void OnDestroy () { }
		/// <summary>
		/// Returns null in this stub, unlike Android, where Service.OnBind is abstract and every
		/// service must override it.
		/// </summary>
		public virtual IBinder OnBind (Intent intent) => null;
		public virtual bool OnUnbind (Intent intent) => false;
		public virtual void OnLowMemory () { }
		public virtual void OnTaskRemoved (Intent rootIntent) { }

		public void StopSelf () => Device.StopService (this, -1);
		public void StopSelf (int startId) => Device.StopService (this, startId);
		public bool StopSelfResult (int startId) => Device.StopService (this, startId);
		public void StartForeground (int id, Notification notification) => NotificationManager.Instance.Notify (id, notification);
		/// <summary>
		/// Does nothing in this stub, so passing true leaves the notification posted, unlike
		/// Android, which removes it.
		/// </summary>
		public void StopForeground (bool removeNotification) { }

		internal void PerformDestroy ()
		{
			if (Destroyed)
				return;
			Destroyed = true;
			OnDestroy ();
		}
	}

	[Register ("android/app/IntentService", DoNotGenerateAcw = true)]
	public abstract class IntentService : Service
	{
		readonly Queue<(Intent Intent, int StartId)> queue = new Queue<(Intent, int)> ();
		Thread worker;
		readonly string name;

		protected IntentService () { }
		protected IntentService (string name) { this.name = name; }
		protected IntentService (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		protected abstract void OnHandleIntent (Intent intent);

		/// <summary>
		/// Ignored in this stub, since OnStartCommand below always returns NotSticky. Android
		/// instead returns RedeliverIntent after SetIntentRedelivery(true).
		/// </summary>
		public void SetIntentRedelivery (bool enabled) { }

		public override StartCommandResult OnStartCommand (Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
		{
			lock (queue) {
				queue.Enqueue ((intent, startId));
				if (worker == null) {
					Device.BeginBackgroundWork ();
					worker = new Thread (Work) { IsBackground = true, Name = "IntentService[" + (name ?? GetType ().Name) + "]" };
					worker.Start ();
				}
			}
			return StartCommandResult.NotSticky;
		}

		void Work ()
		{
			try {
				while (true) {
					(Intent Intent, int StartId) next;
					lock (queue) {
						if (queue.Count == 0) {
							worker = null;
							return;
						}
						next = queue.Dequeue ();
					}
					try {
						OnHandleIntent (next.Intent);
					} catch (Exception e) {
						Device.ReportError (e);
					}
					StopSelf (next.StartId);
				}
			} finally {
				Device.EndBackgroundWork ();
			}
		}
	}
}
