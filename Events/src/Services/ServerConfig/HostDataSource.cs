namespace Events.Services.ServerConfig
{
    using AppSettings;
    using MvvmCross.Platform;
    using System;

    /// <summary>
    /// Defines the Microsoft Azure resources appropriate for the particular
    /// AppSettings.ServerMode [development, staging (test), production]
    /// and the AppSettings.ServerType [test, live] to be accessed by the client affecting
    /// the network endpoint the client will communicate.
    /// </summary>
    public abstract class HostDataSource
    {
        public abstract string NetworkingHost { get; }

        public abstract string BaseHost { get; }

        public abstract string BlobStorageHost { get; }

        public abstract string AzureMobileServicesHost { get; }

        /// <summary>
        /// Mode picks the production or test environment and type picks live or staging hosts. Any
        /// other combination throws InvalidOperationException.
        /// </summary>
        public static HostDataSource Create(ServerType type, ServerMode mode)
        {
            if (mode == ServerMode.Production && type == ServerType.Live)
            {
                return new ProductionDataSource();
            }
            else if (mode == ServerMode.Test && type == ServerType.Live)
            {
                return new TestDataSource();
            }
            else if (mode == ServerMode.Production && type == ServerType.Test)
            {
                return new ProductionStagingDataSource();
            }
            else if (mode == ServerMode.Test && type == ServerType.Test)
            {
                return new TestStagingDataSource();
            }
            else
            {
                throw new InvalidOperationException(string.Format("Unknown server type/mode combination: {0} {1}", type, mode));
            }
        }

        /// <summary>
        /// Reads the server type from the registered IAppSettings, so IoC must be set up before
        /// this is called.
        /// </summary>
        public static HostDataSource Create(ServerMode mode)
        {
            return Create(Mvx.Resolve<IAppSettings>().ServerType, mode);
        }
    }
}
