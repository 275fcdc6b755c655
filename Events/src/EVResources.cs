/*
 * Resolves named files relative to a context's root folder, falling back to copies shipped with
 * the app. BuildResource prefers the file in the root, then a file at the bundle path or its
 * initial_cache folder on disk, and otherwise copies the item out of the app bundle into the root.
 * Instances are made per call through GetResource, with the static properties picking the current
 * conference's context or the application context. ReadDownloadedConferenceAsync separately loads
 * a downloaded conference's settings from conference.xml.
 */
using System.IO;
using System.Threading.Tasks;
using Events.Data.DTO;
using Events.EVResource;
using Events.Extensions;
using Events.Logging;
using Events.PlatformBridge;
using MvvmCross.Platform;
using MvvmCross.Plugins.File;
using IConference = Events.Conference.IConference;

namespace Events
{
    public sealed class EVResources
    {
        public static readonly IResource EmptyResource = new EmptyResource();
        private static readonly ILogger _logger = LoggerFactory.Create<EVResources>();
        private readonly IMvxFileStore _fileStore;
        private readonly EVContext _context;
        private readonly IPlatformPathProvider _pathProvider;

        /// <summary>
        /// Private, so instances only come from GetResource(EVContext).
        /// </summary>
        private EVResources(EVContext context)
        {
            _context = context;
            _fileStore = Mvx.Resolve<IMvxFileStore>();
            _pathProvider = Mvx.Resolve<IPlatformPathProvider>();
        }

        public static EVResources GetResource(EVContext context)
        {
            return new EVResources(context);
        }

        public static EVResources CurrentConferenceResources
        {
            // The conference manager is resolved on each access, so the conference current at call
            // time is used.
            get { return GetResource(Mvx.Resolve<IConferenceManager>().CurrentConference.Context); }
        }

        public static EVResources ApplicationResources
        {
            get { return GetResource(App.Context); }
        }

        public string GetFullPath(string fileName)
        {
            string path = _fileStore.PathCombine(_context.Root, fileName);
            return path;
        }

        /// <summary>
        /// Lookup order for a name missing from the root: a file at BundlePath/name, then
        /// BundlePath/initial_cache/name, is returned at its bundle path without copying; otherwise
        /// the bundle item under BundleFolder, then under initial_cache, is copied into the root.
        /// The result points at the root path even when nothing was found, so it may not exist.
        /// </summary>
        private IResource BuildResource(string name)
        {
            string path = _fileStore.PathCombine(_context.Root, name);
            if (!_fileStore.Exists(path))
            {
                string bundlePath = _fileStore.PathCombine(_pathProvider.BundlePath, name);
                if (_fileStore.Exists(bundlePath))
                {
                    return new LocalResource(bundlePath, _fileStore);
                }

                bundlePath = _fileStore.PathCombine(_pathProvider.BundlePath + "/initial_cache", name);
                if (_fileStore.Exists(bundlePath))
                {
                    return new LocalResource(bundlePath, _fileStore);
                }

                IResource bundleResourse = EVBundle.Instance.GetBundleResource(_fileStore.PathCombine(_pathProvider.BundleFolder, name));

                // Reads the whole bundle item into memory, creates the root folder if needed and
                // writes the bytes to the root path. The lambda captures the bundleResourse
                // variable, so it copies whichever item that variable holds when it runs,
                // including the initial_cache one reassigned below.
                System.Action copyToStorage = () =>
                {
                    var bundleFile = bundleResourse.Open().ReadFully();
                    _fileStore.EnsureFolderExists(_context.Root);
                    _fileStore.WriteFile(path, bundleFile);
                };

                if (bundleResourse.Exists)
                {
                    copyToStorage();
                }
                else
                {
                    bundleResourse = EVBundle.Instance.GetBundleResource(_fileStore.PathCombine("initial_cache", name));
                    if (bundleResourse.Exists)
                    {
                        copyToStorage();
                    }
                }
            }

            return new LocalResource(path, _fileStore);
        }

        public IResource GetResource(string name)
        {
            // A null name maps to a file named "__null__" under the root instead of throwing.
            return name == null ? new LocalResource(GetFullPath("__null__"), _fileStore) : BuildResource(name);
        }

        public LocalResource GetLocalResource(string name)
        {
            // Unlike GetResource, this never falls back to the bundle, so the returned path may
            // not exist.
            return name == null ? new LocalResource(GetFullPath("__null__"), _fileStore) : new LocalResource(GetFullPath(name), _fileStore);
        }

        public static async Task<IConference> ReadDownloadedConferenceAsync(ConferenceStartupBundle startupBundle)
        {
            var fileStore = Mvx.Resolve<IMvxFileStore>();

            // Downloaded conferences live in a folder named by the conference id under the
            // application root, e.g. id 42 reads <root>/42/conference.xml.
            var rootDirectory = fileStore.PathCombine(App.Context.Root, startupBundle.ConferenceId.ToString());
            var conferenceSettingsPath = fileStore.PathCombine(rootDirectory, "conference.xml");

            // ConfigureAwait(false) lets the rest of the method run off the calling thread.
            string settingsXml = await fileStore.ReadTextFileAsync(conferenceSettingsPath).ConfigureAwait(false);

            var conference = Conference.Conference.GetById(startupBundle.ConferenceId);

            conference.LoadSettings(settingsXml);

            return conference;
        }
    }
}
