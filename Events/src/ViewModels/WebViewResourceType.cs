using System;


namespace Events.ViewModels
{
    /// <summary>
    /// Type of dynamic resources needed by web view.
    /// </summary>
    public enum WebViewResourceType
    {
        /// <summary>
        /// Ordinary web page.
        /// </summary>
        Link,
        /// <summary>
        /// Zip file.
        /// </summary>
        Zip
    }
}
