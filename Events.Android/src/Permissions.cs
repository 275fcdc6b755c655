/// <summary>
/// Android permission names kept as compile-time constants so they can be used in attribute
/// arguments; they cover cloud messaging, Google services read access and maps.
/// </summary>
internal static class Permissions
{
	public const string GCM_C2D_Message = "@PACKAGE_NAME@.permission.C2D_MESSAGE";
	public const string GCM_C2D_Receive = "com.google.android.c2dm.permission.RECEIVE";
	public const string ReadGoogleServices = "com.google.android.providers.gsf.permission.READ_GSERVICES";
	public const string MapsReceive = "android.permission.MAPS_RECEIVE";
}
