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

		/// <summary>Distance in metres to the other location along the earth's surface (a sphere of the mean radius).</summary>
		public float DistanceTo (Location dest)
		{
			double rad = Math.PI / 180, dLat = (dest.Latitude - Latitude) * rad, dLon = (dest.Longitude - Longitude) * rad;
			var a = Math.Sin (dLat / 2) * Math.Sin (dLat / 2) + Math.Cos (Latitude * rad) * Math.Cos (dest.Latitude * rad) * Math.Sin (dLon / 2) * Math.Sin (dLon / 2);
			return (float) (2 * 6371008.8 * Math.Asin (Math.Min (1, Math.Sqrt (a))));
		}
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
