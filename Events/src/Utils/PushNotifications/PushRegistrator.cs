/*
 * Adds tags to a push service's local set; syncing happens elsewhere. Permanent tags come from
 * whichever of build info, platform info and notification settings resolve: the app id,
 * platform-<name>, and each bundled tag. Language handling keeps a single language-<culture> tag.
 */
using System;
using System.Linq;
using Events.Plugins.PushNotifications;
using Events.PlatformBridge;

namespace Events.Utils.PushNotifications
{
	public static class PushRegistrator
	{
		public static void RegisterLocalPermanentTags(IPushService pushService)
		{
			var registeredTags = pushService.RegisteredTags;
			IBuildInfo buildInfo;
			if ( MvxUtils.SafeTryResolve(out buildInfo) )
			{
				pushService.RegisterLocalIfNeeded(new PushTag { Name = buildInfo.AppId });
			}
			IPlatformInfo platformInfo;
			if ( MvxUtils.SafeTryResolve(out platformInfo) )
			{
				// Example: a platform whose value prints as iOS gives the tag platform-ios.
				pushService.RegisterLocalIfNeeded(new PushTag { Name = $"platform-{platformInfo.Platform.ToString().ToLower()}" });
			}
			INotificationSettingsManager notificationSettingsManager;
			if ( MvxUtils.SafeTryResolve(out notificationSettingsManager) )
			{
				pushService.RegisterLocalIfNeeded(notificationSettingsManager.BundledNotificationTags.Select(str => new PushTag { Name = str }));
			}
		}

		public static void RegisterLocalLanguageTags(IPushService pushService, System.Globalization.CultureInfo cultureInfo)
		{
			var registeredTags = pushService.RegisteredTags;
			const string languageTagPrefix = "language";
			var currentTag = $"{languageTagPrefix}-{cultureInfo.Name}";
			// Example: for culture fr-FR the current tag is language-fr-FR. Both language-en-US
			// and any other tag starting with language (ordinal match) are removed, and
			// language-fr-FR is added if missing.
			var langTagsToRemove = registeredTags.Where(t => t.Name.StartsWith(languageTagPrefix, StringComparison.Ordinal) && t.Name != currentTag).ToList();
			pushService.UnregisterLocal(langTagsToRemove);
			pushService.RegisterLocalIfNeeded(new PushTag { Name = currentTag });
		}
	}
}
