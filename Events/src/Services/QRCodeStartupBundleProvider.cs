/*
 * Scans a QR code and reads its text as a JSON conference startup bundle. GetAsync awaits the
 * scanner with default parameters and passes the scanned value to DeserializeStartupBundle. That
 * method throws JsonException when the parsed bundle lacks IsPreview or Server, so callers only
 * get bundles that carry both.
 */
using System;
using System.Threading.Tasks;
using Events.Data.DTO;
using Events.Plugins.QrScanner;
using Newtonsoft.Json;

namespace Events.Services
{
    internal sealed class PreviewByQRCodeProvider : IConferenceStartupBundleProvider
    {
        private readonly IQRScanner _scanner;

        public PreviewByQRCodeProvider(IQRScanner scanner)
        {
            _scanner = scanner;
        }

        public async Task<ConferenceStartupBundle> GetAsync()
        {
            // Because of ConfigureAwait(false), deserialization may run away from the calling
            // thread.
            var result = await _scanner.ScanAsync(ScanParams.Default).ConfigureAwait(false);
            return DeserializeStartupBundle(result.Value);
        }

        private ConferenceStartupBundle DeserializeStartupBundle(string rawData)
        {
            var startupBundle = JsonConvert.DeserializeObject<ConferenceStartupBundle>(rawData);

            if (startupBundle.IsPreview == null || startupBundle.Server == null)
            {
                throw new JsonException("Cannot create PreviewData with the provided JSON");
            }

            return startupBundle;
        }
    }
}
