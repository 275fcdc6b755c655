/*
 * Supplies fixed host names for production mode with the Live server type, which is the pairing
 * HostDataSource.Create maps to this class. ServerSettings puts a scheme in front of each host to
 * build the base API, blob storage, networking and mobile services URIs.
 */
namespace Events.Services.ServerConfig
{
    internal sealed class ProductionDataSource : HostDataSource
    {
        public ProductionDataSource()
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
                return "production.example";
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
