/*
 * Static helpers that track a content version for each update key and locale through
 * IUpdateVersionsAccessor, resolving their services from the MvvmCross container on every call.
 * Each UpdateInfo holds an available and an actual version, both stored as JSON text of an
 * UpdateVersion. SyncVersionsAsync runs the conference-info update and then stamps a new available
 * version on every given key. ShouldUpdate compares available with actual. Once EqualizeVersions
 * copies available into actual, ShouldUpdate returns false for that key until a later sync changes
 * the available version.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Events.Data.Domain;
using Events.DAL;
using Events.PlatformBridge;
using Events.Services.Update.Behavior;
using Events.DAL.Accessors.Interface;
using Events.Conference;
using Events.Services.Settings.Strategies;

using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using System.Linq;

namespace Events.Services.Update
{
	public static class VersionsHelper
	{
		/// <summary>
		/// Supplies the Id of newly created UpdateInfo records; the seed is the clock ticks cast to
		/// int.
		/// </summary>
		private static readonly Random _random = new Random((int)DateTime.Now.Ticks);

		/// <summary>
		/// Example: with actual {v1, 10:00}, an available {v1, 11:00} gives true, {v1, 09:00} gives
		/// false, and {v2, 09:00} gives true, because any change of content version counts but only
		/// a later timestamp does.
		/// </summary>
		public static bool ShouldUpdate(string key, string locale)
		{
			var versionsAccessor = Mvx.Resolve<IUpdateVersionsAccessor>();
			var update = versionsAccessor.GetInfo(key, locale);

			if (update == null || update.AvailableVersion == null)
				return false;

			if (update.ActualVersion == null)
				return true;

			var available = DeserializeVersion(update.AvailableVersion);
			var actual = DeserializeVersion(update.ActualVersion);

			return available.ContentVersion != actual.ContentVersion || available.Timestamp > actual.Timestamp;
		}

		public static Task SyncVersionsAsync(ConferenceContext context, Uri baseUpdateUri, IEnumerable<IUpdateBehavior> updates, string localeString, string contentVersion)
		{
			// Version keys come from each behavior's VersionKey, with null or empty ones dropped.
			// The query is lazy, so it is only enumerated in the loop, after the conference-info
			// update finishes.
			return SyncVersionsAsync(context, baseUpdateUri, 
			                         updates.Select(update => update.VersionKey)
			                         .Where(versionKey => !string.IsNullOrEmpty(versionKey)),
			                         localeString, contentVersion);
		}

		private static async Task SyncVersionsAsync(ConferenceContext context, Uri baseUpdateUri, IEnumerable<string> versionKeys, string localeString, string contentVersion)
		{
			var updateStragegyFactory = MvvmCross.Platform.Mvx.Resolve<IUpdateStrategyFactory>();
			var updateStrategy = updateStragegyFactory.GetConferenceInfoUpdate(context, baseUpdateUri, localeString);
			// Because of ConfigureAwait(false), ApplyUpdate and the accessor writes below may run
			// off the caller's synchronization context.
			await updateStrategy.LoadUpdateAsync(CancellationToken.None).ConfigureAwait(false);
			updateStrategy.ApplyUpdate();

			// This is read only after the conference-info update is applied. The stored long is
			// treated as DateTime ticks and becomes the shared timestamp of every new available
			// version.
			var versionTime = (long)MvvmCross.Platform.Mvx.Resolve<IPreferences>().GetPreference("ConferenceInfoUpdate#version");
			var timestamp = new DateTime(versionTime);

			var accessor = MvvmCross.Platform.Mvx.Resolve<IUpdateVersionsAccessor>();
			foreach(var versionKey in versionKeys)
			{
				var update = FindOrCreateUpdateInfo(accessor, versionKey, localeString);
				var version = new UpdateVersion { ContentVersion = contentVersion, Timestamp = timestamp };
				update.AvailableVersion = SerializeVersion(version);
				// ClearAll is called for the key before the record is written back. A record that
				// was found keeps its ActualVersion, so ShouldUpdate still compares against it.
				accessor.ClearAll(versionKey);
				accessor.AddOrUpdate(update);
			}
		}

		/// <summary>
		/// A newly created record is not stored here; it reaches storage only when the caller
		/// passes it to AddOrUpdate.
		/// </summary>
		public static UpdateInfo FindOrCreateUpdateInfo(IUpdateVersionsAccessor accessor, string name, string locale)
		{
			var update = accessor.GetInfo(name, locale);
			if (update == null)
			{
				update = new UpdateInfo
				{
					Id = _random.Next(),
					Name = name,
					Locale = locale,
				};
			}
			return update;
		}

		public static void RemoveUpdateInfoNotMatchingLocale(IUpdateVersionsAccessor accessor, string name, string locale)
		{
			accessor.ClearAllNotMatchingLocale(name, locale);
		}

		public static void EqualizeVersions(string key, string locale)
		{
			var accessor = MvvmCross.Platform.Mvx.Resolve<IUpdateVersionsAccessor>();
			var update = accessor.GetInfo(key, locale);
			update.ActualVersion = update.AvailableVersion;
			accessor.AddOrUpdate(update);
		}

		public static string SerializeVersion(UpdateVersion version)
		{
			var jsonProvider = MvvmCross.Platform.Mvx.Resolve<IMvxJsonConverter>();
			// The resolved JSON converter is cast to IMvxTextSerializer to reach its text
			// serialization methods; DeserializeVersion resolves and casts it the same way.
			var serializer = (IMvxTextSerializer)jsonProvider;
			return serializer.SerializeObject(version);
		}

		public static UpdateVersion DeserializeVersion(string version)
		{
			var jsonProvider = MvvmCross.Platform.Mvx.Resolve<IMvxJsonConverter>();
			var serializer = (IMvxTextSerializer)jsonProvider;
			return serializer.DeserializeObject<UpdateVersion>(version);
		}
	}
}
