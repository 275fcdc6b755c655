/*
 * Parameterless scan options; the private constructor leaves Default as the only instance.
 */
namespace Events.Services.QR
{
    public sealed class ScanParams
    {
        private ScanParams()
        {
        }

        public static readonly ScanParams Default = new ScanParams();
    }
}
