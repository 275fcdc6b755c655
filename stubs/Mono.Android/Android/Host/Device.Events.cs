// Stand-in for the system side of the device events a user causes in the settings: the network turned off or on,
// the clock or the time zone set. Each changes the device's state and sends the broadcast Android sends for it.
using System;
using Android.Content;
using Android.Net;

namespace Android.Host
{
	public static partial class Device
	{
		/// <summary>Turns the network off or on: the connectivity service reports it and CONNECTIVITY_CHANGE goes out.</summary>
		public static void SetNetwork (bool on)
		{
			ConnectivityManager.Instance.Online = on;
			Application.SendBroadcast (new Intent (ConnectivityManager.ConnectivityAction).PutExtra (ConnectivityManager.ExtraNoConnectivity, !on));
		}

		/// <summary>The user sets the clock: it moves by the given time and TIME_SET goes out.</summary>
		public static void SetClock (TimeSpan by)
		{
			AdvanceClock (by);
			Application.SendBroadcast (new Intent (Intent.ActionTimeChanged));
		}

		/// <summary>The user picks a time zone (an IANA id): it becomes the local one and TIMEZONE_CHANGED goes out.</summary>
		public static void SetTimeZone (string id)
		{
			TimeZoneInfo.FindSystemTimeZoneById (id);
			Environment.SetEnvironmentVariable ("TZ", id);
			TimeZoneInfo.ClearCachedData ();
			Application.SendBroadcast (new Intent (Intent.ActionTimezoneChanged).PutExtra ("time-zone", id));
		}
	}
}
