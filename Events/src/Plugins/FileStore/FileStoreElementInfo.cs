using System;

namespace Events.Plugins.FileStore
{
    /// <summary>
    /// Represents an direcotry or a file.
    /// </summary>
    public class FileStoreElementInfo : IFileStoreElementInfo
    {
        public FileStoreElementInfo()
        {
        }

        public FileAttributes Attributes { get; set; }
        public DateTime CreationTime { get; set; }
        /// <summary>
        /// Set by the caller: false stands for an entry that was not found, so the other values
        /// need not be meaningful.
        /// </summary>
        public bool Exists { get; set; }
        public DateTime LastAccessTime { get; set; }
        public DateTime LastWriteTime { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Represents an instance of the direcetroy.
    /// </summary>
    public class DirectoryInfo : FileStoreElementInfo, IDirectoryInfo
    {
    }

    /// <summary>
    /// Represents an instance of the file.
    /// </summary>
    public class FileInfo : FileStoreElementInfo, IFileInfo
    {
        /// <summary>
        /// Size in bytes as set by the caller; it has no meaning for directories.
        /// </summary>
        public long Length { get; set; }
    }
}
