using System.Collections.Generic;
using System.Linq;
using Events.Android.App.Permissions;

namespace Events.Android.Permissions
{
	/// <summary>
	/// A permission the app asks for at run time (taking a photo with the camera), with the
	/// explanation shown when the user refused it before.
	/// </summary>
	public sealed class RequestedRuntimePermission
	{
		private RequestedRuntimePermission(RuntimePermission permission, string message)
		{
			Permission = permission;
			Message = message;
		}

		public RuntimePermission Permission { get; }

		public string Message { get; }

		public static IReadOnlyList<RequestedRuntimePermission> All { get; } = new[]
		{
			new RequestedRuntimePermission(RuntimePermission.Camera, Strings.Permissions_captureCameraExplanation)
		};

		public static RuntimePermissions AllPermissions =>
			new RuntimePermissions(Strings.Permissions_captureCameraTitle, Strings.Permissions_captureCameraExplanation, All.Select(p => p.Permission).ToArray());
	}
}
