/*
 * Receives the outcome of a permission request: its request code and, for each runtime permission,
 * the Android grant result.
 */
using System.Collections.Generic;

using Android.Content.PM;

namespace Events.Android.App.Permissions
{
	public interface IPermissionRequestResultSink
	{
		void ReceiveResponse(short requestCode, IDictionary<RuntimePermission, global::Android.Content.PM.Permission> result);
	}
}
