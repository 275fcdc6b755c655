/*
 * Declares the contract for producing a QR code image from text, with options whose defaults are a
 * 500 by 500 image and a margin of 3.
 */
using System.Threading.Tasks;
using MvvmCross.Platform.UI;
using PlatformImage = Events.PlatformBridge.Image;

namespace Events.Plugins.QrScanner
{
    public class QRGeneratorOptions
    {
        public int Width { get; set; } = 500;
        public int Height { get; set; } = 500;
        public int Margin { get; set; } = 3;
        public MvxColor MainColor { get; set; } = new MvxColor(0xff000000);
        public MvxColor BackgroundColor { get; set; } = new MvxColor(0x00000000);
    }

    public interface IQRGenerator
    {
        Task<PlatformImage> GenerateQRCode(string text, QRGeneratorOptions options);
    }
}
