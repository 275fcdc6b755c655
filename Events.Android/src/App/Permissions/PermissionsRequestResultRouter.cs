/*
 * Turns a received permission response into an event. Whatever calls ReceiveResponse hands the
 * results to every subscriber of PermissionsRequestResultReceived.
 */
using Android.Content;
using Android.Content.PM;
using System;
using System.Collections.Generic;

namespace Events.Android.App.Permissions
{
    public class PermissionsRequestResultRouter : IPermissionRequestResultSink, IPermissionsRequestResultSource
    {
        public PermissionsRequestResultRouter() { }

        public event EventHandler<PermissionsRequestResultEventArgs> PermissionsRequestResultReceived;

        public void ReceiveResponse(short requestCode, IDictionary<RuntimePermission, Permission> result)
        {
            // With no subscribers the response is dropped, and nothing is stored for later
            // subscribers.
            if (PermissionsRequestResultReceived == null)
                return;

            PermissionsRequestResultReceived(this, new PermissionsRequestResultEventArgs(requestCode, result));
        }
    }
}
