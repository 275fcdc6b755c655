/*
 * Wraps the ZXing mobile scanner behind the app's QR scanner interface. Scanning is limited to QR
 * codes with auto-rotation off. The scanned text is returned, and a missing result is turned into
 * cancellation.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Events.Plugins.QrScanner;
using ZXing;
using ZXing.Mobile;
using ScanResult = Events.Plugins.QrScanner.ScanResult;

namespace Events.Android.Plugins.QrScanner
{
    internal sealed class QRScanner : IQRScanner
    {
        /// <summary>
        /// Shared by all scans; only QR codes are decoded.
        /// </summary>
        private static readonly List<BarcodeFormat> _barcodeFormats = new List<BarcodeFormat> { BarcodeFormat.QR_CODE };

        public async Task<ScanResult> ScanAsync(ScanParams @params)
        {
            MobileBarcodeScanningOptions options = new MobileBarcodeScanningOptions();
            options.PossibleFormats = _barcodeFormats;
            options.AutoRotate = false;

            // ConfigureAwait(false) lets the rest of the method run off the calling thread, so
            // nothing after the await touches UI.
            Result scanResult = await new MobileBarcodeScanner().Scan(options).ConfigureAwait(false);
            if (scanResult == null)
            {
                // When the scanner returns no result, callers get an OperationCanceledException
                // rather than a null result.
                throw new System.OperationCanceledException();
            }

            return new ScanResult(scanResult.Text);
        }
    }
}
