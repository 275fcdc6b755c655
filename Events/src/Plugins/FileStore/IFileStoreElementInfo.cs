using System;

namespace Events.Plugins.FileStore
{
    /// <summary>
    /// Data shared by files and directories. Attributes is a flags value, so test bits with a mask,
    /// as in ReadOnly | Hidden = 3. Exists tells whether the entry is present; times and attributes
    /// should only be read once it is true.
    /// </summary>
    public interface IFileStoreElementInfo
    {
        /// <summary>
        /// Gets attributes of the current file.
        /// </summary>
        FileAttributes Attributes { get; }

        /// <summary>
        /// Gets creation time of the current file.
        /// </summary>
        DateTime CreationTime { get; }

        /// <summary>
        /// Gets a value indicating whether a file exists.
        /// </summary>
        bool Exists { get; }

        /// <summary>
        /// Gets the time the current file was last accessed.
        /// </summary>
        /// <returns>The last access time.</returns>
        DateTime LastAccessTime { get; }

        /// <summary>
        /// Gets the time when the current file was last written to.
        /// </summary>
        /// <returns>The last time the file was written.</returns>
        DateTime LastWriteTime { get; }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <returns>The name.</returns>
        String Name { get; }
    }
}
