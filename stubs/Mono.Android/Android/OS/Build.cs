// Stand-in for Mono.Android's Android.OS.Build, BuildVersionCodes, SystemClock, IBinder/Binder: the
// device is an API 23 phone; its clocks follow the device clock (Android.Host.Device.Now).
using System;
using Android.Host;
using Android.Runtime;

namespace Android.OS
{
	public enum BuildVersionCodes
	{
		Base = 1, Base11 = 2, Cupcake = 3, Donut = 4, Eclair = 5, Eclair01 = 6, EclairMr1 = 7, Froyo = 8, Gingerbread = 9,
		GingerbreadMr1 = 10, Honeycomb = 11, HoneycombMr1 = 12, HoneycombMr2 = 13, IceCreamSandwich = 14,
		IceCreamSandwichMr1 = 15, JellyBean = 16, JellyBeanMr1 = 17, JellyBeanMr2 = 18, Kitkat = 19, KitkatWatch = 20,
		Lollipop = 21, LollipopMr1 = 22, M = 23, N = 24, NMr1 = 25, O = 26, CurDevelopment = 10000,
	}

	[Register ("android/os/Build", DoNotGenerateAcw = true)]
	public class Build : Java.Lang.Object
	{
		public static string Brand => "generic";
		public static string Device => "generic";
		public static string Manufacturer => "unknown";
		public static string Model => "Android SDK built for x86_64";
		public static string Product => "sdk_phone";
		public static string Serial => "unknown";
		public static string Id => "MASTER";
		public static string Hardware => "ranchu";
		public static string Fingerprint => "generic/sdk_phone/generic:6.0/MASTER/1:userdebug/test-keys";

		public sealed class VERSION
		{
			/// <summary>
			/// Fixed at API 23, Android 6.0, whatever runs the code.
			/// </summary>
			public static BuildVersionCodes SdkInt => BuildVersionCodes.M;
			public static string Release => "6.0";
			public static string Sdk => "23";
			public static string Incremental => "1";
		}
	}

	[Register ("android/os/SystemClock", DoNotGenerateAcw = true)]
	public sealed class SystemClock : Java.Lang.Object
	{
		public static long UptimeMillis () => (long) (Device.Now - Device.BootTime).TotalMilliseconds;
		public static long ElapsedRealtime () => UptimeMillis ();
		public static long ElapsedRealtimeNanos () => UptimeMillis () * 1000000L;
		/// <summary>
		/// Every clock here is uptime: ElapsedRealtime adds no sleep time and
		/// CurrentThreadTimeMillis is not the thread's CPU time, as they are on Android.
		/// </summary>
		public static long CurrentThreadTimeMillis () => UptimeMillis ();
		public static void Sleep (long ms) => System.Threading.Thread.Sleep (TimeSpan.FromMilliseconds (ms));
	}

	public interface IBinder : IJavaObject { }

	[Register ("android/os/Binder", DoNotGenerateAcw = true)]
	public class Binder : Java.Lang.Object, IBinder
	{
		public Binder () { }
		protected Binder (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
