/*
 * Carries a permission request's code and the grant outcome for each requested permission to
 * handlers of the result event.
 */
using Android.Content.PM;
using System;
using System.Collections.Generic;

namespace Events.Android.App.Permissions
{
    public sealed class PermissionsRequestResultEventArgs : EventArgs
    {
        public PermissionsRequestResultEventArgs(short requestCode, IDictionary<RuntimePermission, Permission> results)
        {
            RequestCode = requestCode;
            Results = results;
        }

        public short RequestCode { get; }
        /// <summary>
        /// Keyed by permission, giving the granted or denied result reported for each.
        /// </summary>
        public IDictionary<RuntimePermission, Permission> Results { get; }
    }
}
