/*
 * Concrete SharpZipLib virtual file system info types; file info adds a length.
 */
using ICSharpCode.SharpZipLib.VirtualFileSystem;

namespace Events.Services.VirtualFileSystem
{
	public class DirectoryInfo : VfsElement, IDirectoryInfo
	{
	}

	public class FileInfo : VfsElement, IFileInfo
	{
		public long Length { get; set; }
	}
}
