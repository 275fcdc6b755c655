/*
 * Turns a link resource straight into its URI: PrepareContentAsync composes the stored resource
 * and returns it as an already completed task.
 */
using System;
using System.Threading.Tasks;

namespace Events.ViewModels
{
    public sealed class LinkWebViewContentResolver : IWebViewContentResolver
    {
        public LinkWebViewContentResolver(WebViewResource resource)
        {
            Resource = resource;
        }

        public WebViewResource Resource { get; }

        public Task<Uri> PrepareContentAsync()
        {
            return Task.FromResult(Resource.Compose());
        }
    }
}
