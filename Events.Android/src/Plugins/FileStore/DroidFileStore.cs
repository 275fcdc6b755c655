/*
 * Extends the MvvmCross Android file store with file metadata, attribute and timestamp setters,
 * and temp names under the app cache directory. Attribute values are converted both ways through
 * FileAttributeExtensions. The application context is resolved from the MvvmCross container on
 * first use and then kept.
 */
using System;
using System.IO;
using Android.Content;
using Events.Plugins.FileStore;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;
using MvvmCross.Plugins.File.Droid;

namespace Events.Android.Plugins.FileStore
{
	public class DroidFileStore : MvxAndroidFileStore, IFileStore
	{
		Context _applicationContext;

		public DroidFileStore()
		{
			
		}

		/// <summary>
		/// The context is fetched lazily, so IMvxAndroidGlobals must be registered before the first
		/// temp name is requested.
		/// </summary>
		private Context ApplicationContext
		{
			get
			{
				if (_applicationContext == null)
				{
					_applicationContext = Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext;
				}
				return _applicationContext;
			}
		}

		#region IFileStore implementation

		/// <summary>
		/// Properties are read from System.IO.DirectoryInfo even when the directory is missing, and
		/// Exists reports that case.
		/// </summary>
		public IDirectoryInfo GetDirectoryInfo(string path)
		{
			var dir = new System.IO.DirectoryInfo(path);
			return new Events.Plugins.FileStore.DirectoryInfo()
				{
					Attributes = dir.Attributes.ToCrossPlatform(),
					CreationTime = dir.CreationTime,
					Exists = dir.Exists,
					LastAccessTime = dir.LastAccessTime,
					LastWriteTime = dir.LastWriteTime,
					Name = dir.Name
				};
		}

		public IFileInfo GetFileInfo(string filename)
		{
			// Length is read only for an existing file; reading it on a missing one throws.
			var file = new System.IO.FileInfo(filename);
			return new Events.Plugins.FileStore.FileInfo()
			{
				Attributes = file.Attributes.ToCrossPlatform(),
				CreationTime = file.CreationTime,
				Exists = file.Exists,
				LastAccessTime = file.LastAccessTime,
				LastWriteTime = file.LastWriteTime,
				Name = file.Name,
				Length = file.Exists ? file.Length : 0
			};
		}

		public void SetLastWriteTime(string name, DateTime dateTime)
		{
			System.IO.File.SetLastWriteTime(name, dateTime);
		}

		public void SetAttributes(string name, Events.Plugins.FileStore.FileAttributes attributes)
		{
			System.IO.File.SetAttributes(name, attributes.ToNative());
		}

		public string GetFullPath(string path)
		{
			return FullPath(path);
		}

		/// <summary>
		/// Only builds a path from a new GUID in the cache directory. No file is created, and each
		/// call gives a different name.
		/// </summary>
		public string GetTempFileName()
		{
			string tempDirectory = ApplicationContext.CacheDir.Path;
			string tempFileName = Path.Combine(tempDirectory, Guid.NewGuid().ToString());
			return tempFileName;
		}

		public char DirectorySeparatorChar => Path.DirectorySeparatorChar;

		public char AltDirectorySeparatorChar => Path.AltDirectorySeparatorChar;

		#endregion
	}
}
