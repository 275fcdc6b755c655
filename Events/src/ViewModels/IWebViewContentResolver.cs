using System.Threading.Tasks;
using System;

namespace Events.ViewModels
{
    /// <summary>
    /// Resolves WebViewResource
    /// </summary>
    public interface IWebViewContentResolver
    {
        /// <summary>
        /// Describes web view content
        /// </summary>
        WebViewResource Resource { get; }

        /// <summary>
        /// Prepares uri to load into web View.
        /// </summary>
        Task<Uri> PrepareContentAsync ();
    }
}
