/*
 * Adds tags to a push service only when RegisteredTags does not already contain them. It checks
 * and registers one tag at a time, so each new tag gets its own RegisterLocal call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Events.Plugins.PushNotifications
{
	public static class PushServiceExtensions
	{
		public static void RegisterLocalIfNeeded(this IPushService pushService, PushTag tag)
		{
			if ( pushService.RegisteredTags.Contains(tag) )
				return;

			pushService.RegisterLocal(tag);
		}

		public static void RegisterLocalIfNeeded(this IPushService pushService, IEnumerable<PushTag> tags)
		{
			foreach ( var tag in tags )
			{
				pushService.RegisterLocalIfNeeded(tag);
			}
		}
	}
}
