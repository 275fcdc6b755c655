/*
 * Adapts the app's IFileStore to SharpZipLib's IVirtualFileSystem so zip code works through the
 * file store. Most members forward a single call. The info queries copy fields into the local
 * DirectoryInfo and FileInfo types and cast the attribute enums between the two libraries. The
 * stream methods wrap the file store's streams in VfsFileStream together with the file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.VirtualFileSystem;
using Events.Plugins.FileStore;

namespace Events.Services.VirtualFileSystem
{
	public class VirtualFileSystem : IVirtualFileSystem
	{
		readonly IFileStore _fileStore;

		public VirtualFileSystem(IFileStore fileStore)
		{
			_fileStore = fileStore;
		}

		public IEnumerable<string> GetFiles(string directory)
		{
			return _fileStore.GetFilesIn(directory);
		}

		public IEnumerable<string> GetDirectories(string directory)
		{
			return _fileStore.GetFoldersIn(directory);
		}

		public string GetFullPath(string path)
		{
			return _fileStore.GetFullPath(path);
		}

		public ICSharpCode.SharpZipLib.VirtualFileSystem.IDirectoryInfo GetDirectoryInfo(string directoryName)
		{
			var di = _fileStore.GetDirectoryInfo(directoryName);
			// The enum cast keeps the numeric value, so attributes map correctly only where both
			// FileAttributes enums use the same flag values.
			return new DirectoryInfo
			{
				Attributes = (ICSharpCode.SharpZipLib.VirtualFileSystem.FileAttributes)di.Attributes,
				CreationTime = di.CreationTime,
				Exists = di.Exists,
				LastAccessTime = di.LastAccessTime,
				LastWriteTime = di.LastWriteTime,
				Name = di.Name
			};
		}

		public ICSharpCode.SharpZipLib.VirtualFileSystem.IFileInfo GetFileInfo(string filename)
		{
			var fi = _fileStore.GetFileInfo(filename);
			return new FileInfo
			{
				Attributes = (ICSharpCode.SharpZipLib.VirtualFileSystem.FileAttributes)fi.Attributes,
				CreationTime = fi.CreationTime,
				Exists = fi.Exists,
				LastAccessTime = fi.LastAccessTime,
				LastWriteTime = fi.LastWriteTime,
				Name = fi.Name,
				Length = fi.Length
			};
		}

		public void SetLastWriteTime(string name, DateTime dateTime)
		{
			_fileStore.SetLastWriteTime(name, dateTime);
		}

		public void SetAttributes(string name, ICSharpCode.SharpZipLib.VirtualFileSystem.FileAttributes attributes)
		{
			// Same numeric cast in the other direction, from SharpZipLib attributes to file store
			// attributes.
			_fileStore.SetAttributes(name, (Plugins.FileStore.FileAttributes)attributes);
		}

		public void CreateDirectory(string directory)
		{
			_fileStore.EnsureFolderExists(directory);
		}

		public string GetTempFileName()
		{
			return _fileStore.GetTempFileName();
		}

		public void CopyFile(string fromFileName, string toFileName, bool overwrite)
		{
			// If the target exists and overwrite is false, the copy is skipped silently rather
			// than reported.
			if (_fileStore.Exists(toFileName) && !overwrite)
				return;

			// Both streams stay open until the whole content is copied, then are disposed in
			// reverse order.
			using (var fromStream = _fileStore.OpenRead(fromFileName))
			using (var toStream = _fileStore.OpenWrite(toFileName))
				fromStream.CopyTo(toStream);
		}

		public void MoveFile(string fromFileName, string toFileName)
		{
			// Passes true to TryMove; a false result becomes an InvalidOperationException naming
			// both paths.
			var moved = _fileStore.TryMove(fromFileName, toFileName, true);
			if (!moved)
				throw new InvalidOperationException(String.Format("Cannot move file from {0} to {1}", fromFileName, toFileName));
		}

		public void DeleteFile(string fileName)
		{
			_fileStore.DeleteFile(fileName);
		}

		public VfsStream CreateFile(string filename)
		{
			// CreateFile and OpenWriteFile behave the same here, both opening through OpenWrite.
			var s = _fileStore.OpenWrite(filename);
			return new VfsFileStream(filename, s);
		}

		public VfsStream OpenReadFile(string filename)
		{
			var s = _fileStore.OpenRead(filename);
			return new VfsFileStream(filename, s);
		}

		public VfsStream OpenWriteFile(string filename)
		{
			var s = _fileStore.OpenWrite(filename);
			return new VfsFileStream(filename, s);

		}

		public string CurrentDirectory
		{
			// Resolves an empty relative path through the file store to get its root as the
			// current directory.
			get { return _fileStore.GetFullPath(String.Empty); }
		}

		public char DirectorySeparatorChar
		{
			get { return _fileStore.DirectorySeparatorChar; }
		}

		public char AltDirectorySeparatorChar
		{
			get { return _fileStore.AltDirectorySeparatorChar; }
		}
	}
}
