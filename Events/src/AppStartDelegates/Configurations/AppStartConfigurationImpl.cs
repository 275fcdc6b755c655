/*
 * Plain settable holder of the three start-up values that BrandedFlowConfig reads.
 */
using MvvmCross.Core.ViewModels;

namespace Events.AppStartDelegates.Configurations
{
    internal sealed class AppStartConfigurationImpl : IAppStartConfiguration
    {
        public string UrlLauncher { get; set; }
        public IMvxBundle Bundle { get; set; }
        public bool FromNotification { get; set; }
    }
}
