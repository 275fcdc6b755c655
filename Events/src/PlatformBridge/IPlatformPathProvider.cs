namespace Events.PlatformBridge
{
    /// <summary>
    /// Provides access to different local platform sorage root.
    /// Most of the time the LocalPath will be used to read and write temporary data.
    /// </summary>
    public interface IPlatformPathProvider
    {
        /// <summary>
        /// Gets the local path for this platform.
        /// In real implementation it can have different location to read and write data on device.
        /// Data put in this folder may be wiped out by user or system. 
        /// </summary>
        /// <value>The local path.</value>
        string LocalPath { get; }

        /// <summary>
        /// Gets the bundle path for this platform.
        /// This path supposed to contain application internal data in read-only mode.
        /// </summary>
        /// <value>The bundle path.</value>
        string BundlePath { get; }

        /// <summary>
        /// Gets the bundled "../Bundle/Update" folder.
        /// This folder contain predownloaded updates
        /// and these files will be moved into cache
        /// at first application start 
        /// </summary>
        string BundleFolder { get; }

        /// <summary>
        /// Composes path to database with supplied name using 
        /// LocalPath as base to path.
        /// </summary>
        /// <returns>The path.</returns>
        /// <param name="name">Name of database.</param>
        string DatabasePath(string name);
    }
}
