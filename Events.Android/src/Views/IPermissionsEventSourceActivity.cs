/*
 * An activity that exposes an event for permission results.
 */
using System;

using Events.Android.Views;

namespace Events.Android.Views
{
	public interface IPermissionsEventSourceActivity
	{
		event EventHandler<PermissionResultEventArgs> PermissionResult;
	}
}
