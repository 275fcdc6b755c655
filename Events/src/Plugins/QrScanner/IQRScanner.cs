/*
 * Runs one asynchronous scan with the given parameters and returns its result.
 */
using System.Threading.Tasks;

namespace Events.Plugins.QrScanner
{
    public interface IQRScanner
    {
        Task<ScanResult> ScanAsync(ScanParams @params);
    }
}
