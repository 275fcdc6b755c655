using System;

namespace Events.Plugins.FileStore
{
    //
    // Summary:
    //     Provides attributes for files and directories.
    [Flags]
    public enum FileAttributes
    {
        //
        // Summary:
        //     The file is read-only.
        ReadOnly = 1,
        //
        // Summary:
        //     The file is hidden, and thus is not included in an ordinary directory listing.
        Hidden = 2,
        //
        // Summary:
        //     The file is a directory.
        Directory = 16,
        //
        // Summary:
        //     The file's archive status. Applications use this attribute to mark files for
        //     backup or removal.
        Archive = 32,
        //
        // Summary:
        //     The file is normal.
        Normal = 128,
    }
}
