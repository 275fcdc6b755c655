/*
 * Connects an activity to the app's permission flow. It turns the system's permission results into
 * a permission-to-result dictionary for IPermissionRequestResultSink. While the activity is
 * resumed, it also handles responses to the permissions rationale dialog: it asks the system on
 * the positive button and reports every permission as denied otherwise.
 */
using Android.App;
using Events.Android.App.Permissions;
using Events.Services.Alert;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Droid.Views;
using System;
using System.Linq;

namespace Events.Android.Views
{
    public class PermissionActivityAdapter
        : MvxBaseActivityAdapter
    {
        private readonly Activity _activity;

        public PermissionActivityAdapter(IMvxEventSourceActivity eventSource)
            : base(eventSource)
        {
            // The event source must be both an Activity and an IPermissionsEventSourceActivity;
            // otherwise these casts throw InvalidCastException.
            _activity = (Activity)eventSource;
            IPermissionsEventSourceActivity permissionHost = (IPermissionsEventSourceActivity)eventSource;
            permissionHost.PermissionResult += OnPermissionResult;
        }

        private void OnPermissionResult(object sender, PermissionResultEventArgs e)
        {
            // Names and results are paired by position, and Zip drops any extras if the counts
            // differ. For example, names A,B with results Granted,Denied give {A: Granted, B:
            // Denied}. A repeated name makes ToDictionary throw.
            var results = e.Names.Select(RuntimePermission.ValueOf)
                .Zip(e.Results, (permission, result) => new { permission, result })
                .ToDictionary(res => res.permission, res => res.result);
            Mvx.Resolve<IPermissionRequestResultSink>().ReceiveResponse(e.RequestCode, results);
        }

        protected override void EventSourceOnResumeCalled(object sender, EventArgs eventArgs)
        {
            base.EventSourceOnResumeCalled(sender, eventArgs);
            // Subscribes only while resumed, so the foreground activity handles dialog responses;
            // this must pair with the unsubscribe in pause, or handlers would pile up.
            Mvx.Resolve<IAlertServiceResponseSource>().AlertResponseReceived += OnAlertResponseReceived;
        }

        protected override void EventSourceOnPauseCalled(object sender, EventArgs eventArgs)
        {
            base.EventSourceOnPauseCalled(sender, eventArgs);
            Mvx.Resolve<IAlertServiceResponseSource>().AlertResponseReceived -= OnAlertResponseReceived;
        }

        private void OnAlertResponseReceived(object sender, AlertServiceResponseEventArgs e)
        {
            // Ignores every alert except the permissions rationale dialog scheduled by
            // PermissionsActivityExtensions.
            if (!PermissionsActivityExtensions.PermissionsRequestId.Equals(e.RequestId))
            {
                return;
            }
            
            var requestArgs = e.RequestBundle.Read<PermissionsAlertArgs>();
            switch ((DialogAlert.ResultCode)e.ResponseCode)
            {
                case DialogAlert.ResultCode.PositiveButton:
                    // Permissions travel as a pipe-joined string, so splitting "A|B" restores the
                    // names to request.
                    global::Android.Support.V4.App.ActivityCompat.RequestPermissions(_activity, requestArgs.Permissions.Split('|'), requestArgs.RequestCode);
                    break;      
                default:
                    // Cancel or any other response skips the system prompt; "A|B" is reported as
                    // {A: Denied, B: Denied}.
                    Mvx.Resolve<IPermissionRequestResultSink>()
                        .ReceiveResponse(requestArgs.RequestCode, requestArgs.Permissions.Split('|')
                                                                             .Select(RuntimePermission.ValueOf)
                                                                             .ToDictionary(p => p, _ => global::Android.Content.PM.Permission.Denied));
                    break;
            }
        }
    }

    /// <summary>
    /// Carries a permission request's code with the permission names and results, which correspond
    /// by position.
    /// </summary>
    public sealed class PermissionResultEventArgs
        : EventArgs
    {
        /// <summary>
        /// Copies both sequences into read-only lists, so later changes to the caller's collections
        /// are not seen.
        /// </summary>
        public PermissionResultEventArgs(short requestCode, System.Collections.Generic.IEnumerable<string> names, System.Collections.Generic.IEnumerable<global::Android.Content.PM.Permission> results)
            : this(requestCode, names.ToList().AsReadOnly(), results.ToList().AsReadOnly())
        {
        }

        public PermissionResultEventArgs(short requestCode, System.Collections.Generic.IReadOnlyCollection<string> names, System.Collections.Generic.IReadOnlyList<global::Android.Content.PM.Permission> results)
        {
            RequestCode = requestCode;
            Results = results;
            Names = names;
        }

        public short RequestCode { get; }

        public System.Collections.Generic.IReadOnlyList<global::Android.Content.PM.Permission> Results { get; }

        public System.Collections.Generic.IReadOnlyCollection<string> Names { get; }
    }
}
