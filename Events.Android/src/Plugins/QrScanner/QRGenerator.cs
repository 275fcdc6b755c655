/*
 * Generates a QR code image on a background task. ZXing encodes the text as UTF-8 into a bit
 * matrix sized by the options, and Render paints set modules in the main colour and the rest in
 * the background colour into an ARGB_8888 bitmap. The bitmap is then wrapped in the
 * platform-neutral Image.
 */
using System.Threading.Tasks;
using Android.Graphics;
using Events.Plugins.QrScanner;
using ZXing;
using ZXing.Common;

namespace Events.Android.Plugins.QrScanner
{
	public class QRGenerator : IQRGenerator
	{
		public QRGenerator ()
		{
		}

		public Task<Events.PlatformBridge.Image> GenerateQRCode (string content, QRGeneratorOptions options)
		{
			return Task.Run (() => 
				{
					var encoder = new BarcodeWriterGeneric ();
					encoder.Format = BarcodeFormat.QR_CODE;
					// PureBarcode asks ZXing for the symbol alone, without human-readable text.
					encoder.Options = new EncodingOptions () {
						Height = options.Height,
						Width = options.Width,
						Margin = options.Margin,
						PureBarcode = true
					};
					encoder.Options.Hints.Add (EncodeHintType.CHARACTER_SET, "UTF-8");

					var result = encoder.Encode (content);
					return new Events.PlatformBridge.Image (Render (result, options));
				});
		}

		Bitmap Render (BitMatrix matrix, QRGeneratorOptions options)
		{
			var bits = new int[matrix.Width * matrix.Height];
			for (var x = 0; x < matrix.Width; x++)
			{
				for (var y = 0; y < matrix.Height; y++)
				{
					// Pixels are row-major: module (x, y) goes to index y * Width + x, so x=2, y=1
					// in a width-5 matrix lands at 7.
					bits[y * matrix.Width + x] = matrix [x, y] 
						? options.MainColor.ARGB 
						: options.BackgroundColor.ARGB;
				}
			}
			// The bitmap and the pixels both use the matrix size, which may differ from the
			// requested size.
			var bitmap = Bitmap.CreateBitmap (matrix.Width, matrix.Height, Bitmap.Config.Argb8888);
			bitmap.SetPixels (bits, 0, matrix.Width, 0, 0, matrix.Width, matrix.Height);

			return bitmap;
		}
	}
}
