/*
 * Extends the MvvmCross file store with file and directory metadata, write times, attributes,
 * full-path resolution, temporary file names and both separator characters.
 */
using System;
using MvvmCross.Plugins.File;

namespace Events.Plugins.FileStore
{
    public interface IFileStore : IMvxFileStore
    {
        IDirectoryInfo GetDirectoryInfo(string directoryName);
        IFileInfo GetFileInfo(string filename);

        void SetLastWriteTime(string name, DateTime dateTime);
        /// <summary>
        /// FileAttributes is a Flags enum, so values combine: ReadOnly | Hidden is 1 + 2 = 3.
        /// </summary>
        void SetAttributes(string name, FileAttributes attributes);
        string GetFullPath(string path);
        string GetTempFileName();

        Char DirectorySeparatorChar { get; }
        Char AltDirectorySeparatorChar { get; }
    }
}
