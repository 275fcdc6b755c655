namespace Events.Android.Permissions
{
	/// <summary>
	/// What to do about a permission the app needs at run time.
	/// </summary>
	public enum RequestPermissionViewState
	{
		/// <summary>Ask for it (asking for a granted permission answers at once).</summary>
		Request,

		/// <summary>The user refused it before: explain why it is needed, then ask again.</summary>
		RejectReRequestExplained,

		/// <summary>A request for it is waiting for the user's answer.</summary>
		Requested,

		/// <summary>The user refused it and asked not to be asked again.</summary>
		DontRequest
	}
}
