// Stand-in for ZXing.Net.Mobile's MobileBarcodeScanner: the device's camera. There is no camera here: a scan reads the
// text the device was told to put in front of it (MobileBarcodeScanner.NextScan, set by the device's "scan <text>").

using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public List<BarcodeFormat> PossibleFormats { get; set; } = new List<BarcodeFormat>();

        public bool? AutoRotate { get; set; }
    }

    public class MobileBarcodeScanner
    {
        static string _nextScan;
        static Application _application;
        readonly Context _context;

        public MobileBarcodeScanner()
        {
        }

        public MobileBarcodeScanner(Context context)
        {
            _context = context;
        }

        /// <summary>
        /// The text of the code in front of the camera for the next scan; null = the user closes the scanner
        /// without reading a code. Each scan takes it (and clears it).
        /// </summary>
        public static string NextScan
        {
            get { return Volatile.Read(ref _nextScan); }
            set { Volatile.Write(ref _nextScan, value); }
        }

        public static void Initialize(Application application)
        {
            _application = application;
        }

        /// <summary>
        /// Reads the code in front of the camera as a QR code, or returns null when the user cancels.
        /// </summary>
        public Task<Result> Scan(MobileBarcodeScanningOptions options)
        {
            var text = Interlocked.Exchange(ref _nextScan, null);
            return Task.FromResult(text == null ? null : new Result(text, null, null, BarcodeFormat.QR_CODE));
        }
    }
}
