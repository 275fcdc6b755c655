// Stand-in for Android's service manager, broadcast queue, alarm manager service and notification manager
// service: services started by intent, receivers registered or declared with [BroadcastReceiver], alarms
// and notifications kept for the caller to fire or tap.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;

namespace Android.Host
{
	/// <summary>An alarm set with AlarmManager.</summary>
	public sealed class Alarm
	{
		internal Alarm () { }
		public AlarmType Type { get; internal set; }
		/// <summary>As given: milliseconds since 1970 (Rtc types) or since boot (ElapsedRealtime types).</summary>
		public long TriggerAtMillis { get; internal set; }
		public long IntervalMillis { get; internal set; }
		public PendingIntent Operation { get; internal set; }
		/// <summary>When it goes off, on the device clock (UTC).</summary>
		public DateTime TriggerTime => Type == AlarmType.Rtc || Type == AlarmType.RtcWakeup
			? DateTime.UnixEpoch.AddMilliseconds (TriggerAtMillis) : Device.BootTime.AddMilliseconds (TriggerAtMillis);
		public override string ToString () => Type + " at " + TriggerTime.ToString ("u") + " " + Operation;
	}

	/// <summary>A notification posted with NotificationManager.</summary>
	public sealed class PostedNotification
	{
		internal PostedNotification () { }
		public int Id { get; internal set; }
		public string Tag { get; internal set; }
		public string Title => Notification.Title;
		public string Text => Notification.Text;
		public PendingIntent ContentIntent => Notification.ContentIntent;
		public Notification Notification { get; internal set; }
		public override string ToString () => "#" + Id + (Tag == null ? "" : " " + Tag) + ": " + Title + " - " + Text;
	}

	public static partial class Device
	{
		// ---- services ----

		static readonly List<Service> services = new List<Service> ();

		/// <summary>The services running.</summary>
		public static IReadOnlyList<Service> Services => Invoke (() => services.ToList ());

		internal static ComponentName StartService (Context from, Intent intent)
		{
			var type = ResolveComponent (intent, typeof (Service));
			if (type == null)
				return null;
			var delivered = intent.CopyForDelivery ();
			var name = new ComponentName (Android.Content.PM.PackageManager.AppPackageName, JavaName (type));
			delivered.Component = name;
			Post (() => {
				var s = services.FirstOrDefault (x => x.GetType () == type);
				if (s == null) {
					s = (Service) CreateComponent (type);
					s.Attach (new ContextImpl ());
					services.Add (s);
					s.OnCreate ();
				}
				s.OnStartCommand (delivered, 0, ++s.LastStartId);
			});
			return name;
		}

		internal static bool StopService (Intent intent)
		{
			var type = ResolveComponent (intent, typeof (Service));
			if (type == null)
				return false;
			Post (() => {
				var s = services.FirstOrDefault (x => x.GetType () == type);
				if (s != null)
					Stop (s);
			});
			return true;
		}

		/// <summary>StopSelf: stops the service unless it was started again after startId (-1: in any case).</summary>
		internal static bool StopService (Service s, int startId)
		{
			Post (() => {
				if (services.Contains (s) && (startId < 0 || startId == s.LastStartId))
					Stop (s);
			});
			return true;
		}

		static void Stop (Service s)
		{
			services.Remove (s);
			s.PerformDestroy ();
		}

		// ---- broadcasts ----

		sealed class Registration
		{
			public Context Context;
			public BroadcastReceiver Receiver;
			public IntentFilter Filter;
		}

		static readonly List<Registration> receivers = new List<Registration> ();

		internal static Intent RegisterReceiver (Context context, BroadcastReceiver receiver, IntentFilter filter)
		{
			lock (receivers)
				receivers.Add (new Registration { Context = context, Receiver = receiver, Filter = new IntentFilter (filter) });
			return null;
		}

		internal static void UnregisterReceiver (BroadcastReceiver receiver)
		{
			lock (receivers) {
				if (receivers.RemoveAll (r => r.Receiver == receiver) == 0)
					throw new Java.Lang.IllegalArgumentException ("Receiver not registered: " + receiver);
			}
		}

		/// <summary>Sends a broadcast on the main thread after what is queued: to the registered receivers whose
		/// filter matches and to the app's [BroadcastReceiver] classes whose [IntentFilter] matches (or the one
		/// the intent names). An ordered broadcast goes to one receiver after another by priority and stops
		/// when one aborts it; the result receiver gets it last.</summary>
		internal static void SendBroadcast (Context from, Intent intent, string permission, bool ordered, BroadcastReceiver resultReceiver, Result code, string data, Bundle extras)
		{
			var delivered = intent.CopyForDelivery ();
			Post (() => Deliver (delivered, ordered, resultReceiver, from, code, data, extras));
		}

