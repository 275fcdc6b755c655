/*
 * Supplies fixed hosts for test mode with the Live server type, as chosen by
 * HostDataSource.Create. ServerSettings puts http or https in front of each host to build the
 * client's endpoints.
 */
namespace Events.Services.ServerConfig
{
    internal sealed class TestDataSource : HostDataSource
    {
        public TestDataSource()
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
                return "test.example";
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
                return "networking.test.example";
            }
        }
    }
}
