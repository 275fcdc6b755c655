/*
 * Holds one scanned string in an immutable object; the value is set once by the constructor and
 * only read afterwards.
 */
namespace Events.Plugins.QrScanner
{
    public sealed class ScanResult
    {
        private readonly string _value;

        public ScanResult(string value)
        {
            _value = value;
        }

        public string Value
        {
            get { return _value; }
        }

        /// <summary>
        /// One shared instance whose Value is the empty string.
        /// </summary>
        public static readonly ScanResult Empty = new ScanResult(string.Empty);
    }
}
