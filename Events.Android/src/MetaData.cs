/// <summary>
/// Groups manifest metadata keys and their values as constants, for the Google Play services
/// version and the Google Maps API key entry.
/// </summary>
internal static class MetaData
{
	public static class GMS
	{
		public const string Key = "com.google.android.gms.version";
		public const string Resource = "@integer/google_play_services_version";
	}

	public static class GoogleMaps
	{
		public const string Key = "com.google.android.maps.v2.API_KEY";
		public const string Value = "YOUR_GOOGLE_MAPS_API_KEY";
	}
}