		static void Deliver (Intent intent, bool ordered, BroadcastReceiver resultReceiver, Context sender, Result code, string data, Bundle extras)
		{
			var targets = new List<(BroadcastReceiver Receiver, Type Type, Context Context, int Priority)> ();
			if (intent.Component == null && (intent.Package == null || intent.Package == Android.Content.PM.PackageManager.AppPackageName)) {
				lock (receivers)
					foreach (var r in receivers.Where (r => r.Filter.Matches (intent)))
						targets.Add ((r.Receiver, null, r.Context, r.Filter.Priority));
			}
			if (intent.Component != null) {
				var type = ResolveComponent (intent, typeof (BroadcastReceiver));
				if (type != null)
					targets.Add ((null, type, null, 0));
			} else
				foreach (var m in ResolveAll (intent, typeof (BroadcastReceiver)))
					targets.Add ((null, m.Type, null, m.Priority));
			if (ordered)
				targets = targets.OrderByDescending (t => t.Priority).ToList ();
			foreach (var t in targets) {
				var receiver = t.Receiver ?? (BroadcastReceiver) CreateComponent (t.Type);
				receiver.BeginReceive (ordered, code, data, extras);
				try {
					receiver.OnReceive (t.Context ?? Application, intent);
				} catch (Exception e) {
					ReportError (e);
				}
				if (!ordered)
					continue;
				(code, data, extras) = receiver.Result;
				if (receiver.AbortBroadcastFlag)
					break;
			}
			if (resultReceiver != null) {
				resultReceiver.BeginReceive (true, code, data, extras);
				try {
					resultReceiver.OnReceive (sender, intent);
				} catch (Exception e) {
					ReportError (e);
				}
			}
		}

		// ---- alarms ----

		static readonly List<Alarm> alarms = new List<Alarm> ();

		/// <summary>The alarms set, earliest first.</summary>
		public static IReadOnlyList<Alarm> Alarms {
			get {
				lock (alarms)
					return alarms.OrderBy (a => a.TriggerTime).ToList ();
			}
		}

		internal static void SetAlarm (AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation)
		{
			lock (alarms) {
				alarms.RemoveAll (a => a.Operation.Equals (operation));
				alarms.Add (new Alarm { Type = type, TriggerAtMillis = triggerAtMillis, IntervalMillis = intervalMillis, Operation = operation });
			}
		}

		internal static void CancelAlarm (PendingIntent operation)
		{
			lock (alarms)
				alarms.RemoveAll (a => a.Operation.Equals (operation));
		}

		/// <summary>Sends the pending intents of the alarms due on the device clock (earliest first); a repeating
		/// alarm is set again for its next time. Returns how many went off.</summary>
		public static int FireDueAlarms ()
		{
			List<Alarm> due;
			lock (alarms) {
				due = alarms.Where (a => a.TriggerTime <= Now).OrderBy (a => a.TriggerTime).ToList ();
				foreach (var a in due) {
					if (a.IntervalMillis > 0)
						while (a.TriggerTime <= Now)
							a.TriggerAtMillis += a.IntervalMillis;
					else
						alarms.Remove (a);
				}
			}
			foreach (var a in due) {
				try {
					a.Operation.Send ();
				} catch (PendingIntent.CanceledException) {
				}
			}
			return due.Count;
		}

		// ---- notifications ----

		static readonly List<PostedNotification> notifications = new List<PostedNotification> ();

		/// <summary>The notifications in the status bar, oldest first.</summary>
		public static IReadOnlyList<PostedNotification> Notifications {
			get {
				lock (notifications)
					return notifications.ToList ();
			}
		}

		internal static void PostNotification (string tag, int id, Notification notification)
		{
			lock (notifications) {
				var existing = notifications.FirstOrDefault (n => n.Id == id && n.Tag == tag);
				if (existing != null)
					existing.Notification = notification;
				else
					notifications.Add (new PostedNotification { Id = id, Tag = tag, Notification = notification });
			}
		}

		internal static void CancelNotification (string tag, int id)
		{
			lock (notifications)
				notifications.RemoveAll (n => n.Id == id && n.Tag == tag);
		}

		internal static void CancelAllNotifications ()
		{
			lock (notifications)
				notifications.Clear ();
		}

		/// <summary>Taps a notification: sends its content intent; an auto-cancel notification goes away.</summary>
		public static void TapNotification (PostedNotification notification)
		{
			if (notification.Notification.Flags.HasFlag (NotificationFlags.AutoCancel))
				CancelNotification (notification.Tag, notification.Id);
			notification.ContentIntent?.Send ();
		}
	}
}
