/*
 * Resolves a zip web resource to a file URI of its index.html under the current conference's
 * webviews folder, extracting content only when needed. It tries, in order, an already extracted
 * folder holding its index page, then a zip downloaded into the conference root, then a zip
 * bundled with the app under webviews, extracting either zip with overwrite. Extraction runs on a
 * worker thread through Task.Run.
 */
using System;
using System.Threading.Tasks;
using Events.Conference;
using Events.Utils;
using ICSharpCode.SharpZipLib.Zip;
using MvvmCross.Platform;
using MvvmCross.Plugins.File;
using System.IO;
using MvvmCross.Platform.Platform;

namespace Events.ViewModels
{
    public class ZipWebViewContentResolver : IWebViewContentResolver
    {
        public ZipWebViewContentResolver(WebViewResource resource)
        {
            Resource = resource;
        }

        /// <summary>
        /// Uses only the path part of the composed URI without leading slashes, e.g. /pkg/site.zip
        /// becomes pkg/site.zip, so it can be combined under local folders.
        /// </summary>
        private string ResourcePath => Resource.Compose().AbsolutePath.TrimStart(new[] { '/', '\\' });

        public async Task<Uri> PrepareContentAsync()
        {
            IConference conference = Mvx.Resolve<IConferenceManager>().CurrentConference;
            IMvxFileStore fileStore = Mvx.Resolve<IMvxFileStore>();
            string path = ResourcePath;
            string contentDirectory = ComposeContentPath(fileStore, conference, path);
            string indexPath = fileStore.PathCombine(contentDirectory, "index.html");
            // Built before anything is checked and passed through WithSceheme("file"), so every
            // successful branch returns this same URI.
            Uri defaultPageUri = new UriBuilder(new Uri(indexPath)).WithSceheme("file").Uri;

            bool isResourceExists = fileStore.FolderExists(contentDirectory);
            bool isDefaultPageExists = fileStore.Exists(defaultPageUri.AbsolutePath);

            // Both checks are needed: a folder left without index.html, such as after a partial
            // extraction, falls through to extraction again.
            if (isResourceExists && isDefaultPageExists)
            {
                return defaultPageUri;
            }

            string downloadedPath = fileStore.PathCombine(conference.Context.Root, path);
            if (fileStore.Exists(downloadedPath))
            {
                return await Task.Run(() =>
                {
                    using (Stream zipFileStream = fileStore.OpenRead(downloadedPath))
                    {
                        FastZip fastZip = new FastZip();
                        fastZip.ExtractZip(zipFileStream, contentDirectory, FastZip.Overwrite.Always, null, null, null, false, false);
                    }

                    return defaultPageUri;
                }).ConfigureAwait(false);
            }

            return await Task.Run(() =>
            {
                fileStore.EnsureFolderExists(contentDirectory);
                try
                {
                    IMvxResourceLoader resourceLoader = Mvx.Resolve<IMvxResourceLoader>();
                    resourceLoader.GetResourceStream(
                        Path.Combine("webviews", path), stream =>
                        {
                            FastZip fastZip = new FastZip();
                            fastZip.ExtractZip(stream, contentDirectory, FastZip.Overwrite.Always, null, null, null, false, false);
                        });
                    return defaultPageUri;
                }
                catch (Exception)
                {
                    // Removes the partly filled folder on failure so no partial content remains
                    // for the next call, then rethrows to the caller.
                    fileStore.DeleteFolder(contentDirectory, true);
                    throw;
                }
            }).ConfigureAwait(false);
        }

        public WebViewResource Resource { get; }

        private static string ComposeContentPath(IMvxFileStore fileStore, IConference conference, string resource)
        {
            string indexDirectory = conference.Context.Root;
            string webviewsPath = fileStore.PathCombine(indexDirectory, "webviews");
            string contentDirectory = fileStore.PathCombine(webviewsPath, resource);

            return contentDirectory;
        }
    }
}
