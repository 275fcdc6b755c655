/*
 * Exposes an event that is raised when a permissions request result arrives.
 */
using System;

namespace Events.Android.App.Permissions
{
	public interface IPermissionsRequestResultSource
	{
		event EventHandler<PermissionsRequestResultEventArgs> PermissionsRequestResultReceived;
	}
}
