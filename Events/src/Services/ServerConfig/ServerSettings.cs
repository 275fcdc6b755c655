/*
 * Turns a server mode into endpoint URIs and an application key. The constructor picks a
 * HostDataSource and an ApplicationKeysDataSource for the mode, and each URI property joins one
 * host with a scheme taken from the system settings. Create resolves those system settings from
 * the MvvmCross container. DefaultSettings builds one shared instance on first access from the app
 * settings' mode, then reuses it.
 */
namespace Events.Services.ServerConfig
{
    using System;
    using MvvmCross.Platform;
    using AppSettings;
    using PlatformBridge;
    using global::System.Dynamic;
    using global::System.IO;

    public sealed class ServerSettings
    {
        /// <summary>
        /// Lazy&lt;T&gt; runs the factory once. The mode is fixed at first access, so later changes
        /// to IAppSettings.ServerMode do not affect DefaultSettings.
        /// </summary>
        private static readonly Lazy<ServerSettings> _defaultUris = new Lazy<ServerSettings>(() => { return Create(serverMode: Mvx.Resolve<IAppSettings>().ServerMode); });

        private readonly HostDataSource _dataSource;
        private readonly ISystemApplicationSettings _systemSettings;
        private readonly ApplicationKeysDataSource _appKeys;

        ServerSettings(ServerMode serverMode, ISystemApplicationSettings systemSettings)
        {
            // HostDataSource.Create also resolves IAppSettings for the server type, and it throws
            // InvalidOperationException for a type and mode pair it does not know.
            _dataSource = HostDataSource.Create(serverMode);
            _appKeys = ApplicationKeysDataSource.Create(serverMode);
            _systemSettings = systemSettings;
        }

        public static ServerSettings DefaultSettings
        {
            get
            {
                return _defaultUris.Value;
            }
        }

        public static ServerSettings Create(ServerMode serverMode)
        {
            return new ServerSettings(serverMode, systemSettings: Mvx.Resolve<ISystemApplicationSettings>());
        }

        public Uri ApiUri
        {
            get
            {
                return this.CreateUri(host: this._dataSource.BaseHost, path: "api/events");
            }
        }

        public Uri BaseUri
        {
            get
            {
                return this.CreateUri(host: this._dataSource.BaseHost);
            }
        }

        public Uri BlobStorageUri
        {
            get
            {
                return this.CreateUri(host: this._dataSource.BlobStorageHost);
            }
        }

        public Uri NetworkingUri
        {
            get
            {
                return this.CreateUri(host: this._dataSource.NetworkingHost);
            }
        }

        public Uri AzureMobileServicesUri
        {
            get
            {
                return this.CreateUri(host: this._dataSource.AzureMobileServicesHost);
            }
        }

        public string AzureMobileServicesApplicationKey
        {
            get
            {
                return this._appKeys.AzureMobileServicesKey;
            }
        }

        private string Scheme
        {
            get
            {
                // HttpsEnabled is read each time a URI is built, so a change to it affects every
                // URI created afterwards, including those from DefaultSettings.
                return this._systemSettings.HttpsEnabled ? "https" : "http";
            }
        }

        Uri CreateUri(string host, string path = null)
        {
            var builder = new UriBuilder();
            builder.Scheme = this.Scheme;
            builder.Host = host;
            if (path != null)
            {
                builder.Path = path;
            }
            return builder.Uri;
        }
    }
}
