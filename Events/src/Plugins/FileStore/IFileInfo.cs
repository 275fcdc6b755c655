namespace Events.Plugins.FileStore
{
    /// <summary>
    /// File entry that adds a size to the common file and directory data.
    /// </summary>
    public interface IFileInfo : IFileStoreElementInfo
    {
        /// <summary>
        /// Gets the size of the current file in bytes.
        /// </summary>
        long Length { get; }
    }
}
