// Stand-in for MvvmCross 4's File plugin (MvvmCross.Plugins.File): the file store over System.IO.
//
// Relative paths are taken below a root folder that the platform gives (BasePath); absolute paths are used as they are.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Plugins.File
{
	public interface IMvxFileStore
	{
		bool Exists(string path);
		bool FolderExists(string folderPath);
		string PathCombine(string items0, string items1);
		string NativePath(string path);
		void EnsureFolderExists(string folderPath);
		IEnumerable<string> GetFilesIn(string folderPath);
		IEnumerable<string> GetFoldersIn(string folderPath);
		void DeleteFile(string path);
		void DeleteFolder(string folderPath, bool recursive);
		bool TryMove(string from, string to, bool overwrite);
		Stream OpenRead(string path);
		Stream OpenWrite(string path);
		bool TryReadBinaryFile(string path, Func<Stream, bool> readMethod);
		void WriteFile(string path, string contents);
		void WriteFile(string path, IEnumerable<byte> contents);
		void WriteFile(string path, Stream contents);
		void WriteFile(string path, Action<Stream> writeMethod);
		Task<bool> TryCreateFolderAsync(string folderPath);
		Task<bool> FolderExistsAsync(string folderPath);
	}

	public interface IMvxFileStoreAsync
	{
		Task<bool> TryCreateFolderAsync(string folderPath);
		Task<bool> FolderExistsAsync(string folderPath);
	}

	public class MvxIoFileStoreBase : IMvxFileStore, IMvxFileStoreAsync
	{
		public MvxIoFileStoreBase(string basePath = null)
		{
			BasePath = basePath;
		}

		/// <summary>
		/// The root of relative paths; null means the process's current folder.
		/// </summary>
		public string BasePath { get; set; }

		public bool Exists(string path)
		{
			return System.IO.File.Exists(FullPath(path));
		}

		public bool FolderExists(string folderPath)
		{
			return Directory.Exists(FullPath(folderPath));
		}

		public string PathCombine(string items0, string items1)
		{
			return Path.Combine(items0, items1);
		}

		public string NativePath(string path)
		{
			return FullPath(path);
		}

		public void EnsureFolderExists(string folderPath)
		{
			Directory.CreateDirectory(FullPath(folderPath));
		}

		public IEnumerable<string> GetFilesIn(string folderPath)
		{
			return Directory.GetFiles(FullPath(folderPath));
		}

		public IEnumerable<string> GetFoldersIn(string folderPath)
		{
			return Directory.GetDirectories(FullPath(folderPath));
		}

		public void DeleteFile(string path)
		{
			System.IO.File.Delete(FullPath(path));
		}

		public void DeleteFolder(string folderPath, bool recursive)
		{
			Directory.Delete(FullPath(folderPath), recursive);
		}

		/// <summary>
		/// False when the source is missing, or the target exists and may not be overwritten, or the move fails.
		/// </summary>
		public bool TryMove(string from, string to, bool overwrite)
		{
			try
			{
				var source = FullPath(from);
				if (!System.IO.File.Exists(source))
					return false;
				System.IO.File.Move(source, FullPath(to), overwrite);
				return true;
			}
			catch (IOException)
			{
				return false;
			}
		}

		public Stream OpenRead(string path)
		{
			return System.IO.File.OpenRead(FullPath(path));
		}

		/// <summary>
		/// Creates or truncates the file; its folder must exist.
		/// </summary>
		public Stream OpenWrite(string path)
		{
			return new FileStream(FullPath(path), FileMode.Create, FileAccess.Write);
		}

		/// <summary>
		/// False when the file is missing; otherwise what readMethod returns.
		/// </summary>
		public bool TryReadBinaryFile(string path, Func<Stream, bool> readMethod)
		{
			var fullPath = FullPath(path);
			if (!System.IO.File.Exists(fullPath))
				return false;
			using (var stream = System.IO.File.OpenRead(fullPath))
				return readMethod(stream);
		}

		public void WriteFile(string path, string contents)
		{
			WriteFile(path, stream =>
			{
				using (var writer = new StreamWriter(stream, new UTF8Encoding(false)))
					writer.Write(contents);
			});
		}

		public void WriteFile(string path, IEnumerable<byte> contents)
		{
			var bytes = contents as byte[] ?? contents.ToArray();
			WriteFile(path, stream => stream.Write(bytes, 0, bytes.Length));
		}

		public void WriteFile(string path, Stream contents)
		{
			WriteFile(path, stream => contents.CopyTo(stream));
		}

		public void WriteFile(string path, Action<Stream> writeMethod)
		{
			using (var stream = OpenWrite(path))
				writeMethod(stream);
		}

		public Task<bool> TryCreateFolderAsync(string folderPath)
		{
			try
			{
				EnsureFolderExists(folderPath);
				return Task.FromResult(true);
			}
			catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException)
			{
				return Task.FromResult(false);
			}
		}

		public Task<bool> FolderExistsAsync(string folderPath)
		{
			return Task.FromResult(FolderExists(folderPath));
		}

		protected virtual string FullPath(string path)
		{
			return string.IsNullOrEmpty(BasePath) ? Path.GetFullPath(path) : Path.Combine(BasePath, path);
		}
	}

	public class PluginLoader : IMvxPluginLoader
	{
		public static readonly PluginLoader Instance = new PluginLoader();

		/// <summary>
		/// The platform's plugin registers the file store with its root folder.
		/// </summary>
		public void EnsureLoaded()
		{
			Mvx.Resolve<IMvxPluginManager>().EnsurePlatformAdaptionLoaded<PluginLoader>();
		}
	}
}
