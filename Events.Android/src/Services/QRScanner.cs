/*
 * Scans one QR code with ZXing's mobile scanner, which opens over the Android activity currently
 * on top, and returns the decoded text. When the scan gives no result, it throws
 * OperationCanceledException instead of returning null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cirrious.CrossCore.Droid.Platform;
using Events.Services.QR;
using ZXing.Mobile;

namespace Events.Android.Services
{
    internal sealed class QRScanner : IQRScanner
    {
        private readonly IMvxAndroidCurrentTopActivity _topActivity;

        public QRScanner(IMvxAndroidCurrentTopActivity topActivity)
        {
            _topActivity = topActivity;
        }

        public async Task<ScanResult> ScanAsync(ScanParams @params)
        {
            var options = new MobileBarcodeScanningOptions
                          {
                                  PossibleFormats = new List<ZXing.BarcodeFormat> { ZXing.BarcodeFormat.QR_CODE },
                                  AutoRotate = false
                          };
            // The top activity is read when scanning starts, not in the constructor, so the
            // scanner opens over whichever screen is current then.
            var scanner = new MobileBarcodeScanner(_topActivity.Activity);

            // Because of ConfigureAwait(false), the lines after this await may run off the UI
            // thread.
            ZXing.Result result = await scanner.Scan(options).ConfigureAwait(false);
            if (result == null)
            {
                throw new OperationCanceledException();
            }

            return new ScanResult(result.Text);
        }
    }
}
