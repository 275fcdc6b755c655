/*
 * Supplies hosts for test mode with the Test server type. The base and networking hosts point to a
 * separate environment, while mobile services and blob storage reuse the test mode hosts.
 */
namespace Events.Services.ServerConfig
{
    internal sealed class TestStagingDataSource : HostDataSource
    {
        public TestStagingDataSource()
        {
        }

        public override string AzureMobileServicesHost
        {
            get
            {
                return "mobile.test.example";
            }
        }

        public override string BaseHost
        {
            get
            {
                return "dev.example";
            }
        }

        public override string BlobStorageHost
        {
            get
            {
                return "storage.test.example";
            }
        }

        public override string NetworkingHost
        {
            get
            {
                return "networking.dev.example";
            }
        }
    }
}
