/*
 * Keeps a lock-guarded static set of permissions waiting for the user's answer, and a private
 * shared-preferences flag for every permission ever asked for. RequestPermissions subscribes the
 * result handler once, adds the names to the set, stores the flags and then asks Android; the
 * handler removes answered names. RequestPermissionStatus checks the pending set, the grant, the
 * rationale and finally the stored flag, in that order.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Events.Android.App.Permissions;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

namespace Events.Android.Permissions
{
	/// <summary>
	/// Asks the user for run-time permissions and tells what state each one is in. The answer comes
	/// back through IPermissionsRequestResultSource with RequestCode.
	/// </summary>
	public static class Permissions
	{
		public const short RequestCode = 4711;

		private const string PreferencesName = "Events.Android.Permissions";

		/// <summary>
		/// Also serves as the lock for itself and for _listening.
		/// </summary>
		private static readonly HashSet<string> _pending = new HashSet<string>();
		private static bool _listening;

		public static void RequestPermissions(Activity activity, RuntimePermissions permissions)
		{
			var names = permissions.Select(p => p.Name).ToArray();
			lock (_pending)
			{
				// Subscribes on the first request only, so later requests don't add the handler
				// again.
				if (!_listening)
				{
					Mvx.Resolve<IPermissionsRequestResultSource>().PermissionsRequestResultReceived += OnPermissionsRequestResult;
					_listening = true;
				}
				// Added before the system dialog opens, so a status check meanwhile returns
				// Requested.
				_pending.UnionWith(names);
			}

			using (var preferences = activity.ApplicationContext.GetSharedPreferences(PreferencesName, FileCreationMode.Private))
			{
				var editor = preferences.Edit();
				foreach (var name in names)
				{
					// Only ever set to true; read below to tell a refused permission that was
					// never asked from one refused for good.
					editor.PutBoolean(name, true);
				}
				editor.Commit();
			}

			ActivityCompat.RequestPermissions(activity, names, RequestCode);
		}

		public static RequestPermissionViewState RequestPermissionStatus(RequestedRuntimePermission permission)
		{
			var name = permission.Permission.Name;
			lock (_pending)
			{
				if (_pending.Contains(name))
					return RequestPermissionViewState.Requested;
			}

			var context = Application.Context;
			if (ContextCompat.CheckSelfPermission(context, name) == Permission.Granted)
				return RequestPermissionViewState.Request;

			// With no top activity the rationale check is skipped and the stored flag decides.
			var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
			if (activity != null && ActivityCompat.ShouldShowRequestPermissionRationale(activity, name))
				return RequestPermissionViewState.RejectReRequestExplained;

			// Refused without a rationale to show: once asked before, the user chose not to be
			// asked again.
			using (var preferences = context.GetSharedPreferences(PreferencesName, FileCreationMode.Private))
			{
				return preferences.GetBoolean(name, false) ? RequestPermissionViewState.DontRequest : RequestPermissionViewState.Request;
			}
		}

		private static void OnPermissionsRequestResult(object sender, PermissionsRequestResultEventArgs e)
		{
			lock (_pending)
			{
				foreach (var permission in e.Results.Keys)
				{
					// Each permission in the result leaves the set, granted or not.
					_pending.Remove(permission.Name);
				}
			}
		}
	}
}
