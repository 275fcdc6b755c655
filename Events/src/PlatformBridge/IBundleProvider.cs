using System;
using System.IO;

namespace Events.PlatformBridge
{
    /// <summary>
    /// Provides access to files system level in platform dependend manner. 
    /// </summary>
	public interface IBundleProvider
	{
	    /// <summary>
	    /// Opens a named item shipped inside the app bundle for reading.
	    /// </summary>
	    Stream OpenBundleItem(string name);

        /// <summary>
        /// Gives the bundle item as a URI, for consumers that load by address rather than by
        /// stream.
        /// </summary>
        Uri BundleItemUrl(string name);

	    /// <summary>
	    /// Lets callers test for a bundle item before opening it.
	    /// </summary>
	    bool CheckExists(string name);

	}
}
