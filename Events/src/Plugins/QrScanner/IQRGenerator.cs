/*
 * Builds a QR image from text content and options, asynchronously.
 */
using System.Threading.Tasks;
using Events.PlatformBridge;

namespace Events.Plugins.QrScanner
{
    public interface IQRGenerator
    {
        Task<Image> GenerateQrAsync(string content, QRGeneratorOptions options);
    }
}
