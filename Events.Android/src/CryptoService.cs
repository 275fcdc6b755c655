/*
 * Computes an uppercase hex MD5 digest of a string and an HMAC-SHA1 of raw bytes with a
 * caller-supplied key.
 */
namespace Events.Android
{
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;

    public class CryptoService : ICryptoService
    {
        public CryptoService()
        {
        }

        public string Md5String(string input)
        {
            // step 1, calculate MD5 hash from input
            var md5 = MD5.Create();
            // ASCII encoding replaces any non-ASCII character with '?', so strings that differ
            // only in such characters produce the same hash.
            var inputBytes = Encoding.ASCII.GetBytes(input);
            var hash = md5.ComputeHash(inputBytes);

            // step 2, convert byte array to hex string
            var sb = new StringBuilder();
            for (var i = 0; i < hash.Length; i++)
            {
                // "X2" writes each byte as two uppercase hex digits, so the 16-byte MD5 digest
                // becomes 32 characters; for example, byte 10 becomes "0A".
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        public byte[] HMACSHA1(byte[] key, byte[] data)
        {
            using (var h = new HMACSHA1(key))
                return h.ComputeHash(data);
        }
    }
}
