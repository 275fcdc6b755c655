/*
 * Exception that records which runtime permission was required; it carries the default exception
 * message.
 */
using System;
using Events.Android.App.Permissions;

namespace Events.Android.Services.Photo
{
	public class PermissionException : Exception
	{
		public PermissionException(RuntimePermission permission)
		{
			Permission = permission;
		}

		public RuntimePermission Permission { get; }
	}
}
