using System;
using System.Net.Http;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Plugins.File;

namespace Events
{
    /// <summary>
    /// The backend and the local store that the obsolete SponsorsUpdateStrategy works with.
    /// </summary>
    internal static class Config
    {
        private static readonly Lazy<HttpClient> _mobileService = new Lazy<HttpClient>(
            () => new HttpClient { BaseAddress = Services.ServerConfig.ServerSettings.DefaultSettings.BaseUri }, true);

        /// <summary>
        /// HTTP client whose relative paths are resolved against the app's server.
        /// </summary>
        public static HttpClient MobileService
        {
            get { return _mobileService.Value; }
        }

        public static FileDatabase Database { get; } = new FileDatabase();

        /// <summary>
        /// Stores named texts as files in the app's storage root.
        /// </summary>
        public sealed class FileDatabase
        {
            public Task WriteAsync(string name, string content)
            {
                var fileStore = Mvx.Resolve<IMvxFileStore>();
                var path = fileStore.PathCombine(App.Context.Root, name);
                return Task.Run(() => fileStore.WriteFile(path, content));
            }
        }
    }
}
