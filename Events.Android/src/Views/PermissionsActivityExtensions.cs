/*
 * Entry point for asking for runtime permissions from an activity. If all are granted already, it
 * reports Granted for each at once. If a rationale should be shown and a title and explanation
 * exist, it schedules an alert tagged with PermissionsRequestId, which PermissionActivityAdapter
 * answers. Otherwise it asks the system directly.
 */
using Android.App;
using Events.Android.App.Permissions;
using Events.Services.Alert;
using MvvmCross.Core.ViewModels;
using System.Linq;
using MvvmCross.Platform;
using Permission = Android.Content.PM.Permission;
using static Events.Services.Alert.DialogAlert.ResultCode;
using Builder = Events.Services.Alert.DialogAlert.Builder;

namespace Events.Android.Views
{
    public static class PermissionsActivityExtensions
    {
        /// <summary>
        /// PermissionActivityAdapter matches dialog responses on this identifier.
        /// </summary>
        public const string PermissionsRequestId = "_permissions";
        
        public static void RequestPermissions(this Activity activity, short requestCode, RuntimePermissions permissions)
        {
            var notGrantedPermissions = permissions.NotGrandedPermissions(activity).ToList();
            if (!notGrantedPermissions.Any())
            {
                // Reports every requested permission as Granted without a system prompt.
                Mvx.Resolve<IPermissionRequestResultSink>()
                    .ReceiveResponse(requestCode, permissions.ToDictionary(p => p, _ => Permission.Granted));
                return;
            }

            // If any permission needs rationale and there is a message and a title
            if (permissions.HasExplanationAndTitle &&
                notGrantedPermissions.Any(p => global::Android.Support.V4.App.ActivityCompat.ShouldShowRequestPermissionRationale(activity, p.Name)))
            {
                // Show the dialog to present the explanation
                var bundle = new MvxBundle();
                // Stores all requested permissions, including ones already granted, pipe-joined so
                // the adapter can split them back.
                bundle.Write(new PermissionsAlertArgs
                {
                    RequestCode = requestCode,
                    Permissions = string.Join("|", permissions.Select(p => p.Name))
                });
                
                AlertService.Instance.Schedule(
                    new Builder(permissions.Title, permissions.Explanation)
                        .WithPositive(Strings.Common_allow)
                        .WithCancel()
                        .WithRequestIdentifier(PermissionsRequestId)
                        .WithRequestBundle(bundle)
                        .Build()
                );
            }
            else
            {
                // Requests the full set, not only the missing permissions.
                global::Android.Support.V4.App.ActivityCompat.RequestPermissions(activity, permissions.Select(p => p.Name).ToArray(), requestCode);
            }
        }
    }

    /// <summary>
    /// Bundle payload that lets the adapter rebuild the request; Permissions is pipe-separated, so
    /// a name containing '|' would split wrongly.
    /// </summary>
    public class PermissionsAlertArgs
    {
        public short RequestCode { get; set; }
        
        public string Permissions { get; set; }
    }
}
