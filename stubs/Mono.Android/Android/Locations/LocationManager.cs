// Stand-in for Mono.Android's Android.Locations: the device's location providers are on but have no fix yet.
using System;
using Android.Runtime;

namespace Android.Locations
{
	[Register ("android/location/Location", DoNotGenerateAcw = true)]
	public class Location : Java.Lang.Object
	{
		public Location (string provider) { Provider = provider; }
		public string Provider { get; }
		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public float Accuracy { get; set; }
		public long Time { get; set; }
	}

	[Register ("android/location/LocationManager", DoNotGenerateAcw = true)]
	public class LocationManager : Java.Lang.Object
	{
		public const string GpsProvider = "gps";
		public const string NetworkProvider = "network";
		public const string PassiveProvider = "passive";

		internal static readonly LocationManager Instance = new LocationManager ();

		LocationManager () { }
		protected LocationManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public bool IsProviderEnabled (string provider) => provider == GpsProvider || provider == NetworkProvider || provider == PassiveProvider;
		public Location GetLastKnownLocation (string provider) => null;
	}
}
