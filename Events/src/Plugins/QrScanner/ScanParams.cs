/*
 * Exposes one shared parameter instance; the private constructor blocks any other.
 */
namespace Events.Plugins.QrScanner
{
    public sealed class ScanParams
    {
        private ScanParams() {}

        public static readonly ScanParams Default = new ScanParams();
    }
}
