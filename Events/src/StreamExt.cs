namespace Events
{
    #region

    using System.Collections.Generic;
    using System.IO;

    #endregion

    public static class StreamExt
    {
        /// <summary>
        /// Reads the stream from its current position to its end.
        /// </summary>
        public static byte[] ReadFully(this Stream src)
        {
            using (var memory = new MemoryStream())
            {
                src.CopyTo(memory);
                return memory.ToArray();
            }
        }

        /// <summary>
        /// Reads the stream from its current position to its end as UTF-8 text.
        /// </summary>
        public static string AsString(this Stream src)
        {
            using (var reader = new StreamReader(src, System.Text.Encoding.UTF8, true, 4096, true))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Reads the stream block by block; each block holds what one read returned, at most
        /// blockSize bytes.
        /// </summary>
        public static IEnumerable<byte[]> Split(this Stream src, int blockSize)
        {
            var buffer = new byte[blockSize];
            int read;
            while ((read = src.Read(buffer, 0, blockSize)) > 0)
            {
                var block = new byte[read];
                System.Array.Copy(buffer, block, read);
                yield return block;
            }
        }
    }
}
