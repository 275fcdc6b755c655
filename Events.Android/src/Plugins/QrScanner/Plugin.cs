/*
 * Plugin entry point that initializes the ZXing scanner with the application, then registers the
 * Android QR scanner and QR generator implementations.
 */
namespace Events.Android.Plugins.QrScanner
{
    using global::Android.App;
    using ZXing.Mobile;
    using Events.Plugins.QrScanner;
    using MvvmCross.Platform;

    public sealed class Plugin : MvvmCross.Platform.Plugins.IMvxPlugin
    {
        public void Load()
        {
            MobileBarcodeScanner.Initialize(Application.Context as Application);
            Mvx.RegisterType<IQRScanner, QRScanner>();
            Mvx.RegisterType<IQRGenerator, QRGenerator>();
        }
    }
}
