/*
 * Runs the mandatory "settings" update. After the base load it caches the conference's logo, icon,
 * menu logo and default session image. It then downloads each zipped web-view bundle and unpacks
 * it under the context root's webviews folder, keeping only entries whose paths stay inside.
 * Applying skips the base apply, applies the update itself and equalizes versions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Events.Services.Update.Behavior
{
	using System.Threading;

	using Events.Components.Impl;
	using Events.Net;

	using MvvmCross.Plugins.File;
	using MvvmCross.Plugins.Network.Rest;

	sealed class SettingsUpdateStrategy : BaseUpdateStrategy<SettingsUpdate>
	{
		public SettingsUpdateStrategy(
			IUpdateManager updateManager,
			ConferenceContext context,
			Uri baseUpdateUri,
			Utils.NotificationCenter notificationsCenter,
			string localeString)
			: base(
				updateManager,
				context,
				baseUpdateUri,
				localeString,
				notificationsCenter)
		{
		}

		/// <summary>
		/// The base result is returned unchanged; failed cache downloads are logged and skipped.
		/// </summary>
		public override async System.Threading.Tasks.Task<bool> LoadUpdateAsync(CancellationToken ct)
		{
			bool b = await base.LoadUpdateAsync(ct);
			if (Update != null)
			{
				await LoadSettingsResources(Update.Conference).ConfigureAwait(false);
			}
			return b;
		}

		/// <summary>
		/// Resolved when the strategy is constructed, so IPlatformInfo must be registered by then.
		/// </summary>
		readonly Events.PlatformBridge.IPlatformInfo _platformInfo = MvvmCross.Platform.Mvx.Resolve<Events.PlatformBridge.IPlatformInfo>();

		IEnumerable<string> ConferencePrimaryResources(Events.Conference.IConference conference)
		{
			// Null and empty URLs are dropped; the menu logo URL gets "-" and the lowercased
			// platform name appended.
			var urlsToLoad = new[]
				{
					conference.Settings.Logo.MenuUpperLogoUrl, conference.Settings.Logo.IconUrl,
					conference.Settings.MenuLogoUrl + "-" + _platformInfo.Platform.ToString().ToLower(),
					conference.Settings.DefaultSessionImageUri != null ? conference.Settings.DefaultSessionImageUri.AbsoluteUri : null
				}.Where(i => !string.IsNullOrEmpty(i));

			return urlsToLoad;
		}

		protected override string VersionKey
		{
			get
			{
				return "settings";
			}
		}

		public async Task LoadSettingsResources(Events.Conference.IConference conference)
		{
			IEnumerable<string> urlsToLoad = ConferencePrimaryResources(conference);

			var cacheLoader = MvvmCross.Platform.Mvx.Resolve<IMvxCacheLoader>();
			// Downloads run one at a time; a failing URL is logged and the loop continues.
			foreach (string uri in urlsToLoad)
			{
				// downloading content for background (adding then to file system storage)

				try
				{
					await cacheLoader.DownloadToCache(uri).ConfigureAwait(false);
				}
				catch (Exception ex)
				{
					_logger.Error("Error while loading Settings resource", ex);
				}
			}

			// Download archive bundles and unzip them
			if (Update != null)
			{
				var restClient = MvvmCross.Platform.Mvx.Resolve<IMvxRestClient>();
				var fileStore = MvvmCross.Platform.Mvx.Resolve<IMvxFileStore>();
                var resourceLoader = MvvmCross.Platform.Mvx.Resolve<MvvmCross.Platform.Platform.IMvxResourceLoader>();
                foreach (var webBundleUri in WebBundleResources(Update.Conference))
				{
					// Example: with Root "/r" and a bundle URL ending in "/b/site.zip", zipPath is
					// "/r/webviews/site.zip" and the archive is saved as
					// "/r/webviews/site.zip.zip".
					string rootPath = Update.Conference.Context.Root + "/webviews";
					// The folder is named after the bundle's file name, where ZipWebViewContentResolver
					// looks for an unpacked bundle.
					string zipPath = rootPath + '/' + System.IO.Path.GetFileName(webBundleUri.AbsolutePath);
                    // The existence check runs only if creation succeeded; either one failing
                    // skips this bundle with a trace.
                    if (await fileStore.TryCreateFolderAsync(zipPath).ConfigureAwait(false) && await fileStore.FolderExistsAsync(zipPath).ConfigureAwait(false))
                    {
                        var request = new MvxRestRequest(webBundleUri);
                        var zipResponse = await restClient.MakeStreamRequestAsync(request).ConfigureAwait(false);
                        if (zipResponse.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            // The archive is stored beside its folder, where it is read from below.
                            fileStore.WriteFile(zipPath + ".zip", zipResponse.Stream);
                            // Records written paths so an entry path repeated in the archive is
                            // written once, from its first occurrence.
                            var handled = new System.Collections.Generic.List<string>();
                            resourceLoader.FillArchiveResourceAndDo(zipPath + ".zip", zipPath, ".", (path, stream) =>
                            {
                                // Entries that would land outside zipPath are traced and not
                                // written.
                                if (!IsWithinFolder(path))
                                {
                                    MvvmCross.Platform.Mvx.Trace("Skipping archive entry outside of " + zipPath + ": " + path);
                                    return;
                                }
                                if (!handled.Contains(path))
                                {
                                    handled.Add(path);
                                    // The entry stream is opened only for new, in-folder paths,
                                    // and both streams are disposed after the write.
                                    using (var s = stream())
                                    using (var fs = StreamExtensions.LoadUntil(s, -1))
                                    {
                                        fileStore.WriteFile(zipPath + '/' + path, fs);
                                    }
                                }
                            });
                        }
                    }
                    else
                    {
                        MvvmCross.Platform.Mvx.Trace("Unable to create folder " + zipPath);
                    }
                }
            }
		}

		/// <summary>
		/// Rejects empty, rooted and colon-containing paths, then counts depth per segment: a name
		/// adds one, ".." subtracts one, and empty and "." segments count nothing. Example:
		/// "a/../b" goes 1, 0, 1 and passes; "../x" reaches -1 and fails.
		/// </summary>
		private static bool IsWithinFolder(string entryPath)
		{
			if (string.IsNullOrEmpty(entryPath) || entryPath[0] == '/' || entryPath[0] == '\\' || entryPath.Contains(":"))
				return false;
			int depth = 0;
			foreach (var segment in entryPath.Split('/', '\\'))
			{
				if (segment == "..")
				{
					if (--depth < 0)
						return false;
				}
				else if (segment.Length > 0 && segment != ".")
				{
					depth++;
				}
			}
			return true;
		}

		/// <summary>
		/// Only WebViewComponent entries of type Zip contribute, each Url converted to a Uri
		/// through UriBuilder.
		/// </summary>
		System.Collections.Generic.IEnumerable<Uri> WebBundleResources(Events.Conference.IConference conf) =>
				conf.Settings.UIComponents.OfType<WebViewComponent>().Where(c => c.ComponentType == WebViewComponentType.Zip).Select(c => new UriBuilder(c.Url).Uri);

		/// <summary>
		/// The base ApplyUpdate is not called; a null Update logs and returns before anything is
		/// applied or any versions are touched.
		/// </summary>
		public override void ApplyUpdate()
		{
            _logger.Info("Update applying is started");

			if (Update == null)
			{
				_logger.Info("update is null; stop applying update");
				return;
			}

			Update.Apply();
			_logger.Info("Update applying is ended");
			// Versions for "settings" are equalized only after Apply returns, so an Apply that
			// throws leaves them unchanged.
			if (VersionKey != null)
				VersionsHelper.EqualizeVersions(VersionKey, _updateLocale);
		}

		public override bool Mandatory
		{
			get
			{
				return true;
			}
		}
	}
}
