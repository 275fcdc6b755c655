/*
 * Registers the Android QrScanner plugin with MvvmCross through its plugin loader type.
 */
using MvvmCross.Platform.Plugins;
using Events.Android.Plugins.QrScanner;
using Events.Plugins.QrScanner;

namespace Events.Android.Bootstrap
{
    public sealed class QrScannerBootstrap : MvxLoaderPluginBootstrapAction<PluginLoader, Plugin>
    {
        public QrScannerBootstrap() { }
    }
}
