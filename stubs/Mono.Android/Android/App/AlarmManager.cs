// Stand-in for Mono.Android's Android.App.AlarmManager and ActivityManager: alarms are kept in
// Android.Host.Device.Alarms and sent by Device.FireDueAlarms; the activity manager reports memory.
using System;
using Android.Host;
using Android.Runtime;

namespace Android.App
{
	public enum AlarmType { RtcWakeup = 0, Rtc = 1, ElapsedRealtimeWakeup = 2, ElapsedRealtime = 3 }

	[Register ("android/app/AlarmManager", DoNotGenerateAcw = true)]
	public class AlarmManager : Java.Lang.Object
	{
		public const long IntervalFifteenMinutes = 900000L;
		public const long IntervalHalfHour = 1800000L;
		public const long IntervalHour = 3600000L;
		public const long IntervalHalfDay = 43200000L;
		public const long IntervalDay = 86400000L;

		internal static readonly AlarmManager Instance = new AlarmManager ();

		AlarmManager () { }
		protected AlarmManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public void Set ([GeneratedEnum] AlarmType type, long triggerAtMillis, PendingIntent operation) => Device.SetAlarm (type, triggerAtMillis, 0, operation);
		public void SetExact ([GeneratedEnum] AlarmType type, long triggerAtMillis, PendingIntent operation) => Device.SetAlarm (type, triggerAtMillis, 0, operation);
		public void SetExactAndAllowWhileIdle ([GeneratedEnum] AlarmType type, long triggerAtMillis, PendingIntent operation) => Device.SetAlarm (type, triggerAtMillis, 0, operation);
		public void SetAndAllowWhileIdle ([GeneratedEnum] AlarmType type, long triggerAtMillis, PendingIntent operation) => Device.SetAlarm (type, triggerAtMillis, 0, operation);
		public void SetRepeating ([GeneratedEnum] AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation) => Device.SetAlarm (type, triggerAtMillis, intervalMillis, operation);
		public void SetInexactRepeating ([GeneratedEnum] AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation) => Device.SetAlarm (type, triggerAtMillis, intervalMillis, operation);
		public void Cancel (PendingIntent operation) => Device.CancelAlarm (operation);
	}

	[Register ("android/app/ActivityManager", DoNotGenerateAcw = true)]
	public class ActivityManager : Java.Lang.Object
	{
		internal static readonly ActivityManager Instance = new ActivityManager ();

		ActivityManager () { }
		protected ActivityManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>
		/// These three values are fixed here: 256, 512 and never low-RAM. Android reads them from
		/// the device's heap limits and RAM class.
		/// </summary>
		public int MemoryClass => 256;
		public int LargeMemoryClass => 512;
		public bool IsLowRamDevice => false;

		/// <summary>Fills in the memory state: this process's own figures from the runtime.</summary>
		public void GetMemoryInfo (MemoryInfo outInfo)
		{
			var info = GC.GetGCMemoryInfo ();
			outInfo.TotalMem = info.TotalAvailableMemoryBytes;
			outInfo.AvailMem = Math.Max (0, info.TotalAvailableMemoryBytes - GC.GetTotalMemory (false));
			// Here AvailMem counts only this process's heap and Threshold is a sixteenth of the
			// runtime's available bytes. Android reports system-wide memory and the system's own
			// low-memory threshold.
			outInfo.Threshold = outInfo.TotalMem / 16;
			outInfo.LowMemory = outInfo.AvailMem < outInfo.Threshold;
		}

		[Register ("android/app/ActivityManager$MemoryInfo", DoNotGenerateAcw = true)]
		public class MemoryInfo : Java.Lang.Object
		{
			public MemoryInfo () { }
			public long AvailMem { get; set; }
			public long TotalMem { get; set; }
			public long Threshold { get; set; }
			public bool LowMemory { get; set; }
		}
	}
}
