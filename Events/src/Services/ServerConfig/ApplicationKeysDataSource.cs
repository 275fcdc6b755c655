/*
 * Picks the mobile service key set for a server mode. The factory maps Test and Production each to
 * its own subclass, which returns a fixed key string, and any other mode throws.
 */
using System;
using Events.AppSettings;
using Events.IOC;
using Events.Utils;

namespace Events.Services.ServerConfig
{
    public abstract class ApplicationKeysDataSource
    {
        public static ApplicationKeysDataSource Create(ServerMode mode)
        {
            switch (mode)
            {
                case ServerMode.Test:
                    return new TestApplicationKeys();
                case ServerMode.Production:
                    return new ProductionApplicationKeys();
                default:
                    // This also catches integers cast to ServerMode that match no named member,
                    // and the message includes the value.
                    throw new InvalidOperationException(StringUtils.Apply("Unknown server mode: {0}", mode));
            }
        }

        public abstract string AzureMobileServicesKey { get; }
    }

    sealed class ProductionApplicationKeys : ApplicationKeysDataSource
    {
        public override string AzureMobileServicesKey { get { return "YOUR_PRODUCTION_AZURE_MOBILE_SERVICES_KEY"; } }
    }

    sealed class TestApplicationKeys : ApplicationKeysDataSource
    {
        public override string AzureMobileServicesKey { get { return "YOUR_TEST_AZURE_MOBILE_SERVICES_KEY"; } }
    }
}
