/*
 * Declares an asynchronous QR scan that takes parameters and yields a result.
 */
using System.Threading.Tasks;

namespace Events.Services.QR
{
    public interface IQRScanner
    {
        Task<ScanResult> ScanAsync( ScanParams @params );
    }
}
