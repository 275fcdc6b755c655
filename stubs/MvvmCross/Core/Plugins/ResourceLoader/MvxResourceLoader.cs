// Stand-in for MvvmCross 4's ResourceLoader plugin (MvvmCross.Plugins.ResourceLoader).
//
// The base of the platform's loader, which only has to open a resource's stream.
using System;
using System.IO;
using System.IO.Compression;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.File;

namespace MvvmCross.Plugins.ResourceLoader
{
	public abstract class MvxResourceLoader : IMvxResourceLoader
	{
		public abstract void GetResourceStream(string resourcePath, Action<Stream> streamAction);

		/// <summary>
		/// True when the resource can be opened.
		/// </summary>
		public virtual bool ResourceExists(string resourcePath)
		{
			try
			{
				GetResourceStream(resourcePath, stream => { });
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public virtual string GetTextResource(string resourcePath)
		{
			string text = null;
			GetResourceStream(resourcePath, stream =>
			{
				using (var reader = new StreamReader(stream))
					text = reader.ReadToEnd();
			});
			return text;
		}

		/// <summary>
		/// The archive is read from the app's resources when there is one at archivePath, else from the file store;
		/// destinationFolder names the folder the caller fills, the loader only reads.
		/// </summary>
		public virtual void FillArchiveResourceAndDo(string archivePath, string destinationFolder, string folderInArchive, Action<string, Func<Stream>> entryAction)
		{
			Action<Stream> readArchive = stream =>
			{
				var prefix = folderInArchive == "." || string.IsNullOrEmpty(folderInArchive) ? string.Empty : folderInArchive.TrimEnd('/') + "/";
				using (var archive = new ZipArchive(stream, ZipArchiveMode.Read, true))
				{
					foreach (var entry in archive.Entries)
					{
						if (entry.FullName.EndsWith("/") || !entry.FullName.StartsWith(prefix, StringComparison.Ordinal))
							continue;
						var current = entry;
						entryAction(entry.FullName.Substring(prefix.Length), () => current.Open());
					}
				}
			};
			if (ResourceExists(archivePath))
			{
				GetResourceStream(archivePath, readArchive);
				return;
			}
			using (var stream = Mvx.Resolve<IMvxFileStore>().OpenRead(archivePath))
				readArchive(stream);
		}
	}

	public class PluginLoader : IMvxPluginLoader
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		/// <summary>
		/// The platform's plugin registers its resource loader.
		/// </summary>
		public void EnsureLoaded()
		{
			Mvx.Resolve<IMvxPluginManager>().EnsurePlatformAdaptionLoaded<PluginLoader>();
		}
	}
}
