// Stand-in for SharpZipLib's VFS: the virtual file system in use, by default the machine's own (System.IO).

using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.VirtualFileSystem;
using VfsFileAttributes = ICSharpCode.SharpZipLib.VirtualFileSystem.FileAttributes;

namespace ICSharpCode.SharpZipLib
{
    public static class VFS
    {
        static IVirtualFileSystem _current = new SystemFileSystem();

        public static IVirtualFileSystem Current
        {
            get { return _current; }
        }

        public static void SetCurrent(IVirtualFileSystem fileSystem)
        {
            _current = fileSystem ?? throw new ArgumentNullException(nameof(fileSystem));
        }

        sealed class SystemFileSystem : IVirtualFileSystem
        {
            public IEnumerable<string> GetFiles(string directory) { return Directory.GetFiles(directory); }

            public IEnumerable<string> GetDirectories(string directory) { return Directory.GetDirectories(directory); }

            public string GetFullPath(string path) { return Path.GetFullPath(path); }

            public IDirectoryInfo GetDirectoryInfo(string directoryName)
            {
                var info = new System.IO.DirectoryInfo(directoryName);
                var result = new DirectoryElement();
                Fill(result, info);
                return result;
            }

            public IFileInfo GetFileInfo(string filename)
            {
                var info = new System.IO.FileInfo(filename);
                var result = new FileElement { Length = info.Exists ? info.Length : 0 };
                Fill(result, info);
                return result;
            }

            static void Fill(VfsElement element, FileSystemInfo info)
            {
                element.Name = info.FullName;
                element.Exists = info.Exists;
                if (!info.Exists)
                    return;
                element.Attributes = (VfsFileAttributes)info.Attributes;
                element.CreationTime = info.CreationTime;
                element.LastAccessTime = info.LastAccessTime;
                element.LastWriteTime = info.LastWriteTime;
            }

            public void SetLastWriteTime(string name, DateTime dateTime) { File.SetLastWriteTime(name, dateTime); }

            public void SetAttributes(string name, VfsFileAttributes attributes) { File.SetAttributes(name, (System.IO.FileAttributes)attributes); }

            public void CreateDirectory(string directory) { Directory.CreateDirectory(directory); }

            public string GetTempFileName() { return Path.GetTempFileName(); }

            public void CopyFile(string fromFileName, string toFileName, bool overwrite) { File.Copy(fromFileName, toFileName, overwrite); }

            public void MoveFile(string fromFileName, string toFileName) { File.Move(fromFileName, toFileName); }

            public void DeleteFile(string fileName) { File.Delete(fileName); }

            public VfsStream CreateFile(string filename) { return new VfsFileStream(filename, File.Create(filename)); }

            public VfsStream OpenReadFile(string filename) { return new VfsFileStream(filename, File.OpenRead(filename)); }

            public VfsStream OpenWriteFile(string filename) { return new VfsFileStream(filename, File.OpenWrite(filename)); }

            public string CurrentDirectory { get { return Directory.GetCurrentDirectory(); } }

            public char DirectorySeparatorChar { get { return Path.DirectorySeparatorChar; } }

            public char AltDirectorySeparatorChar { get { return Path.AltDirectorySeparatorChar; } }
        }

        sealed class DirectoryElement : VfsElement, IDirectoryInfo
        {
        }

        sealed class FileElement : VfsElement, IFileInfo
        {
            public long Length { get; set; }
        }
    }
}
