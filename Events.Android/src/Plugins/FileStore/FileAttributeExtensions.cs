/*
 * Converts between the cross-platform and the System.IO attribute flag sets. Only Archive,
 * Directory, Hidden, ReadOnly and Normal are carried over, and every other flag is dropped. Both
 * directions start from zero and OR in each matching flag, so ReadOnly|Hidden|Compressed from
 * System.IO becomes ReadOnly|Hidden. Input with none of the five flags maps to zero.
 */
using System.IO;

namespace Events.Android.Plugins.FileStore
{
	public static class FileAttributeExtensions
	{
		/// <summary>
		/// Used by DroidFileStore.SetAttributes before the value is passed to File.SetAttributes.
		/// </summary>
		public static FileAttributes ToNative(this Events.Plugins.FileStore.FileAttributes attributes)
		{
			FileAttributes result = 0;

			if (attributes.HasFlag(Events.Plugins.FileStore.FileAttributes.Archive))
			{
				result |= FileAttributes.Archive;
			}
			if (attributes.HasFlag(Events.Plugins.FileStore.FileAttributes.Directory))
			{
				result |= FileAttributes.Directory;
			}
			if (attributes.HasFlag(Events.Plugins.FileStore.FileAttributes.Hidden))
			{
				result |= FileAttributes.Hidden;
			}
			if (attributes.HasFlag(Events.Plugins.FileStore.FileAttributes.ReadOnly))
			{
				result |= FileAttributes.ReadOnly;
			}
			if (attributes.HasFlag(Events.Plugins.FileStore.FileAttributes.Normal))
			{
				result |= FileAttributes.Normal;
			}

			return result;
		}


		/// <summary>
		/// Used by DroidFileStore when it fills DirectoryInfo and FileInfo results.
		/// </summary>
		public static Events.Plugins.FileStore.FileAttributes ToCrossPlatform(this FileAttributes attributes)
		{
			Events.Plugins.FileStore.FileAttributes result = 0;

			if (attributes.HasFlag(FileAttributes.Archive))
			{
				result |= Events.Plugins.FileStore.FileAttributes.Archive;
			}
			if (attributes.HasFlag(FileAttributes.Directory))
			{
				result |= Events.Plugins.FileStore.FileAttributes.Directory;
			}
			if (attributes.HasFlag(FileAttributes.Hidden))
			{
				result |= Events.Plugins.FileStore.FileAttributes.Hidden;
			}
			if (attributes.HasFlag(FileAttributes.ReadOnly))
			{
				result |= Events.Plugins.FileStore.FileAttributes.ReadOnly;
			}
			if (attributes.HasFlag(FileAttributes.Normal))
			{
				result |= Events.Plugins.FileStore.FileAttributes.Normal;
			}

			return result;
		}
	}
}
