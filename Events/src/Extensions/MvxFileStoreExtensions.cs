namespace Events.Extensions
{
    using MvvmCross.Plugins.File;
    using global::System.IO;
    using global::System.Threading.Tasks;

    public static class MvxFileStoreExtensions
    {
        /// <summary>
        /// Read a text file.
        /// </summary>
        /// <returns>The text file async.</returns>
        /// <param name="service">Service.</param>
        /// <param name="path">Path.</param>
        public static async Task<string> ReadTextFileAsync(this IMvxFileStore service, string path)
        {
            // Disposing the reader also closes the stream from OpenRead. ConfigureAwait(false)
            // means callers may resume off the UI thread.
            using (StreamReader sr = new StreamReader(service.OpenRead(path)))
            {
                return await sr.ReadToEndAsync().ConfigureAwait(false);
            }
        }
    }
}
