/*
 * Hands out a BrandedFlowConfig that reads the given start configuration. Disposing it registers a
 * placeholder configuration as the IAppStartConfiguration singleton in the Mvx container. The
 * placeholder has no launch URL, an empty bundle and no notification flag.
 */
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using Events.AppStartDelegates.Configurations;

namespace Events.AppStartDelegates
{
    internal sealed class AppStartFlowManager
    {
        public static BrandedFlowConfig ObtainBrandedFlow(IAppStartConfiguration configuration)
        {
            return new BrandedFlowConfigImpl(configuration);
        }

        private sealed class DummyConfiguration : IAppStartConfiguration
        {
            /// <summary>
            /// Static and non-null, so every placeholder shares one empty bundle.
            /// BrandedFlowConfig's bundle checks therefore pass the null test but find no keys, so
            /// StartedFromUrl, AppStarted and ContainsKey all read false.
            /// </summary>
            private static readonly IMvxBundle _emptyBundle = new MvxBundle();

            string IAppStartConfiguration.UrlLauncher
            {
                get { return null; }
            }

            IMvxBundle IAppStartConfiguration.Bundle
            {
                get { return _emptyBundle; }
            }

            bool IAppStartConfiguration.FromNotification
            {
                get { return false; }
            }

            public void Register()
            {
                Mvx.RegisterSingleton<IAppStartConfiguration>(this);
            }
        }

        private sealed class BrandedFlowConfigImpl : BrandedFlowConfig
        {
            public BrandedFlowConfigImpl(IAppStartConfiguration config)
                : base(config)
            {
            }

            /// <summary>
            /// Reached through the base class's IDisposable.Dispose, so it runs when the flow
            /// config is disposed, for example at the end of a using block.
            /// </summary>
            protected override void DisposeImpl()
            {
                new DummyConfiguration().Register();
            }
        }
    }
}
