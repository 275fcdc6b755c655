/*
 * Supplies hosts for production mode with the Test server type. Only the base host differs from
 * the live production source. Mobile services, blob storage and networking use the same production
 * hosts, so only API and base URIs change.
 */
namespace Events.Services.ServerConfig
{
    internal sealed class ProductionStagingDataSource : HostDataSource
    {
        public ProductionStagingDataSource()
        {
        }

        public override string AzureMobileServicesHost
        {
            get
            {
                return "mobile.production.example";
            }
        }

        public override string BaseHost
        {
            get
            {
                return "staging.production.example";
            }
        }

        public override string BlobStorageHost
        {
            get
            {
                return "storage.production.example";
            }
        }

        public override string NetworkingHost
        {
            get
            {
                return "networking.production.example";
            }
        }
    }
}
