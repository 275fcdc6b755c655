// Stand-in for SharpZipLib's virtual file system: the file operations the zip code goes through.

using System;
using System.Collections.Generic;
using System.IO;

namespace ICSharpCode.SharpZipLib.VirtualFileSystem
{
    public interface IVirtualFileSystem
    {
        IEnumerable<string> GetFiles(string directory);

        IEnumerable<string> GetDirectories(string directory);

        string GetFullPath(string path);

        IDirectoryInfo GetDirectoryInfo(string directoryName);

        IFileInfo GetFileInfo(string filename);

        void SetLastWriteTime(string name, DateTime dateTime);

        void SetAttributes(string name, FileAttributes attributes);

        void CreateDirectory(string directory);

        string GetTempFileName();

        void CopyFile(string fromFileName, string toFileName, bool overwrite);

        void MoveFile(string fromFileName, string toFileName);

        void DeleteFile(string fileName);

        VfsStream CreateFile(string filename);

        VfsStream OpenReadFile(string filename);

        VfsStream OpenWriteFile(string filename);

        string CurrentDirectory { get; }

        char DirectorySeparatorChar { get; }

        char AltDirectorySeparatorChar { get; }
    }

    /// <summary>
    /// The same values as System.IO.FileAttributes.
    /// </summary>
    [Flags]
    public enum FileAttributes
    {
        ReadOnly = 1,
        Hidden = 2,
        System = 4,
        Directory = 16,
        Archive = 32,
        Normal = 128
    }

    public interface IVfsElement
    {
        string Name { get; }

        bool Exists { get; }

        FileAttributes Attributes { get; }

        DateTime CreationTime { get; }

        DateTime LastAccessTime { get; }

        DateTime LastWriteTime { get; }
    }

    public interface IDirectoryInfo : IVfsElement
    {
    }

    public interface IFileInfo : IVfsElement
    {
        long Length { get; }
    }

    public class VfsElement : IVfsElement
    {
        public string Name { get; set; }

        public bool Exists { get; set; }

        public FileAttributes Attributes { get; set; }

        public DateTime CreationTime { get; set; }

        public DateTime LastAccessTime { get; set; }

        public DateTime LastWriteTime { get; set; }
    }

    /// <summary>
    /// A stream of a file of the virtual file system, with the file's name.
    /// </summary>
    public abstract class VfsStream : Stream
    {
        public abstract string Name { get; }
    }

    /// <summary>
    /// Wraps the stream that a file system opened; disposing it disposes that stream.
    /// </summary>
    public class VfsFileStream : VfsStream
    {
        readonly Stream _stream;
        readonly string _name;

        public VfsFileStream(string name, Stream stream)
        {
            _name = name;
            _stream = stream ?? throw new ArgumentNullException(nameof(stream));
        }

        public override string Name { get { return _name; } }
        public override bool CanRead { get { return _stream.CanRead; } }
        public override bool CanSeek { get { return _stream.CanSeek; } }
        public override bool CanWrite { get { return _stream.CanWrite; } }
        public override long Length { get { return _stream.Length; } }
        public override long Position { get { return _stream.Position; } set { _stream.Position = value; } }
        public override void Flush() { _stream.Flush(); }
        public override int Read(byte[] buffer, int offset, int count) { return _stream.Read(buffer, offset, count); }
        public override long Seek(long offset, SeekOrigin origin) { return _stream.Seek(offset, origin); }
        public override void SetLength(long value) { _stream.SetLength(value); }
        public override void Write(byte[] buffer, int offset, int count) { _stream.Write(buffer, offset, count); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _stream.Dispose();
            base.Dispose(disposing);
        }
    }
}
