using System.IO;

namespace Events.Services.Update
{
    public static class StreamExtensions
    {
        /// <summary>
        /// Reads the stream into memory until its end, or until maxBytes bytes have been read when
        /// maxBytes is not negative. The returned stream is positioned at its start.
        /// </summary>
        public static MemoryStream LoadUntil(Stream source, int maxBytes)
        {
            var result = new MemoryStream();
            var buffer = new byte[81920];
            long left = maxBytes < 0 ? long.MaxValue : maxBytes;
            while (left > 0)
            {
                var read = source.Read(buffer, 0, (int)System.Math.Min(buffer.Length, left));
                if (read <= 0)
                {
                    break;
                }
                result.Write(buffer, 0, read);
                left -= read;
            }
            result.Position = 0;
            return result;
        }
    }
}
