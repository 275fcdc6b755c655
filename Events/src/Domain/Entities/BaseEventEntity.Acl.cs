/*
 * Decides whether a caller's Acl may see an event. An event with no permissions is open to
 * everyone, and a caller with no permissions sees only open events. Otherwise one shared
 * permission id is enough.
 */
using System;
using System.Linq;
using Events.Data.Domain.Json;

namespace Events.Domain.Entities
{
	public static class BaseEventEntityAclExtension
	{
		public static bool AllowAccessWithAcl(this BaseEventEntity eventEntitiy, Acl acl)
		{
			if (eventEntitiy == null)
				throw new ArgumentNullException(nameof(eventEntitiy));

			if (eventEntitiy.Acl == null || eventEntitiy.Acl.Permissions == null || eventEntitiy.Acl.Permissions.Count == 0)
				return true;

			if (acl == null || acl.Permissions == null || acl.Permissions.Count == 0)
				return false;

			return eventEntitiy.Acl.Permissions.Any(p => acl.Permissions.Contains(p));
		}
	}
}
