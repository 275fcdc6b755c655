namespace Events.Plugins.FileStore
{
    /// <summary>
    /// Directory entry: the common file and directory data, with nothing added.
    /// </summary>
    public interface IDirectoryInfo : IFileStoreElementInfo
    {
    }
}
